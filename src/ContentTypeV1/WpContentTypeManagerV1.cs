namespace NWayland.Protocols.ContentTypeV1
{
    using NWayland.Interop;
    using NWayland.Protocols.Wayland;
    using NWayland.Server;
    using System;

    /// <summary>
    /// surface content type manager
    /// 
    /// A global interface to provide content type hints about surfaces.
    /// </summary>
    public sealed class WpContentTypeManagerV1 :
        WlProxy,
        IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a proxy to the specified registry in the target <see cref="WlRegistry"/>.
        /// </summary>
        /// <param name="registry">The target Wayland registry.</param>
        /// <param name="name">The name of the global in the registry.</param>
        /// <param name="version">The version of the interface to bind. Can NOT be higher than <see cref="WlProxy.Version"/>.</param>
        /// <param name="eventsListener">The listener for events. (Optonal, pass <see langword="null"/> to omit)</param>
        /// <param name="dispatchOnQueue">The target queue that handles events. (Optonal, pass <see langword="null"/> to use the default)</param>
        /// <returns>This proxy.</returns>
        public static WpContentTypeManagerV1 Bind(
            WlRegistry registry,
            uint name,
            uint version,
            Listener eventsListener = default,
            IWlTargetQueue dispatchOnQueue = default)
        {
            // The interface description declares version 1, so only version 1 can be bound.
            return registry.Bind<WpContentTypeManagerV1>(name, version, eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Invokes the request 'destroy'. Since this interface belongs to a global object, this object is automatically destroyed on call.
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is "destroy", the first method in ProxyType.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 0);
            __builder.Invoke();
        }
        /// <summary>
        /// Invokes the request 'get_surface_content_type'.
        /// </summary>
        /// <param name="eventsListener">The listener for events. (Optonal, pass <see langword="null"/> to omit)</param>
        /// <param name="dispatchOnQueue">The target queue that handles events. (Optonal, pass <see langword="null"/> to use the default)</param>
        /// <param name="surface">the surface</param>
        /// <returns>a content type object for the surface</returns>
        /// <remarks>
        /// Instantiate a new content type object
        ///
        /// 
        /// Instantiate a new content type object for a given surface and
        /// inform the compositor about content updates through this object.
        /// </remarks>
        public WpContentTypeV1 GetSurfaceContentType(WlSurface surface, WpContentTypeV1.Listener? eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
        {
            // Opcode 1 is "get_surface_content_type"; the new_id slot precedes the surface
            // argument as declared.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 1);
            __builder.ArgNewId();
            __builder.Arg(surface);
            // A surface may only have one content type object; requesting a second one can trigger
            // the already_constructed error.
            return __builder.InvokeNewId<WpContentTypeV1>(eventsListener, dispatchOnQueue);
        }
        private WpContentTypeManagerV1(WlProxyCreationContext context) : base(context) { }
        public static WpContentTypeManagerV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
            => (WpContentTypeManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// The already_constructed error is registered with code 0, matching
        /// ErrorEnum.AlreadyConstructed.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; }
            = new WlProxyTypeDescriptor(
                    WlInterfaceDescription.Create("wp_content_type_manager_v1", 1)
                        .AddMethod(
                                WlMessageDescription.Create("destroy")
                                .IsDestructor()
                                .Build())
                        .AddMethod(
                                WlMessageDescription.Create("get_surface_content_type")
                                            .Add(WlMessageArgumentDescription.NewId(WpContentTypeV1.ProxyType))
                                            .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                                .Build())
                        .AddError(0, "already_constructed", "wl_surface already has a content type object")
                        .Build(),
                    typeof(WpContentTypeManagerV1),
                    static ctx => new WpContentTypeManagerV1(ctx),
                    false,
                    typeof(Server),
                    static ctx => new Server(ctx));

        /// <summary>
        /// Represents a receiver of events on an <see cref="WpContentTypeManagerV1"/> instance.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// No events are defined for this interface, so nothing is dispatched.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    default: break;
                }
            }

            /// <summary>
            /// Represents a relay that redirects incoming events from an <see cref="WpContentTypeManagerV1"/> proxy to a user-defined callback.
            /// </summary>
            public sealed class Relay(
                ) : Listener
            {
            }
        }

        /// <summary>
        /// Represents the resource factory of <see cref="WpContentTypeManagerV1"/>.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <inheritdoc/>
            new public static WlProxyTypeDescriptor ProxyType => WpContentTypeManagerV1.ProxyType;

            /// <summary>
            /// Posts an error event 'ErrorEnum' to the corresponding client proxy.
            /// </summary>
            /// <param name="code">The error code.</param>
            /// <param name="message">The message. ('already_constructed' : 'wl_surface already has a content type object')</param>
            public void PostError(ErrorEnum code, string message = default)
            {
                // The enum value is sent as the raw protocol error code.
                PostError((uint)code, message);
            }
        }

        /// <summary>
        /// Represents a receiver of events on an <see cref="WpContentTypeManagerV1"/> instance.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Handles an incoming request 'destroy'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// Handles an incoming request 'get_surface_content_type'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            /// <param name="id">a content type object for the surface</param>
            /// <param name="surface">the surface</param>
            /// <remarks>
            /// Instantiate a new content type object
            ///
            /// 
            /// Instantiate a new content type object for a given surface and
            /// inform the compositor about content updates through this object.
            /// </remarks>
            protected abstract void GetSurfaceContentType(Server resource, NewId<WpContentTypeV1.Server, WpContentTypeV1.ServerListener> id, WlSurface.Server surface);

            /// <summary>
            /// Opcode 0 is destroy, 1 is get_surface_content_type, following the ProxyType method
            /// order.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: Destroy((Server)arguments.Sender); break;
                    // Handlers should check whether the surface already has a content type object
                    // and post AlreadyConstructed if it does.
                    case 1: GetSurfaceContentType((Server)arguments.Sender, arguments.GetServerNewId<WpContentTypeV1.Server, WpContentTypeV1.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1)); break;
                }
            }
        }

        /// <summary>
        /// Represents an error that occurs can occur with the 'wp_content_type_manager_v1' interface.
        /// </summary>
        public enum ErrorEnum
        {
            /// <summary>
            /// wl_surface already has a content type object
            /// </summary>
            AlreadyConstructed = 0,
        }
    }
}
