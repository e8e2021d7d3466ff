#pragma warning disable CS0169 // Field is never used.
#pragma warning disable CS0067 // Event is never used.
#pragma warning disable CS0649 // Field is never assigned to.
#pragma warning disable CS0108 // Field hides a field from a base class.

namespace NWayland.Protocols.XdgShell;

using System;
using System.Runtime.InteropServices;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

/// <summary>
/// create desktop-style surfaces
/// 
/// The xdg_wm_base interface is exposed as a global object enabling clients
/// to turn their wl_surfaces into windows in a desktop environment. It
/// defines the basic functionality needed for clients and the compositor to
/// create windows that can be dragged, resized, maximized, etc, as well as
/// creating transient windows such as popup menus.
///
/// </summary>
public sealed class XdgWmBase : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// Binds through the registry under the given global name and version; events go to the
    /// listener on the given queue, if one is passed.
    /// </summary>
    public static XdgWmBase Bind(WlRegistry registry, uint name, uint version, XdgWmBase.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) =>
        registry.Bind<XdgWmBase>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// destroy xdg_wm_base
    /// 
    /// Destroy this xdg_wm_base object.
    /// 
    /// Destroying a bound xdg_wm_base object while there are surfaces
    /// still alive created by this xdg_wm_base object instance is illegal
    /// and will result in a defunct_surfaces error.
    ///
    /// </summary>
    public void Destroy()
    {
        using var _ = WaylandCallBuilder.Create(this, 0/* destroy */);
        _.Invoke();
    }

    /// <summary>
    /// create a positioner object
    /// 
    /// Create a positioner object. A positioner object is used to position
    /// surfaces relative to some parent surface. See the interface description
    /// and xdg_surface.get_popup for details.
    ///
    /// </summary>
    public XdgPositioner CreatePositioner(XdgPositioner.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        using var _ = WaylandCallBuilder.Create(this, 1/* create_positioner */);
        _.ArgNewId();
        return _.InvokeNewId<XdgPositioner>(eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// create a shell surface from a surface
    /// 
    /// This creates an xdg_surface for the given surface. While xdg_surface
    /// itself is not a role, the corresponding surface may only be assigned
    /// a role extending xdg_surface, such as xdg_toplevel or xdg_popup. It is
    /// illegal to create an xdg_surface for a wl_surface which already has an
    /// assigned role and this will result in a role error.
    /// 
    /// This creates an xdg_surface for the given surface. An xdg_surface is
    /// used as basis to define a role to a given surface, such as xdg_toplevel
    /// or xdg_popup. It also manages functionality shared between xdg_surface
    /// based surface roles.
    /// 
    /// See the documentation of xdg_surface for more details about what an
    /// xdg_surface is and how it is used.
    ///
    /// </summary>
    public XdgSurface GetXdgSurface(WlSurface surface, XdgSurface.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        using var _ = WaylandCallBuilder.Create(this, 2/* get_xdg_surface */);
        _.ArgNewId();
        _.Arg(surface);
        return _.InvokeNewId<XdgSurface>(eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// respond to a ping event
    /// 
    /// A client must respond to a ping event with a pong request or
    /// the client may be deemed unresponsive. See xdg_wm_base.ping
    /// and xdg_wm_base.error.unresponsive.
    ///
    /// </summary>
    public void Pong(uint serial)
    {
        using var _ = WaylandCallBuilder.Create(this, 3/* pong */);
        _.Arg(serial);
        _.Invoke();
    }

    public enum ErrorEnum : int
    {
        /// <summary>
        /// given wl_surface has another role
        /// </summary>
        Role = 0,
        /// <summary>
        /// xdg_wm_base was destroyed before children
        /// </summary>
        DefunctSurfaces = 1,
        /// <summary>
        /// the client tried to map or destroy a non-topmost popup
        /// </summary>
        NotTheTopmostPopup = 2,
        /// <summary>
        /// the client specified an invalid popup parent surface
        /// </summary>
        InvalidPopupParent = 3,
        /// <summary>
        /// the client provided an invalid surface state
        /// </summary>
        InvalidSurfaceState = 4,
        /// <summary>
        /// the client provided an invalid positioner
        /// </summary>
        InvalidPositioner = 5,
        /// <summary>
        /// the client didn’t respond to a ping event in time
        /// </summary>
        Unresponsive = 6,
    }

    private XdgWmBase(WlProxyCreationContext context) : base(context)
    {
    }

    public static new XdgWmBase Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) =>
        (XdgWmBase)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("xdg_wm_base", 7)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddMethod(WlMessageDescription.Create("create_positioner").Add(WlMessageArgumentDescription.NewId(XdgPositioner.ProxyType)).Build())
            .AddMethod(WlMessageDescription.Create("get_xdg_surface").Add(WlMessageArgumentDescription.NewId(XdgSurface.ProxyType)).Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType)).Build())
            .AddMethod(WlMessageDescription.Create("pong").Add(WlMessageArgumentDescription.UInt32).Build())
            .AddEvent(WlMessageDescription.Create("ping").Add(WlMessageArgumentDescription.UInt32).Build())
            .AddError((uint)XdgWmBase.ErrorEnum.Role, "role", "given wl_surface has another role")
            .AddError((uint)XdgWmBase.ErrorEnum.DefunctSurfaces, "defunct_surfaces", "xdg_wm_base was destroyed before children")
            .AddError((uint)XdgWmBase.ErrorEnum.NotTheTopmostPopup, "not_the_topmost_popup", "the client tried to map or destroy a non-topmost popup")
            .AddError((uint)XdgWmBase.ErrorEnum.InvalidPopupParent, "invalid_popup_parent", "the client specified an invalid popup parent surface")
            .AddError((uint)XdgWmBase.ErrorEnum.InvalidSurfaceState, "invalid_surface_state", "the client provided an invalid surface state")
            .AddError((uint)XdgWmBase.ErrorEnum.InvalidPositioner, "invalid_positioner", "the client provided an invalid positioner")
            .AddError((uint)XdgWmBase.ErrorEnum.Unresponsive, "unresponsive", "the client didn’t respond to a ping event in time")
            .Build(),
        typeof(XdgWmBase),
        ctx => new XdgWmBase(ctx),
        false,
        typeof(XdgWmBase.Server),
        ctx => new XdgWmBase.Server(ctx)
    );

    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// check if the client is alive
        /// 
        /// The ping event asks the client if it's still alive. Pass the
        /// serial specified in the event back to the compositor by sending
        /// a "pong" request back with the specified serial. See xdg_wm_base.pong.
        /// 
        /// Compositors can use this to determine if the client is still
        /// alive. It's unspecified what will happen if the client doesn't
        /// respond to the ping request, or in what timeframe. Clients should
        /// try to respond in a reasonable amount of time. The “unresponsive”
        /// error is provided for compositors that wish to disconnect unresponsive
        /// clients.
        /// 
        /// A compositor is free to ping in any way it wants, but a client must
        /// always respond to any xdg_wm_base object it created.
        ///
        /// </summary>
        protected virtual void Ping(XdgWmBase eventSender, uint serial)
        {
        }

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch(arguments.Opcode)
            {
                case 0/* ping */:
                {
                    this.Ping((XdgWmBase)arguments.Sender, arguments.GetUInt32(0));
                    break;
                }
                default:
                {
                    break;
                }
            }
        }

        public sealed class Relay : Listener
        {
            public delegate void PingDelegate(XdgWmBase eventSender, uint serial);

            public PingDelegate? OnPing { get; init; }

            protected override void Ping(XdgWmBase eventSender, uint serial)
            {
                this.OnPing?.Invoke(eventSender, serial);
            }
        }
    }

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public new static WlProxyTypeDescriptor ProxyType { get => XdgWmBase.ProxyType; }

        internal Server(WlResourceCreationContext context) : base(context)
        {
        }

        public void PostError(XdgWmBase.ErrorEnum code, string? message = null) =>
            this.PostError((uint)code, message);

        public void Ping(uint serial)
        {
            using var _ = WaylandCallBuilder.Create(this, 0/* ping */);
            _.Arg(serial);
            _.Invoke();
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);

        protected abstract void CreatePositioner(Server resource, NewId<XdgPositioner.Server, XdgPositioner.ServerListener> id);

        protected abstract void GetXdgSurface(Server resource, NewId<XdgSurface.Server, XdgSurface.ServerListener> id, WlSurface.Server surface);

        protected abstract void Pong(Server resource, uint serial);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch(arguments.Opcode)
            {
                case 0/* destroy */:
                {
                    this.Destroy((Server)arguments.Sender);
                    break;
                }
                case 1/* create_positioner */:
                {
                    this.CreatePositioner((Server)arguments.Sender, arguments.GetServerNewId<XdgPositioner.Server,XdgPositioner.ServerListener>(0));
                    break;
                }
                case 2/* get_xdg_surface */:
                {
                    this.GetXdgSurface((Server)arguments.Sender, arguments.GetServerNewId<XdgSurface.Server,XdgSurface.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1));
                    break;
                }
                case 3/* pong */:
                {
                    this.Pong((Server)arguments.Sender, arguments.GetUInt32(0));
                    break;
                }
                default:
                {
                    break;
                }
            }
        }
    }
}
