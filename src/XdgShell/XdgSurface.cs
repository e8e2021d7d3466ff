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
/// desktop environment meta surface
/// </summary>
public sealed class XdgSurface : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// Binds through the registry under the given global name and version; events go to the
    /// listener on the given queue, if one is passed.
    /// </summary>
    public static XdgSurface Bind(WlRegistry registry, uint name, uint version, XdgSurface.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) =>
        registry.Bind<XdgSurface>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// destroy the xdg_surface
    /// </summary>
    public void Destroy()
    {
        // Opcode 0 must match the position of "destroy" in ProxyType, since requests go on the
        // wire by their index in that table.
        using var _ = WaylandCallBuilder.Create(this, 0/* destroy */);
        _.Invoke();
    }

    /// <summary>
    /// assign the xdg_toplevel role
    /// </summary>
    public XdgToplevel GetToplevel(XdgToplevel.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        // Opcode 1 is the index of "get_toplevel" in ProxyType; reordering the AddMethod calls
        // would send this as a different request.
        using var _ = WaylandCallBuilder.Create(this, 1/* get_toplevel */);
        // The new id slot is reserved first because get_toplevel declares new_id as its only
        // argument; InvokeNewId then builds the returned proxy.
        _.ArgNewId();
        return _.InvokeNewId<XdgToplevel>(eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// assign the xdg_popup role
    /// 
    /// This creates an xdg_popup for a given xdg_surface and gives the associated
    /// role object the initial position and role of xdg_popup.
    /// 
    /// Position and size are defined by an xdg_positioner object which is
    /// consumed by this request.
    ///
    /// </summary>
    public XdgPopup GetPopup(XdgSurface parent, XdgPositioner positioner, XdgPopup.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        // Opcode 2 is "get_popup"; its arguments must keep the order new_id, parent, positioner
        // declared in ProxyType.
        using var _ = WaylandCallBuilder.Create(this, 2/* get_popup */);
        // The new id comes first because get_popup declares it as argument 0; parent and
        // positioner follow as 1 and 2.
        _.ArgNewId();
        // The descriptor marks parent as nullable, yet this signature takes a non-null XdgSurface.
        _.Arg(parent);
        _.Arg(positioner);
        return _.InvokeNewId<XdgPopup>(eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// set the new window geometry
    /// 
    /// The window geometry of a surface is its "visible bounds" from the
    /// user's perspective. Client-side decorations often have invisible
    /// portions like drop-shadows which should be ignored for the
    /// purposes of aligning, placing and constraining windows.
    /// 
    /// The window geometry is double buffered, and will be applied at the
    /// time wl_surface.commit of the corresponding wl_surface is called.
    /// 
    /// Once the window geometry of the surface is set, it is not possible to
    /// unset it, and it will remain the same until set_window_geometry is
    /// called again, even if a new subsurface or buffer is attached.
    /// 
    /// If never set, the value is the full bounds of the surface,
    /// including any subsurfaces. This updates dynamically on every
    /// commit. This unset is meant for extremely simple clients.
    /// 
    /// The arguments are given in the surface-local coordinate space of
    /// the wl_surface associated with this xdg_surface.
    ///
    /// </summary>
    public void SetWindowGeometry(int x, int y, int width, int height)
    {
        // Opcode 3 is "set_window_geometry"; the four Int32 arguments go out in x, y, width,
        // height order to match the descriptor.
        using var _ = WaylandCallBuilder.Create(this, 3/* set_window_geometry */);
        _.Arg(x);
        _.Arg(y);
        _.Arg(width);
        _.Arg(height);
        _.Invoke();
    }

    /// <summary>
    /// ack a configure event
    /// 
    /// When a configure event is received, if a client commits the
    /// surface in response to the configure event, then the client
    /// must make an ack_configure request sometime before the commit
    /// request, passing along the serial of the configure event.
    /// 
    /// If the client receives multiple configure events before it
    /// can respond to one, it only has to ack the last configure event.
    /// 
    /// A client is not required to commit immediately after sending
    /// an ack_configure request - it may even ack_configure several times
    /// before its next surface commit.
    /// 
    /// A client may send multiple ack_configure requests before committing, but
    /// only the last request sent before a commit indicates which configure
    /// event the client really is responding to.
    ///
    /// </summary>
    public void AckConfigure(uint serial)
    {
        // Opcode 4 is "ack_configure"; the serial passed should be the one from the configure
        // event being answered.
        using var _ = WaylandCallBuilder.Create(this, 4/* ack_configure */);
        _.Arg(serial);
        _.Invoke();
    }

    /// <summary>
    /// Values are the wire error codes; each is registered with AddError in ProxyType and sent
    /// through Server.PostError.
    /// </summary>
    public enum ErrorEnum : int
    {
        NotConstructed = 1,
        AlreadyConstructed = 2,
        UnconfiguredBuffer = 3,
        InvalidSerial = 4,
        InvalidSize = 5,
        DefunctRoleObject = 6,
    }

    /// <summary>
    /// Private so instances come only from proxyFactory in ProxyType, through Bind, InvokeNewId or
    /// Import.
    /// </summary>
    private XdgSurface(WlProxyCreationContext context) : base(context)
    {
    }

    /// <summary>
    /// Wraps an existing native handle; ownsHandle decides whether this proxy takes over that
    /// handle's lifetime.
    /// </summary>
    public static new XdgSurface Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener) =>
        (XdgSurface)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
    
    /// <summary>
    /// The order of AddMethod and AddEvent calls fixes the opcodes used by the call sites and
    /// dispatch switches below, and 7 is the highest interface version described. One descriptor
    /// serves both the client proxy and the server resource.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("xdg_surface", 7)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddMethod(WlMessageDescription.Create("get_toplevel").Add(WlMessageArgumentDescription.NewId(XdgToplevel.ProxyType)).Build())
            .AddMethod(WlMessageDescription.Create("get_popup").Add(WlMessageArgumentDescription.NewId(XdgPopup.ProxyType)).Add(WlMessageArgumentDescription.Object(XdgSurface.ProxyType).AsNullable()).Add(WlMessageArgumentDescription.Object(XdgPositioner.ProxyType)).Build())
            .AddMethod(WlMessageDescription.Create("set_window_geometry").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
            .AddMethod(WlMessageDescription.Create("ack_configure").Add(WlMessageArgumentDescription.UInt32).Build())
            .AddEvent(WlMessageDescription.Create("configure").Add(WlMessageArgumentDescription.UInt32).Build())
            .AddError((uint)XdgSurface.ErrorEnum.NotConstructed, "not_constructed", "Surface was not fully constructed")
            .AddError((uint)XdgSurface.ErrorEnum.AlreadyConstructed, "already_constructed", "Surface was already constructed")
            .AddError((uint)XdgSurface.ErrorEnum.UnconfiguredBuffer, "unconfigured_buffer", "Attaching a buffer to an unconfigured surface")
            .AddError((uint)XdgSurface.ErrorEnum.InvalidSerial, "invalid_serial", "Invalid serial number when acking a configure event")
            .AddError((uint)XdgSurface.ErrorEnum.InvalidSize, "invalid_size", "Width or height was zero or negative")
            .AddError((uint)XdgSurface.ErrorEnum.DefunctRoleObject, "defunct_role_object", "Surface was destroyed before its role object")
            .Build(),
        typeof(XdgSurface),
        ctx => new XdgSurface(ctx),
        false,
        typeof(XdgSurface.Server),
        ctx => new XdgSurface.Server(ctx)
    );

    /// <summary>
    /// Base for client event handlers; Configure does nothing unless overridden.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// suggest a surface change
        /// 
        /// The configure event marks the end of a configure sequence. A configure
        /// sequence is a set of one or more events configuring the state of the
        /// xdg_surface, including the final xdg_surface.configure event.
        /// 
        /// Where applicable, xdg_surface surface roles will during a configure
        /// sequence extend this event as a latched state sent as events before the
        /// xdg_surface.configure event. Such events should be considered to make up a
        /// set of atomically applied configuration states, where the
        /// xdg_surface.configure commits the accumulated state.
        /// 
        /// Clients should arrange their surface for the new states, and then send
        /// an ack_configure request with the serial sent in this configure event at
        /// some point before committing the new surface.
        /// 
        /// If the client receives multiple configure events before it can respond
        /// to one, it is free to discard all but the last event it received.
        ///
        /// </summary>
        protected virtual void Configure(XdgSurface eventSender, uint serial)
        {
        }

        /// <summary>
        /// Opcodes here count events only, so configure is 0, separate from request opcodes.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch(arguments.Opcode)
            {
                case 0/* configure */:
                {
                    this.Configure((XdgSurface)arguments.Sender, arguments.GetUInt32(0));
                    break;
                }
                // Opcodes without a handler are ignored instead of raising an error.
                default:
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Lets handlers be given as delegates at construction; a delegate left unset makes its
        /// event a no-op.
        /// </summary>
        public sealed class Relay : Listener
        {
            public delegate void ConfigureDelegate(XdgSurface eventSender, uint serial);

            public ConfigureDelegate? OnConfigure { get; init; }

            protected override void Configure(XdgSurface eventSender, uint serial)
            {
                this.OnConfigure?.Invoke(eventSender, serial);
            }
        }
    }

    /// <summary>
    /// Server-side resource for xdg_surface; it shares the client's descriptor, so event opcodes
    /// stay in step.
    /// </summary>
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public new static WlProxyTypeDescriptor ProxyType { get => XdgSurface.ProxyType; }

        internal Server(WlResourceCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Maps the typed error to its uint wire code before posting.
        /// </summary>
        public void PostError(XdgSurface.ErrorEnum code, string? message = null) =>
            this.PostError((uint)code, message);
        
        /// <summary>
        /// Sends the configure event; the client answers with ack_configure carrying the same
        /// serial.
        /// </summary>
        public void Configure(uint serial)
        {
            using var _ = WaylandCallBuilder.Create(this, 0/* configure */);
            _.Arg(serial);
            _.Invoke();
        }
    }

    /// <summary>
    /// Server-side request handler; every request must be implemented, and opcodes follow the
    /// AddMethod order in ProxyType.
    /// </summary>
    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);

        protected abstract void GetToplevel(Server resource, NewId<XdgToplevel.Server, XdgToplevel.ServerListener> id);

        protected abstract void GetPopup(Server resource, NewId<XdgPopup.Server, XdgPopup.ServerListener> id, XdgSurface.Server? parent, XdgPositioner.Server positioner);

        protected abstract void SetWindowGeometry(Server resource, int x, int y, int width, int height);

        protected abstract void AckConfigure(Server resource, uint serial);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch(arguments.Opcode)
            {
                case 0/* destroy */:
                {
                    this.Destroy((Server)arguments.Sender);
                    break;
                }
                case 1/* get_toplevel */:
                {
                    this.GetToplevel((Server)arguments.Sender, arguments.GetServerNewId<XdgToplevel.Server,XdgToplevel.ServerListener>(0));
                    break;
                }
                case 2/* get_popup */:
                {
                    // Parent is read as a possibly null resource, matching the nullable parent
                    // argument in the descriptor.
                    this.GetPopup((Server)arguments.Sender, arguments.GetServerNewId<XdgPopup.Server,XdgPopup.ServerListener>(0), arguments.GetServerResource<Server>(1), arguments.GetServerResource<XdgPositioner.Server>(2));
                    break;
                }
                case 3/* set_window_geometry */:
                {
                    this.SetWindowGeometry((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3));
                    break;
                }
                case 4/* ack_configure */:
                {
                    this.AckConfigure((Server)arguments.Sender, arguments.GetUInt32(0));
                    break;
                }
                // Unknown opcodes are dropped without reporting.
                default:
                {
                    break;
                }
            }
        }
    }
}
