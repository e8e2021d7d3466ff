using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgShell;
using NWayland.Server;

#nullable enable
#pragma warning disable IDE0059

namespace NWayland.Protocols.XdgToplevelIconV1;

public sealed class XdgToplevelIconManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public static XdgToplevelIconManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<XdgToplevelIconManagerV1>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// destroy the xdg_toplevel_icon_manager_v1 object
    /// 
    /// Destroy the xdg_toplevel_icon_manager_v1 object. Objects created using
    /// this object are unaffected and should be destroyed separately.
    /// </summary>
    public void Destroy()
    {
        // Opcode 0 is destroy, the entry marked IsDestructor in ProxyType.
        using var __buffer = WaylandCallBuilder.Create(this, 0);
        __buffer.Invoke();
    }

    /// <summary>
    /// Create an xdg_toplevel_icon object
    /// 
    /// Create a new xdg_toplevel_icon object that can be used to customize the
    /// icon of an xdg_toplevel surface.
    /// </summary>
    public XdgToplevelIconV1 CreateIcon(XdgToplevelIconV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        // Opcode 1 is create_icon, and its only argument is the new_id slot reserved by ArgNewId.
        // The listener and queue passed here belong to the returned icon, not to this manager.
        using var __buffer = WaylandCallBuilder.Create(this, 1);
        __buffer.ArgNewId();
        return __buffer.InvokeNewId<XdgToplevelIconV1>(eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// Set the icon to be associated with an xdg_toplevel
    /// 
    /// The xdg_toplevel_icon manager allows an application to dynamically provide
    /// icon for an xdg_toplevel object. The icon must be provided by creating an
    /// xdg_toplevel_icon and setting the icon using either the set_name() or
    /// add_buffer() request. These requests will double-buffer the state, which
    /// will then be applied when the wl_surface state is committed.
    /// </summary>
    public void SetIcon(NWayland.Protocols.XdgShell.XdgToplevel toplevel, XdgToplevelIconV1? icon)
    {
        // The icon may be null because the second argument is declared AsNullable. The server
        // handler receives it as a nullable resource.
        using var __buffer = WaylandCallBuilder.Create(this, 2);
        __buffer.Arg(toplevel);
        __buffer.Arg(icon);
        __buffer.Invoke();
    }

    public static XdgToplevelIconManagerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
        => (XdgToplevelIconManagerV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// Declared at version 1. Method opcodes are positions among the AddMethod entries and event
    /// opcodes are positions among the AddEvent entries, each counted from zero, so icon_size is
    /// event 0 and done is event 1.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("xdg_toplevel_icon_manager_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddMethod(WlMessageDescription.Create("create_icon")
                .Add(WlMessageArgumentDescription.NewId(XdgToplevelIconV1.ProxyType))
                .Build())
            .AddMethod(WlMessageDescription.Create("set_icon")
                .Add(WlMessageArgumentDescription.Object(XdgToplevel.ProxyType))
                .Add(WlMessageArgumentDescription.Object(XdgToplevelIconV1.ProxyType).AsNullable())
                .Build())
            .AddEvent(WlMessageDescription.Create("icon_size")
                .Add(WlMessageArgumentDescription.Int32)
                .Build())
            .AddEvent(WlMessageDescription.Create("done")
                .Build())
            .Build(),
        typeof(XdgToplevelIconManagerV1),
        ctx => new XdgToplevelIconManagerV1(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx));

    private XdgToplevelIconManagerV1(WlProxyCreationContext context)
        : base(context)
    {
    }


    public abstract class Listener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Event opcode 0 carries one int32 and opcode 1 carries none, in the AddEvent order of
            // ProxyType. Other opcodes are ignored.
            switch (arguments.Opcode)
            {
                case 0:
                    IconSize((XdgToplevelIconManagerV1)arguments.Sender, arguments.GetInt32(0));
                    break;
                case 1:
                    Done((XdgToplevelIconManagerV1)arguments.Sender);
                    break;
            }
        }

        /// <summary>
        /// an icon size advertised as preferred by the compositor
        /// 
        /// When this event is sent, it notifies the client that the compositor
        /// prefers icons of a particular size. The client should scale the icon to
        /// that size, or choose one from a set previously advertised with add_buffer
        /// that best fits, and provide that to the compositor via the set_icon
        /// request.
        /// 
        /// If this event is not sent by the compositor, the client should assume
        /// that the preferred size is 512.
        /// 
        /// Servers may send this event when binding before sending any buffers.
        /// Servers may re-send this event anytime, but should be conservative to
        /// avoid waking up idle clients sending new icons.
        /// 
        /// Clients should send a set_icon request or remove their xdg_toplevel_icon
        /// after receiving a resend of this event.
        /// 
        /// size 0 is a reserved value, do not send in icon_size.
        /// </summary>
        protected virtual void IconSize(XdgToplevelIconManagerV1 eventSender, int size) { }

        /// <summary>
        /// all individual icon_size events were sent
        /// 
        /// All icon_size events before this were sent after binding. This event
        /// exists to easy logic in the client.
        /// 
        /// Re-sent icon_size events are not guaranteed to be within a group.
        /// </summary>
        protected virtual void Done(XdgToplevelIconManagerV1 eventSender) { }

        /// <summary>
        /// Each event is forwarded to an init-only delegate, and an event whose delegate is unset
        /// is dropped.
        /// </summary>
        public sealed class Relay : Listener
        {
            public delegate void IconSizeDelegate(XdgToplevelIconManagerV1 eventSender, int size);
            public delegate void DoneDelegate(XdgToplevelIconManagerV1 eventSender);

            public IconSizeDelegate? OnIconSize { get; init; }
            protected override void IconSize(XdgToplevelIconManagerV1 eventSender, int size) => OnIconSize?.Invoke(eventSender, size);

            public DoneDelegate? OnDone { get; init; }
            protected override void Done(XdgToplevelIconManagerV1 eventSender) => OnDone?.Invoke(eventSender);
        }
    }

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// This shares the proxy descriptor, so server events use the same opcodes the client
        /// Listener switches on.
        /// </summary>
        public static new WlProxyTypeDescriptor ProxyType => XdgToplevelIconManagerV1.ProxyType;

        internal Server(WlResourceCreationContext context)
            : base(context)
        {
        }

        // Events

        /// <summary>
        /// an icon size advertised as preferred by the compositor
        /// 
        /// When this event is sent, it notifies the client that the compositor
        /// prefers icons of a particular size. The client should scale the icon to
        /// that size, or choose one from a set previously advertised with add_buffer
        /// that best fits, and provide that to the compositor via the set_icon
        /// request.
        /// 
        /// If this event is not sent by the compositor, the client should assume
        /// that the preferred size is 512.
        /// 
        /// Servers may send this event when binding before sending any buffers.
        /// Servers may re-send this event anytime, but should be conservative to
        /// avoid waking up idle clients sending new icons.
        /// 
        /// Clients should send a set_icon request or remove their xdg_toplevel_icon
        /// after receiving a resend of this event.
        /// 
        /// size 0 is a reserved value, do not send in icon_size.
        /// </summary>
        public void IconSize(int size)
        {
            // Event opcode 0 is icon_size, and size goes out as int32. Nothing here rejects 0, so
            // callers must avoid passing that reserved value.
            using var __buffer = WaylandCallBuilder.Create(this, 0);
            __buffer.Arg(size);
            __buffer.Invoke();
        }

        /// <summary>
        /// all individual icon_size events were sent
        /// 
        /// All icon_size events before this were sent after binding. This event
        /// exists to easy logic in the client.
        /// 
        /// Re-sent icon_size events are not guaranteed to be within a group.
        /// </summary>
        public void Done()
        {
            // Done is event 1. Sending it after a run of IconSize calls marks the end of the group
            // sent after binding.
            using var __buffer = WaylandCallBuilder.Create(this, 1);
            __buffer.Invoke();
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Request opcodes follow the AddMethod order, and unknown opcodes are ignored.
            switch (arguments.Opcode)
            {
                case 0:
                    Destroy((Server)arguments.Sender);
                    break;
                case 1:
                    // The new_id is typed by the icon's Server and ServerListener types, so the
                    // resource created from it is an XdgToplevelIconV1.Server.
                    CreateIcon((Server)arguments.Sender, arguments.GetServerNewId<XdgToplevelIconV1.Server, XdgToplevelIconV1.ServerListener>(0));
                    break;
                case 2:
                    // The icon is read as a nullable resource, matching AsNullable in the
                    // descriptor, so SetIcon implementations must handle null.
                    SetIcon((Server)arguments.Sender, arguments.GetServerResource<XdgToplevel.Server>(0), arguments.GetServerResource<XdgToplevelIconV1.Server?>(1));
                    break;
            }
        }

        protected abstract void Destroy(Server resource);
        protected abstract void CreateIcon(Server resource, NewId<XdgToplevelIconV1.Server, XdgToplevelIconV1.ServerListener> id);
        protected abstract void SetIcon(Server resource, XdgToplevel.Server toplevel, XdgToplevelIconV1.Server? icon);
    }

}

public sealed class XdgToplevelIconV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public static XdgToplevelIconV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<XdgToplevelIconV1>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// destroy the xdg_toplevel_icon object
    /// 
    /// Destroy the xdg_toplevel_icon object.
    /// </summary>
    public void Destroy()
    {
        // Opcode 0 is the destroy entry, marked IsDestructor.
        using var __buffer = WaylandCallBuilder.Create(this, 0);
        __buffer.Invoke();
    }

    /// <summary>
    /// specify a themed icon name
    /// 
    /// Set the icon name for the toplevel icon object.
    /// </summary>
    public void SetName(string iconName)
    {
        using var __buffer = WaylandCallBuilder.Create(this, 1);
        __buffer.Arg(iconName);
        __buffer.Invoke();
    }

    /// <summary>
    /// add a buffer for px-based icons
    /// 
    /// Adds a buffer providing image data for the toplevel icon. The buffer must be
    /// using either an ARGB8888 or XRGB8888 layout and must be square. Requests to
    /// associate an icon object with an xdg_toplevel may rescale the buffers to a
    /// size suitable for display.
    /// 
    /// Transient buffer associations may be revoked using the wl_buffer.destroy
    /// event, in which case the toplevel icon will be discarded. Applications may
    /// therefore provide suitable backup image data in the event that an
    /// association is revoked.
    /// 
    /// The wl_buffer object is marked as used by providing this object to an icon object.
    /// Mutating a buffer after it has been associated with an icon may lead to
    /// unspecified behavior on that icon or other icons using the same buffer.
    /// </summary>
    public void AddBuffer(WlBuffer buffer, int scale)
    {
        // Arguments go in declared order: the wl_buffer object, then the scale as int32.
        using var __buffer = WaylandCallBuilder.Create(this, 2);
        __buffer.Arg(buffer);
        __buffer.Arg(scale);
        __buffer.Invoke();
    }

    /// <summary>
    /// The cast holds because the proxyFactory in ProxyType builds XdgToplevelIconV1.
    /// </summary>
    public static XdgToplevelIconV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
        => (XdgToplevelIconV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// Error codes here start at 1 and must equal the ErrorEnum values, because PostError sends the
    /// enum cast straight to uint.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("xdg_toplevel_icon_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddMethod(WlMessageDescription.Create("set_name")
                .Add(WlMessageArgumentDescription.String)
                .Build())
            .AddMethod(WlMessageDescription.Create("add_buffer")
                .Add(WlMessageArgumentDescription.Object(WlBuffer.ProxyType))
                .Add(WlMessageArgumentDescription.Int32)
                .Build())
            .AddError(0x1, "invalid_buffer", "the provided buffer does not satisfy requirements")
            .AddError(0x2, "immutable", "the icon has already been assigned to a toplevel and must not be changed")
            .AddError(0x3, "no_buffer", "the provided buffer has been destroyed before the toplevel icon")
            .Build(),
        typeof(XdgToplevelIconV1),
        ctx => new XdgToplevelIconV1(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx));

    private XdgToplevelIconV1(WlProxyCreationContext context)
        : base(context)
    {
    }


    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// xdg_toplevel_icon_v1 declares no events, so the client listener dispatches nothing.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
        }

        public sealed class Relay : Listener
        {
        }
    }

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static new WlProxyTypeDescriptor ProxyType => XdgToplevelIconV1.ProxyType;

        internal Server(WlResourceCreationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// The enum is cast to its underlying value, so InvalidBuffer posts 1, Immutable posts 2
        /// and NoBuffer posts 3.
        /// </summary>
        public void PostError(ErrorEnum code, string? message = null) => PostError((uint)code, message);
    }

    public abstract class ServerListener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    Destroy((Server)arguments.Sender);
                    break;
                case 1:
                    SetName((Server)arguments.Sender, arguments.GetString(0));
                    break;
                case 2:
                    // Argument 0 is the buffer resource and argument 1 is the scale, in the order
                    // add_buffer declares them.
                    AddBuffer((Server)arguments.Sender, arguments.GetServerResource<WlBuffer.Server>(0), arguments.GetInt32(1));
                    break;
            }
        }

        protected abstract void Destroy(Server resource);
        protected abstract void SetName(Server resource, string iconName);
        protected abstract void AddBuffer(Server resource, WlBuffer.Server buffer, int scale);
    }

    /// <summary>
    /// Keep these values equal to the AddError codes in ProxyType; PostError puts them on the wire
    /// unchanged as uint.
    /// </summary>
    public enum ErrorEnum
    {
        /// <summary>
        /// the provided buffer does not satisfy requirements
        /// </summary>
        InvalidBuffer = 0x1,
        /// <summary>
        /// the icon has already been assigned to a toplevel and must not be changed
        /// </summary>
        Immutable = 0x2,
        /// <summary>
        /// the provided buffer has been destroyed before the toplevel icon
        /// </summary>
        NoBuffer = 0x3,
    }
}
