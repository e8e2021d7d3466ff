using NWayland.Interop;
using NWayland.Protocols.Wayland;
using System;

namespace NWayland.Protocols.TabletUnstableV2;

/// <summary>
///     A linear interaction area, such as the strips found in Wacom Cintiq
///     models.
///     
///     
///     Events on a strip are logically grouped by the wl_tablet_pad_strip.frame
///     event.
/// </summary>
public sealed class ZwpTabletPadStripV2 : WlProxy
{
    /// <summary>
    ///     Binds the wl_registry proxy to the specified name.
    /// </summary>
    /// <param name="registry">Registry to which to bind.</param>
    /// <param name="name">Name to bind to.</param>
    /// <param name="version">Version to request from wl_registry.</param>
    /// <param name="eventsListener">Listener to send events to.</param>
    /// <param name="dispatchOnQueue">
    ///     Event queue on which the events will be dispatched.<br />
    ///     If set to <see langword="null"/>, events will be dispatched on the default queue.
    /// </param>
    /// <exception cref="WaylandProtocolException">
    ///     Failed to bind to specified global.
    /// </exception>
    public static ZwpTabletPadStripV2 Bind(
        WlRegistry registry,
        uint name, uint version, Listener? eventsListener = null, WlEventQueue? dispatchOnQueue = null
    ) => registry.Bind<ZwpTabletPadStripV2>(name, ProxyType, version, eventsListener, dispatchOnQueue);
    /// <summary>
    ///     Requests the compositor to use the provided feedback string
    ///     associated with this strip. This request should be issued immediately
    ///     after a wp_tablet_pad_group.mode_switch event from the corresponding
    ///     group is received, or whenever the strip is mapped to a different
    ///     action. See wp_tablet_pad_group.mode_switch for more details.
    ///     
    ///     Clients are encouraged to provide context-aware descriptions for
    ///     the actions associated with the strip, and compositors may use this
    ///     information to offer visual feedback about the button layout
    ///     (eg. on-screen displays).
    /// </summary>
    /// <param name="description">Strip description.</param>
    /// <param name="serial">Serial of the mode switch event that triggered this request.</param>
    public void SetFeedback(
        string description,
        uint serial
    )
    {
        // Opcode 0 is set_feedback and opcode 1 is destroy, following the AddMethod order in
        // ProxyType.
        using (var call = WaylandCallBuilder.Create(this, 0))
        {
            // Argument order must match the "set_feedback" description: string, then the UInt32
            // serial.
            call.Arg(description);
            // The serial comes from the group's ModeSwitch event that prompted this label.
            call.Arg(serial);
            call.Invoke();
        }
    }
    /// <summary>
    ///     This destroys the client's resource for this strip interface.
    /// </summary>
    public void Destroy()
    {
        // Destructor request; the proxy must not be used after this call.
        using (var call = WaylandCallBuilder.Create(this, 1))
        {
            call.Invoke();
        }
    }
    /// <summary>
    /// Strip proxies come only from the runtime factory, such as a group's Strip event, or through
    /// Bind or Import.
    /// </summary>
    private ZwpTabletPadStripV2(WlProxyCreationContext context)
        : base(context)
    {
    }
    /// <summary>
    /// All handlers default to doing nothing. Buffer Source, Position and Stop data until Frame
    /// arrives.
    /// </summary>
    public abstract class Listener
        : IWlEventsListener
    {
        /// <summary>
        ///     Source information for strip events.
        ///     
        ///     This event does not occur on its own. It is sent before a
        ///     wp_tablet_pad_strip.frame event and carries the source information
        ///     for all events within that frame.
        ///     
        ///     The source specifies how this event was generated. If the source is
        ///     &lt;see cref="ZwpTabletPadStripV2.SourceEnum.Finger"/&gt;, a wp_tablet_pad_strip.stop
        ///     event might be sent when the user lifts the finger off the device.
        ///     
        ///     This event is optional. If the source is unknown for an interaction,
        ///     no event might be sent.
        /// </summary>
        protected virtual void Source(
            ZwpTabletPadStripV2 eventSender,
            SourceEnum source
        ) { }
        /// <summary>
        ///     Sent whenever the position on a strip changes.
        ///     
        ///     The position is normalized to a range of [0, 65535], the 0-value
        ///     represents the top-most and/or left-most position of the strip in
        ///     the pad's current rotation.
        /// </summary>
        protected virtual void Position(
            ZwpTabletPadStripV2 eventSender,
            uint position
        ) { }
        /// <summary>
        ///     Stop notification for strip events.
        ///     
        ///     For some wp_tablet_pad_strip.source types, a wp_tablet_pad_strip.stop
        ///     event is sent to notify a client that the interaction with the strip
        ///     has terminated. This enables the client to implement kinetic scrolling.
        ///     See the wp_tablet_pad_strip.source documentation for information on
        ///     when this event might be generated.
        ///     
        ///     Any wp_tablet_pad_strip.position events with the same source after this
        ///     event should be considered as the start of a new interaction.
        /// </summary>
        protected virtual void Stop(
            ZwpTabletPadStripV2 eventSender
        ) { }
        /// <summary>
        ///     Indicates the end of a set of events that represent one logical
        ///     hardware strip event. A client is expected to accumulate the data
        ///     in all events within the frame before proceeding.
        ///     
        ///     All wp_tablet_pad_strip events before a wp_tablet_pad_strip.frame event belong
        ///     logically together. For example, on termination of a finger interaction
        ///     on a strip the compositor will send a wp_tablet_pad_strip.source event,
        ///     a wp_tablet_pad_strip.stop event and a wp_tablet_pad_strip.frame
        ///     event.
        ///     
        ///     A wp_tablet_pad_strip.frame event is sent for every logical event
        ///     group, even if the group only contains a single wp_tablet_pad_strip
        ///     event. Specifically, a client may get a sequence: position, frame,
        ///     position, frame, etc.
        /// </summary>
        protected virtual void Frame(
            ZwpTabletPadStripV2 eventSender,
            uint time
        ) { }
        /// <summary>
        /// Opcodes follow the AddEvent order: source 0, position 1, stop 2, frame 3.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                // The cast is not validated, so values other than Finger reach the handler
                // unchanged.
                case 0:
                    Source(
                        (ZwpTabletPadStripV2)arguments.Sender,
                        (SourceEnum)arguments.GetUInt32(0)
                    );
                    break;
                // The position is normalized to the range 0 to 65535. To get a fraction, divide by
                // 65535: for example, 32768 / 65535 ≈ 0.5, the middle of the strip.
                case 1:
                    Position(
                        (ZwpTabletPadStripV2)arguments.Sender,
                        arguments.GetUInt32(0)
                    );
                    break;
                // Stop carries no arguments. A Position that comes later with the same source
                // starts a new interaction.
                case 2:
                    Stop(
                        (ZwpTabletPadStripV2)arguments.Sender
                    );
                    break;
                // The frame time is a 32-bit millisecond value that wraps, so use differences
                // between stamps.
                case 3:
                    Frame(
                        (ZwpTabletPadStripV2)arguments.Sender,
                        arguments.GetUInt32(0)
                    );
                    break;
            }
        }
        /// <summary>
        ///     Relay for events raised on a <see cref="ZwpTabletPadStripV2"/>.
        /// </summary>
        public sealed class Relay
            : Listener
        {
            /// <summary>
            /// Init-only; a null delegate discards the event.
            /// </summary>
            public SourceDelegate? OnSource { get; init; }
            protected override void Source(
                ZwpTabletPadStripV2 eventSender,
                SourceEnum source
            ) => OnSource?.Invoke(
                eventSender,
                source
            );
            public PositionDelegate? OnPosition { get; init; }
            protected override void Position(
                ZwpTabletPadStripV2 eventSender,
                uint position
            ) => OnPosition?.Invoke(
                eventSender,
                position
            );
            public StopDelegate? OnStop { get; init; }
            protected override void Stop(
                ZwpTabletPadStripV2 eventSender
            ) => OnStop?.Invoke(
                eventSender
            );
            public FrameDelegate? OnFrame { get; init; }
            protected override void Frame(
                ZwpTabletPadStripV2 eventSender,
                uint time
            ) => OnFrame?.Invoke(
                eventSender,
                time
            );
            public delegate void SourceDelegate(
                ZwpTabletPadStripV2 eventSender,
                SourceEnum source
            );
            public delegate void PositionDelegate(
                ZwpTabletPadStripV2 eventSender,
                uint position
            );
            public delegate void StopDelegate(
                ZwpTabletPadStripV2 eventSender
            );
            public delegate void FrameDelegate(
                ZwpTabletPadStripV2 eventSender,
                uint time
            );
        }
    }
    /// <summary>
    /// This order fixes the opcodes used by SetFeedback, Destroy and DispatchEvent; keep them in
    /// step.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new(
        WlInterfaceDescription.Create("zwp_tablet_pad_strip_v2", version: 1)
        .AddMethod(WlMessageDescription.Create("set_feedback")
            .Add(WlMessageArgumentDescription.String)
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .AddMethod(WlMessageDescription.Create("destroy")
            .IsDestructor()
            .Build())
        .AddEvent(WlMessageDescription.Create("source")
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .AddEvent(WlMessageDescription.Create("position")
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .AddEvent(WlMessageDescription.Create("stop")
            .Build())
        .AddEvent(WlMessageDescription.Create("frame")
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .Build(),
        typeof(ZwpTabletPadStripV2),
        context => new ZwpTabletPadStripV2(context)
    );
    /// <summary>
    /// ownsHandle decides whether this proxy takes over the native handle's lifetime.
    /// </summary>
    public static ZwpTabletPadStripV2? Import(
        WlDisplay display, WlEventQueue? queue,
        nint handle, bool ownsHandle,
        IWlEventsListener? listener
    ) => (ZwpTabletPadStripV2?)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
    /// <summary>
    /// The int backing type must match the UInt32 cast in DispatchEvent. Only Finger is named.
    /// </summary>
    public enum SourceEnum
        : int
    {
        /// <summary>
        ///     finger
        /// </summary>
        Finger = 0x1
    }
}
