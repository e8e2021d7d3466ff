using NWayland.Interop;

namespace NWayland.Protocols.ExtDataControlV1
{
    /// <summary>
    /// Proxy object used to communicate with the ext_data_control_manager_v1 interface
    /// </summary>
    public sealed class ExtDataControlManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Bind this proxy object onto a specific already created registry
        /// </summary>
        /// <param name="registry">Registry onto which to bind this proxy</param>
        /// <param name="name">Name of the global exposed by the registry tied to this interface type</param>
        /// <param name="version">Version of the global to use, this must be lower or equal to the one advertised by the server</param>
        /// <param name="eventsListener">Object on which to attach the events to if any to utilize place of listener or to utilize the IDispatcherFor interfaces</param>
        /// <param name="dispatchOnQueue">Optional queue object to use in case dispatching should occur on another queue then the one tied to the registries' display</param>
        /// <returns>A new proxy object</returns>
        public static ExtDataControlManagerV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ExtDataControlManagerV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// Private so that construction only goes through the factory in ProxyType.
        /// </summary>
        private ExtDataControlManagerV1(WlProxyCreationContext context) : base(context) { }

        /// <summary>
        /// Import wl_proxy object, in most cases this operation requires to export a proxy from any other toolkit into the process
        /// </summary>
        /// <param name="display">Display object on who's connection to prepare the import onto</param>
        /// <param name="queue">Optional target queue object, provides control over what queue events occur on, when null uses the default queue</param>
        /// <param name="handle">The raw pointer to the wl_proxy object fetch from the native application</param>
        /// <param name="ownsHandle">True to mark that the created proxy object takes over the pointer and to release it on disposal, false to keep ownership consistent with source</param>
        /// <param name="listener">Optional event listener to attach, if null then no event will fire on the proxy object, events must be opted in later but attaching the class, as the listener is required for wl_proxy to know that events exist</param>
        /// <returns>ExtDataControlManagerV1 from provided wl_proxy handle</returns>
        public static ExtDataControlManagerV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (ExtDataControlManagerV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Provided description of the interface proxied by this object and the ability to marshal from raw types back to wl_proxy objects
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
                WlInterfaceDescription.Create("ext_data_control_manager_v1", 1)
                .AddMethod(WlMessageDescription.Create("create_data_source")
                    .Add(WlMessageArgumentDescription.NewId(ExtDataControlSourceV1.ProxyType))
                    .Build())
                .AddMethod(WlMessageDescription.Create("get_data_device")
                    .Add(WlMessageArgumentDescription.NewId(ExtDataControlDeviceV1.ProxyType))
                    .Add(WlMessageArgumentDescription.Object(Wayland.WlSeat.ProxyType))
                    .Build())
                .AddMethod(WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build())
                .Build(),
            typeof(ExtDataControlManagerV1),
            ctx => new ExtDataControlManagerV1(ctx),
            false, typeof(Server),
            ctx => new Server(ctx));

        /// <summary>
        /// Object used for events listening on manager event channel of the extDataControlManager interface
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// The manager interface declares no events, so there is nothing to dispatch. The
            /// listener type exists only so Bind's signature matches the other proxies.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
            }

            /// <summary>
            /// A concrete implementation of Listener to easy out simple listener use cases, useful when dealing with RX observable style event handling
            /// </summary>
            public sealed class Relay : Listener
            {
            }
        }

        /// <summary>
        ///  Create a new data source.
        /// </summary>
        /// <param name="eventsListener">Optional listener for events on the new data source</param>
        /// <param name="dispatchOnQueue">Optional queue on which to dispatch the new object's events</param>
        public ExtDataControlSourceV1 CreateDataSource(ExtDataControlSourceV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 0 is create_data_source. The new object belongs to the caller and is not
            // destroyed by the manager's Destroy.
            using var builder = WaylandCallBuilder.Create(this, 0);
            // Reserves the new_id slot, which is the only argument of create_data_source.
            builder.ArgNewId();
            // The listener and queue are attached when the object is created, so no early source
            // event can be missed.
            return builder.InvokeNewId<ExtDataControlSourceV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        ///  Create a data device that can be used to manage a seat's selection.
        /// </summary>
        /// <param name="seat">The wl_seat object passed to get_data_device is inert and is, as such, the seat associated with the data device object.</param>
        /// <param name="eventsListener">Optional listener for events on the new data device</param>
        /// <param name="dispatchOnQueue">Optional queue on which to dispatch the new object's events</param>
        public ExtDataControlDeviceV1 GetDataDevice(NWayland.Protocols.Wayland.WlSeat seat, ExtDataControlDeviceV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 1 is get_data_device.
            using var builder = WaylandCallBuilder.Create(this, 1);
            // The order of arguments must match the descriptor: new_id first, then the seat.
            // Swapping the two Arg calls would misencode the request.
            builder.ArgNewId();
            // The seat comes second, typed by WlSeat.ProxyType in the descriptor.
            builder.Arg(seat);
            // Creates the device proxy with its listener already attached, before any selection
            // event can arrive.
            return builder.InvokeNewId<ExtDataControlDeviceV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        ///  All objects created by the manager will still remain valid, until their appropriate destroy request has been called.
        /// </summary>
        public void Destroy()
        {
            // Opcode 2 is destroy. Sources and devices created earlier stay valid and must each be
            // destroyed on their own.
            using var builder = WaylandCallBuilder.Create(this, 2);
            // The builder is disposed on scope exit.
            builder.Invoke();
        }

        /// <summary>
        /// Resource implementation of the ext_data_control_manager_v1 interface
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Descriptor for this resource implementation type
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => ExtDataControlManagerV1.ProxyType;

            /// <summary>
            /// Constructs a new resource implementation, no corresponding proxy class available
            /// </summary>
            /// <param name="context"></param>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) { }
        }

        /// <summary>
        /// Listener class for server object messages of the ext_data_control_manager_v1 interface
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {
            /// <summary>
            ///  Create a new data source.
            /// </summary>
            /// <param name="resource">Resource object on which the event occured</param>
            /// <param name="id">A client provided ID for a new protocol object decoded from a free standing new_id argument</param>
            protected abstract void CreateDataSource(Server resource, NewId<ExtDataControlSourceV1.Server, ExtDataControlSourceV1.ServerListener> id);

            /// <summary>
            ///  Create a data device that can be used to manage a seat's selection.
            /// </summary>
            /// <param name="resource">Resource object on which the event occured</param>
            /// <param name="id">A client provided ID for a new protocol object decoded from a free standing new_id argument</param>
            /// <param name="seat">The wl_seat object passed to get_data_device is inert and is, as such, the seat associated with the data device object.</param>
            protected abstract void GetDataDevice(Server resource, NewId<ExtDataControlDeviceV1.Server, ExtDataControlDeviceV1.ServerListener> id, NWayland.Protocols.Wayland.WlSeat.Server seat);

            /// <summary>
            ///  All objects created by the manager will still remain valid, until their appropriate destroy request has been called.
            /// </summary>
            /// <param name="resource">Resource object on which the event occured</param>
            protected abstract void Destroy(Server resource);

            /// <summary>
            /// Request opcodes follow the AddMethod order: 0 is create_data_source, 1 is
            /// get_data_device, 2 is destroy.
            /// </summary>
            void NWayland.Interop.IWlEventsListener.DispatchEvent(NWayland.Interop.WlEventArgs arguments)
            {
                // Unknown opcodes are ignored.
                switch (arguments.Opcode)
                {
                    // Creates a data source for the client.
                    case 0:
                        // Index 0 is the new_id. The implementation must create the resource from
                        // this NewId or the client id stays unbound.
                        this.CreateDataSource((Server)arguments.Sender, arguments.GetServerNewId<ExtDataControlSourceV1.Server, ExtDataControlSourceV1.ServerListener>(0));
                        break;
                    // Creates a data device for a seat.
                    case 1:
                        // The argument indices follow the descriptor: 0 is the new_id and 1 is the
                        // seat resource.
                        this.GetDataDevice((Server)arguments.Sender, arguments.GetServerNewId<ExtDataControlDeviceV1.Server, ExtDataControlDeviceV1.ServerListener>(0), arguments.GetServerResource<NWayland.Protocols.Wayland.WlSeat.Server>(1));
                        break;
                    // Destroying the manager does not cascade to the objects it created.
                    case 2:
                        // Handles the destructor request.
                        this.Destroy((Server)arguments.Sender);
                        break;
                }
            }
        }
    }
}
