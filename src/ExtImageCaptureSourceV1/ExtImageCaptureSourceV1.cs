using System;
using NWayland.Interop;

namespace NWayland.Protocols.ExtImageCaptureSourceV1 
{
    // Interface:	ext_image_capture_source_v1
    // Description:	image source object
    //
    // An image source object provides an abstract description of how to
    // capture an image, such as "the screen DP-1" or "the window A".
    // In conjunction with an image copy capture manager global such as
    // ext_image_copy_capture_manager_v1 or a protocol extension like
    // wlr-export-dmabuf-unstable-v1, an image source object can be
    // converted into a source for copying frames.
    public sealed class ExtImageCaptureSourceV1 : WlProxy, NWayland.Interop.IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Creates a mapping to the existing remote object on the client.
        /// </summary>
        public static ExtImageCaptureSourceV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = default) => registry.Bind<ExtImageCaptureSourceV1>(name, version, eventsListener, dispatchOnQueue);

        // Opcode for method     destroy
        // Method is safe to invoke:     True
        // Description:	destroy the source
        //
        // Destroy the source. This request may be sent after creating an 
        // image copy capture session object.
        public unsafe void Destroy() {
            // Opcode 0 is the only request, the destructor; the proxy must not be used afterwards.
            using var writer = WaylandCallBuilder.Create(this, 0);
            writer.Invoke();
        }


        /// <summary>
        /// A client side proxy.
        /// </summary>
        private ExtImageCaptureSourceV1(WlProxyCreationContext context) : base(context)
        {
        }

        // Method for creating a client side wrapper without any listeners. Used internally when importing handles from other libraries.
        public static ExtImageCaptureSourceV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, NWayland.Interop.IWlEventsListener? listener) => (ExtImageCaptureSourceV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);


        // This is the type description of the protocol object.
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("ext_image_capture_source_v1", 1).AddMethod(
                WlMessageDescription.Create("destroy").IsDestructor().Build()
            ).Build(),
            typeof(ExtImageCaptureSourceV1), 
            ctx =>
            {
                // Factory for the client proxy, needed because the constructor is private.
                return new ExtImageCaptureSourceV1(ctx);
            },
            false,
            typeof(Server),
            ctx => new Server(ctx)
        );
        /// <summary>
        /// The interface declares no events, so dispatch has nothing to route and the listener
        /// exists only to satisfy the common shape of generated types.
        /// </summary>
        public abstract class Listener : NWayland.Interop.IWlEventsListener
        {
            void NWayland.Interop.IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
            }
            /// <summary>
            /// Kept empty for the same reason: there are no events to relay.
            /// </summary>
            public sealed class Relay : Listener {
            }
        };


        /// <summary>
        /// A pure server side instance of this protocol type.
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
        {

            /// <summary>
            /// The <see cref="NWayland.Interop.WlProxyTypeDescriptor"/> used for creating this sever object.
            /// This is intended for creating a client-side object that refers to the same native instance on the server.
            /// This way, two different native objects can be exchanged as if they were one, and any messages that 
            /// are sent to these placeholders will be forwarded to the respective native object.
            /// </summary>
            public static NWayland.Interop.WlProxyTypeDescriptor ProxyType => ExtImageCaptureSourceV1.ProxyType;
            /// <summary>
            /// Created only through the factory registered in ProxyType.
            /// </summary>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) {
            }
        }

        /// <summary>
        /// The sole request is destroy, so an implementation must supply only that handler.
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {

            // Opcode for method 	destroy
            //
            // Description:	destroy the source
            //
            // Destroy the source. This request may be sent after creating an 
            // image copy capture session object.
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// Opcode 0 is destroy; any other opcode is ignored.
            /// </summary>
            void NWayland.Interop.IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
                switch (arguments.Opcode) {
                case 0: // destroy
                    Destroy((Server)arguments.Sender);
                    break;
                default: 
                    break;
                }
            }
        }
    }
}
