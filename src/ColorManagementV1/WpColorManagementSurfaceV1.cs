using System;
using System.Runtime.CompilerServices;
using NWayland.Interop;

#nullable enable

namespace NWayland.Protocols.ColorManagementV1
{
    /// <summary>
    /// Color management information for a wl_surface.
    /// </summary>
    /// <remarks>
    /// This interface allows to extend wl_surface with information about its color representation. If a surface doesn't
    /// have wp_color_management_surface_v1 associated, its image_description can be unspecified. If a surface has
    /// wp_color_management_surface_v1 associated, its image_description should be specified.
    /// State of a surface is double buffered.
    /// Warning! The protocol described in this file is experimental and backward incompatible changes may be made.
    /// Backward compatible changes may be added together with the corresponding interface version bump.
    /// Backward incompatible changes are done by bumping the version number in the protocol and interface names
    /// and resetting the interface version. Once the protocol is to be declared stable, the 'z' prefix and the
    /// version number in the protocol and interface names are removed and the interface version number is reset.
    /// </remarks>
    public sealed class WpColorManagementSurfaceV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds through the registry. Normally this object comes from WpColorManagerV1.GetSurface,
        /// one per wl_surface.
        /// </summary>
        public static WpColorManagementSurfaceV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, WpColorManagementSurfaceV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            return registry.Bind<WpColorManagementSurfaceV1>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Destroys the wp_color_management_surface_v1 object.
        /// </summary>
        /// <remarks>
        /// Unsets the image description of the surface.
        /// State of a surface is double buffered. The first destroy request immediately marks the object as
        /// destroyed, but the associated wl_surface is unchanged. This object must be destroyed before a new
        /// wp_color_manager_v1.get_surface request can be sent for the same surface.
        /// This is a destructor, see Wayland protocol specification.
        /// </remarks>
        public void Destroy()
        {
            // Opcode 0 is the destructor. It unsets the surface's image description, and only
            // after it may get_surface be sent again for the same wl_surface.
            using var _ = WaylandCallBuilder.Create(this, 0 /* destroy */);
            _.Invoke();
        }

        /// <summary>
        /// Assign an image description with known values to the surface.
        /// </summary>
        /// <remarks>
        /// Surface state (including role-specific state) has to be initialized to non-NULL values with
        /// wp_color_management_surface_v1.set_image_description before the most recently attached buffer(s) on each such
        /// surface, i.e. before wl_surface.commit is issued. This applies both to newly created wp_color_management_surface_v1
        /// objects and to surfaces with a new role (e.g. when reusing an existing wl_surface after destroying a
        /// wp_color_management_surface_v1).
        /// Compositors are encouraged to add to the zwp_linux_drm_syncobj_surface_v1 timeline a blocker that will avoid
        /// flashing if the image description can be changed as part of an atomic commit.
        /// </remarks>
        public void SetImageDescription(NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1 imageDescription, WpColorManagerV1.RenderIntentEnum renderIntent)
        {
            // Opcode 1. Its state is double buffered, so it takes effect with the next
            // wl_surface.commit.
            using var _ = WaylandCallBuilder.Create(this, 1 /* set_image_description */);
            // The description object goes first and the intent second, matching the Object then
            // UInt32 order in ProxyType.
            _.Arg(imageDescription);
            // An intent the compositor did not announce through supported_intent raises
            // render_intent (error 0).
            _.Arg((uint)renderIntent);
            _.Invoke();
        }

        /// <summary>
        /// Unset image description for the surface.
        /// </summary>
        /// <remarks>
        /// Unsets the image description for the surface. Use an unset surface on outputs with no color management to
        /// avoid visual differences.
        /// </remarks>
        public void UnsetImageDescription()
        {
            // Opcode 2 takes no arguments. Like set, it is applied on the next commit.
            using var _ = WaylandCallBuilder.Create(this, 2 /* unset_image_description */);
            _.Invoke();
        }

        /// <summary>
        /// Private, so instances are created only by the ProxyType factory.
        /// </summary>
        private WpColorManagementSurfaceV1(NWayland.Interop.WlProxyCreationContext context) : base(context)
        {
        }
        
        /// <summary>
        /// Wraps an existing native handle, with ownership given by ownsHandle.
        /// </summary>
        public static WpColorManagementSurfaceV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, NWayland.Interop.IWlEventsListener listener) => (WpColorManagementSurfaceV1) Import(ProxyType, display, queue, handle, ownsHandle, listener);
        
        /// <summary>
        /// The AddMethod order fixes the opcodes destroy=0, set_image_description=1 and
        /// unset_image_description=2. The AddError codes 0–2 must match ErrorEnum.
        /// </summary>
        public static NWayland.Interop.WlProxyTypeDescriptor ProxyType { get; } = new(
            NWayland.Interop.WlInterfaceDescription.Create("wp_color_management_surface_v1", 2)
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build())
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("set_image_description")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.Object(global::NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1.ProxyType))
                    .Add(NWayland.Interop.WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("unset_image_description")
                    .Build())
                .AddError(0U, "render_intent", "unsupported rendering intent")
                .AddError(1U, "image_description", "invalid image description")
                .AddError(2U, "inert", "forbidden request on inert object")
                .Build(),
            typeof(WpColorManagementSurfaceV1),
            ctx => new WpColorManagementSurfaceV1(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));
        
        /// <summary>
        /// This interface has no events, so the dispatcher ignores every opcode.
        /// </summary>
        public abstract class Listener : NWayland.Interop.IWlEventsListener
        {
            void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
            {
            }
            
            /// <summary>
            /// Exists to keep the same shape as other interfaces. It has no handlers because there
            /// are no events.
            /// </summary>
            public sealed class Relay : Listener
            {
            }
        }
        
        /// <summary>
        /// Compositor-side resource. It only adds a typed PostError, since the interface has no
        /// events.
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
        {
            public new static NWayland.Interop.WlProxyTypeDescriptor ProxyType => WpColorManagementSurfaceV1.ProxyType; 
            
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
            {
            }
            
            /// <summary>
            /// The associated object or compositor global has raised a protocol error.
            /// </summary>
            /// <param name="message">Optional human-readable description of the error.</param>
            public void PostError(ErrorEnum code, string? message = null)
            {
                // Casts ErrorEnum to the uint code declared by AddError: RenderIntent is 0,
                // ImageDescription is 1 and Inert is 2.
                PostError((uint)code, message);
            }
        }
        
        /// <summary>
        /// The compositor must handle all three requests. Once the wl_surface is gone, requests
        /// other than Destroy should lead to the inert error.
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {
            /// <summary>
            /// Destroys the wp_color_management_surface_v1 object.
            /// </summary>
            /// <remarks>
            /// Unsets the image description of the surface.
            /// State of a surface is double buffered. The first destroy request immediately marks the object as
            /// destroyed, but the associated wl_surface is unchanged. This object must be destroyed before a new
            /// wp_color_manager_v1.get_surface request can be sent for the same surface.
            /// </remarks>
            protected abstract void Destroy(Server resource);
            
            /// <summary>
            /// Assign an image description with known values to the surface.
            /// </summary>
            /// <remarks>
            /// Surface state (including role-specific state) has to be initialized to non-NULL values with
            /// wp_color_management_surface_v1.set_image_description before the most recently attached buffer(s) on each such
            /// surface, i.e. before wl_surface.commit is issued. This applies both to newly created wp_color_management_surface_v1
            /// objects and to surfaces with a new role (e.g. when reusing an existing wl_surface after destroying a
            /// wp_color_management_surface_v1).
            /// Compositors are encouraged to add to the zwp_linux_drm_syncobj_surface_v1 timeline a blocker that will avoid
            /// flashing if the image description can be changed as part of an atomic commit.
            /// </remarks>
            protected abstract void SetImageDescription(Server resource, NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1.Server imageDescription, WpColorManagerV1.RenderIntentEnum renderIntent);
            
            /// <summary>
            /// Unset image description for the surface.
            /// </summary>
            /// <remarks>
            /// Unsets the image description for the surface. Use an unset surface on outputs with no color management to
            /// avoid visual differences.
            /// </remarks>
            protected abstract void UnsetImageDescription(Server resource);

            /// <summary>
            /// Request opcodes 0–2 follow the AddMethod order.
            /// </summary>
            void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0 /* Destroy */:
                        Destroy((Server)arguments.Sender);
                        break;
                    case 1 /* SetImageDescription */:
                        // The intent arrives as an unchecked uint cast. The handler must reject
                        // values that were not announced, using the RenderIntent error.
                        SetImageDescription((Server)arguments.Sender,arguments.GetServerResource<NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1.Server>(0),(WpColorManagerV1.RenderIntentEnum)arguments.GetUInt32(1));
                        break;
                    case 2 /* UnsetImageDescription */:
                        UnsetImageDescription((Server)arguments.Sender);
                        break;
                    // Unknown opcodes are ignored.
                    default:
                        break;
                }
            }
        }
        
        /// <summary>
        /// Error messages regarding color management.
        /// </summary>
        public enum ErrorEnum : int /* UInt32 */
        {
            /// <summary>
            /// The requested render intent is not supported.
            /// </summary>
            RenderIntent = 0,
            /// <summary>
            /// The image description object is invalid.
            /// </summary>
            ImageDescription = 1,
            /// <summary>
            /// A forbidden request was made on an inert object.
            /// </summary>
            Inert = 2,

        }
    }
}
