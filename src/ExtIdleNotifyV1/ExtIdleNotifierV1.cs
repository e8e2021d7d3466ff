using System;
using NWayland.Interop;

namespace NWayland.Protocols.ExtIdleNotifyV1 
{
    // Interface:	ext_idle_notifier_v1
    // Description:	interface for monitoring user idle state
    //
    // This interface allows clients to monitor user idle status on a given
    // seat.  This is useful for applications such as presentation software,
    // which want to detect whether a user has or has not interacted with a
    // seat in some time, in order to activate or disable user interface
    // elements such as screen blanking or dimming.
    public sealed class ExtIdleNotifierV1 : WlProxy, NWayland.Interop.IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Creates a mapping to the existing remote object on the client.
        /// </summary>
        public static ExtIdleNotifierV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = default) => registry.Bind<ExtIdleNotifierV1>(name, version, eventsListener, dispatchOnQueue);

        // Opcode for method     destroy
        // Method is safe to invoke:     True
        // Description:	destroy the idle notifier
        //
        // Destroy the ext_idle_notifier_v1 object.
        //
        // This request should only be called after all ext_idle_notification_v1
        // objects created by this ext_idle_notifier_v1 instance have been destroyed,
        // otherwise a protocol error will be sent.
        public unsafe void Destroy() {
            // Opcode 0 is destroy. The description requires every notification created from this
            // notifier to be destroyed first.
            using var writer = WaylandCallBuilder.Create(this, 0u);
            writer.Invoke();
        }


        // Opcode for method     get_idle_notification
        // Method is safe to invoke:     True
        // Description:	create an idle listener
        //
        // Create a new idle notification object.
        //
        // Clients should set their timeout to the desired value soon after the
        // notification object is created, as user input events on the seat can
        // trigger the idled event.
        //
        // A zero timeout can be used to receive events based on clients' activity.
        public unsafe ExtIdleNotificationV1 GetIdleNotification(uint timeout, NWayland.Protocols.Wayland.WlSeat seat, ExtIdleNotificationV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) {
            // Opcode 1 is get_idle_notification; arguments follow the declared order new_id,
            // timeout, seat.
            using var writer = WaylandCallBuilder.Create(this, 1u);
            writer.ArgNewId();
            // The timeout is sent as an unsigned 32-bit value; zero is a meaningful value, not an
            // "unset" marker.
            writer.Arg(timeout);
            writer.Arg(seat);
            return writer.InvokeNewId<ExtIdleNotificationV1>(eventsListener, dispatchOnQueue);
        }


        // Opcode for method     get_input_idle_notification
        // Method version requirement:  2+
        // Method is safe to invoke:     True
        // Description:	create a non-idle listener
        //
        // Create a new input idle notification object.
        //
        // Clients should set their timeout to the desired value soon after the
        // notification object is created, as user input events stop the idled
        // event from triggering.
        //
        // A zero timeout can be used to receive a single event when the user first
        // provides input after having been idled and is no longer idled. This can
        // be useful for web apps to restore the idle-ness of video playback e.g.
        // as the user interacts with a player UI.
        public unsafe ExtIdleNotificationV1 GetInputIdleNotification(uint timeout, NWayland.Protocols.Wayland.WlSeat seat, ExtIdleNotificationV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) {
            // Opcode 2 exists only from interface version 2; check
            // IsGetInputIdleNotificationAvailable before calling on an older binding.
            using var writer = WaylandCallBuilder.Create(this, 2u);
            writer.ArgNewId();
            // Same argument layout as get_idle_notification: new_id, timeout, then seat.
            writer.Arg(timeout);
            writer.Arg(seat);
            return writer.InvokeNewId<ExtIdleNotificationV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// True only when the bound version is at least 2, matching SinceVersion(2) on
        /// get_input_idle_notification.
        /// </summary>
        public bool IsGetInputIdleNotificationAvailable => Version >= 2;

        /// <summary>
        /// A client side proxy.
        /// </summary>
        private ExtIdleNotifierV1(WlProxyCreationContext context) : base(context)
        {
        }

        // Method for creating a client side wrapper without any listeners. Used internally when importing handles from other libraries.
        public static ExtIdleNotifierV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, NWayland.Interop.IWlEventsListener? listener) => (ExtIdleNotifierV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);


        // This is the type description of the protocol object.
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("ext_idle_notifier_v1", 2).AddMethod(
                WlMessageDescription.Create("destroy").IsDestructor().Build()
            ).AddMethod(
                WlMessageDescription.Create("get_idle_notification").Add(
                    WlMessageArgumentDescription.NewId(ExtIdleNotificationV1.ProxyType)
                ).Add(
                    WlMessageArgumentDescription.UInt32
                ).Add(
                    WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlSeat.ProxyType)
                ).Build()
            ).AddMethod(
                WlMessageDescription.Create("get_input_idle_notification").SinceVersion(2).Add(
                    WlMessageArgumentDescription.NewId(ExtIdleNotificationV1.ProxyType)
                ).Add(
                    WlMessageArgumentDescription.UInt32
                ).Add(
                    WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlSeat.ProxyType)
                ).Build()
            ).Build(),
            typeof(ExtIdleNotifierV1), 
            ctx =>
            {
                // Factory for the client proxy, needed because the constructor is private.
                return new ExtIdleNotifierV1(ctx);
            },
            false,
            typeof(Server),
            ctx => new Server(ctx)
        );
        /// <summary>
        /// The notifier declares no events; notifications are delivered on the objects it creates.
        /// </summary>
        public abstract class Listener : NWayland.Interop.IWlEventsListener
        {
            void NWayland.Interop.IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
            }
            public sealed class Relay : Listener {
            }
        };


        /// <summary>
        /// A pure server side instance of this protocol type.
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
        {

            /// <summary>
            /// The <see cref="NWayland.Interop.WlProxyTypeDescriptor"/> used for creating this sever object.
            /// This is intended for creating a client-side object that refers to the same native instance on the server.
            /// This way, two different native objects can be exchanged as if they were one, and any messages that 
            /// are sent to these placeholders will be forwarded to the respective native object.
            /// </summary>
            public static NWayland.Interop.WlProxyTypeDescriptor ProxyType => ExtIdleNotifierV1.ProxyType;
            /// <summary>
            /// Created only through the factory registered in ProxyType.
            /// </summary>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) {
            }
        }

        /// <summary>
        /// Compositor-side handler for all three requests; each must be implemented even where a
        /// client bound version 1.
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {

            // Opcode for method 	destroy
            //
            // Description:	destroy the idle notifier
            //
            // Destroy the ext_idle_notifier_v1 object.
            //
            // This request should only be called after all ext_idle_notification_v1
            // objects created by this ext_idle_notifier_v1 instance have been destroyed,
            // otherwise a protocol error will be sent.
            protected abstract void Destroy(Server resource);

            // Opcode for method 	get_idle_notification
            //
            // Description:	create an idle listener
            //
            // Create a new idle notification object.
            //
            // Clients should set their timeout to the desired value soon after the
            // notification object is created, as user input events on the seat can
            // trigger the idled event.
            //
            // A zero timeout can be used to receive events based on clients' activity.
            protected abstract void GetIdleNotification(Server resource, NewId<ExtIdleNotificationV1.Server, ExtIdleNotificationV1.ServerListener> id, uint timeout, NWayland.Protocols.Wayland.WlSeat.Server seat);

            // Opcode for method 	get_input_idle_notification
            //
            // Description:	create a non-idle listener
            //
            // Create a new input idle notification object.
            //
            // Clients should set their timeout to the desired value soon after the
            // notification object is created, as user input events stop the idled
            // event from triggering.
            //
            // A zero timeout can be used to receive a single event when the user first
            // provides input after having been idled and is no longer idled. This can
            // be useful for web apps to restore the idle-ness of video playback e.g.
            // as the user interacts with a player UI.
            protected abstract void GetInputIdleNotification(Server resource, NewId<ExtIdleNotificationV1.Server, ExtIdleNotificationV1.ServerListener> id, uint timeout, NWayland.Protocols.Wayland.WlSeat.Server seat);
            void NWayland.Interop.IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
                switch (arguments.Opcode) {
                case 0: // destroy
                    Destroy((Server)arguments.Sender);
                    break;
                case 1: // get_idle_notification
                    // Slot 0 is the new notification id, slot 1 the timeout and slot 2 the seat
                    // resource.
                    GetIdleNotification((Server)arguments.Sender, arguments.GetServerNewId<ExtIdleNotificationV1.Server, ExtIdleNotificationV1.ServerListener>(0), arguments.GetUInt32(1), arguments.GetServerResource<NWayland.Protocols.Wayland.WlSeat.Server>(2));
                    break;
                case 2: // get_input_idle_notification
                    // Same slot layout as get_idle_notification; this opcode only arrives from
                    // version 2 clients.
                    GetInputIdleNotification((Server)arguments.Sender, arguments.GetServerNewId<ExtIdleNotificationV1.Server, ExtIdleNotificationV1.ServerListener>(0), arguments.GetUInt32(1), arguments.GetServerResource<NWayland.Protocols.Wayland.WlSeat.Server>(2));
                    break;
                // Unknown opcodes are ignored.
                default: 
                    break;
                }
            }
        }
    }
}
