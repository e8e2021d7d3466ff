using NWayland.Interop;
using NWayland.Protocols.Wayland;
using System;

namespace NWayland.Protocols.TabletUnstableV2;

/// <summary>
///     A pad group describes a distinct (sub)set of buttons, rings and strips
///     present in the tablet. The criteria of this grouping is usually positional,
///     eg. if a tablet has buttons on both its left and right side, 2 groups
///     are presented. The physical arrangement of groups is undisclosed and
///     may change on the fly.
///     
///     Pad groups will announce their features during pad initialization. Between
///     the corresponding wp_tablet_pad.group event and wp_tablet_pad_group.done,
///     the pad group will announce the buttons, rings and strips that are part
///     of it, if any. Once all the sub-devices have been announced the group
///     must be considered complete and functional, and the client may submit
///     a wl_tablet_pad_group.done request to confirm the initialization.
///     
///     If the client has already initialized the pad group but new features
///     are announced, a new initialization sequence is invoked and a new
///     wp_tablet_pad_group.done event must be received by the client. The
///     wp_tablet_pad.done event might be delayed until the client confirms the
///     wp_tablet_pad_group.done of every group in the tablet. Events sent
///     by the compositor after a wp_tablet_pad_group.done request are guaranteed
///     to have been caused by the client's request.
/// </summary>
public sealed class ZwpTabletPadGroupV2 : WlProxy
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
    public static ZwpTabletPadGroupV2 Bind(
        WlRegistry registry,
        uint name, uint version, Listener? eventsListener = null, WlEventQueue? dispatchOnQueue = null
    ) => registry.Bind<ZwpTabletPadGroupV2>(name, ProxyType, version, eventsListener, dispatchOnQueue);
    /// <summary>
    ///     This destroys the client's resource for this pad group interface.
    /// </summary>
    public void Destroy()
    {
        // Opcode 0 is "destroy", the only method in ProxyType.
        using (var call = WaylandCallBuilder.Create(this, 0))
        {
            call.Invoke();
        }
    }
    /// <summary>
    /// Group proxies are created only through the runtime factory, Bind or Import.
    /// </summary>
    private ZwpTabletPadGroupV2(WlProxyCreationContext context)
        : base(context)
    {
    }
    /// <summary>
    /// Ring and Strip hand over new child proxies; bind a listener to each one, or their events go
    /// unhandled.
    /// </summary>
    public abstract class Listener
        : IWlEventsListener
    {
        /// <summary>
        ///     Sent on wl_tablet_pad_group initialization to announce the available
        ///     buttons in the group. Button indices start at 0, a button may only be
        ///     in one group at a time.
        ///     
        ///     This event is first sent in the initial burst of events before the
        ///     &lt;see cref="ZwpTabletPadGroupV2.Listener.Done"/&gt; event.
        ///     
        ///     Some buttons are reserved by the compositor. These buttons may not be
        ///     assigned to any &lt;see cref="ZwpTabletPadGroupV2"/&gt;. Compositors may broadcast this
        ///     event in the case of changes to the mapping of these reserved buttons.
        ///     If the compositor happens to reserve all buttons in a group, this event
        ///     will be sent with an empty array.
        /// </summary>
        protected virtual void Buttons(
            ZwpTabletPadGroupV2 eventSender,
            ReadOnlySpan<byte> buttons
        ) { }
        /// <summary>
        ///     Sent on wl_tablet_pad initialization to announce available rings.
        ///     One event is sent for each ring available on this pad group.
        ///     
        ///     This event is sent in the initial burst of events before the
        ///     wp_tablet_pad_group.done event.
        /// </summary>
        protected virtual void Ring(
            ZwpTabletPadGroupV2 eventSender,
            NewId<ZwpTabletPadRingV2, ZwpTabletPadRingV2.Listener> ring
        ) { }
        /// <summary>
        ///     Sent on wl_tablet_pad initialization to announce available strips.
        ///     One event is sent for each strip available on this pad group.
        ///     
        ///     This event is sent in the initial burst of events before the
        ///     wp_tablet_pad_group.done event.
        /// </summary>
        protected virtual void Strip(
            ZwpTabletPadGroupV2 eventSender,
            NewId<ZwpTabletPadStripV2, ZwpTabletPadStripV2.Listener> strip
        ) { }
        /// <summary>
        ///     Sent on wl_tablet_pad_group initialization to announce available mode switches
        ///     in the group. Modes are indexed by consecutive numbers starting at 0,
        ///     so the number of modes equals the highest advertised index plus one.
        ///     
        ///     This event is first sent in the initial burst of events before the
        ///     &lt;see cref="ZwpTabletPadGroupV2.Listener.Done"/&gt; event.
        /// </summary>
        protected virtual void Modes(
            ZwpTabletPadGroupV2 eventSender,
            uint modes
        ) { }
        /// <summary>
        ///     This event signals the end of the initial burst of descriptive events.
        ///     A client may consider the static description of the pad group to be
        ///     complete and finalize initialization of the pad group.
        /// </summary>
        protected virtual void Done(
            ZwpTabletPadGroupV2 eventSender
        ) { }
        /// <summary>
        ///     Notification that the mode was switched.
        ///     
        ///     A mode change event is sent every time the compositor logically
        ///     changes the mode. This happens when the user presses the mode switch
        ///     button, or due to external input to the compositor such as tablet
        ///     tool proximity events.
        ///     
        ///     A client is expected to change the feedback provided on the interactive
        ///     elements of the tablet (eg. buttons, strips, rings) to match the
        ///     current mode. The mode remains valid until the next
        ///     wp_tablet_pad_group.mode_switch event.
        /// </summary>
        protected virtual void ModeSwitch(
            ZwpTabletPadGroupV2 eventSender,
            uint time,
            uint serial,
            uint mode
        ) { }
        /// <summary>
        /// Opcodes follow the AddEvent order: buttons 0, ring 1, strip 2, modes 3, done 4,
        /// mode_switch 5.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                // The array reaches the handler as raw bytes in a ReadOnlySpan. A span cannot be
                // stored on the heap, so copy it (for example with ToArray) to keep it past the
                // callback. The array may be empty when the compositor reserves every button.
                case 0:
                    Buttons(
                        (ZwpTabletPadGroupV2)arguments.Sender,
                        arguments.GetArray<byte>(0)
                    );
                    break;
                // Each Ring event introduces a new object id. The child proxy and its listener
                // must be set up from this NewId.
                case 1:
                    Ring(
                        (ZwpTabletPadGroupV2)arguments.Sender,
                        arguments.GetNewId<ZwpTabletPadRingV2, ZwpTabletPadRingV2.Listener>(0)
                    );
                    break;
                // Strips follow the same rule as rings: one new object id per strip.
                case 2:
                    Strip(
                        (ZwpTabletPadGroupV2)arguments.Sender,
                        arguments.GetNewId<ZwpTabletPadStripV2, ZwpTabletPadStripV2.Listener>(0)
                    );
                    break;
                // Modes is a count. For example, a value of 3 means the valid mode indices are 0,
                // 1 and 2.
                case 3:
                    Modes(
                        (ZwpTabletPadGroupV2)arguments.Sender,
                        arguments.GetUInt32(0)
                    );
                    break;
                // Buttons, Ring, Strip and Modes can be sent again later, followed by another
                // Done. Initialization therefore has to be repeatable, not one-time.
                case 4:
                    Done(
                        (ZwpTabletPadGroupV2)arguments.Sender
                    );
                    break;
                // Arguments are in the order time, serial, mode. Keep the serial for the
                // SetFeedback calls on rings and strips that answer this switch.
                case 5:
                    ModeSwitch(
                        (ZwpTabletPadGroupV2)arguments.Sender,
                        arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetUInt32(2)
                    );
                    break;
            }
        }
        /// <summary>
        ///     Relay for events raised on a <see cref="ZwpTabletPadGroupV2"/>.
        /// </summary>
        public sealed class Relay
            : Listener
        {
            /// <summary>
            /// Init-only; events with a null delegate are dropped.
            /// </summary>
            public ButtonsDelegate? OnButtons { get; init; }
            protected override void Buttons(
                ZwpTabletPadGroupV2 eventSender,
                ReadOnlySpan<byte> buttons
            ) => OnButtons?.Invoke(
                eventSender,
                buttons
            );
            /// <summary>
            /// A relay that leaves OnRing null never gets the child ring's NewId.
            /// </summary>
            public RingDelegate? OnRing { get; init; }
            protected override void Ring(
                ZwpTabletPadGroupV2 eventSender,
                NewId<ZwpTabletPadRingV2, ZwpTabletPadRingV2.Listener> ring
            ) => OnRing?.Invoke(
                eventSender,
                ring
            );
            public StripDelegate? OnStrip { get; init; }
            protected override void Strip(
                ZwpTabletPadGroupV2 eventSender,
                NewId<ZwpTabletPadStripV2, ZwpTabletPadStripV2.Listener> strip
            ) => OnStrip?.Invoke(
                eventSender,
                strip
            );
            public ModesDelegate? OnModes { get; init; }
            protected override void Modes(
                ZwpTabletPadGroupV2 eventSender,
                uint modes
            ) => OnModes?.Invoke(
                eventSender,
                modes
            );
            public DoneDelegate? OnDone { get; init; }
            protected override void Done(
                ZwpTabletPadGroupV2 eventSender
            ) => OnDone?.Invoke(
                eventSender
            );
            /// <summary>
            /// The delegate receives the same argument order as the wire: time, serial, mode.
            /// </summary>
            public ModeSwitchDelegate? OnModeSwitch { get; init; }
            protected override void ModeSwitch(
                ZwpTabletPadGroupV2 eventSender,
                uint time, uint serial, uint mode
            ) => OnModeSwitch?.Invoke(
                eventSender,
                time, serial, mode
            );
            public delegate void ButtonsDelegate(
                ZwpTabletPadGroupV2 eventSender,
                ReadOnlySpan<byte> buttons
            );
            public delegate void RingDelegate(
                ZwpTabletPadGroupV2 eventSender,
                NewId<ZwpTabletPadRingV2, ZwpTabletPadRingV2.Listener> ring
            );
            public delegate void StripDelegate(
                ZwpTabletPadGroupV2 eventSender,
                NewId<ZwpTabletPadStripV2, ZwpTabletPadStripV2.Listener> strip
            );
            public delegate void ModesDelegate(
                ZwpTabletPadGroupV2 eventSender,
                uint modes
            );
            public delegate void DoneDelegate(
                ZwpTabletPadGroupV2 eventSender
            );
            public delegate void ModeSwitchDelegate(
                ZwpTabletPadGroupV2 eventSender,
                uint time, uint serial, uint mode
            );
        }
    }
    /// <summary>
    /// The NewId argument types bind ring and strip events to their child ProxyTypes. Event order
    /// here fixes the opcodes used in DispatchEvent.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new(
        WlInterfaceDescription.Create("zwp_tablet_pad_group_v2", version: 1)
        .AddMethod(WlMessageDescription.Create("destroy")
            .IsDestructor()
            .Build())
        .AddEvent(WlMessageDescription.Create("buttons")
            .Add(WlMessageArgumentDescription.Array)
            .Build())
        .AddEvent(WlMessageDescription.Create("ring")
            .Add(WlMessageArgumentDescription.NewId(ZwpTabletPadRingV2.ProxyType))
            .Build())
        .AddEvent(WlMessageDescription.Create("strip")
            .Add(WlMessageArgumentDescription.NewId(ZwpTabletPadStripV2.ProxyType))
            .Build())
        .AddEvent(WlMessageDescription.Create("modes")
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .AddEvent(WlMessageDescription.Create("done")
            .Build())
        .AddEvent(WlMessageDescription.Create("mode_switch")
            .Add(WlMessageArgumentDescription.UInt32)
            .Add(WlMessageArgumentDescription.UInt32)
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .Build(),
        typeof(ZwpTabletPadGroupV2),
        context => new ZwpTabletPadGroupV2(context)
    );
    /// <summary>
    /// ownsHandle controls whether the imported proxy takes over the native handle's lifetime.
    /// </summary>
    public static ZwpTabletPadGroupV2? Import(
        WlDisplay display, WlEventQueue? queue,
        nint handle, bool ownsHandle,
        IWlEventsListener? listener
    ) => (ZwpTabletPadGroupV2?)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
}
