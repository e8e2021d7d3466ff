using System;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.XdgToplevelDragV1
{
    /// <summary>
    /// Client proxy for the xdg_toplevel_drag_manager_v1 global. The request opcodes used below are
    /// the positions of the AddMethod calls in ProxyType, so the two must always be changed
    /// together.
    /// </summary>
    public sealed class XdgToplevelDragManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a new, client-created <c>xdg_toplevel_drag_manager_v1</c> instance to the specified <see cref="WlRegistry"/> and
        /// registers the <paramref name="eventsListener"/> to receive events to which the client might be interested in
        /// listening.
        /// </summary>
        /// <param name="registry">
        /// The global registry through which to create the new <see cref="XdgToplevelDragManagerV1"/>
        /// proxy instance.
        /// </param>
        /// <param name="name">
        /// The unique global name for the global instance to which to bind the new
        /// <see cref="XdgToplevelDragManagerV1"/> proxy instance.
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
        public static XdgToplevelDragManagerV1 Bind( 
            NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // The registry performs the version check and attaches the listener and queue. The
            // listener receives nothing here, because this interface declares no events.
            return registry.Bind<XdgToplevelDragManagerV1>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Opcode 0 is "destroy", which ProxyType marks as a destructor. The proxy should not be
        /// used after this call.
        /// </summary>
        public void Destroy()
        {
            using var builder = WaylandCallBuilder.Create(this, opcode: 0);
            builder.Invoke();
        }
        
        /// <summary>
        /// Opcode 1 is "get_xdg_toplevel_drag". Its arguments must be written in the descriptor's
        /// order: new_id first, then the data source.
        /// </summary>
        public XdgToplevelDragV1 GetXdgToplevelDrag(
            NWayland.Protocols.Wayland.WlDataSource? dataSource, XdgToplevelDragV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Reusing a data source that already drives a toplevel drag lets the server answer
            // with invalid_source (code 0).
            using var builder = WaylandCallBuilder.Create(this, opcode: 1);
            // This reserves the slot for the new object id. InvokeNewId fills it and wraps the
            // result as an XdgToplevelDragV1.
            builder.ArgNewId();
            builder.Arg(dataSource);
            return builder.InvokeNewId<XdgToplevelDragV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Private, so instances come only from Bind, Import or the factory lambda in ProxyType.
        /// </summary>
        private XdgToplevelDragManagerV1(in WlProxyCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Wraps an existing native proxy handle. ownsHandle decides whether this wrapper takes
        /// responsibility for that handle.
        /// </summary>
        public static XdgToplevelDragManagerV1? Import(
            NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle,
            IWlEventsListener? listener)
        {
            // The cast depends on the factory registered in ProxyType producing this exact type.
            return (XdgToplevelDragManagerV1?)Import(
                ProxyType,
                display,
                queue,
                handle,
                ownsHandle,
                listener);
        }

        /// <summary>
        /// Wire schema for version 1. Method order gives the opcodes 0 and 1, and the error code 0
        /// here must stay equal to ErrorEnum.InvalidSource.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(
            WlInterfaceDescription
                .Create("xdg_toplevel_drag_manager_v1", 1)
                .AddMethod(
                    WlMessageDescription
                        .Create("destroy")
                        .IsDestructor()
                        .Build())
                .AddMethod(
                    WlMessageDescription
                        .Create("get_xdg_toplevel_drag")
                        .Add(WlMessageArgumentDescription.NewId(XdgToplevelDragV1.ProxyType))
                        .Add(WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlDataSource.ProxyType))
                        .Build())
                .AddError(0, "invalid_source", "data_source already used for toplevel drag")
                .Build(),
            typeof(XdgToplevelDragManagerV1),
            (WlProxyCreationContext ctx) => new XdgToplevelDragManagerV1(ctx),
            false,
            typeof(Server),
            (WlResourceCreationContext ctx) => new Server(ctx));
        
        /// <summary>
        /// Base class for a receiver of events sent by a client-side <see cref="XdgToplevelDragManagerV1"/>.
        /// Instances of this abstract class are registered with a <see cref="XdgToplevelDragManagerV1"/> and
        /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
        /// was registered.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// There are no events, so any opcode falls through the empty switch and is ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                }
            }

            /// <summary>
            /// A base receiver of events sent by a client-side <see cref="XdgToplevelDragManagerV1"/>. Instances of this
            /// abstract class are registered with the <see cref="XdgToplevelDragManagerV1"/> and
            /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
            /// was registered.
            /// </summary>
            protected Listener()
            {
            }
            
            /// <summary>
            /// A receiver of events sent by a client-side <see cref="XdgToplevelDragManagerV1"/>. Instances of this
            /// class are registered with the <see cref="XdgToplevelDragManagerV1"/> and
            /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
            /// was registered.
            /// </summary>
            public sealed class Relay : Listener
            {

            }
        }
        
        /// <summary>
        /// Defines the resource implementation of the server-side <c>xdg_toplevel_drag_manager_v1</c>. 
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// The type descriptor for the <c>xdg_toplevel_drag_manager_v1</c>.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType { get; } = XdgToplevelDragManagerV1.ProxyType;

            /// <summary>
            /// Internal, so server resources are created only through the serverResourceFactory in
            /// ProxyType.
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
                // The enum value is sent as the raw wire code, so ErrorEnum values must match the
                // codes given to AddError.
                base.PostError((uint)code, message);
            }
            
        }


        /// <summary>
        /// Base class for a receiver of events sent by a server-side (resource) <c>xdg_toplevel_drag_manager_v1</c>.
        /// Instances of this abstract class are registered with a <see cref="WlResource"/> and dispatched on the
        /// corresponding <see cref="WlTargetQueue"/> to which the server instance belongs.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Opcode 0. It is the destructor request, and implementations should release the
            /// resource.
            /// </summary>
            protected abstract void Destroy(Server resource);
            
            /// <summary>
            /// Opcode 1. The data source arrives as a nullable reference, so implementations should
            /// handle null before use.
            /// </summary>
            protected abstract void GetXdgToplevelDrag(Server resource, NewId<XdgToplevelDragV1.Server, XdgToplevelDragV1.ServerListener> id, NWayland.Protocols.Wayland.WlDataSource.Server? dataSource);
            
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Opcodes not listed here are dropped without any error.
                switch (arguments.Opcode)
                {
                    case 0:
                        Destroy((Server) arguments.Sender);
                        break;
                    case 1:
                        // Argument indices 0 and 1 follow the descriptor order: new_id, then data
                        // source.
                        GetXdgToplevelDrag((Server) arguments.Sender,  arguments.GetServerNewId<XdgToplevelDragV1.Server, XdgToplevelDragV1.ServerListener>(0),  arguments.GetServerResource<NWayland.Protocols.Wayland.WlDataSource.Server>(1));
                        break;
                }
            }
            
            /// <summary>
            /// A base receiver of events sent by a server-side <c>xdg_toplevel_drag_manager_v1</c> resource. Instances of this abstract class
            /// are registered with a <see cref="WlResource"/> and dispatched on the corresponding <see cref="WlTargetQueue"/>
            /// to which the server instance belongs.
            /// </summary>
            protected ServerListener()
            {
            }
            
        }
        /// <summary>
        /// Values are wire error codes and must match the AddError entries in ProxyType.
        /// </summary>
        public enum ErrorEnum
        {
            InvalidSource = 0
        }
    }
}
