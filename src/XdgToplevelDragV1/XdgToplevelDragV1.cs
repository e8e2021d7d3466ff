using System;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.XdgToplevelDragV1
{
    /// <summary>
    /// Client proxy for xdg_toplevel_drag_v1. Opcodes follow the AddMethod order in ProxyType:
    /// destroy is 0 and attach is 1.
    /// </summary>
    public sealed class XdgToplevelDragV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a new, client-created <c>xdg_toplevel_drag_v1</c> instance to the specified <see cref="WlRegistry"/> and
        /// registers the <paramref name="eventsListener"/> to receive events to which the client might be interested in
        /// listening.
        /// </summary>
        /// <param name="registry">
        /// The global registry through which to create the new <see cref="XdgToplevelDragV1"/>
        /// proxy instance.
        /// </param>
        /// <param name="name">
        /// The unique global name for the global instance to which to bind the new
        /// <see cref="XdgToplevelDragV1"/> proxy instance.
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
        public static XdgToplevelDragV1 Bind(
            NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // This interface declares no events, so a listener passed here is never called.
            return registry.Bind<XdgToplevelDragV1>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Opcode 0 is the destructor. The descriptor declares ongoing_drag (code 1) for destroying
        /// while a drag has not ended.
        /// </summary>
        public void Destroy()
        {
            using var builder = WaylandCallBuilder.Create(this, opcode: 0);
            builder.Invoke();
        }
        
        /// <summary>
        /// Opcode 1. The offsets are signed 32-bit values written in the same order as the
        /// descriptor's two Int32 arguments.
        /// </summary>
        public void Attach(
            NWayland.Protocols.XdgShell.XdgToplevel? toplevel, int xOffset, int yOffset)
        {
            // The descriptor declares toplevel_attached (code 0) for an attach when a valid
            // toplevel is already attached.
            using var builder = WaylandCallBuilder.Create(this, opcode: 1);
            // The toplevel is written first. Swapping the order of the three Arg calls would
            // desynchronise the message from the schema.
            builder.Arg(toplevel);
            builder.Arg(xOffset);
            builder.Arg(yOffset);
            builder.Invoke();
        }

        /// <summary>
        /// Private, so instances are produced only by the ProxyType factory, Bind or Import.
        /// </summary>
        private XdgToplevelDragV1(in WlProxyCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Wraps an existing native handle. ownsHandle controls whether this wrapper owns that
        /// handle.
        /// </summary>
        public static XdgToplevelDragV1? Import(
            NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle,
            IWlEventsListener? listener)
        {
            return (XdgToplevelDragV1?)Import(
                ProxyType,
                display,
                queue,
                handle,
                ownsHandle,
                listener);
        }

        /// <summary>
        /// Wire schema for version 1. Error codes 0 and 1 must stay aligned with ErrorEnum.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(
            WlInterfaceDescription
                .Create("xdg_toplevel_drag_v1", 1)
                .AddMethod(
                    WlMessageDescription
                        .Create("destroy")
                        .IsDestructor()
                        .Build())
                .AddMethod(
                    WlMessageDescription
                        .Create("attach")
                        .Add(WlMessageArgumentDescription.Object(NWayland.Protocols.XdgShell.XdgToplevel.ProxyType))
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Build())
                .AddError(0, "toplevel_attached", "valid toplevel already attached")
                .AddError(1, "ongoing_drag", "drag has not ended")
                .Build(),
            typeof(XdgToplevelDragV1),
            (WlProxyCreationContext ctx) => new XdgToplevelDragV1(ctx),
            false,
            typeof(Server),
            (WlResourceCreationContext ctx) => new Server(ctx));
        
        /// <summary>
        /// Base class for a receiver of events sent by a client-side <see cref="XdgToplevelDragV1"/>.
        /// Instances of this abstract class are registered with a <see cref="XdgToplevelDragV1"/> and
        /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
        /// was registered.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// There are no events, so every opcode is ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                }
            }

            /// <summary>
            /// A base receiver of events sent by a client-side <see cref="XdgToplevelDragV1"/>. Instances of this
            /// abstract class are registered with the <see cref="XdgToplevelDragV1"/> and
            /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
            /// was registered.
            /// </summary>
            protected Listener()
            {
            }
            
            /// <summary>
            /// A receiver of events sent by a client-side <see cref="XdgToplevelDragV1"/>. Instances of this
            /// class are registered with the <see cref="XdgToplevelDragV1"/> and
            /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
            /// was registered.
            /// </summary>
            public sealed class Relay : Listener
            {

            }
        }
        
        /// <summary>
        /// Defines the resource implementation of the server-side <c>xdg_toplevel_drag_v1</c>. 
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// The type descriptor for the <c>xdg_toplevel_drag_v1</c>.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType { get; } = XdgToplevelDragV1.ProxyType;

            /// <summary>
            /// Internal, so only the serverResourceFactory in ProxyType constructs this resource.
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
                // The cast sends the enum value unchanged as the wire error code.
                base.PostError((uint)code, message);
            }
            
        }


        /// <summary>
        /// Base class for a receiver of events sent by a server-side (resource) <c>xdg_toplevel_drag_v1</c>.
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
            /// Opcode 1. The toplevel may be null, and the offsets arrive exactly as the client
            /// sent them.
            /// </summary>
            protected abstract void Attach(Server resource, NWayland.Protocols.XdgShell.XdgToplevel.Server? toplevel, int xOffset, int yOffset);
            
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Unknown opcodes fall through without any handling.
                switch (arguments.Opcode)
                {
                    case 0:
                        Destroy((Server) arguments.Sender);
                        break;
                    case 1:
                        // Indices 0 to 2 map to the toplevel and the x and y offsets, in
                        // descriptor order.
                        Attach((Server) arguments.Sender,  arguments.GetServerResource<NWayland.Protocols.XdgShell.XdgToplevel.Server>(0),  arguments.GetInt32(1),  arguments.GetInt32(2));
                        break;
                }
            }
            
            /// <summary>
            /// A base receiver of events sent by a server-side <c>xdg_toplevel_drag_v1</c> resource. Instances of this abstract class
            /// are registered with a <see cref="WlResource"/> and dispatched on the corresponding <see cref="WlTargetQueue"/>
            /// to which the server instance belongs.
            /// </summary>
            protected ServerListener()
            {
            }
            
        }
        /// <summary>
        /// The numbers are wire error codes and must match the AddError calls in ProxyType.
        /// </summary>
        public enum ErrorEnum
        {
            ToplevelAttached = 0,
            
            OngoingDrag = 1
        }
    }
}
