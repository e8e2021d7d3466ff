using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XwaylandKeyboardGrabUnstableV1 {
    // The 'zwp_xwayland_keyboard_grab_manager_v1' Wayland interface.
    // A global interface used for grabbing the keyboard.
    public sealed class ZwpXwaylandKeyboardGrabManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider {
        /// <summary>
        /// Binds the registry global with the given name; the version goes through unchanged, and
        /// the description below declares version 1.
        /// </summary>
        public static ZwpXwaylandKeyboardGrabManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
            => registry.Bind<ZwpXwaylandKeyboardGrabManagerV1>(name, version, eventsListener, dispatchOnQueue);

        // Destroy the keyboard grab manager.
        public void Destroy() {
            using var _msg = WaylandCallBuilder.Create(this, 0u);
            _msg.Invoke();
        }

        // Grab the keyboard to a surface.
        //
        // The grab_keyboard request asks for a grab of the keyboard, forcing
        // the keyboard focus for the given seat upon the given surface.
        //
        // The protocol provides no guarantee that the grab is ever satisfied,
        // and does not require the compositor to send an error if the grab
        // cannot ever be satisfied. It is thus possible to request a keyboard
        // grab that will never be effective.
        //
        // surface: surface to report keyboard events to
        // seat: the seat for which the keyboard should be grabbed
        public ZwpXwaylandKeyboardGrabV1 GrabKeyboard(WlSurface surface, WlSeat seat, ZwpXwaylandKeyboardGrabV1.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null) {
            using var _msg = WaylandCallBuilder.Create(this, 1u);
            _msg.ArgNewId();
            _msg.Arg(surface);
            _msg.Arg(seat);
            return _msg.InvokeNewId<ZwpXwaylandKeyboardGrabV1>(eventsListener, dispatchOnQueue);
        }

        private ZwpXwaylandKeyboardGrabManagerV1(WlProxyCreationContext context)
            : base(context) { }
        public static ZwpXwaylandKeyboardGrabManagerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) => (ZwpXwaylandKeyboardGrabManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// Requests in opcode order: destroy is 0, grab_keyboard is 1. The interface has no events.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("zwp_xwayland_keyboard_grab_manager_v1", 1)
                .AddMethod(
                    WlMessageDescription.Create("destroy")
                        .IsDestructor()
                        .Build()
                )
                .AddMethod(
                    WlMessageDescription.Create("grab_keyboard")
                        .Add(WlMessageArgumentDescription.NewId(ZwpXwaylandKeyboardGrabV1.ProxyType))
                        .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                        .Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType))
                        .Build()
                )
                .Build(),
            typeof(ZwpXwaylandKeyboardGrabManagerV1),
            ctx => new ZwpXwaylandKeyboardGrabManagerV1(ctx),
            false,
            typeof(Server), ctx => new Server(ctx));

        // Events of the 'zwp_xwayland_keyboard_grab_manager_v1' Wayland interface.
        public abstract class Listener : IWlEventsListener {
            /// <summary>
            /// The interface declares no events, so incoming events are dropped.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments) { }
            protected Listener() { }

            // A client listener that relays received events to delegates.
            public sealed class Relay : Listener {

            }
        }

        // The server resource for the 'zwp_xwayland_keyboard_grab_manager_v1' interface.
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider {
            /// <summary>
            /// Returns the client's descriptor, so both sides use one interface description.
            /// </summary>
            public static new WlProxyTypeDescriptor ProxyType => ZwpXwaylandKeyboardGrabManagerV1.ProxyType;
            internal Server(WlResourceCreationContext context) : base(context) { }
        }

        // The server-side listener for the requests of the 'zwp_xwayland_keyboard_grab_manager_v1' interface.
        public abstract class ServerListener : IWlEventsListener {
            protected abstract void Destroy(Server resource);

            protected abstract void GrabKeyboard(Server resource, NewId<ZwpXwaylandKeyboardGrabV1.Server, ZwpXwaylandKeyboardGrabV1.ServerListener> id, WlSurface.Server surface, WlSeat.Server seat);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
                switch(arguments.Opcode) {
                    case 0: Destroy((Server)arguments.Sender); break;
                    case 1: GrabKeyboard((Server)arguments.Sender, arguments.GetServerNewId<ZwpXwaylandKeyboardGrabV1.Server, ZwpXwaylandKeyboardGrabV1.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1), arguments.GetServerResource<WlSeat.Server>(2)); break;
                }
            }

            protected ServerListener() { }
        }
    }
}
