using System;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.XxZonesV1
{
    /// <summary>
    /// Manage compositor zone assignments.
    /// 
    /// This interface allows clients to associate windows with display zones.
    /// 
    /// Clients may use a zone handle from another protocol (if recognized by the
    /// compositor as a valid zone handle) to get a zone object from this manager.
    /// </summary>
    public sealed class XxZoneManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds to the global proxy instance.
        /// </summary>
        public static XxZoneManagerV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // The name and version come from the registry's announcement of xx_zone_manager_v1.
            return registry.Bind<XxZoneManagerV1>(name, version, eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Destroy the manager. Note that objects created through this interface,
        /// such as zone items, are not affected.
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is destroy, which is marked IsDestructor. The manager proxy must not be
            // used afterwards, but the zones and items it created stay valid.
            using var call = WaylandCallBuilder.Create(this, 0);

            call.Invoke();
        }
        /// <summary>
        /// Retrieve a zone item object from a valid xdg toplevel window surface.
        /// 
        /// Raises the zone_item error if the window has already been assigned an
        /// incompatible item. See the description of xx_zone_item_v1.
        /// </summary>
        public XxZoneItemV1 GetZoneItem(NWayland.Protocols.XdgShell.XdgToplevel toplevel, XxZoneItemV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 1 is get_zone_item, the second entry in the AddMethod chain.
            using var call = WaylandCallBuilder.Create(this, 1);

            // The new_id must be added before the toplevel. The descriptor lists it as argument 0
            // and the toplevel as argument 1, and the server reads them at those indices.
            call.ArgNewId();
            call.Arg(toplevel);
            // The listener and queue given here belong to the new XxZoneItemV1 proxy. Its events
            // never reach this manager's listener.
            return call.InvokeNewId<XxZoneItemV1>(eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Retrieve a zone object corresponding to an output.
        /// 
        /// Destroying an output object invalidates any xx_zone object created
        /// from that output.
        /// </summary>
        public XxZoneV1 GetZone(NWayland.Protocols.Wayland.WlOutput output, XxZoneV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 2 is get_zone.
            using var call = WaylandCallBuilder.Create(this, 2);

            call.ArgNewId();
            call.Arg(output);
            return call.InvokeNewId<XxZoneV1>(eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Retrieve a zone object from a known valid zone handle.
        /// 
        /// Use this request to use zone handles obtained from another protocol.
        /// 
        /// If the handle is not valid as a known zone identifier in the
        /// compositor's current state, the invalid_handle error is raised.
        /// </summary>
        public XxZoneV1 GetZoneFromHandle(string handle, XxZoneV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 3 is get_zone_from_handle. The handle is not checked here; the compositor
            // decides whether it is valid and raises invalid_handle if it is not.
            using var call = WaylandCallBuilder.Create(this, 3);

            call.ArgNewId();
            call.Arg(handle);
            return call.InvokeNewId<XxZoneV1>(eventsListener, dispatchOnQueue);
        }
        private XxZoneManagerV1(WlProxyCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Import an existing wayland object into NWayland infrastructure.
        /// </summary>
        /// <param name="display">The display connection the handle belongs to.</param>
        /// <param name="queue">The queue to set the new proxy to. If null, default queue is used.</param>
        /// <param name="handle">The native handle (wl_proxy) pointer representing the object.</param>
        /// <param name="ownsHandle">Whether the import should release the native proxy associated to the handle upon <see cref="WlProxy.Dispose(bool)"/> call.</param>
        /// <param name="listener">Event listeners to set on the proxy.</param>
        /// <returns>The proxy object.</returns>
        public static XxZoneManagerV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        {
           return (XxZoneManagerV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }
        /// <summary>
        /// The <c>IWlProxyTypeDescriptor</c> for the proxy type.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(WlInterfaceDescription.Create("xx_zone_manager_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build()
            ).AddMethod(WlMessageDescription.Create("get_zone_item")
                .Add(WlMessageArgumentDescription.NewId(XxZoneItemV1.ProxyType))
                .Add(WlMessageArgumentDescription.Object(NWayland.Protocols.XdgShell.XdgToplevel.ProxyType))
                .Build()
            ).AddMethod(WlMessageDescription.Create("get_zone")
                .Add(WlMessageArgumentDescription.NewId(XxZoneV1.ProxyType))
                .Add(WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlOutput.ProxyType).AsNullable())
                .Build()
            ).AddMethod(WlMessageDescription.Create("get_zone_from_handle")
                .Add(WlMessageArgumentDescription.NewId(XxZoneV1.ProxyType))
                .Add(WlMessageArgumentDescription.String)
                .Build()
            ).Build()
        , typeof(XxZoneManagerV1), ctx =>
        {
            return new XxZoneManagerV1(ctx);
        }, false, typeof(Server), ctx =>
        {
            return new Server(ctx);
        });

        /// <summary>
        /// Events listener for global proxy instance.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// The manager declares no events, so dispatch does nothing. For the same reason, Relay
            /// has no delegates.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
            }
            /// <summary>
            /// Creates new empty listener supporting all protocol event slots.
            /// </summary>
            protected Listener()
            {
            }

            /// <summary>
            /// Listener that forwards each event to a delegate.
            /// </summary>
            public sealed class Relay : Listener
            {}
        }

        /// <summary>
        /// Server side Wayland object for dispatching requests from a <see cref="NWayland.Server.WlClient"/>.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Proxy type descriptor.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => XxZoneManagerV1.ProxyType;
            /// <summary>
            /// The constructor is internal because the resource is created only through
            /// serverResourceFactory. The class has no methods because the manager sends no events.
            /// </summary>
            internal Server(WlResourceCreationContext context) : base(context) { }
        }
        /// <summary>
        /// Events listener for creating server side Wayland objects to dispatch requests from <see cref="NWayland.Server.WlClient"/>.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Destroy the manager. Note that objects created through this interface,
            /// such as zone items, are not affected.
            /// </summary>
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// Retrieve a zone item object from a valid xdg toplevel window surface.
            /// 
            /// Raises the zone_item error if the window has already been assigned an
            /// incompatible item. See the description of xx_zone_item_v1.
            /// </summary>
            protected abstract void GetZoneItem(Server resource, NewId<XxZoneItemV1.Server, XxZoneItemV1.ServerListener> id, NWayland.Protocols.XdgShell.XdgToplevel.Server toplevel);
            /// <summary>
            /// Retrieve a zone object corresponding to an output.
            /// 
            /// Destroying an output object invalidates any xx_zone object created
            /// from that output.
            /// </summary>
            protected abstract void GetZone(Server resource, NewId<XxZoneV1.Server, XxZoneV1.ServerListener> id, NWayland.Protocols.Wayland.WlOutput.Server output);
            /// <summary>
            /// Retrieve a zone object from a known valid zone handle.
            /// 
            /// Use this request to use zone handles obtained from another protocol.
            /// 
            /// If the handle is not valid as a known zone identifier in the
            /// compositor's current state, the invalid_handle error is raised.
            /// </summary>
            protected abstract void GetZoneFromHandle(Server resource, NewId<XxZoneV1.Server, XxZoneV1.ServerListener> id, string handle);
            /// <summary>
            /// The opcodes follow the AddMethod order: destroy 0, get_zone_item 1, get_zone 2,
            /// get_zone_from_handle 3. Any other opcode is dropped silently.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                case 0:
                    Destroy((Server)arguments.Sender);
                    break;
                case 1:
                    // Argument 0 is the new id and argument 1 is the toplevel, matching the
                    // descriptor and the order of the client's ArgNewId and Arg calls.
                    GetZoneItem((Server)arguments.Sender, arguments.GetServerNewId<XxZoneItemV1.Server, XxZoneItemV1.ServerListener>(0), arguments.GetServerResource<NWayland.Protocols.XdgShell.XdgToplevel.Server>(1));
                    break;
                case 2:
                    GetZone((Server)arguments.Sender, arguments.GetServerNewId<XxZoneV1.Server, XxZoneV1.ServerListener>(0), arguments.GetServerResource<NWayland.Protocols.Wayland.WlOutput.Server>(1));
                    break;
                case 3:
                    // The handle string is passed to the handler as received. Checking it against
                    // known zones is left to the GetZoneFromHandle implementation.
                    GetZoneFromHandle((Server)arguments.Sender, arguments.GetServerNewId<XxZoneV1.Server, XxZoneV1.ServerListener>(0), arguments.GetString(1));
                    break;
                }
            }
            /// <summary>
            /// Creates new empty listener supporting all protocol event slots.
            /// </summary>
            protected ServerListener()
            {
            }
        }
    }
}
