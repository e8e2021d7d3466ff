namespace NWayland.Protocols.ContentTypeV1
{
    using NWayland.Interop;
    using NWayland.Protocols.Wayland;
    using NWayland.Server;
    using System;

    /// <summary>
    /// content type for a surface
    /// 
    /// A content type object provides information about the content of a wl_surface.
    /// The primary purpose is allowing the compositor to react to the content type
    /// in various ways. For instance, the compositor can change the display configuration
    /// when a game is started to enable variable refresh rate and disable NTSC emulation.
    /// </summary>
    public sealed class WpContentTypeV1 :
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
        public static WpContentTypeV1 Bind(
            WlRegistry registry,
            uint name,
            uint version,
            Listener eventsListener = default,
            IWlTargetQueue dispatchOnQueue = default)
        {
            // The interface description declares version 1, so only version 1 can be bound.
            return registry.Bind<WpContentTypeV1>(name, version, eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Invokes the request 'destroy'.
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is the destructor declared first in ProxyType.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 0);
            __builder.Invoke();
        }
        /// <summary>
        /// Invokes the request 'set_content_type'.
        /// </summary>
        /// <param name="contentType">the content type</param>
        /// <remarks>
        /// Inform the compositor about the content type
        ///
        /// 
        /// Set the wl_surface surface content type. This is an ephemeral desire until
        /// the surface is committed, when the information is passed to the compositor.
        /// The content type is double-buffered and will be applied atomically on commit.
        /// </remarks>
        public void SetContentType(TypeEnum contentType)
        {
            // Opcode 1 is "set_content_type"; the value is only applied on the next surface
            // commit.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 1);
            // The type is sent as its numeric value, so TypeEnum numbers must match the protocol.
            __builder.Arg((uint)contentType);
            __builder.Invoke();
        }
        private WpContentTypeV1(WlProxyCreationContext context) : base(context) { }
        public static WpContentTypeV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
            => (WpContentTypeV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Method order fixes the opcodes for both the client calls and the server dispatch.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; }
            = new WlProxyTypeDescriptor(
                    WlInterfaceDescription.Create("wp_content_type_v1", 1)
                        .AddMethod(
                                WlMessageDescription.Create("destroy")
                                .IsDestructor()
                                .Build())
                        .AddMethod(
                                WlMessageDescription.Create("set_content_type")
                                            .Add(WlMessageArgumentDescription.UInt32)
                                .Build())
                        .Build(),
                    typeof(WpContentTypeV1),
                    static ctx => new WpContentTypeV1(ctx),
                    false,
                    typeof(Server),
                    static ctx => new Server(ctx));

        /// <summary>
        /// Represents a receiver of events on an <see cref="WpContentTypeV1"/> instance.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// No events are defined for this interface, so every opcode is ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    default: break;
                }
            }

            /// <summary>
            /// Represents a relay that redirects incoming events from an <see cref="WpContentTypeV1"/> proxy to a user-defined callback.
            /// </summary>
            public sealed class Relay(
                ) : Listener
            {
            }
        }

        /// <summary>
        /// Represents the resource factory of <see cref="WpContentTypeV1"/>.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <inheritdoc/>
            new public static WlProxyTypeDescriptor ProxyType => WpContentTypeV1.ProxyType;

        }

        /// <summary>
        /// Represents a receiver of events on an <see cref="WpContentTypeV1"/> instance.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Handles an incoming request 'destroy'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// Handles an incoming request 'set_content_type'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            /// <param name="contentType">the content type</param>
            /// <remarks>
            /// Inform the compositor about the content type
            ///
            /// 
            /// Set the wl_surface surface content type. This is an ephemeral desire until
            /// the surface is committed, when the information is passed to the compositor.
            /// The content type is double-buffered and will be applied atomically on commit.
            /// </remarks>
            protected abstract void SetContentType(Server resource, TypeEnum contentType);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: Destroy((Server)arguments.Sender); break;
                    // The uint is cast without checking, so a handler can receive a value outside
                    // TypeEnum.
                    case 1: SetContentType((Server)arguments.Sender, (TypeEnum)arguments.GetUInt32(0)); break;
                }
            }
        }

        /// <summary>
        /// Represents the content types of the 'wp_content_type_v1' interface.
        /// </summary>
        public enum TypeEnum
        {
            /// <summary>
            /// no content type info
            /// </summary>
            None = 0,
            /// <summary>
            /// content is photo
            /// </summary>
            Photo = 1,
            /// <summary>
            /// content is video
            /// </summary>
            Video = 2,
            /// <summary>
            /// content is game
            /// </summary>
            Game = 3,
        }
    }
}
