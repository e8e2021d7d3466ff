using System;
using System.Diagnostics.CodeAnalysis;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;
namespace NWayland.Protocols.XxSessionManagementV1;
/// <summary>
/// The session manager global. Sessions it creates outlive it.
/// </summary>
public sealed class XxSessionManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <remarks>Creates a proxy and binds it to the specified name using the supplied listener.</remarks>
    public static XxSessionManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
    {
        // Only version 1 is described here.
        return registry.Bind<XxSessionManagerV1>(name, version, eventsListener, dispatchOnQueue);
    }
    /// <remarks>Destroys the session manager object. Session objects created by this
    /// manager are not affected.</remarks>
    public void Destroy()
    {
        using var builder = WaylandCallBuilder.Create(this, 0);
        builder.Invoke();
    }
    /// <remarks>Gets the session with the specified name. If no session with the
    /// specified name exists yet, a new session will be created, otherwise the
    /// existing session will be reused. If the provided name is NULL, a unique
    /// session name will be generated.
    ///
    /// A session can only be used by one client at a time; requesting a session
    /// that is already in use is an error.</remarks>
    public XxSessionV1 GetSession(ReasonEnum reason, string? session, XxSessionV1.Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
    {
        // Opcode 1 is get_session, after destroy at opcode 0.
        using var builder = WaylandCallBuilder.Create(this, 1);
        // The new_id comes first, then reason, then name, matching get_session's declaration.
        builder.ArgNewId();
        // Reason values start at 1. Sending 0 names no defined reason.
        builder.Arg((uint)reason);
        // Null asks the compositor to generate a unique session name. Requesting a name already
        // held by another client triggers the in_use error.
        builder.Arg(session);
        return builder.InvokeNewId<XxSessionV1>(eventsListener, dispatchOnQueue);
    }

    private XxSessionManagerV1(WlProxyCreationContext context) : base(context) { }
    public static XxSessionManagerV1? Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
    {
        return (XxSessionManagerV1?)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
    }
    /// <summary>
    /// Error code 1 ("in_use") is the only error, and it matches ErrorEnum.InUse.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new(WlInterfaceDescription.Create("xx_session_manager_v1", 1)
        .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
        .AddMethod(WlMessageDescription.Create("get_session")
            .Add(WlMessageArgumentDescription.NewId(XxSessionV1.ProxyType))
            .Add(WlMessageArgumentDescription.UInt32)
            .Add(WlMessageArgumentDescription.String.AsNullable())
            .Build())
        .AddError(1, "in_use", "a requested session is already in use")
        .Build(), typeof(XxSessionManagerV1), ctx => new XxSessionManagerV1(ctx), false, serverType: typeof(Server), ctx => new Server(ctx));
    /// <remarks>Client-side listener interface for the XxSessionManagerV1 object.</remarks>
    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// No events are declared, so the switch never matches.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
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
        public static new WlProxyTypeDescriptor ProxyType => XxSessionManagerV1.ProxyType;
        internal Server(WlResourceCreationContext context) : base(context) { }
        /// <summary>
        /// Converts the typed code to its wire number, so InUse is sent as 1. Posting an error is
        /// fatal for the client connection under the Wayland protocol.
        /// </summary>
        public void PostError(ErrorEnum code, string? message = default)
        {
            base.PostError((uint)code, message);
        }
    }
    /// <remarks>Server-side listener interface for the XxSessionManagerV1 object.</remarks>
    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(XxSessionManagerV1.Server resource);
        /// <summary>
        /// A null session means the server must pick a unique name. Reusing a name in use should be
        /// answered with PostError(InUse).
        /// </summary>
        protected abstract void GetSession(XxSessionManagerV1.Server resource, NewId<XxSessionV1.Server, XxSessionV1.ServerListener> id, ReasonEnum reason, string? session);
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: this.Destroy((XxSessionManagerV1.Server)arguments.Sender); break;
                // GetString(2) may return null, because the argument is declared nullable.
                case 1: this.GetSession((XxSessionManagerV1.Server)arguments.Sender, arguments.GetServerNewId<XxSessionV1.Server, XxSessionV1.ServerListener>(0), (ReasonEnum)arguments.GetUInt32(1), arguments.GetString(2)); break;
            }
        }
    }
    /// <summary>
    /// The wire values are 1–3. There is no zero member, so default(ReasonEnum) is not a named
    /// reason.
    /// </summary>
    public enum ReasonEnum : int
    {
        Launch = 1,
        Recover = 2,
        SessionRestore = 3,
    }
    public enum ErrorEnum : int
    {
        InUse = 1,
    }
}
