namespace NWayland.Protocols.Wayland
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Collections.Concurrent;
    using NWayland.Interop;
    using NWayland.Server;
    /// <summary>
    /// keyboard input device
    ///
    /// The wl_keyboard interface represents one or more keyboards
    /// associated with a seat.
    /// </summary>
    public sealed class WlKeyboard : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// The version requested here also decides which version-gated members, such as Release and
        /// RepeatInfo, are usable on the returned proxy.
        /// </summary>
        public static WlKeyboard Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            return registry.Bind<WlKeyboard>(name, version, eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// release the keyboard object
        /// </summary>
        public void Release()
        {
            // Release is registered as a destructor in ProxyType and only exists from version 3.
            // Check IsReleaseAvailable before calling it on a proxy bound at a lower version.
            using var calling = WaylandCallBuilder.Create(this, 0 /* Opcode of release */);
            calling.Invoke();
        }

        public bool IsReleaseAvailable
        {
            // The threshold of 3 must stay in step with SinceVersion(3) on "release" in ProxyType.
            get { return this.Version >= 3; }
        }

        /// <summary>
        /// repeat rate and delay
        ///
        /// Informs the client about the keyboard's repeat rate and delay.
        ///
        /// This event is sent as soon as the wl_keyboard object has been created,
        /// and is guaranteed to be received by the client before any key press
        /// event.
        ///
        /// Negative values for either rate or delay are illegal. A rate of zero
        /// will disable any repeating (regardless of the value of delay).
        ///
        /// This event can be sent later on as well with a new value if necessary,
        /// so clients should continue listening for the event past the creation
        /// of wl_keyboard.
        /// </summary>
        public bool IsRepeatInfoEventAvailable
        {
            // The threshold of 4 matches SinceVersion(4) on "repeat_info". A proxy bound at
            // version 3 or lower never receives RepeatInfo.
            get { return this.Version >= 4; }
        }
        private WlKeyboard(WlProxyCreationContext context) : base(context)
        {
        }
        
        /// <summary>
        /// These values are what the keymap event carries on the wire, so they must not be
        /// renumbered.
        /// </summary>
        public enum KeymapFormatEnum : int
        {
            NoKeymap = 0,
            XkbV1 = 1,
        }
        /// <summary>
        /// These values are what the key event carries on the wire, so they must not be renumbered.
        /// </summary>
        public enum KeyStateEnum : int
        {
            Released = 0,
            Pressed = 1,
            Repeated = 2,
        }
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// keyboard mapping
            ///
            /// This event provides a file descriptor to the client which can be
            /// memory-mapped in read-only mode to provide a keyboard mapping
            /// description.
            /// </summary>
            protected virtual void Keymap(WlKeyboard eventSender, KeymapFormatEnum format, WaylandFd fd, uint size) { }
            /// <summary>
            /// enter event
            ///
            /// Notification that this seat's keyboard focus is on a certain
            /// surface.
            /// </summary>
            protected virtual void Enter(WlKeyboard eventSender, uint serial, WlSurface surface, ReadOnlySpan<byte> keys) { }
            /// <summary>
            /// leave event
            ///
            /// Notification that this seat's keyboard focus is no longer on
            /// a certain surface.
            ///
            /// The leave notification is sent before the enter notification
            /// for the new focus.
            /// </summary>
            protected virtual void Leave(WlKeyboard eventSender, uint serial, WlSurface surface) { }
            /// <summary>
            /// key event
            ///
            /// A key was pressed or released.
            /// The time argument is a timestamp with millisecond
            /// granularity, with an undefined base.
            /// </summary>
            protected virtual void Key(WlKeyboard eventSender, uint serial, uint time, uint key, KeyStateEnum state) { }
            /// <summary>
            /// modifier and group state
            ///
            /// Notifies clients that the modifier and/or group state has
            /// changed, and it should update its local state.
            /// </summary>
            protected virtual void Modifiers(WlKeyboard eventSender, uint serial, uint modsDepressed, uint modsLatched, uint modsLocked, uint group) { }
            /// <summary>
            /// repeat rate and delay
            ///
            /// Informs the client about the keyboard's repeat rate and delay.
            ///
            /// This event is sent as soon as the wl_keyboard object has been created,
            /// and is guaranteed to be received by the client before any key press
            /// event.
            ///
            /// Negative values for either rate or delay are illegal. A rate of zero
            /// will disable any repeating (regardless of the value of delay).
            ///
            /// This event can be sent later on as well with a new value if necessary,
            /// so clients should continue listening for the event past the creation
            /// of wl_keyboard.
            /// </summary>
            protected virtual void RepeatInfo(WlKeyboard eventSender, int rate, int delay) { }

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // The opcode is the position of the event in ProxyType. Opcodes not listed here
                // fall through without a call, so an event with no case is silently dropped.
                switch(arguments.Opcode)
                {
                    // Format travels on the wire as an unsigned 32-bit value and is cast straight
                    // to KeymapFormatEnum without a range check. A value other than 0 or 1 reaches
                    // the handler as an undefined enum member rather than an error.
                    case 0: Keymap((WlKeyboard)arguments.Sender, /* format */(KeymapFormatEnum)arguments.GetUInt32(0), /* fd */arguments.GetFd(1), /* size */arguments.GetUInt32(2)); break;
                    // Keys arrives as a raw byte span, as declared by the Array entry of "enter"
                    // in ProxyType. Any element layout inside it is the handler's business, and
                    // the span is only valid for the duration of the call.
                    case 1: Enter((WlKeyboard)arguments.Sender, /* serial */arguments.GetUInt32(0), /* surface */arguments.GetProxy<WlSurface>(1), /* keys */arguments.GetArray<byte>(2)); break;
                    case 2: Leave((WlKeyboard)arguments.Sender, /* serial */arguments.GetUInt32(0), /* surface */arguments.GetProxy<WlSurface>(1)); break;
                    // State is cast from uint without validation as well, so handlers should
                    // expect values outside Released, Pressed and Repeated.
                    case 3: Key((WlKeyboard)arguments.Sender, /* serial */arguments.GetUInt32(0), /* time */arguments.GetUInt32(1), /* key */arguments.GetUInt32(2), /* state */(KeyStateEnum)arguments.GetUInt32(3)); break;
                    case 4: Modifiers((WlKeyboard)arguments.Sender, /* serial */arguments.GetUInt32(0), /* mods_depressed */arguments.GetUInt32(1), /* mods_latched */arguments.GetUInt32(2), /* mods_locked */arguments.GetUInt32(3), /* group */arguments.GetUInt32(4)); break;
                    // Rate and delay are read as signed Int32 to match the repeat_info descriptor
                    // entry. Negative values are passed through unchanged, and a rate of zero
                    // turns off repeating whatever the delay is.
                    case 5: RepeatInfo((WlKeyboard)arguments.Sender, /* rate */arguments.GetInt32(0), /* delay */arguments.GetInt32(1)); break;
                }
            }
            /// <summary>
            /// This listener forwards each event to an optional delegate that is fixed at
            /// initialisation. Events whose delegate is unset are dropped.
            /// </summary>
            public sealed class Relay : WlKeyboard.Listener
            {
                public delegate void KeymapDelegate(WlKeyboard eventSender, KeymapFormatEnum format, WaylandFd fd, uint size);
                /// <summary>
                /// keyboard mapping
                ///
                /// This event provides a file descriptor to the client which can be
                /// memory-mapped in read-only mode to provide a keyboard mapping
                /// description.
                /// </summary>
                public KeymapDelegate? OnKeymap { get; init; }
                protected override void Keymap(WlKeyboard eventSender, KeymapFormatEnum format, WaylandFd fd, uint size) => OnKeymap?.Invoke(eventSender, format, fd, size);
                public delegate void EnterDelegate(WlKeyboard eventSender, uint serial, WlSurface surface, ReadOnlySpan<byte> keys);
                /// <summary>
                /// enter event
                ///
                /// Notification that this seat's keyboard focus is on a certain
                /// surface.
                /// </summary>
                public EnterDelegate? OnEnter { get; init; }
                protected override void Enter(WlKeyboard eventSender, uint serial, WlSurface surface, ReadOnlySpan<byte> keys) => OnEnter?.Invoke(eventSender, serial, surface, keys);
                public delegate void LeaveDelegate(WlKeyboard eventSender, uint serial, WlSurface surface);
                /// <summary>
                /// leave event
                ///
                /// Notification that this seat's keyboard focus is no longer on
                /// a certain surface.
                ///
                /// The leave notification is sent before the enter notification
                /// for the new focus.
                /// </summary>
                public LeaveDelegate? OnLeave { get; init; }
                protected override void Leave(WlKeyboard eventSender, uint serial, WlSurface surface) => OnLeave?.Invoke(eventSender, serial, surface);
                public delegate void KeyDelegate(WlKeyboard eventSender, uint serial, uint time, uint key, KeyStateEnum state);
                /// <summary>
                /// key event
                ///
                /// A key was pressed or released.
                /// The time argument is a timestamp with millisecond
                /// granularity, with an undefined base.
                /// </summary>
                public KeyDelegate? OnKey { get; init; }
                protected override void Key(WlKeyboard eventSender, uint serial, uint time, uint key, KeyStateEnum state) => OnKey?.Invoke(eventSender, serial, time, key, state);
                public delegate void ModifiersDelegate(WlKeyboard eventSender, uint serial, uint modsDepressed, uint modsLatched, uint modsLocked, uint group);
                /// <summary>
                /// modifier and group state
                ///
                /// Notifies clients that the modifier and/or group state has
                /// changed, and it should update its local state.
                /// </summary>
                public ModifiersDelegate? OnModifiers { get; init; }
                protected override void Modifiers(WlKeyboard eventSender, uint serial, uint modsDepressed, uint modsLatched, uint modsLocked, uint group) => OnModifiers?.Invoke(eventSender, serial, modsDepressed, modsLatched, modsLocked, group);
                public delegate void RepeatInfoDelegate(WlKeyboard eventSender, int rate, int delay);
                /// <summary>
                /// repeat rate and delay
                ///
                /// Informs the client about the keyboard's repeat rate and delay.
                ///
                /// This event is sent as soon as the wl_keyboard object has been created,
                /// and is guaranteed to be received by the client before any key press
                /// event.
                ///
                /// Negative values for either rate or delay are illegal. A rate of zero
                /// will disable any repeating (regardless of the value of delay).
                ///
                /// This event can be sent later on as well with a new value if necessary,
                /// so clients should continue listening for the event past the creation
                /// of wl_keyboard.
                /// </summary>
                public RepeatInfoDelegate? OnRepeatInfo { get; init; }
                protected override void RepeatInfo(WlKeyboard eventSender, int rate, int delay) => OnRepeatInfo?.Invoke(eventSender, rate, delay);
            }
        }


        /// <summary>
        /// Message order in this descriptor fixes the opcodes: "release" is request 0, and the
        /// events are numbered 0 to 5 in the order they are added. The switch in
        /// Listener.DispatchEvent and the opcode literals in Server rely on this same order, so
        /// reordering, inserting or removing an entry breaks all three together.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
                interfaceDescription: WlInterfaceDescription.Create("wl_keyboard", 10)

                    .AddMethod(WlMessageDescription.Create("release").SinceVersion(3).IsDestructor().Build())
                    .AddEvent(WlMessageDescription.Create("keymap").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.FileDescriptor).Add(WlMessageArgumentDescription.UInt32).Build())
                    .AddEvent(WlMessageDescription.Create("enter").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType)).Add(WlMessageArgumentDescription.Array).Build())
                    .AddEvent(WlMessageDescription.Create("leave").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType)).Build())
                    .AddEvent(WlMessageDescription.Create("key").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Build())
                    .AddEvent(WlMessageDescription.Create("modifiers").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Build())
                    .AddEvent(WlMessageDescription.Create("repeat_info").SinceVersion(4).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())

                    .Build(),
                typeof(WlKeyboard),
                ctx => new WlKeyboard(ctx),

                false,
                typeof(Server),
                ctx => new Server(ctx)
            );
        /// <summary>
        /// keyboard input device
        ///
        /// The wl_keyboard interface represents one or more keyboards
        /// associated with a seat.
        /// </summary>
        public static WlKeyboard Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener) => (WlKeyboard)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Server resources share the client descriptor, so the opcodes match on both sides.
            /// </summary>
            public static new WlProxyTypeDescriptor ProxyType => WlKeyboard.ProxyType;

            internal Server(WlResourceCreationContext context) : base(context) { }
            /// <summary>
            /// keyboard mapping
            ///
            /// This event provides a file descriptor to the client which can be
            /// memory-mapped in read-only mode to provide a keyboard mapping
            /// description.
            /// </summary>
            public void Keymap(KeymapFormatEnum format, int fd, uint size)
            {
                using var calling = WaylandCallBuilder.Create(this, 0 /* Opcode of keymap */);
                // The enum is cast to uint because the keymap descriptor declares format as
                // UInt32.
                calling.Arg(/* format */(uint)format);
                // The fd travels as a FileDescriptor argument, as laid out in ProxyType. Arguments
                // must be added in descriptor order: format, fd, size.
                calling.Arg(/* fd */fd);
                calling.Arg(/* size */size);
                calling.Invoke();
            }
            /// <summary>
            /// enter event
            ///
            /// Notification that this seat's keyboard focus is on a certain
            /// surface.
            /// </summary>
            public void Enter(uint serial, WlSurface.Server surface, ReadOnlySpan<byte> keys)
            {
                using var calling = WaylandCallBuilder.Create(this, 1 /* Opcode of enter */);
                calling.Arg(/* serial */serial);
                calling.Arg(/* surface */surface);
                // Keys is written as a byte array, matching the Array entry of "enter". An empty
                // span is allowed and gives an empty array.
                calling.Arg<byte>(/* keys */keys);
                calling.Invoke();
            }
            /// <summary>
            /// leave event
            ///
            /// Notification that this seat's keyboard focus is no longer on
            /// a certain surface.
            ///
            /// The leave notification is sent before the enter notification
            /// for the new focus.
            /// </summary>
            public void Leave(uint serial, WlSurface.Server surface)
            {
                using var calling = WaylandCallBuilder.Create(this, 2 /* Opcode of leave */);
                calling.Arg(/* serial */serial);
                calling.Arg(/* surface */surface);
                calling.Invoke();
            }
            /// <summary>
            /// key event
            ///
            /// A key was pressed or released.
            /// The time argument is a timestamp with millisecond
            /// granularity, with an undefined base.
            /// </summary>
            public void Key(uint serial, uint time, uint key, KeyStateEnum state)
            {
                using var calling = WaylandCallBuilder.Create(this, 3 /* Opcode of key */);
                calling.Arg(/* serial */serial);
                calling.Arg(/* time */time);
                calling.Arg(/* key */key);
                // State is sent as uint to match the UInt32 slot in the key descriptor. Argument
                // order must follow the descriptor: serial, time, key, state.
                calling.Arg(/* state */(uint)state);
                calling.Invoke();
            }
            /// <summary>
            /// modifier and group state
            ///
            /// Notifies clients that the modifier and/or group state has
            /// changed, and it should update its local state.
            /// </summary>
            public void Modifiers(uint serial, uint modsDepressed, uint modsLatched, uint modsLocked, uint group)
            {
                using var calling = WaylandCallBuilder.Create(this, 4 /* Opcode of modifiers */);
                calling.Arg(/* serial */serial);
                calling.Arg(/* mods_depressed */modsDepressed);
                calling.Arg(/* mods_latched */modsLatched);
                calling.Arg(/* mods_locked */modsLocked);
                calling.Arg(/* group */group);
                calling.Invoke();
            }
            /// <summary>
            /// repeat rate and delay
            ///
            /// Informs the client about the keyboard's repeat rate and delay.
            ///
            /// This event is sent as soon as the wl_keyboard object has been created,
            /// and is guaranteed to be received by the client before any key press
            /// event.
            ///
            /// Negative values for either rate or delay are illegal. A rate of zero
            /// will disable any repeating (regardless of the value of delay).
            ///
            /// This event can be sent later on as well with a new value if necessary,
            /// so clients should continue listening for the event past the creation
            /// of wl_keyboard.
            /// </summary>
            public void RepeatInfo(int rate, int delay)
            {
                using var calling = WaylandCallBuilder.Create(this, 5 /* Opcode of repeat_info */);
                // Rate and delay are signed to match the Int32 entries of "repeat_info". This
                // event exists only from version 4, so resources bound below that version are not
                // meant to receive it.
                calling.Arg(/* rate */rate);
                calling.Arg(/* delay */delay);
                calling.Invoke();
            }
        }
        /// <summary>
        /// Compositor code derives from this to handle the client's release request. Release is
        /// abstract, so every implementation has to provide it.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// release the keyboard object
            /// </summary>
            protected abstract void Release(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Release is the only request in ProxyType. Any other opcode is ignored.
                switch(arguments.Opcode)
                {
                    case 0: Release((Server)arguments.Sender);break;
                }
            }
        }
    }
}
namespace NWayland.Protocols.Wayland
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Collections.Concurrent;
    using NWayland.Interop;
    using NWayland.Server;
    /// <summary>
    /// touchscreen input device
    ///
    /// The wl_touch interface represents a touchscreen
    /// associated with a seat.
    ///
    /// Touch interactions can consist of one or more contacts.
    /// For each contact, a series of events is generated, starting
    /// with a down event, followed by zero or more motion events,
    /// and ending with an up event. Events relating to the same
    /// contact point can be identified by the ID of the sequence.
    /// </summary>
    public sealed class WlTouch : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// The version requested here also decides which version-gated members, such as Release,
        /// Shape and Orientation, are usable on the returned proxy.
        /// </summary>
        public static WlTouch Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            return registry.Bind<WlTouch>(name, version, eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// release the touch object
        /// </summary>
        public void Release()
        {
            // Release is registered as a destructor in ProxyType and only exists from version 3.
            // Check IsReleaseAvailable before calling it on a proxy bound at a lower version.
            using var calling = WaylandCallBuilder.Create(this, 0 /* Opcode of release */);
            calling.Invoke();
        }

        public bool IsReleaseAvailable
        {
            get { return this.Version >= 3; }
        }

        /// <summary>
        /// update shape of touch point
        ///
        /// Sent whenever the shape of a widget changes. The server may
        /// send this event when processing the touch down event to
        /// give the client a chance to modify the event stream.
        ///
        /// This event does not occur on its own. It is sent before a
        /// wl_touch.frame event and carries the new shape information for
        /// any previously reported, or newly visible, touch point.
        ///
        /// A client should handle this event as an update to an existing
        /// touch point and update the corresponding shape description in
        /// its user interface.
        /// Coordinates are surface-local and fixed-point.
        /// </summary>
        public bool IsShapeEventAvailable
        {
            // The threshold of 6 matches SinceVersion(6) on "shape". Below that version, Shape is
            // never delivered.
            get { return this.Version >= 6; }
        }
        /// <summary>
        /// update orientation of touch point
        ///
        /// Sent whenever the orientation of a widget changes. The server may
        /// send this event when processing the touch down event to
        /// give the client a chance to modify the event stream.
        ///
        /// This event does not occur on its own. It is sent before a
        /// wl_touch.frame event and carries the new shape information for
        /// any previously reported, or newly visible, touch point.
        ///
        /// A client should handle this event as an update to an existing
        /// touch point and update the corresponding shape description in
        /// its user interface.
        /// 270 degrees means the finger is facing the opposite direction of the screen.
        /// 360 degree is exclusive, 0 degree is included.
        /// </summary>
        public bool IsOrientationEventAvailable
        {
            // The threshold of 6 matches SinceVersion(6) on "orientation". Below that version,
            // Orientation is never delivered.
            get { return this.Version >= 6; }
        }
        private WlTouch(WlProxyCreationContext context) : base(context)
        {
        }
        
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// touch down event and beginning of a touch sequence
            ///
            /// A new touch point has appeared on the surface. This touch point is
            /// assigned a unique ID. Future events from this touch point reference
            /// this ID. The ID ceases to be valid after a touch up event and may be
            /// reused in the future.
            /// </summary>
            protected virtual void Down(WlTouch eventSender, uint serial, uint time, WlSurface surface, int id, WlFixed x, WlFixed y) { }
            /// <summary>
            /// end of a touch event sequence
            ///
            /// The touch point has disappeared. No further events will be sent for
            /// this touch point and the touch point's ID is released and may be
            /// reused in a future touch down event.
            /// </summary>
            protected virtual void Up(WlTouch eventSender, uint serial, uint time, int id) { }
            /// <summary>
            /// update of touch point coordinates
            ///
            /// A touch point has changed coordinates.
            /// </summary>
            protected virtual void Motion(WlTouch eventSender, uint time, int id, WlFixed x, WlFixed y) { }
            /// <summary>
            /// end of touch frame event
            ///
            /// Indicates the end of a set of events that logically belong together.
            /// A client is expected to accumulate the data in all events within the
            /// frame before proceeding.
            ///
            /// A wl_touch.frame terminates at least one event but otherwise no
            /// guarantee is provided about the set of events within a frame. A client
            /// must assume that any state not updated in a frame is unchanged from the
            /// previously known state.
            /// </summary>
            protected virtual void Frame(WlTouch eventSender) { }
            /// <summary>
            /// touch session cancelled
            ///
            /// Sent if the compositor decides the touch stream is a global
            /// gesture. No further events are sent to the clients from that
            /// particular gesture. Touch cancellation applies to all touch points
            /// currently active on this client's surface. The client is
            /// responsible for finalizing the touch points, future touch points on
            /// this surface may reuse the touch point ID.
            /// </summary>
            protected virtual void Cancel(WlTouch eventSender) { }
            /// <summary>
            /// update shape of touch point
            ///
            /// Sent whenever the shape of a widget changes. The server may
            /// send this event when processing the touch down event to
            /// give the client a chance to modify the event stream.
            ///
            /// This event does not occur on its own. It is sent before a
            /// wl_touch.frame event and carries the new shape information for
            /// any previously reported, or newly visible, touch point.
            ///
            /// A client should handle this event as an update to an existing
            /// touch point and update the corresponding shape description in
            /// its user interface.
            /// Coordinates are surface-local and fixed-point.
            /// </summary>
            protected virtual void Shape(WlTouch eventSender, int id, WlFixed major, WlFixed minor) { }
            /// <summary>
            /// update orientation of touch point
            ///
            /// Sent whenever the orientation of a widget changes. The server may
            /// send this event when processing the touch down event to
            /// give the client a chance to modify the event stream.
            ///
            /// This event does not occur on its own. It is sent before a
            /// wl_touch.frame event and carries the new shape information for
            /// any previously reported, or newly visible, touch point.
            ///
            /// A client should handle this event as an update to an existing
            /// touch point and update the corresponding shape description in
            /// its user interface.
            /// 270 degrees means the finger is facing the opposite direction of the screen.
            /// 360 degree is exclusive, 0 degree is included.
            /// </summary>
            protected virtual void Orientation(WlTouch eventSender, int id, WlFixed orientation) { }

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // The opcode is the position of the event in ProxyType. Opcodes not listed here
                // fall through without a call, so an event with no case is silently dropped.
                switch(arguments.Opcode)
                {
                    case 0: Down((WlTouch)arguments.Sender, /* serial */arguments.GetUInt32(0), /* time */arguments.GetUInt32(1), /* surface */arguments.GetProxy<WlSurface>(2), /* id */arguments.GetInt32(3), /* x */arguments.GetWlFixed(4), /* y */arguments.GetWlFixed(5)); break;
                    case 1: Up((WlTouch)arguments.Sender, /* serial */arguments.GetUInt32(0), /* time */arguments.GetUInt32(1), /* id */arguments.GetInt32(2)); break;
                    case 2: Motion((WlTouch)arguments.Sender, /* time */arguments.GetUInt32(0), /* id */arguments.GetInt32(1), /* x */arguments.GetWlFixed(2), /* y */arguments.GetWlFixed(3)); break;
                    case 3: Frame((WlTouch)arguments.Sender); break;
                    case 4: Cancel((WlTouch)arguments.Sender); break;
                    case 5: Shape((WlTouch)arguments.Sender, /* id */arguments.GetInt32(0), /* major */arguments.GetWlFixed(1), /* minor */arguments.GetWlFixed(2)); break;
                    case 6: Orientation((WlTouch)arguments.Sender, /* id */arguments.GetInt32(0), /* orientation */arguments.GetWlFixed(1)); break;
                }
            }
            /// <summary>
            /// This listener forwards each event to an optional delegate that is fixed at
            /// initialisation. Events whose delegate is unset are dropped.
            /// </summary>
            public sealed class Relay : WlTouch.Listener
            {
                public delegate void DownDelegate(WlTouch eventSender, uint serial, uint time, WlSurface surface, int id, WlFixed x, WlFixed y);
                /// <summary>
                /// touch down event and beginning of a touch sequence
                ///
                /// A new touch point has appeared on the surface. This touch point is
                /// assigned a unique ID. Future events from this touch point reference
                /// this ID. The ID ceases to be valid after a touch up event and may be
                /// reused in the future.
                /// </summary>
                public DownDelegate? OnDown { get; init; }
                protected override void Down(WlTouch eventSender, uint serial, uint time, WlSurface surface, int id, WlFixed x, WlFixed y) => OnDown?.Invoke(eventSender, serial, time, surface, id, x, y);
                public delegate void UpDelegate(WlTouch eventSender, uint serial, uint time, int id);
                /// <summary>
                /// end of a touch event sequence
                ///
                /// The touch point has disappeared. No further events will be sent for
                /// this touch point and the touch point's ID is released and may be
                /// reused in a future touch down event.
                /// </summary>
                public UpDelegate? OnUp { get; init; }
                protected override void Up(WlTouch eventSender, uint serial, uint time, int id) => OnUp?.Invoke(eventSender, serial, time, id);
                public delegate void MotionDelegate(WlTouch eventSender, uint time, int id, WlFixed x, WlFixed y);
                /// <summary>
                /// update of touch point coordinates
                ///
                /// A touch point has changed coordinates.
                /// </summary>
                public MotionDelegate? OnMotion { get; init; }
                protected override void Motion(WlTouch eventSender, uint time, int id, WlFixed x, WlFixed y) => OnMotion?.Invoke(eventSender, time, id, x, y);
                public delegate void FrameDelegate(WlTouch eventSender);
                /// <summary>
                /// end of touch frame event
                ///
                /// Indicates the end of a set of events that logically belong together.
                /// A client is expected to accumulate the data in all events within the
                /// frame before proceeding.
                ///
                /// A wl_touch.frame terminates at least one event but otherwise no
                /// guarantee is provided about the set of events within a frame. A client
                /// must assume that any state not updated in a frame is unchanged from the
                /// previously known state.
                /// </summary>
                public FrameDelegate? OnFrame { get; init; }
                protected override void Frame(WlTouch eventSender) => OnFrame?.Invoke(eventSender);
                public delegate void CancelDelegate(WlTouch eventSender);
                /// <summary>
                /// touch session cancelled
                ///
                /// Sent if the compositor decides the touch stream is a global
                /// gesture. No further events are sent to the clients from that
                /// particular gesture. Touch cancellation applies to all touch points
                /// currently active on this client's surface. The client is
                /// responsible for finalizing the touch points, future touch points on
                /// this surface may reuse the touch point ID.
                /// </summary>
                public CancelDelegate? OnCancel { get; init; }
                protected override void Cancel(WlTouch eventSender) => OnCancel?.Invoke(eventSender);
                public delegate void ShapeDelegate(WlTouch eventSender, int id, WlFixed major, WlFixed minor);
                /// <summary>
                /// update shape of touch point
                ///
                /// Sent whenever the shape of a widget changes. The server may
                /// send this event when processing the touch down event to
                /// give the client a chance to modify the event stream.
                ///
                /// This event does not occur on its own. It is sent before a
                /// wl_touch.frame event and carries the new shape information for
                /// any previously reported, or newly visible, touch point.
                ///
                /// A client should handle this event as an update to an existing
                /// touch point and update the corresponding shape description in
                /// its user interface.
                /// Coordinates are surface-local and fixed-point.
                /// </summary>
                public ShapeDelegate? OnShape { get; init; }
                protected override void Shape(WlTouch eventSender, int id, WlFixed major, WlFixed minor) => OnShape?.Invoke(eventSender, id, major, minor);
                public delegate void OrientationDelegate(WlTouch eventSender, int id, WlFixed orientation);
                /// <summary>
                /// update orientation of touch point
                ///
                /// Sent whenever the orientation of a widget changes. The server may
                /// send this event when processing the touch down event to
                /// give the client a chance to modify the event stream.
                ///
                /// This event does not occur on its own. It is sent before a
                /// wl_touch.frame event and carries the new shape information for
                /// any previously reported, or newly visible, touch point.
                ///
                /// A client should handle this event as an update to an existing
                /// touch point and update the corresponding shape description in
                /// its user interface.
                /// 270 degrees means the finger is facing the opposite direction of the screen.
                /// 360 degree is exclusive, 0 degree is included.
                /// </summary>
                public OrientationDelegate? OnOrientation { get; init; }
                protected override void Orientation(WlTouch eventSender, int id, WlFixed orientation) => OnOrientation?.Invoke(eventSender, id, orientation);
            }
        }


        /// <summary>
        /// Message order here fixes the opcodes: "release" is request 0, and the events are
        /// numbered down 0, up 1, motion 2, frame 3, cancel 4, shape 5 and orientation 6.
        /// Listener.DispatchEvent and the Server send methods hard-code these numbers, so any
        /// change in order has to be mirrored in both places.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
                interfaceDescription: WlInterfaceDescription.Create("wl_touch", 10)

                    .AddMethod(WlMessageDescription.Create("release").SinceVersion(3).IsDestructor().Build())
                    .AddEvent(WlMessageDescription.Create("down").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType)).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Fixed).Add(WlMessageArgumentDescription.Fixed).Build())
                    .AddEvent(WlMessageDescription.Create("up").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.Int32).Build())
                    .AddEvent(WlMessageDescription.Create("motion").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Fixed).Add(WlMessageArgumentDescription.Fixed).Build())
                    .AddEvent(WlMessageDescription.Create("frame").Build())
                    .AddEvent(WlMessageDescription.Create("cancel").Build())
                    .AddEvent(WlMessageDescription.Create("shape").SinceVersion(6).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Fixed).Add(WlMessageArgumentDescription.Fixed).Build())
                    .AddEvent(WlMessageDescription.Create("orientation").SinceVersion(6).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Fixed).Build())

                    .Build(),
                typeof(WlTouch),
                ctx => new WlTouch(ctx),

                false,
                typeof(Server),
                ctx => new Server(ctx)
            );
        /// <summary>
        /// touchscreen input device
        ///
        /// The wl_touch interface represents a touchscreen
        /// associated with a seat.
        ///
        /// Touch interactions can consist of one or more contacts.
        /// For each contact, a series of events is generated, starting
        /// with a down event, followed by zero or more motion events,
        /// and ending with an up event. Events relating to the same
        /// contact point can be identified by the ID of the sequence.
        /// </summary>
        public static WlTouch Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener) => (WlTouch)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Server resources share the client descriptor, so the opcodes match on both sides.
            /// </summary>
            public static new WlProxyTypeDescriptor ProxyType => WlTouch.ProxyType;

            internal Server(WlResourceCreationContext context) : base(context) { }
            /// <summary>
            /// touch down event and beginning of a touch sequence
            ///
            /// A new touch point has appeared on the surface. This touch point is
            /// assigned a unique ID. Future events from this touch point reference
            /// this ID. The ID ceases to be valid after a touch up event and may be
            /// reused in the future.
            /// </summary>
            public void Down(uint serial, uint time, WlSurface.Server surface, int id, WlFixed x, WlFixed y)
            {
                // Arguments are written in descriptor order: serial, time, surface, id, then x and
                // y as fixed-point values.
                using var calling = WaylandCallBuilder.Create(this, 0 /* Opcode of down */);
                calling.Arg(/* serial */serial);
                calling.Arg(/* time */time);
                calling.Arg(/* surface */surface);
                calling.Arg(/* id */id);
                calling.Arg(/* x */x);
                calling.Arg(/* y */y);
                calling.Invoke();
            }
            /// <summary>
            /// end of a touch event sequence
            ///
            /// The touch point has disappeared. No further events will be sent for
            /// this touch point and the touch point's ID is released and may be
            /// reused in a future touch down event.
            /// </summary>
            public void Up(uint serial, uint time, int id)
            {
                using var calling = WaylandCallBuilder.Create(this, 1 /* Opcode of up */);
                calling.Arg(/* serial */serial);
                calling.Arg(/* time */time);
                calling.Arg(/* id */id);
                calling.Invoke();
            }
            /// <summary>
            /// update of touch point coordinates
            ///
            /// A touch point has changed coordinates.
            /// </summary>
            public void Motion(uint time, int id, WlFixed x, WlFixed y)
            {
                using var calling = WaylandCallBuilder.Create(this, 2 /* Opcode of motion */);
                calling.Arg(/* time */time);
                calling.Arg(/* id */id);
                calling.Arg(/* x */x);
                calling.Arg(/* y */y);
                calling.Invoke();
            }
            /// <summary>
            /// end of touch frame event
            ///
            /// Indicates the end of a set of events that logically belong together.
            /// A client is expected to accumulate the data in all events within the
            /// frame before proceeding.
            ///
            /// A wl_touch.frame terminates at least one event but otherwise no
            /// guarantee is provided about the set of events within a frame. A client
            /// must assume that any state not updated in a frame is unchanged from the
            /// previously known state.
            /// </summary>
            public void Frame()
            {
                // Frame and Cancel carry no arguments, so the call holds only the opcode.
                using var calling = WaylandCallBuilder.Create(this, 3 /* Opcode of frame */);
                calling.Invoke();
            }
            /// <summary>
            /// touch session cancelled
            ///
            /// Sent if the compositor decides the touch stream is a global
            /// gesture. No further events are sent to the clients from that
            /// particular gesture. Touch cancellation applies to all touch points
            /// currently active on this client's surface. The client is
            /// responsible for finalizing the touch points, future touch points on
            /// this surface may reuse the touch point ID.
            /// </summary>
            public void Cancel()
            {
                using var calling = WaylandCallBuilder.Create(this, 4 /* Opcode of cancel */);
                calling.Invoke();
            }
            /// <summary>
            /// update shape of touch point
            ///
            /// Sent whenever the shape of a widget changes. The server may
            /// send this event when processing the touch down event to
            /// give the client a chance to modify the event stream.
            ///
            /// This event does not occur on its own. It is sent before a
            /// wl_touch.frame event and carries the new shape information for
            /// any previously reported, or newly visible, touch point.
            ///
            /// A client should handle this event as an update to an existing
            /// touch point and update the corresponding shape description in
            /// its user interface.
            /// Coordinates are surface-local and fixed-point.
            /// </summary>
            public void Shape(int id, WlFixed major, WlFixed minor)
            {
                // Shape and Orientation are version 6 events. The argument order id, major, minor
                // follows the descriptor.
                using var calling = WaylandCallBuilder.Create(this, 5 /* Opcode of shape */);
                calling.Arg(/* id */id);
                calling.Arg(/* major */major);
                calling.Arg(/* minor */minor);
                calling.Invoke();
            }
            /// <summary>
            /// update orientation of touch point
            ///
            /// Sent whenever the orientation of a widget changes. The server may
            /// send this event when processing the touch down event to
            /// give the client a chance to modify the event stream.
            ///
            /// This event does not occur on its own. It is sent before a
            /// wl_touch.frame event and carries the new shape information for
            /// any previously reported, or newly visible, touch point.
            ///
            /// A client should handle this event as an update to an existing
            /// touch point and update the corresponding shape description in
            /// its user interface.
            /// 270 degrees means the finger is facing the opposite direction of the screen.
            /// 360 degree is exclusive, 0 degree is included.
            /// </summary>
            public void Orientation(int id, WlFixed orientation)
            {
                // This is a version 6 event. Orientation is a fixed-point value placed after id,
                // as in the descriptor.
                using var calling = WaylandCallBuilder.Create(this, 6 /* Opcode of orientation */);
                calling.Arg(/* id */id);
                calling.Arg(/* orientation */orientation);
                calling.Invoke();
            }
        }
        /// <summary>
        /// Compositor code derives from this to handle the client's release request. Release is
        /// abstract, so every implementation has to provide it.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// release the touch object
            /// </summary>
            protected abstract void Release(Server resource);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Release is the only request in ProxyType. Any other opcode is ignored.
                switch(arguments.Opcode)
                {
                    case 0: Release((Server)arguments.Sender);break;
                }
            }
        }
    }
}
