using System;
using System.Linq;
using System.Text;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.XdgSessionManagementV1
{
    /// <summary>
    /// Client proxy for xdg_session_v1. Requests are opcodes 0 to 4 and events 0 to 2, each
    /// following the order of the AddMethod and AddEvent calls in ProxyType.
    /// </summary>
    public sealed class XdgSessionV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a new, client-created <c>xdg_session_v1</c> instance to the specified <see cref="WlRegistry"/> and
        /// registers the <paramref name="eventsListener"/> to receive events to which the client might be interested in
        /// listening.
        /// </summary>
        /// <param name="registry">
        /// The global registry through which to create the new <see cref="XdgSessionV1"/>
        /// proxy instance.
        /// </param>
        /// <param name="name">
        /// The unique global name for the global instance to which to bind the new
        /// <see cref="XdgSessionV1"/> proxy instance.
        /// </param>
        /// <param name="version">
        /// The version for which this library was generated against, used in the interaction between the client and the
        /// Wayland display server. You should pass in the maximum value this library supports. If the version is higher
        /// than the maximum interface version supported by the server, this method will throw an exception.
        /// </param>
        /// <param name="eventsListener">
        /// The listener that will receive event callbacks.
        /// </param>
        /// <param name="dispatchOnQueue">
        /// The Wayland event queue on which to execute the <paramref name="eventsListener"/>. If <see langword="null"/>,
        /// the <c>Default</c> event queue of the <c>WlDisplay</c> that created the <c>WlRegistry</c>
        /// is used.
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// <paramref name="version"/> is higher than the maximum interface version supported by the server.
        /// </exception>
        public static XdgSessionV1 Bind(
            NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // The listener here receives the created, restored and replaced events.
            return registry.Bind<XdgSessionV1>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Opcode 0, a destructor. It is distinct from Remove, which is opcode 1.
        /// </summary>
        public void Destroy()
        {
            using var builder = WaylandCallBuilder.Create(this, opcode: 0);
            builder.Invoke();
        }
        
        /// <summary>
        /// Opcode 1 is "remove". ProxyType also marks it as a destructor, so the proxy should not
        /// be used after this call either.
        /// </summary>
        public void Remove()
        {
            using var builder = WaylandCallBuilder.Create(this, opcode: 1);
            builder.Invoke();
        }
        
        /// <summary>
        /// Opcode 2. The arguments are new_id, then toplevel, then name, matching the descriptor
        /// order.
        /// </summary>
        public XdgToplevelSessionV1 AddToplevel(
            NWayland.Protocols.XdgShell.XdgToplevel? toplevel, string name, XdgToplevelSessionV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // The descriptor declares name_in_use, invalid_name and already_added for this kind of
            // request.
            using var builder = WaylandCallBuilder.Create(this, opcode: 2);
            builder.ArgNewId();
            builder.Arg(toplevel);
            builder.Arg(name);
            return builder.InvokeNewId<XdgToplevelSessionV1>(eventsListener, dispatchOnQueue);
        }
        
        /// <summary>
        /// Opcode 3. It has the same argument layout as add_toplevel, and only the opcode differs.
        /// </summary>
        public XdgToplevelSessionV1 RestoreToplevel(
            NWayland.Protocols.XdgShell.XdgToplevel? toplevel, string name, XdgToplevelSessionV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // The descriptor declares already_mapped (code 2) for restoring a toplevel that was
            // already mapped.
            using var builder = WaylandCallBuilder.Create(this, opcode: 3);
            builder.ArgNewId();
            builder.Arg(toplevel);
            builder.Arg(name);
            return builder.InvokeNewId<XdgToplevelSessionV1>(eventsListener, dispatchOnQueue);
        }
        
        /// <summary>
        /// Opcode 4. The entry to remove is identified only by its name string, and no new object
        /// is created.
        /// </summary>
        public void RemoveToplevel(string name)
        {
            using var builder = WaylandCallBuilder.Create(this, opcode: 4);
            builder.Arg(name);
            builder.Invoke();
        }

        /// <summary>
        /// Private, so instances come from InvokeNewId, Bind, Import or the ProxyType factory.
        /// </summary>
        private XdgSessionV1(in WlProxyCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Wraps an existing native handle, and ownsHandle decides whether this wrapper takes
        /// ownership.
        /// </summary>
        public static XdgSessionV1? Import(
            NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle,
            IWlEventsListener? listener)
        {
            return (XdgSessionV1?)Import(
                ProxyType,
                display,
                queue,
                handle,
                ownsHandle,
                listener);
        }

        /// <summary>
        /// Wire schema for version 1. Two destructors are declared, event opcodes follow the
        /// AddEvent order, and error codes start at 1 in line with ErrorEnum.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(
            WlInterfaceDescription
                .Create("xdg_session_v1", 1)
                .AddMethod(
                    WlMessageDescription
                        .Create("destroy")
                        .IsDestructor()
                        .Build())
                .AddMethod(
                    WlMessageDescription
                        .Create("remove")
                        .IsDestructor()
                        .Build())
                .AddMethod(
                    WlMessageDescription
                        .Create("add_toplevel")
                        .Add(WlMessageArgumentDescription.NewId(XdgToplevelSessionV1.ProxyType))
                        .Add(WlMessageArgumentDescription.Object(NWayland.Protocols.XdgShell.XdgToplevel.ProxyType))
                        .Add(WlMessageArgumentDescription.String)
                        .Build())
                .AddMethod(
                    WlMessageDescription
                        .Create("restore_toplevel")
                        .Add(WlMessageArgumentDescription.NewId(XdgToplevelSessionV1.ProxyType))
                        .Add(WlMessageArgumentDescription.Object(NWayland.Protocols.XdgShell.XdgToplevel.ProxyType))
                        .Add(WlMessageArgumentDescription.String)
                        .Build())
                .AddMethod(
                    WlMessageDescription
                        .Create("remove_toplevel")
                        .Add(WlMessageArgumentDescription.String)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("created")
                        .Add(WlMessageArgumentDescription.String)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("restored")
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("replaced")
                        .Build())
                .AddError(1, "name_in_use", "toplevel name is already in use")
                .AddError(2, "already_mapped", "toplevel was already mapped when restored")
                .AddError(3, "invalid_name", "provided toplevel name is invalid")
                .AddError(4, "already_added", "toplevel already added")
                .Build(),
            typeof(XdgSessionV1),
            (WlProxyCreationContext ctx) => new XdgSessionV1(ctx),
            false,
            typeof(Server),
            (WlResourceCreationContext ctx) => new Server(ctx));
        
        /// <summary>
        /// Base class for a receiver of events sent by a client-side <see cref="XdgSessionV1"/>.
        /// Instances of this abstract class are registered with a <see cref="XdgSessionV1"/> and
        /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
        /// was registered.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// Called when the clientside receives an event from the serverside.
            /// </summary>
            protected virtual void Created(XdgSessionV1 eventSender, string sessionId)
            {
            }
            
            /// <summary>
            /// Called when the clientside receives an event from the serverside.
            /// </summary>
            protected virtual void Restored(XdgSessionV1 eventSender)
            {
            }
            
            /// <summary>
            /// Called when the clientside receives an event from the serverside.
            /// </summary>
            protected virtual void Replaced(XdgSessionV1 eventSender)
            {
            }
            
            /// <summary>
            /// Event opcodes 0, 1 and 2 map to created, restored and replaced. Reordering the
            /// AddEvent calls would route events to the wrong handler.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        // Only created carries a payload, the session id string at index 0.
                        Created((XdgSessionV1) arguments.Sender,  arguments.GetString(0));
                        break;
                    case 1:
                        Restored((XdgSessionV1) arguments.Sender);
                        break;
                    case 2:
                        Replaced((XdgSessionV1) arguments.Sender);
                        break;
                }
            }

            /// <summary>
            /// A base receiver of events sent by a client-side <see cref="XdgSessionV1"/>. Instances of this
            /// abstract class are registered with the <see cref="XdgSessionV1"/> and
            /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
            /// was registered.
            /// </summary>
            protected Listener()
            {
            }
            
            /// <summary>
            /// A receiver of events sent by a client-side <see cref="XdgSessionV1"/>. Instances of this
            /// class are registered with the <see cref="XdgSessionV1"/> and
            /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
            /// was registered.
            /// </summary>
            public sealed class Relay : Listener
            {
                /// <summary>
                /// Relay lets callers supply delegates instead of subclassing. Each handler is set
                /// only at initialisation.
                /// </summary>
                public delegate void CreatedDelegate(XdgSessionV1 eventSender, string sessionId);
                
                /// <summary>
                /// Action called when the clientside receives an event from the serverside.
                /// </summary>
                public CreatedDelegate? OnCreated
                {
                    // An init-only accessor means handlers cannot be swapped once the relay has
                    // been built.
                    get;
                    init;
                }
            
                /// <summary>
                /// Called when the clientside receives an event from the serverside.
                /// </summary>
                protected override void Created(XdgSessionV1 eventSender, string sessionId)
                {
                    // An unset handler makes the event a no-op.
                    OnCreated?.Invoke(eventSender, sessionId);
                }
            
                public delegate void RestoredDelegate(XdgSessionV1 eventSender);
                
                /// <summary>
                /// Action called when the clientside receives an event from the serverside.
                /// </summary>
                public RestoredDelegate? OnRestored
                {
                    get;
                    init;
                }
            
                /// <summary>
                /// Called when the clientside receives an event from the serverside.
                /// </summary>
                protected override void Restored(XdgSessionV1 eventSender)
                {
                    // An unset handler makes the event a no-op.
                    OnRestored?.Invoke(eventSender);
                }
            
                public delegate void ReplacedDelegate(XdgSessionV1 eventSender);
                
                /// <summary>
                /// Action called when the clientside receives an event from the serverside.
                /// </summary>
                public ReplacedDelegate? OnReplaced
                {
                    get;
                    init;
                }
            
                /// <summary>
                /// Called when the clientside receives an event from the serverside.
                /// </summary>
                protected override void Replaced(XdgSessionV1 eventSender)
                {
                    // An unset handler makes the event a no-op.
                    OnReplaced?.Invoke(eventSender);
                }
                
            }
            
        }
        
        /// <summary>
        /// Defines the resource implementation of the server-side <c>xdg_session_v1</c>. 
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// The type descriptor for the <c>xdg_session_v1</c>.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType { get; } = XdgSessionV1.ProxyType;

            /// <summary>
            /// Internal, so only the ProxyType factory creates this resource.
            /// </summary>
            internal Server(in WlResourceCreationContext context) : base(context)
            {
            }
            
            /// <summary>
            /// Posts an error to the client as a protocol error and automatically disconnects it by destroying the object.
            /// From the moment the error is posted, the client is not able to call any request on this instance. This is usually
            /// the normal way to destroy a resource.
            /// </summary>
            /// <param name="code">The error code to post.</param>
            /// <param name="message">An optional error message to post.</param>
            public void PostError(ErrorEnum code, string? message = default)
            {
                // The enum value is sent unchanged as the wire error code.
                base.PostError((uint)code, message);
            }
            
            /// <summary>
            /// Calls the Created event on the clientside (for reference see the in-code documentation for the event definition) with the provided <paramref name="sessionId"/> arguments.
            /// </summary>
            public void Created(string sessionId)
            {
                // Event opcode 0. The session id is sent to the client, whose listener receives it
                // in Created.
                using var builder = WaylandCallBuilder.Create(this, opcode: 0);
                builder.Arg(sessionId);
                builder.Invoke();
            }
            
            /// <summary>
            /// Calls the Restored event on the clientside (for reference see the in-code documentation for the event definition).
            /// </summary>
            public void Restored()
            {
                // Event opcode 1, which has no arguments.
                using var builder = WaylandCallBuilder.Create(this, opcode: 1);
                builder.Invoke();
            }
            
            /// <summary>
            /// Calls the Replaced event on the clientside (for reference see the in-code documentation for the event definition).
            /// </summary>
            public void Replaced()
            {
                // Event opcode 2, which has no arguments.
                using var builder = WaylandCallBuilder.Create(this, opcode: 2);
                builder.Invoke();
            }
            
        }


        /// <summary>
        /// Base class for a receiver of events sent by a server-side (resource) <c>xdg_session_v1</c>.
        /// Instances of this abstract class are registered with a <see cref="WlResource"/> and dispatched on the
        /// corresponding <see cref="WlTargetQueue"/> to which the server instance belongs.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Opcode 0, a destructor.
            /// </summary>
            protected abstract void Destroy(Server resource);
            
            /// <summary>
            /// Opcode 1, also declared as a destructor, so the resource is finished after either
            /// request.
            /// </summary>
            protected abstract void Remove(Server resource);
            
            /// <summary>
            /// Opcode 2. The toplevel may be null, so it should be checked before use.
            /// </summary>
            protected abstract void AddToplevel(Server resource, NewId<XdgToplevelSessionV1.Server, XdgToplevelSessionV1.ServerListener> id, NWayland.Protocols.XdgShell.XdgToplevel.Server? toplevel, string name);
            
            /// <summary>
            /// Opcode 3. The descriptor names already_mapped as the error for restoring a toplevel
            /// that is already mapped.
            /// </summary>
            protected abstract void RestoreToplevel(Server resource, NewId<XdgToplevelSessionV1.Server, XdgToplevelSessionV1.ServerListener> id, NWayland.Protocols.XdgShell.XdgToplevel.Server? toplevel, string name);
            
            /// <summary>
            /// Opcode 4. The name identifies which toplevel entry to remove.
            /// </summary>
            protected abstract void RemoveToplevel(Server resource, string name);
            
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Opcodes outside 0 to 4 are silently ignored.
                switch (arguments.Opcode)
                {
                    case 0:
                        Destroy((Server) arguments.Sender);
                        break;
                    case 1:
                        Remove((Server) arguments.Sender);
                        break;
                    case 2:
                        // Indices follow the descriptor: 0 is the new id, 1 is the toplevel and 2
                        // is the name.
                        AddToplevel((Server) arguments.Sender,  arguments.GetServerNewId<XdgToplevelSessionV1.Server, XdgToplevelSessionV1.ServerListener>(0),  arguments.GetServerResource<NWayland.Protocols.XdgShell.XdgToplevel.Server>(1),  arguments.GetString(2));
                        break;
                    case 3:
                        RestoreToplevel((Server) arguments.Sender,  arguments.GetServerNewId<XdgToplevelSessionV1.Server, XdgToplevelSessionV1.ServerListener>(0),  arguments.GetServerResource<NWayland.Protocols.XdgShell.XdgToplevel.Server>(1),  arguments.GetString(2));
                        break;
                    case 4:
                        // remove_toplevel has a single argument, so the name is read from index 0.
                        RemoveToplevel((Server) arguments.Sender,  arguments.GetString(0));
                        break;
                }
            }
            
            /// <summary>
            /// A base receiver of events sent by a server-side <c>xdg_session_v1</c> resource. Instances of this abstract class
            /// are registered with a <see cref="WlResource"/> and dispatched on the corresponding <see cref="WlTargetQueue"/>
            /// to which the server instance belongs.
            /// </summary>
            protected ServerListener()
            {
            }
            
        }
        /// <summary>
        /// The values start at 1 and must match the AddError codes in ProxyType.
        /// </summary>
        public enum ErrorEnum
        {
            NameInUse = 1,
            
            AlreadyMapped = 2,
            
            InvalidName = 3,
            
            AlreadyAdded = 4
        }
    }
}
