/*
 * Provides client proxies and compositor-side resources for explicit synchronization of surface
 * buffers with DRM syncobj timelines. A WpLinuxDrmSyncobjTimelineV1 carries only a destroy
 * request, while WpLinuxDrmSyncobjSurfaceV1 sends SetAcquirePoint and SetReleasePoint, each naming
 * a timeline object and a timeline point passed as two 32-bit values. On the compositor side,
 * ServerListener subclasses receive these requests by opcode, with the timeline argument resolved
 * to its Server resource, and errors are posted through the surface resource's PostError. Neither
 * interface declares events, so both client Listener types ignore all dispatches.
 */
#pragma warning disable 1591
#nullable enable
using System;
using NWayland.Interop;
using WlProxy = NWayland.Interop.WlProxy;
using WlResource = NWayland.Server.WlResource;
using WlArray = NWayland.Interop.WlArray;

namespace NWayland.Protocols.LinuxDrmSyncobjV1;


public sealed class WpLinuxDrmSyncobjTimelineV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// No events are declared for the timeline, so dispatch does nothing and Relay adds no
    /// handlers.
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

    public static WpLinuxDrmSyncobjTimelineV1 Bind(
        NWayland.Protocols.Wayland.WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<WpLinuxDrmSyncobjTimelineV1>(name, version, eventsListener, dispatchOnQueue);

    public void Destroy()
    {
        // Opcode 0 is the timeline's only request, marked as its destructor in ProxyType.
        using var callBuilder = WaylandCallBuilder.Create(this, 0);
        callBuilder.Invoke();
    }

    private WpLinuxDrmSyncobjTimelineV1(WlProxyCreationContext context)
        : base(context)
    {
    }

    /// <summary>
    /// Holds only a destructor request, with no events or errors, which is why the timeline's
    /// Server has no PostError.
    /// </summary>
    public static NWayland.Interop.WlProxyTypeDescriptor ProxyType { get; } = new NWayland.Interop.WlProxyTypeDescriptor(NWayland.Interop.WlInterfaceDescription.Create("wp_linux_drm_syncobj_timeline_v1", 1)
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy").IsDestructor().Build())
        .Build(), typeof(WpLinuxDrmSyncobjTimelineV1), ctx => new WpLinuxDrmSyncobjTimelineV1(ctx), false, typeof(Server), ctx => new Server(ctx));

    /// <summary>
    /// Wraps an existing native handle; ownsHandle is passed through to WlProxy.Import unchanged.
    /// </summary>
    public static WpLinuxDrmSyncobjTimelineV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (WpLinuxDrmSyncobjTimelineV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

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
    /// Beyond its descriptor link the timeline resource exposes no methods; it reaches compositor
    /// code as the timeline argument of the surface ServerListener handlers.
    /// </summary>
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static NWayland.Interop.WlProxyTypeDescriptor ProxyType => WpLinuxDrmSyncobjTimelineV1.ProxyType;

        internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
        {
        }


    }
}

public sealed class WpLinuxDrmSyncobjSurfaceV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// Codes start at 1 and match AddError 1 to 6 in ProxyType; no member has the value 0.
    /// </summary>
    public enum ErrorEnum
    {
        NoSurface = 1,
        UnsupportedBuffer = 2,
        NoBuffer = 3,
        NoAcquirePoint = 4,
        NoReleasePoint = 5,
        ConflictingPoints = 6,
    }

    public abstract class Listener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
        }

        public sealed class Relay : Listener
        {
        }
    }

    public static WpLinuxDrmSyncobjSurfaceV1 Bind(
        NWayland.Protocols.Wayland.WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<WpLinuxDrmSyncobjSurfaceV1>(name, version, eventsListener, dispatchOnQueue);

    public void Destroy()
    {
        // Opcode 0 is destroy, the first AddMethod in the surface descriptor.
        using var callBuilder = WaylandCallBuilder.Create(this, 0);
        callBuilder.Invoke();
    }

    public void SetAcquirePoint(WpLinuxDrmSyncobjTimelineV1 timeline, uint pointHi, uint pointLo)
    {
        // Arguments go out as timeline, pointHi, pointLo, the order of the set_acquire_point
        // description. To send a 64-bit point p, pass (uint)(p >> 32) and (uint)p; p = 4294967298
        // gives pointHi 1 and pointLo 2.
        using var callBuilder = WaylandCallBuilder.Create(this, 1);
        callBuilder.Arg(timeline);
        callBuilder.Arg(pointHi);
        callBuilder.Arg(pointLo);
        callBuilder.Invoke();
    }

    public void SetReleasePoint(WpLinuxDrmSyncobjTimelineV1 timeline, uint pointHi, uint pointLo)
    {
        // Opcode 2 with the same argument layout as SetAcquirePoint; only the opcode differs.
        using var callBuilder = WaylandCallBuilder.Create(this, 2);
        callBuilder.Arg(timeline);
        callBuilder.Arg(pointHi);
        callBuilder.Arg(pointLo);
        callBuilder.Invoke();
    }

    private WpLinuxDrmSyncobjSurfaceV1(WlProxyCreationContext context)
        : base(context)
    {
    }

    /// <summary>
    /// Request order here fixes opcodes 0 to 2, and each point request declares an Object of the
    /// timeline's ProxyType followed by two UInt32 values.
    /// </summary>
    public static NWayland.Interop.WlProxyTypeDescriptor ProxyType { get; } = new NWayland.Interop.WlProxyTypeDescriptor(NWayland.Interop.WlInterfaceDescription.Create("wp_linux_drm_syncobj_surface_v1", 1)
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy").IsDestructor().Build())
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("set_acquire_point").Add(NWayland.Interop.WlMessageArgumentDescription.Object(WpLinuxDrmSyncobjTimelineV1.ProxyType)).Add(NWayland.Interop.WlMessageArgumentDescription.UInt32).Add(NWayland.Interop.WlMessageArgumentDescription.UInt32).Build())
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("set_release_point").Add(NWayland.Interop.WlMessageArgumentDescription.Object(WpLinuxDrmSyncobjTimelineV1.ProxyType)).Add(NWayland.Interop.WlMessageArgumentDescription.UInt32).Add(NWayland.Interop.WlMessageArgumentDescription.UInt32).Build())
        .AddError(1, "no_surface", "the associated wl_surface was destroyed")
        .AddError(2, "unsupported_buffer", "the buffer does not support explicit synchronization")
        .AddError(3, "no_buffer", "no buffer was attached")
        .AddError(4, "no_acquire_point", "no acquire timeline point was set")
        .AddError(5, "no_release_point", "no release timeline point was set")
        .AddError(6, "conflicting_points", "acquire and release timeline points are in conflict")
        .Build(), typeof(WpLinuxDrmSyncobjSurfaceV1), ctx => new WpLinuxDrmSyncobjSurfaceV1(ctx), false, typeof(Server), ctx => new Server(ctx));

    public static WpLinuxDrmSyncobjSurfaceV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (WpLinuxDrmSyncobjSurfaceV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);
        protected abstract void SetAcquirePoint(Server resource, WpLinuxDrmSyncobjTimelineV1.Server timeline, uint pointHi, uint pointLo);
        protected abstract void SetReleasePoint(Server resource, WpLinuxDrmSyncobjTimelineV1.Server timeline, uint pointHi, uint pointLo);
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Opcodes without a case are ignored.
            switch (arguments.Opcode)
            {
                case 0:
                    Destroy((Server)arguments.Sender);
                    break;
                case 1:
                    // Argument 0 is resolved to the timeline's Server resource, and arguments 1
                    // and 2 are the high and low values in that order; rebuilding the 64-bit point
                    // is ((ulong)pointHi << 32) | pointLo, so 1 and 2 give 4294967298.
                    SetAcquirePoint((Server)arguments.Sender, arguments.GetServerResource<WpLinuxDrmSyncobjTimelineV1.Server>(0), arguments.GetUInt32(1), arguments.GetUInt32(2));
                    break;
                case 2:
                    SetReleasePoint((Server)arguments.Sender, arguments.GetServerResource<WpLinuxDrmSyncobjTimelineV1.Server>(0), arguments.GetUInt32(1), arguments.GetUInt32(2));
                    break;
            }
        }
    }

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static NWayland.Interop.WlProxyTypeDescriptor ProxyType => WpLinuxDrmSyncobjSurfaceV1.ProxyType;

        internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Casts the enum to its protocol code; for example NoBuffer posts code 3, the no_buffer
        /// entry in ProxyType.
        /// </summary>
        public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint)code, message);
    }
}
