/*
 * Provides the client proxies and compositor-side resources for the fractional scale protocol. A
 * client binds WpFractionalScaleManagerV1 and calls GetFractionalScale with a surface to get a
 * WpFractionalScaleV1; the compositor then sends preferred_scale through
 * WpFractionalScaleV1.Server.PreferredScale, which arrives in the client's Listener as a uint.
 * Requests travel the other way: ServerListener subclasses receive destroy and
 * get_fractional_scale by opcode and forward them to abstract handlers. Opcodes in calls, in
 * switch cases and in AddMethod or AddEvent order within each ProxyType must agree.
 */
#pragma warning disable 1591
#nullable enable
using System;
using NWayland.Interop;
using WlProxy = NWayland.Interop.WlProxy;
using WlResource = NWayland.Server.WlResource;
using WlArray = NWayland.Interop.WlArray;

namespace NWayland.Protocols.FractionalScaleV1;


public sealed class WpFractionalScaleManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public enum ErrorEnum
    {
        FractionalScaleExists = 0,
    }

    /// <summary>
    /// The manager declares no events, so its listener ignores every dispatch; Relay only supplies
    /// a concrete type.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
        }

        public sealed class Relay : Listener
        {
        }
    }

    public static WpFractionalScaleManagerV1 Bind(
        NWayland.Protocols.Wayland.WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<WpFractionalScaleManagerV1>(name, version, eventsListener, dispatchOnQueue);

    public void Destroy()
    {
        // Opcode 0 is destroy, the first AddMethod in the manager's ProxyType and marked as its
        // destructor.
        using var callBuilder = WaylandCallBuilder.Create(this, 0);
        callBuilder.Invoke();
    }

    public WpFractionalScaleV1 GetFractionalScale(
        NWayland.Protocols.Wayland.WlSurface surface,
        WpFractionalScaleV1.Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null)
    {
        using var callBuilder = WaylandCallBuilder.Create(this, 1);
        // The new_id goes first and the surface second, as in the get_fractional_scale
        // description; swapping them would misalign the arguments.
        callBuilder.ArgNewId();
        callBuilder.Arg(surface);
        return callBuilder.InvokeNewId<WpFractionalScaleV1>(eventsListener, dispatchOnQueue);
    }

    private WpFractionalScaleManagerV1(WlProxyCreationContext context)
        : base(context)
    {
    }

    /// <summary>
    /// Error 0, fractional_scale_exists, is the code ErrorEnum.FractionalScaleExists casts to in
    /// Server.PostError.
    /// </summary>
    public static NWayland.Interop.WlProxyTypeDescriptor ProxyType { get; } = new NWayland.Interop.WlProxyTypeDescriptor(NWayland.Interop.WlInterfaceDescription.Create("wp_fractional_scale_manager_v1", 1)
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy").IsDestructor().Build())
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("get_fractional_scale").Add(NWayland.Interop.WlMessageArgumentDescription.NewId(WpFractionalScaleV1.ProxyType)).Add(NWayland.Interop.WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlSurface.ProxyType)).Build())
        .AddError(0, "fractional_scale_exists", "the surface already has a fractional_scale object associated")
        .Build(), typeof(WpFractionalScaleManagerV1), ctx => new WpFractionalScaleManagerV1(ctx), false, typeof(Server), ctx => new Server(ctx));

    public static WpFractionalScaleManagerV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (WpFractionalScaleManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);
        protected abstract void GetFractionalScale(Server resource, NewId<WpFractionalScaleV1.Server, WpFractionalScaleV1.ServerListener> id, NWayland.Protocols.Wayland.WlSurface.Server surface);
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Opcodes without a case are ignored.
            switch (arguments.Opcode)
            {
                case 0:
                    Destroy((Server)arguments.Sender);
                    break;
                case 1:
                    // Argument 0 is read as the new_id and argument 1 as the surface resource, the
                    // order the descriptor declares them.
                    GetFractionalScale((Server)arguments.Sender, arguments.GetServerNewId<WpFractionalScaleV1.Server, WpFractionalScaleV1.ServerListener>(0), arguments.GetServerResource<NWayland.Protocols.Wayland.WlSurface.Server>(1));
                    break;
            }
        }
    }

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static NWayland.Interop.WlProxyTypeDescriptor ProxyType => WpFractionalScaleManagerV1.ProxyType;

        internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
        {
        }

        public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint)code, message);
    }
}

public sealed class WpFractionalScaleV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// Events are routed by opcode to PreferredScale; subclass and override it, or use Relay to
    /// supply a delegate instead.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        protected virtual void PreferredScale(
            WpFractionalScaleV1 eventSender,
            uint scale)
        {
        }

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                // Opcode 0 is preferred_scale, the only AddEvent in ProxyType, and its single
                // UInt32 is read as argument 0; other opcodes are ignored.
                case 0:
                    PreferredScale((WpFractionalScaleV1)arguments.Sender, arguments.GetUInt32(0));
                    break;
            }
        }

        public sealed class Relay : Listener
        {
            public delegate void PreferredScaleDelegate(
                WpFractionalScaleV1 eventSender,
                uint scale);
            /// <summary>
            /// Init-only; when left null, preferred_scale events are dropped because the override
            /// uses a null-conditional invoke.
            /// </summary>
            public PreferredScaleDelegate? OnPreferredScale { get; init; }
            protected override void PreferredScale(WpFractionalScaleV1 eventSender, uint scale) => OnPreferredScale?.Invoke(eventSender, scale);
        }
    }

    public static WpFractionalScaleV1 Bind(
        NWayland.Protocols.Wayland.WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<WpFractionalScaleV1>(name, version, eventsListener, dispatchOnQueue);

    public void Destroy()
    {
        // Destroy is opcode 0 and the only request this interface sends.
        using var callBuilder = WaylandCallBuilder.Create(this, 0);
        callBuilder.Invoke();
    }

    private WpFractionalScaleV1(WlProxyCreationContext context)
        : base(context)
    {
    }

    /// <summary>
    /// Requests and events are numbered separately: destroy is request 0 and preferred_scale is
    /// event 0, so both use opcode 0 without clashing.
    /// </summary>
    public static NWayland.Interop.WlProxyTypeDescriptor ProxyType { get; } = new NWayland.Interop.WlProxyTypeDescriptor(NWayland.Interop.WlInterfaceDescription.Create("wp_fractional_scale_v1", 1)
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy").IsDestructor().Build())
        .AddEvent(NWayland.Interop.WlMessageDescription.Create("preferred_scale").Add(NWayland.Interop.WlMessageArgumentDescription.UInt32).Build())
        .Build(), typeof(WpFractionalScaleV1), ctx => new WpFractionalScaleV1(ctx), false, typeof(Server), ctx => new Server(ctx));

    public static WpFractionalScaleV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (WpFractionalScaleV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
    /// <summary>
    /// Only destroy arrives here; it is the one request in the descriptor.
    /// </summary>
    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    Destroy((Server)arguments.Sender);
                    break;
            }
        }
    }

    /// <summary>
    /// Has no PostError, since this interface declares no errors and has no ErrorEnum to cast.
    /// </summary>
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static NWayland.Interop.WlProxyTypeDescriptor ProxyType => WpFractionalScaleV1.ProxyType;

        internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
        {
        }

        public void PreferredScale(uint scale)
        {
            // Sends event opcode 0 with the scale as its one uint argument, which a client
            // Listener reads back with GetUInt32(0); for example, PreferredScale(180) reaches the
            // client override as scale 180.
            using var callBuilder = WaylandCallBuilder.Create(this, 0);
            callBuilder.Arg(scale);
            callBuilder.Invoke();
        }
    }
}
