using NWayland.Interop;

namespace NWayland.Protocols.ExtForeignToplevelListV1
{
    /// <summary>
    /// Proxy object used to communicate with the ext_foreign_toplevel_handle_v1 interface
    /// </summary>
    public sealed class ExtForeignToplevelHandleV1 : WlProxy, IWlProxyTypeDescriptorProvider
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
        public static ExtForeignToplevelHandleV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ExtForeignToplevelHandleV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// Reached only through the factory lambda in ProxyType. Handles normally come from the
        /// list's toplevel event and not from Bind.
        /// </summary>
        private ExtForeignToplevelHandleV1(WlProxyCreationContext context) : base(context) { }

        /// <summary>
        /// Import wl_proxy object, in most cases this operation requires to export a proxy from any other toolkit into the process
        /// </summary>
        /// <param name="display">Display object on who's connection to prepare the import onto</param>
        /// <param name="queue">Optional target queue object, provides control over what queue events occur on, when null uses the default queue</param>
        /// <param name="handle">The raw pointer to the wl_proxy object fetch from the native application</param>
        /// <param name="ownsHandle">True to mark that the created proxy object takes over the pointer and to release it on disposal, false to keep ownership consistent with source</param>
        /// <param name="listener">Optional event listener to attach, if null then no event will fire on the proxy object, events must be opted in later but attaching the class, as the listener is required for wl_proxy to know that events exist</param>
        /// <returns>ExtForeignToplevelHandleV1 from provided wl_proxy handle</returns>
        public static ExtForeignToplevelHandleV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (ExtForeignToplevelHandleV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Provided description of the interface proxied by this object and the ability to marshal from raw types back to wl_proxy objects
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
                WlInterfaceDescription.Create("ext_foreign_toplevel_handle_v1", 1)
                .AddMethod(WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build())
                .AddEvent(WlMessageDescription.Create("closed")
                    .Build())
                .AddEvent(WlMessageDescription.Create("done")
                    .Build())
                .AddEvent(WlMessageDescription.Create("title")
                    .Add(WlMessageArgumentDescription.String)
                    .Build())
                .AddEvent(WlMessageDescription.Create("app_id")
                    .Add(WlMessageArgumentDescription.String)
                    .Build())
                .AddEvent(WlMessageDescription.Create("identifier")
                    .Add(WlMessageArgumentDescription.String)
                    .Build())
                .Build(),
            typeof(ExtForeignToplevelHandleV1),
            ctx => new ExtForeignToplevelHandleV1(ctx),
            false, typeof(Server),
            ctx => new Server(ctx));

        /// <summary>
        /// Object used for events listening on handle event channel of the extForeignToplevelHandle interface
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// Opcode 0. After closed, no more events arrive for this handle, and the client is
            /// expected to call Destroy.
            /// </summary>
            protected virtual void Closed(ExtForeignToplevelHandleV1 eventSender) { }
            /// <summary>
            /// Opcode 1. Title, app_id and identifier are sent as a batch, so the state seen so far
            /// should only be treated as consistent once Done arrives.
            /// </summary>
            protected virtual void Done(ExtForeignToplevelHandleV1 eventSender) { }
            /// <summary>
            /// Opcode 2. The string is decoded from argument 0 of the event.
            /// </summary>
            protected virtual void Title(ExtForeignToplevelHandleV1 eventSender, string title) { }
            /// <summary>
            /// Opcode 3. Like Title, the value may be replaced by a later event in a new batch.
            /// </summary>
            protected virtual void AppId(ExtForeignToplevelHandleV1 eventSender, string appId) { }
            /// <summary>
            /// Opcode 4. The name comes from the descriptor; this binding does not interpret the
            /// value.
            /// </summary>
            protected virtual void Identifier(ExtForeignToplevelHandleV1 eventSender, string identifier) { }

            /// <summary>
            /// Case numbers follow the AddEvent order: closed, done, title, app_id, identifier.
            /// Changing that order requires renumbering here.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // An opcode outside 0 to 4 is ignored silently.
                switch (arguments.Opcode)
                {
                    // Closed is opcode 0 even though it is typically the last event a handle
                    // receives. The number comes from declaration order, not arrival order.
                    case 0:
                        // The sender cast relies on this listener being attached only to
                        // ExtForeignToplevelHandleV1 proxies.
                        this.Closed((ExtForeignToplevelHandleV1)arguments.Sender);
                        break;
                    // Done carries no payload; it only marks the end of a batch.
                    case 1:
                        // Consumers that apply changes on Done should buffer the preceding string
                        // events until then.
                        this.Done((ExtForeignToplevelHandleV1)arguments.Sender);
                        break;
                    // The three string events each read index 0 because they have a single
                    // argument.
                    case 2:
                        // Argument 0 is the only argument of title.
                        this.Title((ExtForeignToplevelHandleV1)arguments.Sender, arguments.GetString(0));
                        break;
                    // App id, decoded from its single string argument.
                    case 3:
                        // Argument 0 is the only argument of app_id.
                        this.AppId((ExtForeignToplevelHandleV1)arguments.Sender, arguments.GetString(0));
                        break;
                    // Identifier, decoded the same way.
                    case 4:
                        // Argument 0 is the only argument of identifier.
                        this.Identifier((ExtForeignToplevelHandleV1)arguments.Sender, arguments.GetString(0));
                        break;
                }
            }

            /// <summary>
            /// A concrete implementation of Listener to easy out simple listener use cases, useful when dealing with RX observable style event handling
            /// </summary>
            public sealed class Relay : Listener
            {
                /// <summary>
                /// The relay maps each event to an optional init-only delegate, so handlers are
                /// fixed once the relay is constructed.
                /// </summary>
                protected override void Closed(ExtForeignToplevelHandleV1 eventSender)
                {
                    // An unset OnClosed drops the event. The handle is then never told to Destroy
                    // through this relay.
                    OnClosed?.Invoke(eventSender);
                }

                /// <summary>
                /// Has only the sender because closed has no arguments.
                /// </summary>
                public delegate void ClosedDelegate(ExtForeignToplevelHandleV1 eventSender);

                /// <summary>
                ///  This event means the toplevel has been destroyed. It is guaranteed there won't be any more events for this ext_foreign_toplevel_handle_v1. The toplevel itself becomes defunct but the window that was associated with it may or may not still exist.
                /// </summary>
                public ClosedDelegate? OnClosed { get; init; }

                /// <summary>
                /// Done is forwarded with no buffering. Batch assembly, if needed, belongs in the
                /// delegate.
                /// </summary>
                protected override void Done(ExtForeignToplevelHandleV1 eventSender)
                {
                    // An unset OnDone is a no-op.
                    OnDone?.Invoke(eventSender);
                }

                /// <summary>
                /// Has only the sender because done has no arguments.
                /// </summary>
                public delegate void DoneDelegate(ExtForeignToplevelHandleV1 eventSender);

                /// <summary>
                ///  Sent after a batch of toplevel property events.
                /// </summary>
                public DoneDelegate? OnDone { get; init; }

                /// <summary>
                /// Title is forwarded as soon as it is decoded, before the batch's Done.
                /// </summary>
                protected override void Title(ExtForeignToplevelHandleV1 eventSender, string title)
                {
                    // An unset OnTitle drops the string.
                    OnTitle?.Invoke(eventSender, title);
                }

                /// <summary>
                /// The title string is passed through unchanged.
                /// </summary>
                public delegate void TitleDelegate(ExtForeignToplevelHandleV1 eventSender, string title);

                /// <summary>
                ///  Reports the title of the toplevel.
                /// </summary>
                public TitleDelegate? OnTitle { get; init; }

                /// <summary>
                /// App id is forwarded as soon as it is decoded.
                /// </summary>
                protected override void AppId(ExtForeignToplevelHandleV1 eventSender, string appId)
                {
                    // An unset OnAppId drops the value.
                    OnAppId?.Invoke(eventSender, appId);
                }

                /// <summary>
                /// The app id string is passed through unchanged.
                /// </summary>
                public delegate void AppIdDelegate(ExtForeignToplevelHandleV1 eventSender, string appId);

                /// <summary>
                ///  Reports the app ID of the toplevel.
                /// </summary>
                public AppIdDelegate? OnAppId { get; init; }

                /// <summary>
                /// Identifier is forwarded as soon as it is decoded.
                /// </summary>
                protected override void Identifier(ExtForeignToplevelHandleV1 eventSender, string identifier)
                {
                    // An unset OnIdentifier drops the value.
                    OnIdentifier?.Invoke(eventSender, identifier);
                }

                /// <summary>
                /// The identifier string is passed through unchanged.
                /// </summary>
                public delegate void IdentifierDelegate(ExtForeignToplevelHandleV1 eventSender, string identifier);

                /// <summary>
                ///  Reports the identifier of the toplevel.
                /// </summary>
                public IdentifierDelegate? OnIdentifier { get; init; }
            }
        }

        /// <summary>
        ///  Destroys the ext_foreign_toplevel_handle object. This request should be called either when the client does not want to use the toplevel anymore or after the closed event to finalize the destruction of the object.
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is the only request and is a destructor. Calling it after closed finalizes
            // the handle; calling it earlier just stops tracking.
            using var builder = WaylandCallBuilder.Create(this, 0);
            // The builder is disposed on scope exit even when Invoke throws.
            builder.Invoke();
        }

        /// <summary>
        /// Resource implementation of the ext_foreign_toplevel_handle_v1 interface
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Descriptor for this resource implementation type
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => ExtForeignToplevelHandleV1.ProxyType;

            /// <summary>
            /// Constructs a new resource implementation, no corresponding proxy class available
            /// </summary>
            /// <param name="context"></param>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) { }

            /// <summary>
            ///  This event means the toplevel has been destroyed. It is guaranteed there won't be any more events for this ext_foreign_toplevel_handle_v1. The toplevel itself becomes defunct but the window that was associated with it may or may not still exist.
            /// </summary>
            public void Closed()
            {
                // Server opcode 0 is closed. After sending it, the server must send nothing more
                // on this resource.
                using var builder = WaylandCallBuilder.Create(this, 0);
                // Has no arguments, so it is sent directly.
                builder.Invoke();
            }

            /// <summary>
            ///  Sent after a batch of toplevel property events.
            /// </summary>
            public void Done()
            {
                // Opcode 1. Send it after each group of Title, AppId and Identifier calls so
                // clients know the batch is complete.
                using var builder = WaylandCallBuilder.Create(this, 1);
                // Has no arguments.
                builder.Invoke();
            }

            /// <summary>
            ///  Reports the title of the toplevel.
            /// </summary>
            /// <param name="title">The title of the toplevel</param>
            public void Title(string title)
            {
                // Opcode 2 is title. It is not visible to clients as settled until Done follows.
                using var builder = WaylandCallBuilder.Create(this, 2);
                // A single string argument, matching WlMessageArgumentDescription.String in the
                // descriptor.
                builder.Arg(title); // The title of the toplevel
                builder.Invoke();
            }

            /// <summary>
            ///  Reports the app ID of the toplevel.
            /// </summary>
            /// <param name="appId">The app ID of the toplevel</param>
            public void AppId(string appId)
            {
                // Opcode 3 is app_id.
                using var builder = WaylandCallBuilder.Create(this, 3);
                // A single string argument, matching the descriptor.
                builder.Arg(appId); // The app ID of the toplevel
                builder.Invoke();
            }

            /// <summary>
            ///  Reports the identifier of the toplevel.
            /// </summary>
            /// <param name="identifier">The identifier of the toplevel</param>
            public void Identifier(string identifier)
            {
                // Opcode 4 is identifier.
                using var builder = WaylandCallBuilder.Create(this, 4);
                // A single string argument, matching the descriptor.
                builder.Arg(identifier); // The identifier of the toplevel
                builder.Invoke();
            }
        }

        /// <summary>
        /// Listener class for server object messages of the ext_foreign_toplevel_handle_v1 interface
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {
            /// <summary>
            ///  Destroys the ext_foreign_toplevel_handle object. This request should be called either when the client does not want to use the toplevel anymore or after the closed event to finalize the destruction of the object.
            /// </summary>
            /// <param name="resource">Resource object on which the event occured</param>
            protected abstract void Destroy(Server resource);

            /// <summary>
            /// Handle resources accept only one request, destroy at opcode 0, so an if replaces the
            /// switch.
            /// </summary>
            void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
            {
                // Any other opcode is ignored.
                if (arguments.Opcode == 0)
                {
                    // This is the destructor request. The resource must not be used for events
                    // after handling it.
                    this.Destroy((Server)arguments.Sender);
                }
            }
        }
    }
}
