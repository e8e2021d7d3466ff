using NWayland.Interop;

namespace NWayland.Protocols.ExtForeignToplevelListV1
{
    /// <summary>
    /// Proxy object used to communicate with the ext_foreign_toplevel_list_v1 interface
    /// </summary>
    public sealed class ExtForeignToplevelListV1 : WlProxy, IWlProxyTypeDescriptorProvider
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
        public static ExtForeignToplevelListV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ExtForeignToplevelListV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// Private so that instances only come from the factory lambda in ProxyType, which Bind and
        /// Import go through; a new constructor signature must be matched there.
        /// </summary>
        private ExtForeignToplevelListV1(WlProxyCreationContext context) : base(context) { }

        /// <summary>
        /// Import wl_proxy object, in most cases this operation requires to export a proxy from any other toolkit into the process
        /// </summary>
        /// <param name="display">Display object on who's connection to prepare the import onto</param>
        /// <param name="queue">Optional target queue object, provides control over what queue events occur on, when null uses the default queue</param>
        /// <param name="handle">The raw pointer to the wl_proxy object fetch from the native application</param>
        /// <param name="ownsHandle">True to mark that the created proxy object takes over the pointer and to release it on disposal, false to keep ownership consistent with source</param>
        /// <param name="listener">Optional event listener to attach, if null then no event will fire on the proxy object, events must be opted in later but attaching the class, as the listener is required for wl_proxy to know that events exist</param>
        /// <returns>ExtForeignToplevelListV1 from provided wl_proxy handle</returns>
        public static ExtForeignToplevelListV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (ExtForeignToplevelListV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Provided description of the interface proxied by this object and the ability to marshal from raw types back to wl_proxy objects
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
                WlInterfaceDescription.Create("ext_foreign_toplevel_list_v1", 1)
                .AddMethod(WlMessageDescription.Create("stop")
                    .Build())
                .AddMethod(WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build())
                .AddEvent(WlMessageDescription.Create("toplevel")
                    .Add(WlMessageArgumentDescription.NewId(ExtForeignToplevelHandleV1.ProxyType))
                    .Build())
                .AddEvent(WlMessageDescription.Create("finished")
                    .Build())
                .Build(),
            typeof(ExtForeignToplevelListV1),
            ctx => new ExtForeignToplevelListV1(ctx),
            false, typeof(Server),
            ctx => new Server(ctx));

        /// <summary>
        /// Object used for events listening on list event channel of the extForeignToplevelList interface
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// Opcode 0 in the descriptor. The handle arrives as a NewId so the receiver can attach
            /// its own handle Listener before any of that handle's events are dispatched.
            /// </summary>
            protected virtual void Toplevel(ExtForeignToplevelListV1 eventSender, NewId<ExtForeignToplevelHandleV1, ExtForeignToplevelHandleV1.Listener> toplevel) { }
            /// <summary>
            /// Opcode 1. The empty base bodies let a subclass override only the events it cares
            /// about; any event it does not override is dropped.
            /// </summary>
            protected virtual void Finished(ExtForeignToplevelListV1 eventSender) { }

            /// <summary>
            /// Case numbers are positions in the AddEvent chain of ProxyType, counted from 0.
            /// Reordering or inserting an event there without renumbering these cases sends events
            /// to the wrong method.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Opcodes with no case fall through silently, so an event unknown to this binding
                // is ignored rather than thrown.
                switch (arguments.Opcode)
                {
                    case 0:
                        // The argument index 0 is the position of the NewId argument within the
                        // toplevel event, not the opcode.
                        this.Toplevel((ExtForeignToplevelListV1)arguments.Sender, arguments.GetNewId<ExtForeignToplevelHandleV1, ExtForeignToplevelHandleV1.Listener>(0));
                        break;
                    case 1:
                        this.Finished((ExtForeignToplevelListV1)arguments.Sender);
                        break;
                }
            }

            /// <summary>
            /// A concrete implementation of Listener to easy out simple listener use cases, useful when dealing with RX observable style event handling
            /// </summary>
            public sealed class Relay : Listener
            {
                /// <summary>
                /// Forwards to the delegate. With no delegate set, the event is consumed and lost.
                /// </summary>
                protected override void Toplevel(ExtForeignToplevelListV1 eventSender, NewId<ExtForeignToplevelHandleV1, ExtForeignToplevelHandleV1.Listener> toplevel)
                {
                    // The null-conditional call makes an unset OnToplevel a no-op instead of a
                    // NullReferenceException.
                    OnToplevel?.Invoke(eventSender, toplevel);
                }

                /// <summary>
                /// Same parameters as the overridden method, so the relay adds no data and drops
                /// none.
                /// </summary>
                public delegate void ToplevelDelegate(ExtForeignToplevelListV1 eventSender, NewId<ExtForeignToplevelHandleV1, ExtForeignToplevelHandleV1.Listener> toplevel);

                /// <summary>
                ///  Announces a new toplevel through a new ext_foreign_toplevel_handle_v1 object.
                /// </summary>
                public ToplevelDelegate? OnToplevel { get; init; }

                /// <summary>
                /// Forwards finished the same way. After this event, no further Toplevel calls
                /// arrive on this list.
                /// </summary>
                protected override void Finished(ExtForeignToplevelListV1 eventSender)
                {
                    // An unset OnFinished is a no-op.
                    OnFinished?.Invoke(eventSender);
                }

                /// <summary>
                /// Carries only the sender because finished has no arguments in the descriptor.
                /// </summary>
                public delegate void FinishedDelegate(ExtForeignToplevelListV1 eventSender);

                /// <summary>
                ///  The ext_foreign_toplevel_list object is destroyed and will no longer send toplevel events after the finished event has been sent. Existing ext_foreign_toplevel_handle_v1 objects are not destroyed by this event. This event may be sent after the stop request was made to indicate that the compositor successfully stopped sending ext_foreign_toplevel_handle_v1 events. The compositor must not send this event if the ext_foreign_toplevel_list is not stopped.<br />Every toplevel for which the toplevel event has been sent is now considered foreign in regards to this wl_display connection.
                /// </summary>
                public FinishedDelegate? OnFinished { get; init; }
            }
        }

        /// <summary>
        ///  This request indicates that the client no longer wishes to receive toplevel events. The compositor will emit a finished event after which no new toplevel events will be sent.<br />The ext_foreign_toplevel_list protocol provides no guarantees about toplevels emitted before the stop request, and clients must therefore be prepared to handle them.
        /// </summary>
        public void Stop()
        {
            // Opcode 0 is the index of "stop" in the AddMethod chain. It only asks the server to
            // stop; Finished still arrives later, and Toplevel events may come before it.
            using var builder = WaylandCallBuilder.Create(this, 0);
            // Disposing the builder through "using" releases its argument buffer even if Invoke
            // throws.
            builder.Invoke();
        }

        /// <summary>
        ///  Destroys the ext_foreign_toplevel_list object.
        /// </summary>
        public void Destroy()
        {
            // Opcode 1 is "destroy", which the descriptor marks IsDestructor, so the proxy must
            // not be used after this call.
            using var builder = WaylandCallBuilder.Create(this, 1);
            builder.Invoke();
        }

        /// <summary>
        /// Resource implementation of the ext_foreign_toplevel_list_v1 interface
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Descriptor for this resource implementation type
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => ExtForeignToplevelListV1.ProxyType;

            /// <summary>
            /// Constructs a new resource implementation, no corresponding proxy class available
            /// </summary>
            /// <param name="context"></param>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) { }

            /// <summary>
            ///  Announces a new toplevel through a new ext_foreign_toplevel_handle_v1 resource.
            /// </summary>
            /// <param name="requestsListener">Optional listener for requests on the new resource</param>
            public ExtForeignToplevelHandleV1.Server Toplevel(ExtForeignToplevelHandleV1.ServerListener? requestsListener = null)
            {
                // Server-side opcode 0 selects the "toplevel" event, the same numbering that the
                // client listener reads.
                using var builder = WaylandCallBuilder.Create(this, 0);
                // Reserves the new_id slot. The library fills it with the id of the resource
                // created by InvokeNewId.
                builder.ArgNewId();
                // The new handle resource is created before the event is sent, so the caller can
                // send title, app_id and identifier on it right after.
                return builder.InvokeNewId<ExtForeignToplevelHandleV1.Server>(requestsListener);
            }

            /// <summary>
            ///  The ext_foreign_toplevel_list object is destroyed and will no longer send toplevel events after the finished event has been sent. Existing ext_foreign_toplevel_handle_v1 objects are not destroyed by this event. This event may be sent after the stop request was made to indicate that the compositor successfully stopped sending ext_foreign_toplevel_handle_v1 events. The compositor must not send this event if the ext_foreign_toplevel_list is not stopped.<br />Every toplevel for which the toplevel event has been sent is now considered foreign in regards to this wl_display connection.
            /// </summary>
            public void Finished()
            {
                // Opcode 1 is "finished". Per the protocol text above, it must only be sent after
                // the client has called stop.
                using var builder = WaylandCallBuilder.Create(this, 1);
                // Has no arguments, so nothing is added before Invoke.
                builder.Invoke();
            }
        }

        /// <summary>
        /// Listener class for server object messages of the ext_foreign_toplevel_list_v1 interface
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {
            /// <summary>
            ///  Stops the compositor from sending new toplevel events. The compositor will emit a finished event, even if it has not finished sending toplevel events. When the finish event is received, the client must assume no further toplevel events will be received.
            /// </summary>
            /// <param name="resource">Resource object on which the event occured</param>
            protected abstract void Stop(Server resource);

            /// <summary>
            ///  Destroys the ext_foreign_toplevel_list object.
            /// </summary>
            /// <param name="resource">Resource object on which the event occured</param>
            protected abstract void Destroy(Server resource);

            /// <summary>
            /// Request opcodes follow the AddMethod order: 0 is stop and 1 is destroy. Any other
            /// value is ignored.
            /// </summary>
            void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    // Stop is only a request. The implementation still has to send Finished
                    // itself.
                    case 0:
                        // The cast holds because this listener is attached only to resources
                        // created through ServerListener's own factory, which builds Server
                        // objects.
                        this.Stop((Server)arguments.Sender);
                        break;
                    // Destroy is a destructor request. After it returns, the resource must not be
                    // sent any events.
                    case 1:
                        // Handles the destructor request. Whether the native resource is freed
                        // depends on the implementation.
                        this.Destroy((Server)arguments.Sender);
                        // Unknown opcodes are dropped without error.
                        break;
                }
            }
        }
    }
}
