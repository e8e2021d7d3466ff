using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XwaylandKeyboardGrabUnstableV1 {
    // The 'zwp_xwayland_keyboard_grab_v1' Wayland interface.
    public sealed class ZwpXwaylandKeyboardGrabV1 : WlProxy, IWlProxyTypeDescriptorProvider {
        /// <summary>
        /// Binds the registry global with the given name; the version goes through unchanged, and
        /// the description below declares version 1.
        /// </summary>
        public static ZwpXwaylandKeyboardGrabV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
            => registry.Bind<ZwpXwaylandKeyboardGrabV1>(name, version, eventsListener, dispatchOnQueue);

        // Destroy the xwayland_keyboard_grab object.
        // 
        // This request destroys the server-side object.
        public void Destroy() {
            // Opcode 0 must match the position of "destroy" in the ProxyType method list; the
            // builder is disposed when the method exits.
            using var _msg = WaylandCallBuilder.Create(this, 0u);
            _msg.Invoke();
        }

        private ZwpXwaylandKeyboardGrabV1(WlProxyCreationContext context)
            : base(context) { }
        public static ZwpXwaylandKeyboardGrabV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) => (ZwpXwaylandKeyboardGrabV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// The client proxy and Server share this description; its method order fixes the opcode
        /// that ServerListener dispatches on.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("zwp_xwayland_keyboard_grab_v1", 1)
                .AddMethod(
                    WlMessageDescription.Create("destroy")
                        .IsDestructor()
                        .Build()
                )
                .Build(),
            typeof(ZwpXwaylandKeyboardGrabV1),
            ctx => new ZwpXwaylandKeyboardGrabV1(ctx),
            false,
            typeof(Server), ctx => new Server(ctx));

        // Events of the 'zwp_xwayland_keyboard_grab_v1' Wayland interface.
        public abstract class Listener : IWlEventsListener {
            /// <summary>
            /// The interface declares no events, so incoming events are dropped.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments) { }
            protected Listener() { }

            // A sample client listener that relays received events to continuations.
            public sealed class Relay : Listener {

            }
        }

        // The server resource for the 'zwp_xwayland_keyboard_grab_v1' interface.
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider {
            /// <summary>
            /// Returns the client's descriptor, so both sides use one interface description.
            /// </summary>
            public static new WlProxyTypeDescriptor ProxyType => ZwpXwaylandKeyboardGrabV1.ProxyType;
            internal Server(WlResourceCreationContext context) : base(context) { }
            // Events that are available for servers to implement.

        }

        // A skeleton 'server-side' listener for the 'zwp_xwayland_keyboard_grab_v1' interface.
        // Note that when instances of this listener are active they don't hold on to
        // a strong reference to the `WlDisplay` instance that could keep it alive.
        // They will only work hold on to it when the corresponding server
        // proxy is constructed.
        public abstract class ServerListener : IWlEventsListener {
            protected abstract void Destroy(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
                // Only opcode 0 exists; any other opcode is ignored without a callback.
                switch(arguments.Opcode) {
                    case 0: Destroy((Server)arguments.Sender); break;
                }
            }

            protected ServerListener() { }
        }
    }
}
