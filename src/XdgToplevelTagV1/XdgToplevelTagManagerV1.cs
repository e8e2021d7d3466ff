using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgShell;
using NWayland.Server;

#nullable enable
#pragma warning disable IDE0059

namespace NWayland.Protocols.XdgToplevelTagV1;

public sealed class XdgToplevelTagManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public static XdgToplevelTagManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<XdgToplevelTagManagerV1>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// delete this object, used or not
    /// 
    /// Destroy the xdg_toplevel_tag_manager_v1 object. Objects created from this
    /// object are unaffected and should be destroyed separately.
    /// </summary>
    public void Destroy()
    {
        // Opcode 0 is the destroy entry, marked IsDestructor in ProxyType.
        using var __buffer = WaylandCallBuilder.Create(this, 0);
        __buffer.Invoke();
    }

    /// <summary>
    /// associate a tag with an xdg_toplevel
    /// 
    /// Associates the given tag to the provided toplevel. This request may be
    /// issued more than once on the same toplevel with different arguments, in
    /// which case the last provided tag will take precedence.
    /// </summary>
    public void SetToplevelTag(NWayland.Protocols.XdgShell.XdgToplevel toplevel, string tag)
    {
        // Opcode 1 is the second AddMethod entry in ProxyType. Opcodes follow declaration order,
        // so reordering the descriptor would break every call and the server switch.
        using var __buffer = WaylandCallBuilder.Create(this, 1);
        // Arguments are written in the order set_toplevel_tag declares them: the toplevel object
        // first, then the tag string.
        __buffer.Arg(toplevel);
        __buffer.Arg(tag);
        __buffer.Invoke();
    }

    /// <summary>
    /// set a human-readable description for an xdg_toplevel
    /// 
    /// Similar to set_toplevel_tag, but for a more verbose human-readable
    /// expanation of this window's role.
    /// 
    /// This request may be issued more than once on the same toplevel with
    /// different arguments, in which case the last provided description will take
    /// precedence.
    /// </summary>
    public void SetToplevelDescription(NWayland.Protocols.XdgShell.XdgToplevel toplevel, string description)
    {
        using var __buffer = WaylandCallBuilder.Create(this, 2);
        __buffer.Arg(toplevel);
        __buffer.Arg(description);
        __buffer.Invoke();
    }

    public static XdgToplevelTagManagerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
        => (XdgToplevelTagManagerV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);

    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("xdg_toplevel_tag_manager_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddMethod(WlMessageDescription.Create("set_toplevel_tag")
                .Add(WlMessageArgumentDescription.Object(XdgToplevel.ProxyType))
                .Add(WlMessageArgumentDescription.String)
                .Build())
            .AddMethod(WlMessageDescription.Create("set_toplevel_description")
                .Add(WlMessageArgumentDescription.Object(XdgToplevel.ProxyType))
                .Add(WlMessageArgumentDescription.String)
                .Build())
            .Build(),
        typeof(XdgToplevelTagManagerV1),
        ctx => new XdgToplevelTagManagerV1(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx));

    /// <summary>
    /// The constructor is private, so instances come from the descriptor's proxyFactory.
    /// </summary>
    private XdgToplevelTagManagerV1(WlProxyCreationContext context)
        : base(context)
    {
    }


    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// The interface declares no events, so nothing is dispatched to client listeners.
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
        /// <summary>
        /// The resource shares the proxy's descriptor, so client and server agree on opcodes and
        /// argument layout.
        /// </summary>
        public static new WlProxyTypeDescriptor ProxyType => XdgToplevelTagManagerV1.ProxyType;

        internal Server(WlResourceCreationContext context)
            : base(context)
        {
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Cases mirror the request order in ProxyType. An unknown opcode falls through without
            // a call.
            switch (arguments.Opcode)
            {
                case 0:
                    Destroy((Server)arguments.Sender);
                    break;
                case 1:
                    SetToplevelTag((Server)arguments.Sender, arguments.GetServerResource<XdgToplevel.Server>(0), arguments.GetString(1));
                    break;
                case 2:
                    SetToplevelDescription((Server)arguments.Sender, arguments.GetServerResource<XdgToplevel.Server>(0), arguments.GetString(1));
                    break;
            }
        }

        protected abstract void Destroy(Server resource);
        protected abstract void SetToplevelTag(Server resource, XdgToplevel.Server toplevel, string tag);
        protected abstract void SetToplevelDescription(Server resource, XdgToplevel.Server toplevel, string description);
    }

}
