namespace NWayland.Protocols.ExtBackgroundEffectV1
{
    using NWayland.Interop;
    using NWayland.Protocols.Wayland;
    using NWayland.Server;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// background effect on a surface
    /// 
    /// This interface allows a client to set effects on the case of a
    /// surface, e.g. blurring parts of the background by applying
    /// compositor supported effect.
    /// Effects are double-buffered and are applied after the subsurface
    /// stacking order is applied. For each surface interface, this takes
    /// its next state on commit.
    /// </summary>
    public sealed class ExtBackgroundEffectSurfaceV1 :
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
        public static ExtBackgroundEffectSurfaceV1 Bind(
            WlRegistry registry,
            uint name,
            uint version,
            Listener eventsListener = default,
            IWlTargetQueue dispatchOnQueue = default)
        {
            // The version passed here must not exceed what the compositor advertised for this
            // global; the interface description below declares version 1.
            return registry.Bind<ExtBackgroundEffectSurfaceV1>(name, version, eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Invokes the request 'destroy'. Since this interface belongs to a global object, this object is automatically destroyed on call.
        /// </summary>
        /// <remarks>delete the background effect on the surface</remarks>
        public void Destroy()
        {
            // Opcode 0 must match the position of "destroy" in ProxyType; the request table order
            // defines the wire opcodes.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 0);
            __builder.Invoke();
        }
        /// <summary>
        /// Invokes the request 'set_blur_region'.
        /// </summary>
        /// <param name="region">blur region</param>
        /// <remarks>
        /// request that the compositor blur the region with gaussian filter
        ///
        /// 
        /// The blur region is specified in the same way as for the opaque-region
        /// and input-region of the wl_surface, i.e. where the top-left corner of
        /// the buffer is at (0, 0) in the surface local coordinate system and the
        /// inverse buffer transform is applied.
        ///
        /// 
        /// The size of the area that is blurred must not be bigger than that
        /// the extents of the main surface, and the region is cropped to match
        /// the surface size. The compositor must not blur any pixels outside the
        /// region.
        ///
        /// 
        /// The blur region replaces the compositors default blur region, its
        /// semantics are not additive. A compositor may do an implicit union
        /// of the new and old blur regions, but the client must support a
        /// changing blur region. An empty region is equivalent to no region,
        /// i.e. no blur should be applied.
        ///
        /// 
        /// The blur region is double-buffered state, and will be applied on the
        /// next wl_surface.commit.
        /// 
        /// In case of nested subsurfaces only the stacking order of the topmost
        /// surface is taken into account. The blur regions of its subsurfaces
        /// are ignored.
        /// </remarks>
        public void SetBlurRegion(WlRegion region)
        {
            // Opcode 1 is "set_blur_region", the second method added to ProxyType; reordering
            // either list would send the wrong request.
            using var __builder = global::NWayland.Interop.WaylandCallBuilder.Create(this, 1);
            // The region argument is declared nullable in ProxyType, so null can be passed; an
            // empty region means no blur is applied.
            __builder.Arg(region);
            __builder.Invoke();
        }
        private ExtBackgroundEffectSurfaceV1(WlProxyCreationContext context) : base(context) { }
        public static ExtBackgroundEffectSurfaceV1 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
            => (ExtBackgroundEffectSurfaceV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Method order here fixes the opcodes used by the client calls above and by the server
        /// dispatch below, so both must change together.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; }
            = new WlProxyTypeDescriptor(
                    WlInterfaceDescription.Create("ext_background_effect_surface_v1", 1)
                        .AddMethod(
                                WlMessageDescription.Create("destroy")
                                .IsDestructor()
                                .Build())
                        .AddMethod(
                                WlMessageDescription.Create("set_blur_region")
                                            .Add(WlMessageArgumentDescription.Object(WlRegion.ProxyType).AsNullable())
                                .Build())
                        .AddError(0, "surface_destroyed", "the associated surface has been destroyed")
                        .Build(),
                    typeof(ExtBackgroundEffectSurfaceV1),
                    static ctx => new ExtBackgroundEffectSurfaceV1(ctx),
                    false,
                    typeof(Server),
                    static ctx => new Server(ctx));

        /// <summary>
        /// Represents a receiver of events on an <see cref="ExtBackgroundEffectSurfaceV1"/> instance.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// This interface defines no events, so every opcode is ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    default: break;
                }
            }

            /// <summary>
            /// Represents a relay that redirects incoming events from an <see cref="ExtBackgroundEffectSurfaceV1"/> proxy to a user-defined callback.
            /// </summary>
            public sealed class Relay(
                ) : Listener
            {
            }
        }

        /// <summary>
        /// Represents the resource factory of <see cref="ExtBackgroundEffectSurfaceV1"/>.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <inheritdoc/>
            new public static WlProxyTypeDescriptor ProxyType => ExtBackgroundEffectSurfaceV1.ProxyType;

            /// <summary>
            /// Posts an error event 'ErrorEnum' to the corresponding client proxy.
            /// </summary>
            /// <param name="code">The error code.</param>
            /// <param name="message">The message. ('surface_destroyed' : 'the associated surface has been destroyed')</param>
            public void PostError(ErrorEnum code, string message = default)
            {
                // The enum value is sent as the raw protocol error code, so ErrorEnum values must
                // match the codes declared with AddError.
                PostError((uint)code, message);
            }
        }

        /// <summary>
        /// Represents a receiver of events on an <see cref="ExtBackgroundEffectSurfaceV1"/> instance.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Handles an incoming request 'destroy'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            /// <remarks>delete the background effect on the surface</remarks>
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// Handles an incoming request 'set_blur_region'.
            /// </summary>
            /// <param name="resource">The target object.</param>
            /// <param name="region">blur region</param>
            /// <remarks>
            /// request that the compositor blur the region with gaussian filter
            ///
            /// 
            /// The blur region is specified in the same way as for the opaque-region
            /// and input-region of the wl_surface, i.e. where the top-left corner of
            /// the buffer is at (0, 0) in the surface local coordinate system and the
            /// inverse buffer transform is applied.
            ///
            /// 
            /// The size of the area that is blurred must not be bigger than that
            /// the extents of the main surface, and the region is cropped to match
            /// the surface size. The compositor must not blur any pixels outside the
            /// region.
            ///
            /// 
            /// The blur region replaces the compositors default blur region, its
            /// semantics are not additive. A compositor may do an implicit union
            /// of the new and old blur regions, but the client must support a
            /// changing blur region. An empty region is equivalent to no region,
            /// i.e. no blur should be applied.
            ///
            /// 
            /// The blur region is double-buffered state, and will be applied on the
            /// next wl_surface.commit.
            /// 
            /// In case of nested subsurfaces only the stacking order of the topmost
            /// surface is taken into account. The blur regions of its subsurfaces
            /// are ignored.
            /// </remarks>
            protected abstract void SetBlurRegion(Server resource, WlRegion.Server? region);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    // Opcodes follow the method order in ProxyType: 0 is destroy, 1 is
                    // set_blur_region.
                    case 0: Destroy((Server)arguments.Sender); break;
                    // Argument 0 may resolve to null because the region argument is declared
                    // nullable.
                    case 1: SetBlurRegion((Server)arguments.Sender, arguments.GetServerResource<WlRegion.Server>(0)); break;
                }
            }
        }

        /// <summary>
        /// Represents an error that occurs can occur with the 'ext_background_effect_surface_v1' interface.
        /// </summary>
        public enum ErrorEnum
        {
            /// <summary>
            /// the associated surface has been destroyed
            /// </summary>
            SurfaceDestroyed = 0,
        }
    }
}
