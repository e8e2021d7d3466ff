/*
 * Describes wl_buffer once in ProxyType and builds both sides of the interface from that
 * description. The client proxy sends destroy and receives release through a Listener. The nested
 * Server resource sends release and passes incoming destroy requests to a ServerListener. Requests
 * and events are addressed by opcode, which is their position in the description's method or event
 * list, so the numbers in the call builders and dispatch switches must follow that order.
 */
using NWayland.Interop;
using NWayland.Server;
using System;

namespace NWayland.Protocols.Wayland
{
    public sealed class WlBuffer : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// One descriptor serves both the client and server types, and its two factories call the
        /// private client constructor and the internal Server constructor.
        /// </summary>
        public new static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("wl_buffer", 1)

            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
               .Build())
            .AddEvent(WlMessageDescription.Create("release")
               .Build())
            .Build(),
            typeof(WlBuffer),
            ctx => new WlBuffer(ctx),
            true,
            typeof(Server),
            ctx => new Server(ctx));

        public static WlBuffer Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            return registry.Bind<WlBuffer>(name, version, eventsListener, dispatchOnQueue);
        }

        public void Destroy()
        {
            // Opcode 0 is destroy, the single request, which the description marks as a
            // destructor.
            using var call = WaylandCallBuilder.Create(this, 0);
            call.Invoke();
        }


        private WlBuffer(WlProxyCreationContext context) : base(context)
        {
        }


        public new static WlBuffer Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        {
            return (WlBuffer)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        public abstract class Listener : IWlEventsListener
        {

            protected virtual void Release(WlBuffer eventSender)
            {
            }
            /// <summary>
            /// An event opcode with no matching case is ignored, not reported.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        Release((WlBuffer)arguments.Sender);
                        break;
                }
            }
            public sealed class Relay : Listener
            {
                protected override void Release(WlBuffer eventSender)
                {
                    // When no OnRelease handler was set, the event is dropped silently.
                    OnRelease?.Invoke(eventSender);
                }
                public ReleaseDelegate? OnRelease { get; init; }
                public delegate void ReleaseDelegate(WlBuffer eventSender);
            }
        }

        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Destroy(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        Destroy((Server)arguments.Sender);
                        break;
                }
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Returns the outer descriptor, so the resource and the proxy share one interface
            /// description.
            /// </summary>
            public new static WlProxyTypeDescriptor ProxyType => WlBuffer.ProxyType;

            internal Server(WlResourceCreationContext context) : base(context)
            {
            }

            public void Release()
            {
                // Opcode 0 here indexes the event list, where release is the sole entry.
                using var call = WaylandCallBuilder.Create(this, 0);
                call.Invoke();
            }
        }
    }
}
