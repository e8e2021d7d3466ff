/*
 * Describes the wl_subsurface interface for both ends of a connection. The client proxy sends six
 * requests: destroy, set_position, placing the surface above or below a sibling surface, and two
 * argument-free requests, set_sync and set_desync. Each request is encoded through
 * WaylandCallBuilder with an opcode equal to its position in ProxyType. ServerListener decodes
 * those opcodes into abstract calls, resolving sibling arguments to server-side surface resources.
 * The interface has one registered error, which Server.PostError posts through ErrorEnum.
 */
using System;
using NWayland;
using NWayland.Interop;
using NWayland.Server;
namespace NWayland.Protocols.Wayland
{
    public sealed unsafe class WlSubsurface : WlProxy, IWlProxyTypeDescriptorProvider
    {
        public static WlSubsurface Bind(WlRegistry registry, uint name, uint version, WlSubsurface.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            // Passes the listener and queue through unchanged; both default to null.
            return registry.Bind<WlSubsurface>(name, version, eventsListener, dispatchOnQueue);
        }

        public void Destroy()
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 0);
            methodBuilder.Invoke();
        }
        /// <summary>
        /// Opcode 1; x is appended before y, and ServerListener reads them back as indices 0 and 1.
        /// </summary>
        public void SetPosition(int x, int y)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 1);
            methodBuilder.Arg(x);
            methodBuilder.Arg(y);
            methodBuilder.Invoke();
        }
        /// <summary>
        /// Opcodes 2 and 3 differ only in number; each takes one sibling surface, declared
        /// Object(WlSurface.ProxyType).
        /// </summary>
        public void PlaceAbove(WlSurface sibling)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 2);
            methodBuilder.Arg(sibling);
            methodBuilder.Invoke();
        }
        public void PlaceBelow(WlSurface sibling)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 3);
            methodBuilder.Arg(sibling);
            methodBuilder.Invoke();
        }
        /// <summary>
        /// set_sync and set_desync (opcodes 4 and 5) carry no arguments, so only the opcode is
        /// sent.
        /// </summary>
        public void SetSync()
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 4);
            methodBuilder.Invoke();
        }
        public void SetDesync()
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 5);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// Private; only the client factory lambda in ProxyType constructs instances.
        /// </summary>
        WlSubsurface(WlProxyCreationContext context)
            : base(context)
        {
        }

        public static WlSubsurface Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            // The proxy returned for the handle is cast back to WlSubsurface, the client type that
            // ProxyType registers.
            return (WlSubsurface)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// Six requests in opcode order 0 to 5 and one error; there are no events, so the client
        /// Listener below has nothing to dispatch.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } =
            new(
                WlInterfaceDescription
                .Create("wl_subsurface", 1)
                .AddMethod(
                    WlMessageDescription
                    .Create("destroy")
                    .IsDestructor()
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("set_position")
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("place_above")
                    .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("place_below")
                    .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("set_sync")
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("set_desync")
                    .Build()
                )
                .AddError(0, "bad_surface", "wl_surface is not a sibling or the parent")
            .Build(), typeof(WlSubsurface), (ctx) => new WlSubsurface(ctx)
            , false, typeof(Server), (ctx) => new Server(ctx));

        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // No events exist, so no case can match and every opcode is ignored.
                switch (arguments.Opcode)
                {
                }
            }
            public sealed class Relay : WlSubsurface.Listener
            {
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Forwards to the outer ProxyType, so both ends share one description.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => WlSubsurface.ProxyType;

            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }
            /// <summary>
            /// Casts BadSurface to code 0, the value registered with AddError, and posts it with
            /// the optional message.
            /// </summary>
            public void PostError(WlSubsurface.ErrorEnum code, string message = null) => this.PostError((uint)code, message);
        }

        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Destroy(Server resource);
            protected abstract void SetPosition(Server resource, int x, int y);
            /// <summary>
            /// The sibling arrives as a server-side WlSurface.Server resource, resolved from
            /// argument 0.
            /// </summary>
            protected abstract void PlaceAbove(Server resource, WlSurface.Server sibling);
            protected abstract void PlaceBelow(Server resource, WlSurface.Server sibling);
            protected abstract void SetSync(Server resource);
            protected abstract void SetDesync(Server resource);
            
            /// <summary>
            /// Each case casts Sender to this interface's Server; an opcode outside 0 to 5 matches
            /// no case and is dropped without a call.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: this.Destroy((Server)arguments.Sender); break;
                    case 1: this.SetPosition((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1)); break;
                    case 2: this.PlaceAbove((Server)arguments.Sender, arguments.GetServerResource<WlSurface.Server>(0)); break;
                    case 3: this.PlaceBelow((Server)arguments.Sender, arguments.GetServerResource<WlSurface.Server>(0)); break;
                    case 4: this.SetSync((Server)arguments.Sender); break;
                    case 5: this.SetDesync((Server)arguments.Sender); break;
                }
            }
        }

        /// <summary>
        /// Its single member mirrors the one AddError entry in ProxyType; the two must change
        /// together.
        /// </summary>
        public enum ErrorEnum
        {
            BadSurface = 0,
        }
    }
}
