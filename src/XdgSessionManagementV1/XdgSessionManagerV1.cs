using System;
using System.Text;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.XdgSessionManagementV1
{
    /// <summary>
    /// Client proxy for xdg_session_manager_v1. Opcodes follow the AddMethod order: destroy is 0
    /// and get_session is 1.
    /// </summary>
    public sealed class XdgSessionManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a new, client-created <c>xdg_session_manager_v1</c> instance to the specified <see cref="WlRegistry"/> and
        /// registers the <paramref name="eventsListener"/> to receive events to which the client might be interested in
        /// listening.
        /// </summary>
        /// <param name="registry">
        /// The global registry through which to create the new <see cref="XdgSessionManagerV1"/>
        /// proxy instance.
        /// </param>
        /// <param name="name">
        /// The unique global name for the global instance to which to bind the new
        /// <see cref="XdgSessionManagerV1"/> proxy instance.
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
        public static XdgSessionManagerV1 Bind(
            NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // The manager declares no events, so the listener is never called.
            return registry.Bind<XdgSessionManagerV1>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Opcode 0, the destructor. Sessions already created are separate objects with their own
        /// destroy requests.
        /// </summary>
        public void Destroy()
        {
            using var builder = WaylandCallBuilder.Create(this, opcode: 0);
            builder.Invoke();
        }
        
        /// <summary>
        /// Opcode 1. The reason is sent as its raw uint, so any value outside ReasonEnum reaches
        /// the server unchanged.
        /// </summary>
        public XdgSessionV1 GetSession(
            XdgSessionManagerV1.ReasonEnum reason, string sessionId, XdgSessionV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // The descriptor declares the errors in_use, invalid_session_id and invalid_reason for
            // this request.
            using var builder = WaylandCallBuilder.Create(this, opcode: 1);
            // The new_id slot must come first, matching the descriptor, followed by reason and
            // session id.
            builder.ArgNewId();
            builder.Arg((uint)reason);
            // The descriptor marks this string as nullable.
            builder.Arg(sessionId);
            return builder.InvokeNewId<XdgSessionV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Private, so instances come only from Bind, Import or the ProxyType factory.
        /// </summary>
        private XdgSessionManagerV1(in WlProxyCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Wraps an existing native handle, and ownsHandle decides ownership of it.
        /// </summary>
        public static XdgSessionManagerV1? Import(
            NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle,
            IWlEventsListener? listener)
        {
            return (XdgSessionManagerV1?)Import(
                ProxyType,
                display,
                queue,
                handle,
                ownsHandle,
                listener);
        }

        /// <summary>
        /// Wire schema for version 1. Error codes start at 1 and must stay aligned with ErrorEnum.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(
            WlInterfaceDescription
                .Create("xdg_session_manager_v1", 1)
                .AddMethod(
                    WlMessageDescription
                        .Create("destroy")
                        .IsDestructor()
                        .Build())
                .AddMethod(
                    WlMessageDescription
                        .Create("get_session")
                        .Add(WlMessageArgumentDescription.NewId(XdgSessionV1.ProxyType))
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Add(WlMessageArgumentDescription.String.AsNullable())
                        .Build())
                .AddError(1, "in_use", "a requested session is already in use")
                .AddError(2, "invalid_session_id", "invalid session identifier")
                .AddError(3, "invalid_reason", "invalid reason")
                .Build(),
            typeof(XdgSessionManagerV1),
            (WlProxyCreationContext ctx) => new XdgSessionManagerV1(ctx),
            false,
            typeof(Server),
            (WlResourceCreationContext ctx) => new Server(ctx));
        
        /// <summary>
        /// Base class for a receiver of events sent by a client-side <see cref="XdgSessionManagerV1"/>.
        /// Instances of this abstract class are registered with a <see cref="XdgSessionManagerV1"/> and
        /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
        /// was registered.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// No events are declared, so every opcode is ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                }
            }

            /// <summary>
            /// A base receiver of events sent by a client-side <see cref="XdgSessionManagerV1"/>. Instances of this
            /// abstract class are registered with the <see cref="XdgSessionManagerV1"/> and
            /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
            /// was registered.
            /// </summary>
            protected Listener()
            {
            }
            
            /// <summary>
            /// A receiver of events sent by a client-side <see cref="XdgSessionManagerV1"/>. Instances of this
            /// class are registered with the <see cref="XdgSessionManagerV1"/> and
            /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
            /// was registered.
            /// </summary>
            public sealed class Relay : Listener
            {

            }
        }
        
        /// <summary>
        /// Defines the resource implementation of the server-side <c>xdg_session_manager_v1</c>. 
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// The type descriptor for the <c>xdg_session_manager_v1</c>.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType { get; } = XdgSessionManagerV1.ProxyType;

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
            
        }


        /// <summary>
        /// Base class for a receiver of events sent by a server-side (resource) <c>xdg_session_manager_v1</c>.
        /// Instances of this abstract class are registered with a <see cref="WlResource"/> and dispatched on the
        /// corresponding <see cref="WlTargetQueue"/> to which the server instance belongs.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Opcode 0, the destructor request.
            /// </summary>
            protected abstract void Destroy(Server resource);
            
            /// <summary>
            /// Opcode 1. The reason is cast from a raw uint and is not range-checked, so
            /// implementations should expect values outside ReasonEnum.
            /// </summary>
            protected abstract void GetSession(Server resource, NewId<XdgSessionV1.Server, XdgSessionV1.ServerListener> id, XdgSessionManagerV1.ReasonEnum reason, string sessionId);
            
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Unknown opcodes are ignored without an error.
                switch (arguments.Opcode)
                {
                    case 0:
                        Destroy((Server) arguments.Sender);
                        break;
                    case 1:
                        // Indices follow the descriptor: 0 is the new id, 1 is the reason and 2 is
                        // the session id.
                        GetSession((Server) arguments.Sender,  arguments.GetServerNewId<XdgSessionV1.Server, XdgSessionV1.ServerListener>(0), (XdgSessionManagerV1.ReasonEnum) arguments.GetUInt32(1),  arguments.GetString(2));
                        break;
                }
            }
            
            /// <summary>
            /// A base receiver of events sent by a server-side <c>xdg_session_manager_v1</c> resource. Instances of this abstract class
            /// are registered with a <see cref="WlResource"/> and dispatched on the corresponding <see cref="WlTargetQueue"/>
            /// to which the server instance belongs.
            /// </summary>
            protected ServerListener()
            {
            }
            
        }
        /// <summary>
        /// The codes start at 1, matching AddError. Keep them equal to the wire values.
        /// </summary>
        public enum ErrorEnum
        {
            InUse = 1,
            
            InvalidSessionId = 2,
            
            InvalidReason = 3
        }
        
        /// <summary>
        /// Sent as uint on the wire. The numbering starts at 1, so a value of 0 is not a defined
        /// member.
        /// </summary>
        public enum ReasonEnum
        {
            Launch = 1,
            
            Recover = 2,
            
            SessionRestore = 3
        }
    }
}
