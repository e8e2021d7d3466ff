/*
 * Describes the wl_region interface, whose client proxy sends three requests: destroy, plus add
 * and subtract, which each carry x, y, width and height as Int32. The proxy encodes these requests
 * through WaylandCallBuilder using opcodes 0 to 2, in the order ProxyType lists the methods. The
 * server-side ServerListener decodes the same opcodes into abstract calls that receive the Server
 * resource. No events are declared, so the client Listener and its Relay have nothing to dispatch,
 * and the Server resource adds nothing beyond its shared ProxyType.
 */
using System;
using NWayland;
using NWayland.Interop;
using NWayland.Server;
namespace NWayland.Protocols.Wayland
{
    public sealed unsafe class WlRegion : WlProxy, IWlProxyTypeDescriptorProvider
    {
        public static WlRegion Bind(WlRegistry registry, uint name, uint version, WlRegion.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<WlRegion>(name, version, eventsListener, dispatchOnQueue);
        }

        public void Destroy()
        {
            // Opcode 0 is destroy, the entry ProxyType marks as the destructor.
            using var methodBuilder = WaylandCallBuilder.Create(this, 0);
            methodBuilder.Invoke();
        }
        /// <summary>
        /// Opcode 1; the four integers are appended in x, y, width, height order, the same order
        /// the server reads back as indices 0 to 3.
        /// </summary>
        public void Add(int x, int y, int width, int height)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 1);
            methodBuilder.Arg(x);
            methodBuilder.Arg(y);
            methodBuilder.Arg(width);
            methodBuilder.Arg(height);
            methodBuilder.Invoke();
        }
        /// <summary>
        /// Same layout as Add under opcode 2; only the opcode tells the two requests apart.
        /// </summary>
        public void Subtract(int x, int y, int width, int height)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 2);
            methodBuilder.Arg(x);
            methodBuilder.Arg(y);
            methodBuilder.Arg(width);
            methodBuilder.Arg(height);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// Private; only the client factory lambda in ProxyType constructs instances.
        /// </summary>
        WlRegion(WlProxyCreationContext context)
            : base(context)
        {
        }

        public static WlRegion Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            // The proxy returned for the handle is cast back to WlRegion, the client type that
            // ProxyType registers.
            return (WlRegion)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// Declared at interface version 7, but no method carries SinceVersion, so this class
        /// defines no Is...Available properties.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } =
            new(
                WlInterfaceDescription
                .Create("wl_region", 7)
                .AddMethod(
                    WlMessageDescription
                    .Create("destroy")
                    .IsDestructor()
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("add")
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("subtract")
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
            .Build(), typeof(WlRegion), (ctx) => new WlRegion(ctx)
            , false, typeof(Server), (ctx) => new Server(ctx));

        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// ProxyType declares no events, so the switch has no cases and every opcode is
            /// ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                }
            }
            public sealed class Relay : WlRegion.Listener
            {
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Forwards to the outer ProxyType, so both ends share one description.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => WlRegion.ProxyType;

            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }
        }

        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Destroy(Server resource);
            protected abstract void Add(Server resource, int x, int y, int width, int height);
            protected abstract void Subtract(Server resource, int x, int y, int width, int height);
            
            /// <summary>
            /// Arguments are read by index in the order the client appended them; an opcode outside
            /// 0 to 2 matches no case and is dropped.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: this.Destroy((Server)arguments.Sender); break;
                    case 1: this.Add((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3)); break;
                    case 2: this.Subtract((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3)); break;
                }
            }
        }
    }
}
