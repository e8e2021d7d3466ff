using System.Runtime.CompilerServices;
using NWayland.Interop;
using NWayland.Protocols.Wayland;

namespace NWayland.Protocols.ColorManagementV1
{
    /// <summary>
    /// image description reference
    /// </summary>
    public sealed class WpImageDescriptionReferenceV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Generic registry binding; references normally come from other requests.
        /// </summary>
        public static WpImageDescriptionReferenceV1 Bind(Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
            => registry.Bind<WpImageDescriptionReferenceV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// destroy the reference to the image description
        /// </summary>
        /// <remarks>
        /// The wp_image_description_reference_v1 becomes inert after this request. Any compositor state associated with this is released at the earliest convenience.
        /// 
        /// Calling this does not destroy related wp_image_description_v1 objects.
        /// </remarks>
        public void Destroy()
        {
            // Opcode 0 is the destructor. Related image description objects are left alive.
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.Invoke();
        }

        /// <summary>
        /// Private; instances come only from the factory, Bind or Import.
        /// </summary>
        private WpImageDescriptionReferenceV1(WlProxyCreationContext context) : base(context) { }

        /// <summary>
        /// Wraps a native handle; ownsHandle controls release.
        /// </summary>
        public static new WpImageDescriptionReferenceV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
            => (WpImageDescriptionReferenceV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// Version 1 with a single destructor request and no events.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(
            WlInterfaceDescription
                .Create("wp_image_description_reference_v1", 1)
                .AddMethod(
                    WlMessageDescription
                        .Create("destroy")
                        .IsDestructor()
                        .Build())
                .Build(),
            typeof(WpImageDescriptionReferenceV1),
            ctx => new WpImageDescriptionReferenceV1(ctx),
            false,
            serverType: typeof(WpImageDescriptionReferenceV1.Server),
            serverFactory: static ctx => new Server(ctx));
        /// <summary>
        /// The interface has no events, so this listener receives nothing.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
            }
            protected Listener() { }
            /// <summary>
            /// Listener that provides the <see cref="WpImageDescriptionReferenceV1"/> events through delegates.
            /// </summary>
            public sealed class Relay : Listener
            {
            }
        }

        /// <summary>
        /// Provides requests to the server for the <see cref="WpImageDescriptionReferenceV1"/>.
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Shares the client descriptor.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => WpImageDescriptionReferenceV1.ProxyType;

            /// <summary>
            /// Internal; created through serverFactory.
            /// </summary>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) { }
        }

        /// <summary>
        /// Handles only the destroy request.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// destroy the reference to the image description
            /// </summary>
            /// <remarks>
            /// The wp_image_description_reference_v1 becomes inert after this request. Any compositor state associated with this is released at the earliest convenience.
            /// 
            /// Calling this does not destroy related wp_image_description_v1 objects.
            /// </remarks>
            /// <param name="resource">The resource that triggered the event</param>
            protected abstract void Destroy(Server resource);
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Only opcode 0 exists; any other opcode is ignored.
                if (arguments.Opcode == 0)
                {
                    // Destroy is a destructor request, and the implementation should release the
                    // resource.
                    this.Destroy((Server)arguments.Sender);
                }
            }
            protected ServerListener() { }
        }
    }
}
