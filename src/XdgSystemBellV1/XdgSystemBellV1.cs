using System;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.XdgSystemBellV1
{
    /// <summary>
    /// Client proxy for xdg_system_bell_v1. Opcodes follow the AddMethod order: destroy is 0 and
    /// ring is 1.
    /// </summary>
    public sealed class XdgSystemBellV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a new, client-created <c>xdg_system_bell_v1</c> instance to the specified <see cref="WlRegistry"/> and
        /// registers the <paramref name="eventsListener"/> to receive events to which the client might be interested in
        /// listening.
        /// </summary>
        /// <param name="registry">
        /// The global registry through which to create the new <see cref="XdgSystemBellV1"/>
        /// proxy instance.
        /// </param>
        /// <param name="name">
        /// The unique global name for the global instance to which to bind the new
        /// <see cref="XdgSystemBellV1"/> proxy instance.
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
        public static XdgSystemBellV1 Bind(
            NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // The interface has no events, so the listener is never invoked.
            return registry.Bind<XdgSystemBellV1>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Opcode 0, marked as a destructor in ProxyType.
        /// </summary>
        public void Destroy()
        {
            using var builder = WaylandCallBuilder.Create(this, opcode: 0);
            builder.Invoke();
        }
        
        /// <summary>
        /// Opcode 1. The surface argument is declared AsNullable, so passing null is valid on the
        /// wire.
        /// </summary>
        public void Ring(
            NWayland.Protocols.Wayland.WlSurface? surface)
        {
            // The ring request sends only the optional surface, with no return value and no new
            // object.
            using var builder = WaylandCallBuilder.Create(this, opcode: 1);
            builder.Arg(surface);
            builder.Invoke();
        }

        /// <summary>
        /// Private, so instances come only from Bind, Import or the ProxyType factory.
        /// </summary>
        private XdgSystemBellV1(in WlProxyCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Wraps an existing native handle, and ownsHandle decides ownership of it.
        /// </summary>
        public static XdgSystemBellV1? Import(
            NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle,
            IWlEventsListener? listener)
        {
            return (XdgSystemBellV1?)Import(
                ProxyType,
                display,
                queue,
                handle,
                ownsHandle,
                listener);
        }

        /// <summary>
        /// This interface declares no errors, so the Server class offers no typed PostError.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(
            WlInterfaceDescription
                .Create("xdg_system_bell_v1", 1)
                .AddMethod(
                    WlMessageDescription
                        .Create("destroy")
                        .IsDestructor()
                        .Build())
                .AddMethod(
                    WlMessageDescription
                        .Create("ring")
                        .Add(WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlSurface.ProxyType).AsNullable())
                        .Build())
                .Build(),
            typeof(XdgSystemBellV1),
            (WlProxyCreationContext ctx) => new XdgSystemBellV1(ctx),
            false,
            typeof(Server),
            (WlResourceCreationContext ctx) => new Server(ctx));
        
        /// <summary>
        /// Base class for a receiver of events sent by a client-side <see cref="XdgSystemBellV1"/>.
        /// Instances of this abstract class are registered with a <see cref="XdgSystemBellV1"/> and
        /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
        /// was registered.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// With no events declared, every opcode is ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                }
            }

            /// <summary>
            /// A base receiver of events sent by a client-side <see cref="XdgSystemBellV1"/>. Instances of this
            /// abstract class are registered with the <see cref="XdgSystemBellV1"/> and
            /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
            /// was registered.
            /// </summary>
            protected Listener()
            {
            }
            
            /// <summary>
            /// A receiver of events sent by a client-side <see cref="XdgSystemBellV1"/>. Instances of this
            /// class are registered with the <see cref="XdgSystemBellV1"/> and
            /// dispatched on the corresponding <see cref="WlTargetQueue"/> to which this client instance
            /// was registered.
            /// </summary>
            public sealed class Relay : Listener
            {

            }
        }
        
        /// <summary>
        /// Defines the resource implementation of the server-side <c>xdg_system_bell_v1</c>. 
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// The type descriptor for the <c>xdg_system_bell_v1</c>.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType { get; } = XdgSystemBellV1.ProxyType;

            /// <summary>
            /// Internal, so only the serverResourceFactory in ProxyType creates this resource.
            /// </summary>
            internal Server(in WlResourceCreationContext context) : base(context)
            {
            }
        }


        /// <summary>
        /// Base class for a receiver of events sent by a server-side (resource) <c>xdg_system_bell_v1</c>.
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
            /// Opcode 1. The surface is null whenever the client sent a null object.
            /// </summary>
            protected abstract void Ring(Server resource, NWayland.Protocols.Wayland.WlSurface.Server? surface);
            
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Opcodes other than 0 and 1 are dropped without any error.
                switch (arguments.Opcode)
                {
                    case 0:
                        Destroy((Server) arguments.Sender);
                        break;
                    case 1:
                        Ring((Server) arguments.Sender,  arguments.GetServerResource<NWayland.Protocols.Wayland.WlSurface.Server>(0));
                        break;
                }
            }
            
            /// <summary>
            /// A base receiver of events sent by a server-side <c>xdg_system_bell_v1</c> resource. Instances of this abstract class
            /// are registered with a <see cref="WlResource"/> and dispatched on the corresponding <see cref="WlTargetQueue"/>
            /// to which the server instance belongs.
            /// </summary>
            protected ServerListener()
            {
            }
            
        }
    }
}
