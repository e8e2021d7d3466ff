using System;
using NWayland.Interop;
using NWayland.Protocols.Wayland;

namespace NWayland.Protocols.CommitTimingV1;

public sealed partial class WpCommitTimerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    private WpCommitTimerV1(WlProxyCreationContext context) : base(context) { }

    /// <summary>
    /// The wp_commit_timer_v1 interface allows a client to set
    /// target times on commits to its wl_surface, letting the
    /// compositor present the content on a client-controlled schedule.
    /// 
    /// To set a target time, the client must first obtain a
    /// wp_commit_timer_v1 through the wp_commit_timing_v1.get_timer request.
    /// By setting timestamps on a wp_commit_timer_v1, the client can
    /// present one or more commits at a specified time.
    /// </summary>
    public static WpCommitTimerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<WpCommitTimerV1>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// sets a target time for the next commit
    /// </summary>
    public void SetTimestamp(uint tvSecHi, uint tvSecLo, uint tvNsec)
    {
        // Opcode 0 must match the position of set_timestamp in ProxyType's method list; reordering
        // AddMethod calls silently retargets every request.
        using var call = WaylandCallBuilder.Create(this, 0);
        // The seconds value is split into a high and low 32-bit word so it can exceed uint range;
        // for example 5000000000 seconds is sent as hi 1 and lo 705032704.
        call.Arg(tvSecHi);
        call.Arg(tvSecLo);
        // Nanoseconds travel separately from the seconds words and are not folded into them.
        call.Arg(tvNsec);
        call.Invoke();
    }

    /// <summary>
    /// destroy the commit timer
    /// </summary>
    public void Destroy()
    {
        // Opcode 1 matches the destroy entry, which ProxyType marks as a destructor.
        using var call = WaylandCallBuilder.Create(this, 1);
        call.Invoke();
    }

    /// <summary>
    /// The cast holds only because ProxyType's factory builds a WpCommitTimerV1 for this interface
    /// name.
    /// </summary>
    public static WpCommitTimerV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        => (WpCommitTimerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// Provides type descriptor required by the WlClient communication channel.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("wp_commit_timer_v1", 1)
            .AddMethod(WlMessageDescription.Create("set_timestamp")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddError(0, "invalid_timestamp", "timestamp contains an invalid value")
            .AddError(1, "timestamp_exists", "timestamp exists")
            .AddError(2, "surface_destroyed", "the associated surface no longer exists")
            .Build(),
            typeof(WpCommitTimerV1),
            static ctx => new WpCommitTimerV1(ctx),
            false, // Version is not used in the ctor so no point in passing it along.
            typeof(Server),
            static ctx => new Server(ctx));    

    /// <summary>
    /// These values must equal the codes passed to AddError in ProxyType, since PostError sends the
    /// cast number over the wire.
    /// </summary>
    public enum ErrorEnum
    {
        InvalidTimestamp = 0,
        TimestampExists = 1,
        SurfaceDestroyed = 2,
    }

    /// <summary>
    /// The wp_commit_timer_v1 interface allows a client to set
    /// target times on commits to its wl_surface, letting the
    /// compositor present the content on a client-controlled schedule.
    /// 
    /// To set a target time, the client must first obtain a
    /// wp_commit_timer_v1 through the wp_commit_timing_v1.get_timer request.
    /// By setting timestamps on a wp_commit_timer_v1, the client can
    /// present one or more commits at a specified time.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// The constructor is protected so only nested or derived listeners can exist; this
        /// interface declares no events, so dispatch ignores everything.
        /// </summary>
        protected Listener() { }

        // No listener-events.
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments) { }

        /// <summary>
        /// Relay has nothing to forward, because there are no events to relay.
        /// </summary>
        public sealed class Relay : Listener
        {
        }
    }
}
