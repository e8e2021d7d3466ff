/*
 * Client and server bindings for the xx_text_input_manager_v3 global. A client binds the global
 * through the registry, then calls GetTextInput once per seat to obtain an XxTextInputV3, and
 * Destroy to release the manager. Both sides share the ProxyType descriptor: the order of its
 * methods fixes the opcodes used in WaylandCallBuilder.Create and in ServerListener's switch, so
 * reordering one breaks the other. A compositor implements ServerListener, which turns incoming
 * requests into calls on Server resources.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;
namespace NWayland.Protocols.XxTextInputUnstableV3;
/// <remarks>Text input manager global interface</remarks>
public sealed class XxTextInputManagerV3 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <remarks>Creates a proxy and binds it to the specified name using the supplied listener.</remarks>
    public static XxTextInputManagerV3 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
    {
        return registry.Bind<XxTextInputManagerV3>(name, version, eventsListener, dispatchOnQueue);
    }
    /// <remarks>Destroy the text input manager.</remarks>
    public void Destroy()
    {
        // Opcode 0 is the first AddMethod entry, "destroy", which the descriptor marks as a
        // destructor.
        using var builder = WaylandCallBuilder.Create(this, 0);
        builder.Invoke();
    }
    /// <remarks>Create a text-input object.</remarks>
    public XxTextInputV3 GetTextInput(WlSeat seat, XxTextInputV3.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
    {
        // Opcode 1 is "get_text_input", whose arguments are written in descriptor order: the new
        // id first, then the seat.
        using var builder = WaylandCallBuilder.Create(this, 1);
        builder.ArgNewId();
        builder.Arg(seat);
        // The new XxTextInputV3 proxy is created here and given the supplied listener and dispatch
        // queue.
        return builder.InvokeNewId<XxTextInputV3>(eventsListener, dispatchOnQueue);
    }

    private XxTextInputManagerV3(WlProxyCreationContext context) : base(context) { }
    /// <summary>
    /// Wraps an existing native proxy handle instead of binding a new one; the cast result is
    /// nullable, so callers must handle null.
    /// </summary>
    public static XxTextInputManagerV3? Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
    {
        return (XxTextInputManagerV3?)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
    }
    /// <summary>
    /// Interface name and version 3, two requests, no events and no errors.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new(WlInterfaceDescription.Create("xx_text_input_manager_v3", 3)
        .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
        .AddMethod(WlMessageDescription.Create("get_text_input")
            .Add(WlMessageArgumentDescription.NewId(XxTextInputV3.ProxyType))
            .Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType))
            .Build())
        .Build(), typeof(XxTextInputManagerV3), ctx => new XxTextInputManagerV3(ctx), false, serverType: typeof(Server), ctx => new Server(ctx));
    /// <remarks>Client-side listener interface for the XxTextInputManagerV3 object.</remarks>
    public abstract class Listener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // The interface declares no events, so every opcode falls through this empty switch
            // unhandled.
            switch (arguments.Opcode)
            {
            }
        }
        /// <remarks>Relayed delegate-based listener which can attach event callbacks in the form of delegate instances.</remarks>
        public sealed class Relay : Listener
        {
        }
    }
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static new WlProxyTypeDescriptor ProxyType => XxTextInputManagerV3.ProxyType;
        internal Server(WlResourceCreationContext context) : base(context) { }
    }
    /// <remarks>Server-side listener interface for the XxTextInputManagerV3 object.</remarks>
    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(XxTextInputManagerV3.Server resource);
        protected abstract void GetTextInput(XxTextInputManagerV3.Server resource, NewId<XxTextInputV3.Server, XxTextInputV3.ServerListener> id, WlSeat.Server seat);
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: this.Destroy((XxTextInputManagerV3.Server)arguments.Sender); break;
                // Argument index 0 is the server-side new id for the text input, and index 1 is
                // the seat resource, matching the descriptor's argument order.
                case 1: this.GetTextInput((XxTextInputManagerV3.Server)arguments.Sender, arguments.GetServerNewId<XxTextInputV3.Server, XxTextInputV3.ServerListener>(0), arguments.GetServerResource<WlSeat.Server>(1)); break;
            }
        }
    }
}
