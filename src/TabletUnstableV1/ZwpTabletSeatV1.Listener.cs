namespace NWayland.Protocols.TabletUnstableV1;

using global::NWayland.Interop;

public sealed partial class ZwpTabletSeatV1
{
    /// <summary>
    /// An object that provides access to the graphics tablets available on a
    /// seat.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// This event is sent whenever a new tablet becomes available on this seat.
        ///
        /// This event only provides the object id of the tablet, any
        /// static information about the tablet (device name, vid/pid, etc.) is
        /// sent through the wp_tablet interface.
        /// </summary>
        /// <param name="eventSender">
        /// The object emitting this event.
        /// </param>
        protected virtual void TabletAdded(ZwpTabletSeatV1 eventSender, NewId<ZwpTabletV1, ZwpTabletV1.Listener> id)
        {
        }

        /// <summary>
        /// This event is sent whenever a new tool becomes available on this seat.
        ///
        /// This event only provides the object id of the tool, any
        /// static information about the tool (capabilities, type, etc.) is
        /// sent through the wp_tablet_tool interface.
        /// </summary>
        /// <param name="eventSender">
        /// The object emitting this event.
        /// </param>
        protected virtual void ToolAdded(ZwpTabletSeatV1 eventSender, NewId<ZwpTabletToolV1, ZwpTabletToolV1.Listener> id)
        {
        }

        /// <summary>
        /// Event opcodes follow the AddEvent order in ProxyType: 0 is tablet_added and 1 is
        /// tool_added. Any other opcode is ignored.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
            // The base TabletAdded does nothing. A listener that leaves it as is gets the id but
            // creates no ZwpTabletV1 from it, so that tablet's events have no handler.
            case 0: // tablet_added
                // Argument index 0 is the only argument, the new_id of the tablet.
                TabletAdded((ZwpTabletSeatV1)arguments.Sender, arguments.GetNewId<ZwpTabletV1, ZwpTabletV1.Listener>(0));
                break;
            case 1: // tool_added
                // As with tablets, the new tool object only gets a listener if an override or a
                // relay delegate makes use of the id.
                ToolAdded((ZwpTabletSeatV1)arguments.Sender, arguments.GetNewId<ZwpTabletToolV1, ZwpTabletToolV1.Listener>(0));
                break;
            }
        }

        /// <summary>
        /// A generic listener that takes delegates.
        /// </summary>
        /// <remarks>
        /// An object that provides access to the graphics tablets available on a
        /// seat.
        /// </remarks>
        public sealed class Relay : Listener
        {
            /// <summary>
            /// This delegate is invoked when the <see cref="Listener.TabletAdded"/> event is received.
            /// </summary>
            /// <remarks>
            /// This event is sent whenever a new tablet becomes available on this seat.
            ///
            /// This event only provides the object id of the tablet, any
            /// static information about the tablet (device name, vid/pid, etc.) is
            /// sent through the wp_tablet interface.
            /// This delegate specifies the parameters received with the event.
            /// </remarks>
            /// <param name="eventSender">
            /// The object emitting the event.
            /// </param>
            public delegate void TabletAddedDelegate(ZwpTabletSeatV1 eventSender, NewId<ZwpTabletV1, ZwpTabletV1.Listener> id);

            /// <summary>
            /// Gets or sets the method to call when the <see cref="Listener.TabletAdded"/> event is received.
            /// </summary>
            public TabletAddedDelegate? OnTabletAdded { get; init; } = default;

            /// <summary>
            /// The event that is raised when the event is received.
            /// </summary>
            protected override void TabletAdded(ZwpTabletSeatV1 eventSender, NewId<ZwpTabletV1, ZwpTabletV1.Listener> id)
            {
                // If OnTabletAdded was never set, the event is dropped without any error. The
                // property is init-only, so the handler has to be given when the Relay is
                // constructed.
                this.OnTabletAdded?.Invoke(eventSender, id);
            }

            /// <summary>
            /// This delegate is invoked when the <see cref="Listener.ToolAdded"/> event is received.
            /// </summary>
            /// <remarks>
            /// This event is sent whenever a new tool becomes available on this seat.
            ///
            /// This event only provides the object id of the tool, any
            /// static information about the tool (capabilities, type, etc.) is
            /// sent through the wp_tablet_tool interface.
            /// This delegate specifies the parameters received with the event.
            /// </remarks>
            /// <param name="eventSender">
            /// The object emitting the event.
            /// </param>
            public delegate void ToolAddedDelegate(ZwpTabletSeatV1 eventSender, NewId<ZwpTabletToolV1, ZwpTabletToolV1.Listener> id);

            /// <summary>
            /// Gets or sets the method to call when the <see cref="Listener.ToolAdded"/> event is received.
            /// </summary>
            public ToolAddedDelegate? OnToolAdded { get; init; } = default;

            /// <summary>
            /// The event that is raised when the event is received.
            /// </summary>
            protected override void ToolAdded(ZwpTabletSeatV1 eventSender, NewId<ZwpTabletToolV1, ZwpTabletToolV1.Listener> id)
            {
                // If OnToolAdded was never set, the event is dropped without any error, and the id
                // is never turned into a ZwpTabletToolV1.
                this.OnToolAdded?.Invoke(eventSender, id);
            }
        }
    }
}
