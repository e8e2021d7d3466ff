using System;
using NWayland.Interop;

namespace NWayland.Protocols.ExtImageCaptureSourceV1 
{
    // Interface:	ext_foreign_toplevel_image_capture_source_manager_v1
    // Description:	manager to create per-toplevel image capture source objects
    //
    // A manager type that can create image capture source objects for
    // foreign toplevels.
    public sealed class ExtForeignToplevelImageCaptureSourceManagerV1 : WlProxy, NWayland.Interop.IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Creates a mapping to the existing remote object on the client.
        /// </summary>
        public static ExtForeignToplevelImageCaptureSourceManagerV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = default) => registry.Bind<ExtForeignToplevelImageCaptureSourceManagerV1>(name, version, eventsListener, dispatchOnQueue);

        // Opcode for method     create_source
        // Method is safe to invoke:     True
        // Description:	create an image capture source for a given foreign toplevel
        //
        // Creates a new image capture source for the given foreign toplevel.
        // The image produced by this source is a live render of the toplevel
        // including updates to its apperance and title, but excluding elements
        // rendered outside of it such as server-side decorations or popup surfaces.
        public unsafe ExtImageCaptureSourceV1 CreateSource(NWayland.Protocols.ExtForeignToplevelListV1.ExtForeignToplevelHandleV1 toplevelHandle, ExtImageCaptureSourceV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) {
            // Opcode 0 is create_source, first in the AddMethod list.
            using var writer = WaylandCallBuilder.Create(this, 0u);
            // The new_id precedes the toplevel handle, following the argument order in the
            // description.
            writer.ArgNewId();
            // The handle is sent as an object reference typed on ExtForeignToplevelHandleV1.
            writer.Arg(toplevelHandle);
            return writer.InvokeNewId<ExtImageCaptureSourceV1>(eventsListener, dispatchOnQueue);
        }


        // Opcode for method     destroy
        // Method is safe to invoke:     True
        // Description:	destroy the manager
        //
        // All objects created by the manager will still remain valid, until their
        // appropriate destroy request has been called.
        public unsafe void Destroy() {
            // Opcode 1 is the destructor; sources created earlier stay valid until destroyed
            // themselves.
            using var writer = WaylandCallBuilder.Create(this, 1u);
            writer.Invoke();
        }

        /// <summary>
        /// A client side proxy.
        /// </summary>
        private ExtForeignToplevelImageCaptureSourceManagerV1(WlProxyCreationContext context) : base(context)
        {
        }

        // Method for creating a client side wrapper without any listeners. Used internally when importing handles from other libraries.
        public static ExtForeignToplevelImageCaptureSourceManagerV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, NWayland.Interop.IWlEventsListener? listener) => (ExtForeignToplevelImageCaptureSourceManagerV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);


        // This is the type description of the protocol object.
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("ext_foreign_toplevel_image_capture_source_manager_v1", 1).AddMethod(
                WlMessageDescription.Create("create_source").Add(
                    WlMessageArgumentDescription.NewId(ExtImageCaptureSourceV1.ProxyType)
                ).Add(
                    WlMessageArgumentDescription.Object(NWayland.Protocols.ExtForeignToplevelListV1.ExtForeignToplevelHandleV1.ProxyType)
                ).Build()
            ).AddMethod(
                WlMessageDescription.Create("destroy").IsDestructor().Build()
            ).Build(),
            typeof(ExtForeignToplevelImageCaptureSourceManagerV1), 
            ctx =>
            {
                // Factory for the client proxy, needed because the constructor is private.
                return new ExtForeignToplevelImageCaptureSourceManagerV1(ctx);
            },
            false,
            typeof(Server),
            ctx => new Server(ctx)
        );
        /// <summary>
        /// This manager declares no events, so dispatch has nothing to route.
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
            public static NWayland.Interop.WlProxyTypeDescriptor ProxyType => ExtForeignToplevelImageCaptureSourceManagerV1.ProxyType;
            /// <summary>
            /// Created only through the factory registered in ProxyType.
            /// </summary>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) {
            }
        }

        /// <summary>
        /// Compositor-side handler; create_source receives the toplevel as a server resource.
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {

            // Opcode for method 	create_source
            //
            // Description:	create an image capture source for a given foreign toplevel
            //
            // Creates a new image capture source for the given foreign toplevel.
            // The image produced by this source is a live render of the toplevel
            // including updates to its apperance and title, but excluding elements
            // rendered outside of it such as server-side decorations or popup surfaces.
            protected abstract void CreateSource(Server resource, NewId<ExtImageCaptureSourceV1.Server, ExtImageCaptureSourceV1.ServerListener> source, NWayland.Protocols.ExtForeignToplevelListV1.ExtForeignToplevelHandleV1.Server toplevelHandle);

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
                    // Slot 0 is the new source id and slot 1 the toplevel handle resource, in
                    // declaration order.
                    CreateSource((Server)arguments.Sender, arguments.GetServerNewId<ExtImageCaptureSourceV1.Server, ExtImageCaptureSourceV1.ServerListener>(0), arguments.GetServerResource<NWayland.Protocols.ExtForeignToplevelListV1.ExtForeignToplevelHandleV1.Server>(1));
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
