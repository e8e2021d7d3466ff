/*
 * Describes the wl_fixes interface for both ends of a Wayland connection. The client proxy sends
 * its two requests through WaylandCallBuilder. On the server side, ServerListener turns incoming
 * request opcodes back into abstract calls that carry the typed Server resource. Client and server
 * share one ProxyType description, so the opcode numbers used when sending and when dispatching
 * must follow the order in which the messages are added there. No events are declared, so the
 * client Listener and its Relay receive nothing.
 */
using System;
using NWayland;
using NWayland.Interop;
using NWayland.Server;
namespace NWayland.Protocols.Wayland
{
    public sealed unsafe class WlFixes : WlProxy, IWlProxyTypeDescriptorProvider
    {
        public static WlFixes Bind(WlRegistry registry, uint name, uint version, WlFixes.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<WlFixes>(name, version, eventsListener, dispatchOnQueue);
        }

        public void Destroy()
        {
            // Opcode 0 is the first AddMethod entry, destroy, which ProxyType marks as the
            // destructor.
            using var methodBuilder = WaylandCallBuilder.Create(this, 0);
            methodBuilder.Invoke();
        }
        public void DestroyRegistry(WlRegistry registry)
        {
            // Opcode 1 is destroy_registry; its one argument is the registry proxy, matching the
            // Object(WlRegistry.ProxyType) slot in the description.
            using var methodBuilder = WaylandCallBuilder.Create(this, 1);
            methodBuilder.Arg(registry);
            methodBuilder.Invoke();
        }

        /// <summary>
        /// Private, so outside code cannot construct a proxy; the client factory lambda in
        /// ProxyType is what calls it.
        /// </summary>
        WlFixes(WlProxyCreationContext context)
            : base(context)
        {
        }

        public static WlFixes Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            // The proxy returned for the handle is cast back to WlFixes, the client type that
            // ProxyType registers.
            return (WlFixes)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        public static WlProxyTypeDescriptor ProxyType { get; } =
            new(
                WlInterfaceDescription
                .Create("wl_fixes", 1)
                .AddMethod(
                    WlMessageDescription
                    .Create("destroy")
                    .IsDestructor()
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("destroy_registry")
                    .Add(WlMessageArgumentDescription.Object(WlRegistry.ProxyType))
                    .Build()
                )
            .Build(), typeof(WlFixes), (ctx) => new WlFixes(ctx)
            , false, typeof(Server), (ctx) => new Server(ctx));

        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                }
            }
            public sealed class Relay : WlFixes.Listener
            {
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => WlFixes.ProxyType;

            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }
        }

        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Destroy(Server resource);
            protected abstract void DestroyRegistry(Server resource, WlRegistry.Server registry);
            
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    // Cases follow the request order in ProxyType; an opcode with no case is
                    // dropped without any call.
                    case 0: this.Destroy((Server)arguments.Sender); break;
                    // Argument 0 is resolved to the server-side registry resource, not a client
                    // proxy.
                    case 1: this.DestroyRegistry((Server)arguments.Sender, arguments.GetServerResource<WlRegistry.Server>(0)); break;
                }
            }
        }
    }
}
