using NWayland.Interop;

namespace NWayland.Protocols.ExtIdleNotifyV1
{
    /// <summary>
    /// Proxy object used to communicate with the ext_idle_notification_v1 interface
    /// </summary>
    public sealed class ExtIdleNotificationV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Bind this proxy object onto a specific already created registry
        /// </summary>
        /// <param name="registry">Registry onto which to bind this proxy</param>
        /// <param name="name">Name of the global exposed by the registry tied to this interface type</param>
        /// <param name="version">Version of the global to use, this must be lower or equal to the one advertised by the server</param>
        /// <param name="eventsListener">Object on which to attach the events to if any to utilize place of listener or to utilize the IDispatcherFor interfaces</param>
        /// <param name="dispatchOnQueue">Optional queue object to use in case dispatching should occur on another queue then the one tied to the registries' display</param>
        /// <returns>A new proxy object</returns>
        public static ExtIdleNotificationV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ExtIdleNotificationV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// Private so that construction only goes through the factory in ProxyType.
        /// </summary>
        private ExtIdleNotificationV1(WlProxyCreationContext context) : base(context) { }

        /// <summary>
        /// Import wl_proxy object, in most cases this operation requires to export a proxy from any other toolkit into the process
        /// </summary>
        /// <param name="display">Display object on who's connection to prepare the import onto</param>
        /// <param name="queue">Optional target queue object, provides control over what queue events occur on, when null uses the default queue</param>
        /// <param name="handle">The raw pointer to the wl_proxy object fetch from the native application</param>
        /// <param name="ownsHandle">True to mark that the created proxy object takes over the pointer and to release it on disposal, false to keep ownership consistent with source</param>
        /// <param name="listener">Optional event listener to attach, if null then no event will fire on the proxy object, events must be opted in later but attaching the class, as the listener is required for wl_proxy to know that events exist</param>
        /// <returns>ExtIdleNotificationV1 from provided wl_proxy handle</returns>
        public static ExtIdleNotificationV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (ExtIdleNotificationV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Provided description of the interface proxied by this object and the ability to marshal from raw types back to wl_proxy objects
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
                WlInterfaceDescription.Create("ext_idle_notification_v1", 2)
                .AddMethod(WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build())
                .AddEvent(WlMessageDescription.Create("idled")
                    .Build())
                .AddEvent(WlMessageDescription.Create("resumed")
                    .Build())
                .Build(),
            typeof(ExtIdleNotificationV1),
            ctx => new ExtIdleNotificationV1(ctx),
            false, typeof(Server),
            ctx => new Server(ctx));

        /// <summary>
        /// Object used for events listening on notifications event channel of the extIdleNotification interface
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// Opcode 0. It can repeat after Resumed, so treat it as a state change rather than a
            /// one-time signal.
            /// </summary>
            protected virtual void Idled(ExtIdleNotificationV1 eventSender) { }
            /// <summary>
            /// Opcode 1. It pairs with a preceding Idled; per the text above, resumed may be
            /// followed immediately by a fresh idled.
            /// </summary>
            protected virtual void Resumed(ExtIdleNotificationV1 eventSender) { }

            /// <summary>
            /// Case numbers follow the AddEvent order: idled, resumed. Unknown opcodes are ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // The descriptor declares interface version 2. Events added in any later version
                // would have no case here and would be dropped.
                switch (arguments.Opcode)
                {
                    // Idled has no arguments.
                    case 0:
                        // The cast relies on this listener being attached only to
                        // ExtIdleNotificationV1 proxies.
                        this.Idled((ExtIdleNotificationV1)arguments.Sender);
                        break;
                    // Resumed has no arguments.
                    case 1:
                        // The cast relies on the same rule as for Idled.
                        this.Resumed((ExtIdleNotificationV1)arguments.Sender);
                        break;
                }
            }

            /// <summary>
            /// A concrete implementation of Listener to easy out simple listener use cases, useful when dealing with RX observable style event handling
            /// </summary>
            public sealed class Relay : Listener
            {
                /// <summary>
                /// Forwards Idled to an optional init-only delegate.
                /// </summary>
                protected override void Idled(ExtIdleNotificationV1 eventSender)
                {
                    // An unset OnIdled drops the event, which loses the idle state transition.
                    OnIdled?.Invoke(eventSender);
                }

                /// <summary>
                /// Has only the sender because idled has no arguments.
                /// </summary>
                public delegate void IdledDelegate(ExtIdleNotificationV1 eventSender);

                /// <summary>
                ///  This event is sent when the notification object has been idle for the specified throughout duration. Needless to say, the notification object has been idle if and only if no input is detectable from the user, e.g. on all seats.<br />If the notification timed out, but some input events have occurred since then, a resumed event will be sent followed by a idled event. This might happen if the notification timeout is reduced deliberately but input events have occurred during the previous timeout interval. This is a reasonable compositor implementation to handle this corner case.
                /// </summary>
                public IdledDelegate? OnIdled { get; init; }

                /// <summary>
                /// Forwards Resumed.
                /// </summary>
                protected override void Resumed(ExtIdleNotificationV1 eventSender)
                {
                    // An unset OnResumed drops the event.
                    OnResumed?.Invoke(eventSender);
                }

                /// <summary>
                /// Has only the sender because resumed has no arguments.
                /// </summary>
                public delegate void ResumedDelegate(ExtIdleNotificationV1 eventSender);

                /// <summary>
                ///  This event is sent when the notification object stops being idle.
                /// </summary>
                public ResumedDelegate? OnResumed { get; init; }
            }
        }

        /// <summary>
        ///  Destroy the input notification object.
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is a destructor. No Idled or Resumed events are delivered to this proxy
            // after it.
            using var builder = WaylandCallBuilder.Create(this, 0);
            // The builder is disposed on scope exit.
            builder.Invoke();
        }

        /// <summary>
        /// Resource implementation of the ext_idle_notification_v1 interface
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Descriptor for this resource implementation type
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => ExtIdleNotificationV1.ProxyType;

            /// <summary>
            /// Constructs a new resource implementation, no corresponding proxy class available
            /// </summary>
            /// <param name="context"></param>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) { }

            /// <summary>
            ///  This event is sent when the notification object has been idle for the specified throughout duration. Needless to say, the notification object has been idle if and only if no input is detectable from the user, e.g. on all seats.<br />If the notification timed out, but some input events have occurred since then, a resumed event will be sent followed by a idled event. This might happen if the notification timeout is reduced deliberately but input events have occurred during the previous timeout interval. This is a reasonable compositor implementation to handle this corner case.
            /// </summary>
            public void Idled()
            {
                // Server opcode 0 is idled. A resource that is already idle should see Resumed
                // before another Idled.
                using var builder = WaylandCallBuilder.Create(this, 0);
                // Has no arguments.
                builder.Invoke();
            }

            /// <summary>
            ///  This event is sent when the notification object stops being idle.
            /// </summary>
            public void Resumed()
            {
                // Opcode 1 is resumed. Send it only after Idled, since it reports leaving the idle
                // state.
                using var builder = WaylandCallBuilder.Create(this, 1);
                // Has no arguments.
                builder.Invoke();
            }
        }

        /// <summary>
        /// Listener class for server object messages of the ext_idle_notification_v1 interface
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {
            /// <summary>
            ///  Destroy the input notification object.
            /// </summary>
            /// <param name="resource">Resource object on which the event occured</param>
            protected abstract void Destroy(Server resource);

            /// <summary>
            /// Only one request exists, destroy at opcode 0.
            /// </summary>
            void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
            {
                // Other opcodes are ignored.
                if (arguments.Opcode == 0)
                {
                    // This is the destructor request. Stop sending events to this resource after
                    // it.
                    this.Destroy((Server)arguments.Sender);
                }
            }
        }
    }
}
