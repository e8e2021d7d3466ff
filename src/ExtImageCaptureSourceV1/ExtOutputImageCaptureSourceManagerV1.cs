using System;
using NWayland.Interop;

namespace NWayland.Protocols.ExtImageCaptureSourceV1 
{
    // Interface:	ext_output_image_capture_source_manager_v1
    // Description:	manager to create per-output image capture source objects
    //
    // A manager type that can create image capture source objects for
    // outputs.
    public sealed class ExtOutputImageCaptureSourceManagerV1 : WlProxy, NWayland.Interop.IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Creates a mapping to the existing remote object on the client.
        /// </summary>
        public static ExtOutputImageCaptureSourceManagerV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = default) => registry.Bind<ExtOutputImageCaptureSourceManagerV1>(name, version, eventsListener, dispatchOnQueue);

        // Opcode for method     create_source
        // Method is safe to invoke:     True
        // Description:	create an image capture source for an output
        //
        // Creates a new output image capture source for the given output.
        // 
        // The image produced by this source is the compositor's representation
        // of the output, including any overlays or magnification and
        // postprocessing.  
        public unsafe ExtImageCaptureSourceV1 CreateSource(NWayland.Protocols.Wayland.WlOutput output, ExtImageCaptureSourceV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) {
            // Opcode 0 is create_source, first in the AddMethod list.
            using var writer = WaylandCallBuilder.Create(this, 0u);
            // The new_id goes before the output because the description declares it first.
            writer.ArgNewId();
            // The output is sent as an object reference, matching the Object argument typed on
            // WlOutput.
            writer.Arg(output);
            return writer.InvokeNewId<ExtImageCaptureSourceV1>(eventsListener, dispatchOnQueue);
        }


        // Opcode for method     destroy
        // Method is safe to invoke:     True
        // Description:	destroy the manager
        //
        // All objects created by the manager will still remain valid, until their
        // appropriate destroy request has been called.
        public unsafe void Destroy() {
            // Opcode 1 is the destructor; per the description, sources already created remain
            // valid after it.
            using var writer = WaylandCallBuilder.Create(this, 1u);
            writer.Invoke();
        }

        /// <summary>
        /// A client side proxy.
        /// </summary>
        private ExtOutputImageCaptureSourceManagerV1(WlProxyCreationContext context) : base(context)
        {
        }

        // Method for creating a client side wrapper without any listeners. Used internally when importing handles from other libraries.
        public static ExtOutputImageCaptureSourceManagerV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, NWayland.Interop.IWlEventsListener? listener) => (ExtOutputImageCaptureSourceManagerV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);


        // This is the type description of the protocol object.
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("ext_output_image_capture_source_manager_v1", 1).AddMethod(
                WlMessageDescription.Create("create_source").Add(
                    WlMessageArgumentDescription.NewId(ExtImageCaptureSourceV1.ProxyType)
                ).Add(
                    WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlOutput.ProxyType)
                ).Build()
            ).AddMethod(
                WlMessageDescription.Create("destroy").IsDestructor().Build()
            ).Build(),
            typeof(ExtOutputImageCaptureSourceManagerV1), 
            ctx =>
            {
                // Factory for the client proxy, needed because the constructor is private.
                return new ExtOutputImageCaptureSourceManagerV1(ctx);
            },
            false,
            typeof(Server),
            ctx => new Server(ctx)
        );
        /// <summary>
        /// No events are declared for this manager, so dispatch is empty.
        /// </summary>
        public abstract class Listener : NWayland.Interop.IWlEventsListener
        {
            void NWayland.Interop.IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
            }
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
            public static NWayland.Interop.WlProxyTypeDescriptor ProxyType => ExtOutputImageCaptureSourceManagerV1.ProxyType;
            /// <summary>
            /// Created only through the factory registered in ProxyType.
            /// </summary>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) {
            }
        }

        /// <summary>
        /// Compositor-side handler for create_source and destroy; both must be implemented.
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {

            // Opcode for method 	create_source
            //
            // Description:	create an image capture source for an output
            //
            // Creates a new output image capture source for the given output.
            // 
            // The image produced by this source is the compositor's representation
            // of the output, including any overlays or magnification and
            // postprocessing.  
            protected abstract void CreateSource(Server resource, NewId<ExtImageCaptureSourceV1.Server, ExtImageCaptureSourceV1.ServerListener> source, NWayland.Protocols.Wayland.WlOutput.Server output);

            // Opcode for method 	destroy
            //
            // Description:	destroy the manager
            //
            // All objects created by the manager will still remain valid, until their
            // appropriate destroy request has been called.
            protected abstract void Destroy(Server resource);
            void NWayland.Interop.IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
                switch (arguments.Opcode) {
                case 0: // create_source
                    // Slot 0 is the new source id and slot 1 the output resource, in declaration
                    // order.
                    CreateSource((Server)arguments.Sender, arguments.GetServerNewId<ExtImageCaptureSourceV1.Server, ExtImageCaptureSourceV1.ServerListener>(0), arguments.GetServerResource<NWayland.Protocols.Wayland.WlOutput.Server>(1));
                    break;
                case 1: // destroy
                    Destroy((Server)arguments.Sender);
                    break;
                // Unknown opcodes are ignored.
                default: 
                    break;
                }
            }
        }
    }
}
