#pragma warning disable IDE1006, IDE0001, IDE0010, 168
#region Requires
using System;
using NWayland.Interop;
using NWayland.Server;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgShell;
#endregion


namespace NWayland.Protocols.XxSessionManagementV1
{
    /// <summary>
    /// xx session management
    ///
    /// A global interface for requesting special session functions on
    /// surfaces such as saving and restoring state across server restart.
    /// Session management functions are a collections of a "manager" object
    /// that allows to create toplevel session objects.  Clients create per-
    /// toplevel session objects to let the compositor handle the actual
    /// session functionality such as saving and restoring.
    /// </summary>
    public sealed class XxSessionV1 : global::NWayland.Interop.WlProxy, NWayland.Interop.IWlProxyTypeDescriptorProvider
    {
        #region Static API

        /// <summary>
        /// <para>Bind an new object to the manager</para>
        /// </summary>
        /// <param name="registry"><para>The registry to bind the XxSessionV1.</para></param>
        /// <param name="name"><para>The name id of the XxSessionV1.</para></param>
        /// <param name="version"><para>The version id of the XxSessionV1.</para></param>
        /// <param name="eventsListener"><para>The event handler for the XxSessionV1 events.</para></param>
        /// <param name="dispatchOnQueue"><para>The proxy event queue to use.</para></param>
        public static XxSessionV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Binding through the registry gives this proxy the interface name "xx_session_v1" and
            // version 1 from ProxyType, and it uses the given listener and queue for the events it
            // receives.
            return registry.Bind<XxSessionV1>(name, version, eventsListener, dispatchOnQueue);
        }
        #endregion

        #region Native Opcodes

        /// <summary>
        /// These opcodes must match the order of the AddMethod calls in ProxyType, because the wire
        /// protocol identifies a request by its index. The request methods below pass the raw
        /// numbers, so renumbering here does not change them.
        /// </summary>
        internal static class NativeMethods
        {
            public const uint Destroy = 0;
            public const uint Remove = 1;
            public const uint AddToplevel = 2;
            public const uint RestoreToplevel = 3;
        }
        #endregion


        #region Consructors & Disposers

        /// <summary>
        /// This constructor is private, so instances only come from the factory lambda in
        /// ProxyType, which Bind, Import and InvokeNewId use.
        /// </summary>
        private XxSessionV1(WlProxyCreationContext context) : base(context)
        {
        }
        #endregion

        #region Proxy v1 API

        /// <summary>
        /// <para>Import an unmanaged proxy handle into the WlRegistry.</para>
        /// </summary>
        /// <remarks>
        /// <para>This is NOT recommended unless you need direct/unsafe access to the underlying
        /// interface or need to create a special interface override.</para>
        /// </remarks>
        public static new XxSessionV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        {
            // The cast succeeds because ProxyType's factory always builds an XxSessionV1. Whether
            // the handle is released on dispose depends on ownsHandle.
            return (XxSessionV1) WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary><para>The wayland interface type descriptor.</para></summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("xx_session_v1", 1)
                .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
                .AddMethod(WlMessageDescription.Create("remove").IsDestructor().Build())
                .AddMethod(WlMessageDescription.Create("add_toplevel")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.XdgShell.XdgToplevel.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.String)
                    .Build())
                .AddMethod(WlMessageDescription.Create("restore_toplevel")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.XdgShell.XdgToplevel.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.String)
                    .Build())
                .AddEvent(WlMessageDescription.Create("created")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.String)
                    .Build())
                .AddEvent(WlMessageDescription.Create("restored")
                    .Build())
                .AddEvent(WlMessageDescription.Create("replaced")
                    .Build())
                .AddError(1, "invalid_restore", "restore cannot be performed after initial toplevel commit")
                .AddError(2, "name_in_use", "toplevel name is already in used")
                .AddError(3, "already_mapped", "toplevel was already mapped when restored")
                .Build(),
            typeof(global::NWayland.Protocols.XxSessionManagementV1.XxSessionV1),
            (context) => new XxSessionV1(context),
            false,
            typeof(global::NWayland.Protocols.XxSessionManagementV1.XxSessionV1.Server),
            (context) => new global::NWayland.Protocols.XxSessionManagementV1.XxSessionV1.Server(context)
        );
        #endregion

        #region Constants


        /// <summary>
        /// error values for xx_session_created events
        /// <para>These errors can be emitted in response to xx_session_created events.</para>
        /// </summary>
        public enum ErrorEnum
        {

            /// <summary>
            /// <para>restore cannot be performed after initial toplevel commit</para>
            /// </summary>
            InvalidRestore = 1,


            /// <summary>
            /// <para>toplevel name is already in used</para>
            /// </summary>
            NameInUse = 2,


            /// <summary>
            /// <para>toplevel was already mapped when restored</para>
            /// </summary>
            AlreadyMapped = 3,
        }
        #endregion
            #region Requests

        /// <summary>
        /// <para>Destroys the manager object. This doesn't destroy the manager's toplevel session
        /// objects (aka xx_session_toplevel_v1) as well.</para>
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is "destroy", which ProxyType marks as a destructor. Only the manager
            // object is destroyed. Toplevel session objects created from it stay alive and must be
            // destroyed separately.
            using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 0);
            call.Invoke();

        }

        /// <summary>
        /// <para>Removes the saved state from the given session and moves the session to
        /// the destroyed state.</para>
        /// <para>If the client is unable or unwilling to restore the session, it may remove
        /// any saved state immediately. The client may also issue a remove request when a
        /// given session is removed in whatever way the client deems appropriate for his
        /// usecase in order to cleanup internal data structures, remove save files, etc.
        /// Compositors should handle the session being removed while it is in use, but
        /// clients should not attempt to restore a removed session.</para>
        /// </summary>
        public void Remove()
        {
            // Opcode 1 is "remove", which is also a destructor. Besides ending this object, it
            // asks the compositor to discard the saved state, so a later restore of this session
            // should not be attempted.
            using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 1);
            call.Invoke();
        }

        /// <summary>
        /// <para>Creates a toplevel session object.</para>
        /// <para>It has new toplevel. This is emitted immediately following the creation of the xx_session_toplevel_v1 proxy object.</para>
        /// </summary>
        /// <remarks>
        /// <para>The new toplevel session is created during the next surface commit even if
        /// toplevel is a new surface.</para>
        /// </remarks>
        public XxToplevelSessionV1 AddToplevel( XdgToplevel toplevel, string name, XxToplevelSessionV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null )
        {
            // Opcode 2 is "add_toplevel". Arguments must be appended in descriptor order: new_id,
            // then the toplevel object, then the name string.
            using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 2);

            // The new_id comes first because the descriptor lists it at argument index 0. The
            // server side reads it with GetServerNewId(0).
            call.ArgNewId( );
            // The cast to WlProxy selects the object overload of Arg, which sends the toplevel as
            // an object reference instead of a value.
            call.Arg((WlProxy?)toplevel );
            call.Arg( name );
            // InvokeNewId sends the request and returns the created session proxy. The listener
            // given here receives that proxy's events, not the manager's.
            return call.InvokeNewId<XxToplevelSessionV1>( eventsListener, dispatchOnQueue );
        }

        /// <summary>
        /// <para>Creates a toplevel session object.</para>
        /// </summary>
        /// <remarks>
        /// <para>The new toplevel session only takes effect if the creation is accepted in
        /// response to the xx_session_created event. When restored, previously saved
        /// state is loaded into the session.</para>
        /// <para>Clients wishing to restore a session must do so before committing any
        /// state (such as a buffer attached to a wl_surface role) as it is considered
        /// a protocol error and will result in the xx_session_v1::invalid_restore error.</para>
        /// </remarks>
        public XxToplevelSessionV1 RestoreToplevel( XdgToplevel toplevel, string name, XxToplevelSessionV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null )
        {
            // Opcode 3 is "restore_toplevel". It must be sent before the toplevel commits any
            // state. Otherwise the compositor raises invalid_restore, which is error 1.
            using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 3);

            // The argument order is the same as AddToplevel: new_id, toplevel, name. Both requests
            // share one wire signature and differ only in opcode.
            call.ArgNewId( );
            call.Arg((WlProxy?)toplevel );
            call.Arg( name );
            // The restore is only confirmed later by events: the session's Restored event comes
            // first, and then this manager's Restored event.
            return call.InvokeNewId<XxToplevelSessionV1>( eventsListener, dispatchOnQueue );
        }
        #endregion
        #region Events

        /// <summary>
        /// Incoming event listener interface for the <see cref="XxSessionV1" /> interface.
        /// <para>Can be relayed via the inner sealed <see cref="Relay" /> type.</para>
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {

            #region Event IDs

            /// <summary>
            /// These event ids follow the AddEvent order in ProxyType: created is 0, restored is 1,
            /// replaced is 2.
            /// </summary>
            internal static class EventIds
            {
                public const uint Created = 0;
                public const uint Restored = 1;
                public const uint Replaced = 2;
            }
            #endregion

            /// <summary>
            /// Dispatch uses the opcode from the wire. An opcode that matches none of the cases is
            /// ignored without calling any handler.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case EventIds.Created:
                        // The created event carries one string at index 0, which is passed on as
                        // the session id.
                        Created(eventSender: (XxSessionV1)arguments.Sender, id: arguments.GetString(0));
                        return;

                    case EventIds.Restored:
                        Restored(eventSender: (XxSessionV1)arguments.Sender);
                        return;

                    case EventIds.Replaced:
                        Replaced(eventSender: (XxSessionV1)arguments.Sender);
                        return;

                    default:
                        break;
                }
            }


            #region Virtual Handlers

            /// <summary>
            /// <para>creates a session for a given name</para>
            /// <para>Creates a new toplevel session for a given name.</para>
            /// </summary>
            protected virtual void Created(XxSessionV1 eventSender, string id)
            {

            }

            /// <summary>
            /// <para>tell a client that a session was restored</para>
            /// <para>Emitted when a given session is sucessfully restored.
            /// Sent directly after the toplevel has been created and configured.</para>
            /// </summary>
            protected virtual void Restored(XxSessionV1 eventSender)
            {

            }

            /// <summary>
            /// <para>tell client about replacement</para>
            /// <para>Sent when an existing session with the same name has
            /// been reused. This event is sent after the client is
            /// notified of the restore, but not the other way around.
            /// This event is not sent if the client is not responsive
            /// to compositor events.</para>
            /// </summary>
            protected virtual void Replaced(XxSessionV1 eventSender)
            {

            }
            #endregion
            /// <summary>
            /// An event delegation relay class making it easy to stub the protocol interface <see cref="XxSessionV1" /> events.
            /// </summary>
            public sealed class Relay : Listener
            {
                public delegate void CreatedDelegate(XxSessionV1 eventSender, string id );
                /// <summary>
                /// The Relay forwards each event to its optional delegate. When no delegate is set,
                /// the event is dropped.
                /// </summary>
                protected override void Created( XxSessionV1 eventSender, string id  )
                {
                    OnCreated?.Invoke(eventSender, id );
                }

                /// <summary>
                /// This is init-only, so the delegate is fixed when the relay is constructed and
                /// cannot be swapped during dispatch.
                /// </summary>
                public CreatedDelegate? OnCreated { get; init; }

                public delegate void RestoredDelegate(XxSessionV1 eventSender );
                protected override void Restored( XxSessionV1 eventSender  )
                {
                    OnRestored?.Invoke(eventSender );
                }

                public RestoredDelegate? OnRestored { get; init; }

                public delegate void ReplacedDelegate(XxSessionV1 eventSender );
                protected override void Replaced( XxSessionV1 eventSender  )
                {
                    OnReplaced?.Invoke(eventSender );
                }

                public ReplacedDelegate? OnReplaced { get; init; }
            }
        }
        #endregion

        #region Server v1 API

        /// <summary>
        /// Server interface instance of the XxSessionV1 interface.
        /// </summary>
        /// <remarks>
        /// Posting events from this server instance class can be accomplished by using the server method wrappers,
        /// or by using the WlEventSelector to record a reusable event selection to submit, which could be done
        /// as a static readonly class variable.
        /// </remarks>
        public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
        {
            /// <summary><para>The wayland interface type descriptor.</para></summary>
            public new static WlProxyTypeDescriptor ProxyType => XxSessionV1.ProxyType;

            /// <summary>
            /// Server resources are built only through the second factory lambda in ProxyType,
            /// which is why this constructor is internal.
            /// </summary>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
            {

            }
            #region Server Utility Methods

            /// <summary>
            /// Raise a protocol error for this resource object and client.
            /// </summary>
            public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint) code, message);
            #endregion
            #region Posting Events

            /// <summary>
            /// Method helper for posting events to clients and associated resources.
            /// </summary>
            /// <remarks><para>Creates a new toplevel session for a given name.</para></remarks>
            public void Created(string id)
            {
                // Event opcode 0 is "created". The id string is its only argument.
                using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 0);
                call.Arg( id );

                call.Invoke();
            }

            /// <summary>
            /// Method helper for posting events to clients and associated resources.
            /// </summary>
            /// <remarks><para>Emitted when a given session is sucessfully restored.
            /// Sent directly after the toplevel has been created and configured.</para></remarks>
            public void Restored()
            {
                using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 1);
                call.Invoke();
            }

            /// <summary>
            /// Method helper for posting events to clients and associated resources.
            /// </summary>
            /// <remarks><para>Sent when an existing session with the same name has
            /// been reused. This event is sent after the client is
            /// notified of the restore, but not the other way around.
            /// This event is not sent if the client is not responsive
            /// to compositor events.</para></remarks>
            public void Replaced()
            {
                // Event opcode 2 is "replaced". It has no arguments and should follow any restored
                // notification, never come before it.
                using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 2);
                call.Invoke();
            }
            #endregion
        }

        /// <summary>
        /// Incoming client event delegate listener interface for the <see cref="Server" />.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {

            #region Event IDs

            /// <summary>
            /// Request ids as seen by the server. They must stay equal to NativeMethods on the
            /// client side, or requests will be routed to the wrong handlers.
            /// </summary>
            internal static class EventIds
            {
                public const uint Destroy = 0;
                public const uint Remove = 1;
                public const uint AddToplevel = 2;
                public const uint RestoreToplevel = 3;
            }
            #endregion

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case EventIds.Destroy:
                        Destroy((XxSessionV1.Server) arguments.Sender);
                        return;

                    case EventIds.Remove:
                        Remove((XxSessionV1.Server) arguments.Sender);
                        return;

                    case EventIds.AddToplevel:
                        // The argument indices 0, 1 and 2 mirror the client's call order: new_id,
                        // toplevel, name.
                        AddToplevel(
                            resource: (XxSessionV1.Server) arguments.Sender,
                            id: arguments.GetServerNewId<global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.Server, global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.ServerListener>(0),
                            toplevel: arguments.GetServerResource<global::NWayland.Protocols.XdgShell.XdgToplevel.Server>(1),
                            name: arguments.GetString(2)
                        );
                        return;

                    case EventIds.RestoreToplevel:
                        // This uses the same decoding as AddToplevel, because the two requests
                        // share one signature.
                        RestoreToplevel(
                            resource: (XxSessionV1.Server) arguments.Sender,
                            id: arguments.GetServerNewId<global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.Server, global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.ServerListener>(0),
                            toplevel: arguments.GetServerResource<global::NWayland.Protocols.XdgShell.XdgToplevel.Server>(1),
                            name: arguments.GetString(2)
                        );
                        return;

                    default:
                        break;
                }
            }

            #region Event Handlers

            /// <summary>
            /// Client event delegate listener interface for the <see cref="Server" />.
            /// <para>Counterpart of [Server::Destroy()](./Server.cs#L182). <para>Destroys the manager object. This doesn't destroy the manager's toplevel session
            /// objects (aka xx_session_toplevel_v1) as well.</para></para>
            /// </summary>
            protected abstract void Destroy(XxSessionV1.Server resource);

            /// <summary>
            /// Client event delegate listener interface for the <see cref="Server" />.
            /// <para>Counterpart of [Server::Remove()](./Server.cs#L189). <para>Removes the saved state from the given session and moves the session to
            /// the destroyed state.</para>
            /// <para>If the client is unable or unwilling to restore the session, it may remove
            /// any saved state immediately. The client may also issue a remove request when a
            /// given session is removed in whatever way the client deems appropriate for his
            /// usecase in order to cleanup internal data structures, remove save files, etc.
            /// Compositors should handle the session being removed while it is in use, but
            /// clients should not attempt to restore a removed session.</para></para>
            /// </summary>
            protected abstract void Remove(XxSessionV1.Server resource);

            /// <summary>
            /// Client event delegate listener interface for the <see cref="Server" />.
            /// <para>Counterpart of [Server::AddToplevel()](./Server.cs#L197). <para>Creates a toplevel session object.</para>
            /// <para>It has new toplevel. This is emitted immediately following the creation of the xx_session_toplevel_v1 proxy object.</para></para>
            /// </summary>
            /// <remarks>
            /// <para>The new toplevel session is created during the next surface commit even if
            /// toplevel is a new surface.</para>
            /// </remarks>
            protected abstract void AddToplevel(XxSessionV1.Server resource, NewId<global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.Server, global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.ServerListener> id, global::NWayland.Protocols.XdgShell.XdgToplevel.Server toplevel, string name);

            /// <summary>
            /// Client event delegate listener interface for the <see cref="Server" />.
            /// <para>Counterpart of [Server::RestoreToplevel()](./Server.cs#L212). <para>Creates a toplevel session object.</para></para>
            /// </summary>
            /// <remarks>
            /// <para>The new toplevel session only takes effect if the creation is accepted in
            /// response to the xx_session_created event. When restored, previously saved
            /// state is loaded into the session.</para>
            /// <para>Clients wishing to restore a session must do so before committing any
            /// state (such as a buffer attached to a wl_surface role) as it is considered
            /// a protocol error and will result in the xx_session_v1::invalid_restore error.</para>
            /// </remarks>
            protected abstract void RestoreToplevel(XxSessionV1.Server resource, NewId<global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.Server, global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.ServerListener> id, global::NWayland.Protocols.XdgShell.XdgToplevel.Server toplevel, string name);
            #endregion
        }
        #endregion
    }
}

namespace NWayland.Protocols.XxSessionManagementV1
{
    /// <summary>
    /// xx session toplevel  interface
    ///
    /// An interface associating a session with a given toplevel.
    /// </summary>
    public sealed class XxToplevelSessionV1 : global::NWayland.Interop.WlProxy, NWayland.Interop.IWlProxyTypeDescriptorProvider
    {
        #region Static API

        /// <summary>
        /// <para>Bind an new object to the manager</para>
        /// </summary>
        /// <param name="registry"><para>The registry to bind the XxToplevelSessionV1.</para></param>
        /// <param name="name"><para>The name id of the XxToplevelSessionV1.</para></param>
        /// <param name="version"><para>The version id of the XxToplevelSessionV1.</para></param>
        /// <param name="eventsListener"><para>The event handler for the XxToplevelSessionV1 events.</para></param>
        /// <param name="dispatchOnQueue"><para>The proxy event queue to use.</para></param>
        public static XxToplevelSessionV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Binding through the registry gives this proxy the interface "xx_toplevel_session_v1"
            // at version 1.
            return registry.Bind<XxToplevelSessionV1>(name, version, eventsListener, dispatchOnQueue);
        }
        #endregion

        #region Native Opcodes

        /// <summary>
        /// Both requests are destructors. After either one is sent, this proxy must not be used
        /// again.
        /// </summary>
        internal static class NativeMethods
        {
            public const uint Destroy = 0;
            public const uint Remove = 1;
        }
        #endregion


        #region Consructors & Disposers

        private XxToplevelSessionV1(WlProxyCreationContext context) : base(context)
        {
        }
        #endregion

        #region Proxy v1 API

        /// <summary>
        /// <para>Import an unmanaged proxy handle into the WlRegistry.</para>
        /// </summary>
        /// <remarks>
        /// <para>This is NOT recommended unless you need direct/unsafe access to the underlying
        /// interface or need to create a special interface override.</para>
        /// </remarks>
        public static new XxToplevelSessionV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        {
            // The cast succeeds because ProxyType's factory always produces an
            // XxToplevelSessionV1.
            return (XxToplevelSessionV1) WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary><para>The wayland interface type descriptor.</para></summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("xx_toplevel_session_v1", 1)
                .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
                .AddMethod(WlMessageDescription.Create("remove").IsDestructor().Build())
                .AddEvent(WlMessageDescription.Create("restored")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.XdgShell.XdgToplevel.ProxyType))
                    .Build())
                .Build(),
            typeof(global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1),
            (context) => new XxToplevelSessionV1(context),
            false,
            typeof(global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.Server),
            (context) => new global::NWayland.Protocols.XxSessionManagementV1.XxToplevelSessionV1.Server(context)
        );
        #endregion

        #region Requests

        /// <summary>
        /// <para>Destroys the toplevel session object.</para>
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 ends this object but keeps the saved state. Opcode 1, Remove, ends the
            // object and discards the saved state.
            using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 0);
            call.Invoke();

        }

        /// <summary>
        /// <para>Removes the saved state from the given session and moves the session to
        /// the destroyed state.</para>
        /// <para>If the client is unable or unwilling to restore the session, it may remove
        /// any saved state immediately. The client may also issue a remove request when a
        /// given session is removed in whatever way the client deems appropriate for his
        /// usecase in order to cleanup internal data structures, remove save files, etc.
        /// Compositors should handle the session being removed while it is in use, but
        /// clients should not attempt to restore a removed session.</para>
        /// </summary>
        public void Remove()
        {
            // Opcode 1 is "remove". Afterwards the saved state is gone, so this session name
            // should not be restored.
            using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 1);
            call.Invoke();
        }
        #endregion
        #region Events

        /// <summary>
        /// Incoming event listener interface for the <see cref="XxToplevelSessionV1" /> interface.
        /// <para>Can be relayed via the inner sealed <see cref="Relay" /> type.</para>
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {

            #region Event IDs

            internal static class EventIds
            {
                /// <summary>
                /// This is the only event. It is sent before the manager's Restored event for the
                /// same restore.
                /// </summary>
                public const uint Restored = 0;
            }
            #endregion

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case EventIds.Restored:
                        Restored(
                            eventSender: (XxToplevelSessionV1)arguments.Sender,
                            surface: arguments.GetProxy<global::NWayland.Protocols.XdgShell.XdgToplevel>(0)
                        );
                        return;

                    default:
                        break;
                }
            }


            #region Virtual Handlers

            /// <summary>
            /// <para>Emitted when a given session is restored.
            /// This event is sent before the restored event of the corresponding
            /// xx_session_v1 object.</para>
            /// </summary>
            protected virtual void Restored(XxToplevelSessionV1 eventSender, global::NWayland.Protocols.XdgShell.XdgToplevel surface)
            {

            }
            #endregion
            /// <summary>
            /// An event delegation relay class making it easy to stub the protocol interface <see cref="XxToplevelSessionV1" /> events.
            /// </summary>
            public sealed class Relay : Listener
            {
                public delegate void RestoredDelegate(XxToplevelSessionV1 eventSender, global::NWayland.Protocols.XdgShell.XdgToplevel surface );
                protected override void Restored( XxToplevelSessionV1 eventSender, global::NWayland.Protocols.XdgShell.XdgToplevel surface  )
                {
                    // When OnRestored is not set, the event is dropped without any handler
                    // running.
                    OnRestored?.Invoke(eventSender, surface );
                }

                public RestoredDelegate? OnRestored { get; init; }
            }
        }
        #endregion

        #region Server v1 API

        /// <summary>
        /// Server interface instance of the XxToplevelSessionV1 interface.
        /// </summary>
        /// <remarks>
        /// Posting events from this server instance class can be accomplished by using the server method wrappers,
        /// or by using the WlEventSelector to record a reusable event selection to submit, which could be done
        /// as a static readonly class variable.
        /// </remarks>
        public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
        {
            /// <summary><para>The wayland interface type descriptor.</para></summary>
            public new static WlProxyTypeDescriptor ProxyType => XxToplevelSessionV1.ProxyType;

            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
            {

            }
            #region Posting Events

            /// <summary>
            /// Method helper for posting events to clients and associated resources.
            /// </summary>
            /// <remarks><para>Emitted when a given session is restored.
            /// This event is sent before the restored event of the corresponding
            /// xx_session_v1 object.</para></remarks>
            public void Restored(global::NWayland.Protocols.XdgShell.XdgToplevel.Server surface)
            {
                using var call = NWayland.Interop.WaylandCallBuilder.Create(this, 0);
                // The cast to WlResource selects the object overload, which sends the toplevel as
                // an object reference.
                call.Arg((NWayland.Server.WlResource?)surface );

                call.Invoke();
            }
            #endregion
        }

        /// <summary>
        /// Incoming client event delegate listener interface for the <see cref="Server" />.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {

            #region Event IDs

            internal static class EventIds
            {
                /// <summary>
                /// Request ids as seen by the server. They must match NativeMethods on the client
                /// side.
                /// </summary>
                public const uint Destroy = 0;
                public const uint Remove = 1;
            }
            #endregion

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case EventIds.Destroy:
                        Destroy((XxToplevelSessionV1.Server) arguments.Sender);
                        return;

                    case EventIds.Remove:
                        Remove((XxToplevelSessionV1.Server) arguments.Sender);
                        return;

                    default:
                        break;
                }
            }

            #region Event Handlers

            /// <summary>
            /// Client event delegate listener interface for the <see cref="Server" />.
            /// <para>Counterpart of [Server::Destroy()](./Server.cs#L326). <para>Destroys the toplevel session object.</para></para>
            /// </summary>
            protected abstract void Destroy(XxToplevelSessionV1.Server resource);

            /// <summary>
            /// Client event delegate listener interface for the <see cref="Server" />.
            /// <para>Counterpart of [Server::Remove()](./Server.cs#L333). <para>Removes the saved state from the given session and moves the session to
            /// the destroyed state.</para>
            /// <para>If the client is unable or unwilling to restore the session, it may remove
            /// any saved state immediately. The client may also issue a remove request when a
            /// given session is removed in whatever way the client deems appropriate for his
            /// usecase in order to cleanup internal data structures, remove save files, etc.
            /// Compositors should handle the session being removed while it is in use, but
            /// clients should not attempt to restore a removed session.</para></para>
            /// </summary>
            protected abstract void Remove(XxToplevelSessionV1.Server resource);
            #endregion
        }
        #endregion
    }

}
