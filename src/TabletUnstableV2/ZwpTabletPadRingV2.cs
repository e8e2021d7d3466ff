using NWayland.Interop;
using NWayland.Protocols.Wayland;
using System;

namespace NWayland.Protocols.TabletUnstableV2;

/// <summary>
///     A circular interaction area, such as the touch ring on the Wacom Intuos
///     Pro series tablets.
///     
///     
///     Events on a ring are logically grouped by the wl_tablet_pad_ring.frame
///     event.
/// </summary>
public sealed class ZwpTabletPadRingV2 : WlProxy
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
    public static ZwpTabletPadRingV2 Bind(
        WlRegistry registry,
        uint name, uint version, Listener? eventsListener = null, WlEventQueue? dispatchOnQueue = null
    ) => registry.Bind<ZwpTabletPadRingV2>(name, ProxyType, version, eventsListener, dispatchOnQueue);
    /// <summary>
    ///     Request that the compositor use the provided feedback string
    ///     associated with this ring. This request should be issued immediately
    ///     after a wp_tablet_pad_group.mode_switch event from the corresponding
    ///     group is received, or whenever the ring is mapped to a different
    ///     action. See wp_tablet_pad_group.mode_switch for more details.
    ///     
    ///     Clients are encouraged to provide context-aware descriptions for
    ///     the actions associated with the ring; compositors may use this
    ///     information to offer visual feedback about the button layout
    ///     (eg. on-screen displays).
    /// </summary>
    /// <param name="description">Ring description.</param>
    /// <param name="serial">Serial of the mode switch event that triggered this request.</param>
    public void SetFeedback(
        string description,
        uint serial
    )
    {
        // Opcode 0 is set_feedback and opcode 1 is destroy, in the order of AddMethod in
        // ProxyType.
        using (var call = WaylandCallBuilder.Create(this, 0))
        {
            // The arguments must be pushed in the order of the "set_feedback" description: string
            // first, then the UInt32 serial.
            call.Arg(description);
            // Pass the serial from the group's ModeSwitch event that prompted this label, so the
            // label can be tied to that mode switch.
            call.Arg(serial);
            call.Invoke();
        }
    }
    /// <summary>
    ///     This destroys the client's resource for this ring interface.
    /// </summary>
    public void Destroy()
    {
        // Destructor request; do not use the proxy after this call.
        using (var call = WaylandCallBuilder.Create(this, 1))
        {
            call.Invoke();
        }
    }
    /// <summary>
    /// Ring proxies are created by the runtime, such as from a group's Ring event, or through Bind
    /// or Import.
    /// </summary>
    private ZwpTabletPadRingV2(WlProxyCreationContext context)
        : base(context)
    {
    }
    /// <summary>
    /// All handlers default to doing nothing. Data from Source, Angle and Stop should be kept until
    /// Frame arrives, because Frame closes the group.
    /// </summary>
    public abstract class Listener
        : IWlEventsListener
    {
        /// <summary>
        ///     Source information for ring events.
        ///     
        ///     This event does not occur on its own. It is sent before a
        ///     wp_tablet_pad_ring.frame event and carries the source information
        ///     for all events within that frame.
        ///     
        ///     The source specifies how this event was generated. If the source is
        ///     &lt;see cref="ZwpTabletPadRingV2.SourceEnum.Finger"/&gt;, a
        ///     &lt;see cref="ZwpTabletPadRingV2.Stop"/&gt; event will be sent when the user lifts the
        ///     finger off the device.
        ///     
        ///     This event is optional. If the source is unknown for an interaction,
        ///     no event is sent.
        /// </summary>
        protected virtual void Source(
            ZwpTabletPadRingV2 eventSender,
            SourceEnum source
        ) { }
        /// <summary>
        ///     Sent whenever the angle on a ring changes.
        ///     
        ///     The angle is provided in degrees clockwise from the logical
        ///     north of the ring in the pad's current rotation.
        /// </summary>
        protected virtual void Angle(
            ZwpTabletPadRingV2 eventSender,
            WlFixed degrees
        ) { }
        /// <summary>
        ///     Stop notification for ring events.
        ///     
        ///     For some wp_tablet_pad_ring.source types, a wp_tablet_pad_ring.stop
        ///     event is sent to notify a client that the interaction with the ring
        ///     has terminated. This enables the client to implement kinetic scrolling.
        ///     See the wp_tablet_pad_ring.source documentation for information on
        ///     when this event may be generated.
        ///     
        ///     Any wp_tablet_pad_ring.angle events with the same source after this
        ///     event should be considered as the start of a new interaction.
        /// </summary>
        protected virtual void Stop(
            ZwpTabletPadRingV2 eventSender
        ) { }
        /// <summary>
        ///     Indicates the end of a set of events that represent one logical
        ///     hardware strip event. A client is expected to accumulate the data
        ///     in all events within the frame before proceeding.
        ///     
        ///     All wp_tablet_pad_ring events before a wp_tablet_pad_ring.frame event belong
        ///     logically together. For example, on termination of a finger interaction
        ///     on a ring the compositor will send a wp_tablet_pad_ring.source event,
        ///     a wp_tablet_pad_ring.stop event and a wp_tablet_pad_ring.frame event.
        ///     
        ///     A wp_tablet_pad_ring.frame event is sent for every logical event
        ///     group, even if the group only contains a single wp_tablet_pad_ring
        ///     event. Specifically, a client may get a sequence: angle, frame,
        ///     angle, frame, etc.
        /// </summary>
        protected virtual void Frame(
            ZwpTabletPadRingV2 eventSender,
            uint time
        ) { }
        /// <summary>
        /// Opcodes follow the AddEvent order: source 0, angle 1, stop 2, frame 3.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                // The wire value is cast to SourceEnum without validation, so a value other than
                // Finger passes through unchanged. Handlers should tolerate unknown values.
                case 0:
                    Source(
                        (ZwpTabletPadRingV2)arguments.Sender,
                        (SourceEnum)arguments.GetUInt32(0)
                    );
                    break;
                // The angle is a Wayland fixed-point number with 8 fractional bits. For example,
                // the raw value 23168 is 23168 / 256 = 90.5 degrees.
                case 1:
                    Angle(
                        (ZwpTabletPadRingV2)arguments.Sender,
                        arguments.GetWlFixed(0)
                    );
                    break;
                // Stop carries no arguments. An Angle that comes later with the same source starts
                // a new interaction.
                case 2:
                    Stop(
                        (ZwpTabletPadRingV2)arguments.Sender
                    );
                    break;
                // The time is a 32-bit millisecond stamp and can wrap around, so compare stamps by
                // difference, not by absolute value.
                case 3:
                    Frame(
                        (ZwpTabletPadRingV2)arguments.Sender,
                        arguments.GetUInt32(0)
                    );
                    break;
            }
        }
        /// <summary>
        ///     Relay for events raised on a <see cref="ZwpTabletPadRingV2"/>.
        /// </summary>
        public sealed class Relay
            : Listener
        {
            /// <summary>
            /// Init-only; a delegate left null discards the event.
            /// </summary>
            public SourceDelegate? OnSource { get; init; }
            protected override void Source(
                ZwpTabletPadRingV2 eventSender,
                SourceEnum source
            ) => OnSource?.Invoke(
                eventSender,
                source
            );
            public AngleDelegate? OnAngle { get; init; }
            protected override void Angle(
                ZwpTabletPadRingV2 eventSender,
                WlFixed degrees
            ) => OnAngle?.Invoke(
                eventSender,
                degrees
            );
            public StopDelegate? OnStop { get; init; }
            protected override void Stop(
                ZwpTabletPadRingV2 eventSender
            ) => OnStop?.Invoke(
                eventSender
            );
            public FrameDelegate? OnFrame { get; init; }
            protected override void Frame(
                ZwpTabletPadRingV2 eventSender,
                uint time
            ) => OnFrame?.Invoke(
                eventSender,
                time
            );
            public delegate void SourceDelegate(
                ZwpTabletPadRingV2 eventSender,
                SourceEnum source
            );
            public delegate void AngleDelegate(
                ZwpTabletPadRingV2 eventSender,
                WlFixed degrees
            );
            public delegate void StopDelegate(
                ZwpTabletPadRingV2 eventSender
            );
            public delegate void FrameDelegate(
                ZwpTabletPadRingV2 eventSender,
                uint time
            );
        }
    }
    /// <summary>
    /// The order of methods and events here defines the opcodes used by SetFeedback, Destroy and
    /// DispatchEvent.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new(
        WlInterfaceDescription.Create("zwp_tablet_pad_ring_v2", version: 1)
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
        .AddEvent(WlMessageDescription.Create("angle")
            .Add(WlMessageArgumentDescription.Fixed)
            .Build())
        .AddEvent(WlMessageDescription.Create("stop")
            .Build())
        .AddEvent(WlMessageDescription.Create("frame")
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .Build(),
        typeof(ZwpTabletPadRingV2),
        context => new ZwpTabletPadRingV2(context)
    );
    /// <summary>
    /// Wraps an existing native handle. ownsHandle controls whether this proxy takes over its
    /// lifetime.
    /// </summary>
    public static ZwpTabletPadRingV2? Import(
        WlDisplay display, WlEventQueue? queue,
        nint handle, bool ownsHandle,
        IWlEventsListener? listener
    ) => (ZwpTabletPadRingV2?)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
    /// <summary>
    /// The int backing type must match the UInt32 cast in DispatchEvent. Only Finger is named, so
    /// other values arrive as unnamed enum values.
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
