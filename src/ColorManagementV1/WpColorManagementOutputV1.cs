using System;
using System.Runtime.CompilerServices;
using NWayland.Interop;

#nullable enable

namespace NWayland.Protocols.ColorManagementV1
{
    /// <summary>
    /// Color management information for wl_output regions.
    /// </summary>
    /// <remarks>
    /// A wp_color_management_output_v1 object allows to create image description objects to inform
    /// the client about how the compositor itself would best re-encode video for the output.
    /// </remarks>
    public sealed class WpColorManagementOutputV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds through the registry like a global. Normally this object comes from
        /// WpColorManagerV1.GetOutput.
        /// </summary>
        public static WpColorManagementOutputV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, WpColorManagementOutputV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            return registry.Bind<WpColorManagementOutputV1>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Destroy the wp_color_management_output_v1 and allow the wl_output global to be destroyed.
        /// </summary>
        /// <remarks>
        /// This request has no effect on the wl_output. Another color management output object can be created later for
        /// the same output.
        /// This request does not destroy any wp_image_description_v1 already created for the output.
        /// This is a destructor, see Wayland protocol specification.
        /// </remarks>
        public void Destroy()
        {
            // Opcode 0 is the destructor. Image descriptions already obtained from this object
            // stay valid after it.
            using var _ = WaylandCallBuilder.Create(this, 0 /* destroy */);
            _.Invoke();
        }

        /// <summary>
        /// Get the preferred image description for this color management output.
        /// </summary>
        /// <remarks>
        /// Reception of the image_description_changed event means that this request will return a different object. The
        /// client needs to find a new image description that suits the output and use it to re-encode each video playback
        /// frame with matching image description. This information will change only if the preferred image description
        /// information has changed (e.g. a window manager configuration update). In particular, if someone switches an
        /// output from HDR to SDR in UI, the compositor is likely to instead advertise a new wp_image_description_v1 to
        /// change the HDR signal into SDR.
        /// The client can store an image to be displayed (e.g. user pressed a screenshot button) and encode it according
        /// to the currently preferred image description. If the client does this, then later when getting the
        /// image_description_changed event it may choose to re-encode the image into the new preferred image description
        /// or not.
        /// Therefore compositors should be prepared that older image description objects can be used by clients long
        /// after this event.
        /// </remarks>
        public NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1 GetImageDescription(NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 1. Each call creates a new image description. After
            // image_description_changed, call it again to get the current preference, because the
            // old object is not updated.
            using var _ = WaylandCallBuilder.Create(this, 1 /* get_image_description */);
            _.ArgNewId();
            return _.InvokeNewId<WpImageDescriptionV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Private, so instances are created only by the ProxyType factory.
        /// </summary>
        private WpColorManagementOutputV1(NWayland.Interop.WlProxyCreationContext context) : base(context)
        {
        }
        
        /// <summary>
        /// Wraps an existing native handle, with ownership given by ownsHandle.
        /// </summary>
        public static WpColorManagementOutputV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, NWayland.Interop.IWlEventsListener listener) => (WpColorManagementOutputV1) Import(ProxyType, display, queue, handle, ownsHandle, listener);
        
        /// <summary>
        /// The AddMethod order fixes destroy at 0 and get_image_description at 1. The single event
        /// image_description_changed is 0, and changes must stay consistent with the switches
        /// below.
        /// </summary>
        public static NWayland.Interop.WlProxyTypeDescriptor ProxyType { get; } = new(
            NWayland.Interop.WlInterfaceDescription.Create("wp_color_management_output_v1", 2)
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build())
                .AddMethod(NWayland.Interop.WlMessageDescription.Create("get_image_description")
                    .Add(NWayland.Interop.WlMessageArgumentDescription.NewId(global::NWayland.Protocols.ColorManagementV1.WpImageDescriptionV1.ProxyType))
                    .Build())
                .AddEvent(NWayland.Interop.WlMessageDescription.Create("image_description_changed")
                    .Build())
                .Build(),
            typeof(WpColorManagementOutputV1),
            ctx => new WpColorManagementOutputV1(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));
        
        /// <summary>
        /// Client handler for the one event of this interface. By default it does nothing.
        /// </summary>
        public abstract class Listener : NWayland.Interop.IWlEventsListener
        {
            /// <summary>
            /// Notify about change of preferred image description information
            /// </summary>
            /// <remarks>
            /// On receiving this event, the client should get the new preferred image description to find how future video
            /// should be encoded.
            /// </remarks>
            protected virtual void ImageDescriptionChanged(WpColorManagementOutputV1 eventSender)
            {
            }

            void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    // The event carries no arguments, so the client must request a new description
                    // itself.
                    case 0 /* ImageDescriptionChanged */:
                        ImageDescriptionChanged((WpColorManagementOutputV1)arguments.Sender);
                        break;
                    // Unknown event opcodes are dropped.
                    default:
                        break;
                }
            }
            
            /// <summary>
            /// A delegate form of the listener. A null OnImageDescriptionChanged ignores the event.
            /// </summary>
            public sealed class Relay : Listener
            {
                public delegate void ImageDescriptionChangedDelegate(WpColorManagementOutputV1 eventSender);
                
                // ReSharper disable once RedundantNameQualifier
                public Listener.Relay.ImageDescriptionChangedDelegate? OnImageDescriptionChanged { get; init; }
                
                protected override void ImageDescriptionChanged(WpColorManagementOutputV1 eventSender)
                {
                    OnImageDescriptionChanged?.Invoke(eventSender);
                }
            }
        }
        
        /// <summary>
        /// Compositor-side resource that shares the descriptor with the client proxy.
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
        {
            public new static NWayland.Interop.WlProxyTypeDescriptor ProxyType => WpColorManagementOutputV1.ProxyType; 
            
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
            {
            }
            
            /// <summary>
            /// Notify about change of preferred image description information
            /// </summary>
            /// <remarks>
            /// On receiving this event, the client should get the new preferred image description to find how future video
            /// should be encoded.
            /// </remarks>
            public void ImageDescriptionChanged()
            {
                // Event opcode 0. Send it when the preferred description changes, so clients
                // re-query it.
                using var _ = WaylandCallBuilder.Create(this, 0 /* image_description_changed */);
                _.Invoke();
            }
        }
        
        /// <summary>
        /// The compositor must implement both requests, Destroy and GetImageDescription.
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {
            /// <summary>
            /// Destroy the wp_color_management_output_v1 and allow the wl_output global to be destroyed.
            /// </summary>
            /// <remarks>
            /// This request has no effect on the wl_output. Another color management output object can be created later for
            /// the same output.
            /// This request does not destroy any wp_image_description_v1 already created for the output.
            /// </remarks>
            protected abstract void Destroy(Server resource);
            
            /// <summary>
            /// Get the preferred image description for this color management output.
            /// </summary>
            /// <remarks>
            /// Reception of the image_description_changed event means that this request will return a different object. The
            /// client needs to find a new image description that suits the output and use it to re-encode each video playback
            /// frame with matching image description. This information will change only if the preferred image description
            /// information has changed (e.g. a window manager configuration update). In particular, if someone switches an
            /// output from HDR to SDR in UI, the compositor is likely to instead advertise a new wp_image_description_v1 to
            /// change the HDR signal into SDR.
            /// The client can store an image to be displayed (e.g. user pressed a screenshot button) and encode it according
            /// to the currently preferred image description. If the client does this, then later when getting the
            /// image_description_changed event it may choose to re-encode the image into the new preferred image description
            /// or not.
            /// Therefore compositors should be prepared that older image description objects can be used by clients long
            /// after this event.
            /// </remarks>
            protected abstract void GetImageDescription(Server resource, NWayland.Interop.NewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener> imageDescription);

            /// <summary>
            /// Request opcodes 0 and 1 follow the AddMethod order.
            /// </summary>
            void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0 /* Destroy */:
                        Destroy((Server)arguments.Sender);
                        break;
                    case 1 /* GetImageDescription */:
                        GetImageDescription((Server)arguments.Sender,arguments.GetServerNewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener>(0));
                        break;
                    // Unknown opcodes are ignored.
                    default:
                        break;
                }
            }
        }
    }
}
