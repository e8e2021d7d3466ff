/*
 * Client and server bindings for a text input object: eleven requests flow from client to server
 * and thirteen events flow back. One static descriptor lists every request and event with its
 * argument types. The order of these entries sets each opcode, and the same numbers appear in the
 * client request methods, the Server event methods and both dispatch switches. Client code sends
 * requests such as Activate or SetSurroundingText and receives events through Listener or its
 * delegate-based Relay. Server code sends events through Server and receives requests through
 * ServerListener. Enums travel as unsigned 32-bit integers and are cast back without range checks.
 */
using System;
using System.Text;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.TextInputUnstableV1
{
    /// <summary>
    ///  text input
    /// 
    ///  The zwp_text_input_v1 interface represents text input and input methods
    ///  associated with a seat. It provides enter/leave events to follow the
    ///  text input focus for a seat.
    /// 
    ///  Requests are used to enable/disable the text input and set state
    ///  information like surrounding and selected text or the content type. The
    ///  information about entered text is sent to the text input via the pre-edit
    ///  and commit events. Using this interface for key events is not
    ///  recommended. If required, a vendor specific interface can be used
    ///  instead.
    /// 
    ///  Text is valid UTF-8 encoded, indices and lengths are in bytes. Indices
    ///  must not point to middle bytes inside a code point: they must either
    ///  point to the first byte of a codepoint or to the end of the buffer.
    ///  Lengths must be measured between such valid indices.
    /// 
    ///  Focus moving throughout surfaces will result in the emission of
    ///  zwp_text_input_v1.enter and zwp_text_input_v1.leave events. The focused
    ///  surface must perform zwp_text_input_v1.activate and
    ///  zwp_text_input_v1.deactivate requests to update the text input's activity
    ///  state.
    /// 
    ///  Warning! The protocol described in this file is experimental and
    ///  backward incompatible changes may be made. Backward compatible changes
    ///  may be added together with the corresponding interface version bump.
    ///  Backward incompatible changes are done by bumping the version number in
    ///  the protocol and interface names and resetting the interface version.
    ///  Once the protocol is to be declared stable, the 'z' prefix and the
    ///  version number in the protocol and interface names are removed and the
    ///  interface version number is reset.
    /// </summary>
    public sealed class ZwpTextInputV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Requests are the AddMethod entries, numbered from 0 in order (activate 0 to
        /// invoke_action 10). Events are the AddEvent entries, numbered separately from 0 (enter 0
        /// to text_direction 12). Inserting or reordering an entry shifts every later opcode, and
        /// that shift must be matched in the Create calls and switch cases. The argument kinds
        /// listed for each message must also match the order of the Arg calls and the Get indices.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(WlInterfaceDescription.Create(
            "zwp_text_input_v1", 1
        ).AddMethod(
            WlMessageDescription.Create(
                "activate"
            ).Add(
                WlMessageArgumentDescription.Object(WlSeat.ProxyType)
            ).Add(
                WlMessageArgumentDescription.Object(WlSurface.ProxyType)
            ).Build()
        ).AddMethod(
            WlMessageDescription.Create(
                "deactivate"
            ).Add(
                WlMessageArgumentDescription.Object(WlSeat.ProxyType)
            ).Build()
        ).AddMethod(
            WlMessageDescription.Create(
                "show_input_panel"
            ).Build()
        ).AddMethod(
            WlMessageDescription.Create(
                "hide_input_panel"
            ).Build()
        ).AddMethod(
            WlMessageDescription.Create(
                "reset"
            ).Build()
        ).AddMethod(
            WlMessageDescription.Create(
                "set_surrounding_text"
            ).Add(
                WlMessageArgumentDescription.String
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Build()
        ).AddMethod(
            WlMessageDescription.Create(
                "set_content_type"
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Build()
        ).AddMethod(
            WlMessageDescription.Create(
                "set_cursor_rectangle"
            ).Add(
                WlMessageArgumentDescription.Int32
            ).Add(
                WlMessageArgumentDescription.Int32
            ).Add(
                WlMessageArgumentDescription.Int32
            ).Add(
                WlMessageArgumentDescription.Int32
            ).Build()
        ).AddMethod(
            WlMessageDescription.Create(
                "set_preferred_language"
            ).Add(
                WlMessageArgumentDescription.String
            ).Build()
        ).AddMethod(
            WlMessageDescription.Create(
                "commit_state"
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Build()
        ).AddMethod(
            WlMessageDescription.Create(
                "invoke_action"
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "enter"
            ).Add(
                WlMessageArgumentDescription.Object(WlSurface.ProxyType)
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "leave"
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "modifiers_map"
            ).Add(
                WlMessageArgumentDescription.Array
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "input_panel_state"
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "preedit_string"
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.String
            ).Add(
                WlMessageArgumentDescription.String
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "preedit_styling"
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "preedit_cursor"
            ).Add(
                WlMessageArgumentDescription.Int32
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "commit_string"
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.String
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "cursor_position"
            ).Add(
                WlMessageArgumentDescription.Int32
            ).Add(
                WlMessageArgumentDescription.Int32
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "delete_surrounding_text"
            ).Add(
                WlMessageArgumentDescription.Int32
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "keysym"
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "language"
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.String
            ).Build()
        ).AddEvent(
            WlMessageDescription.Create(
                "text_direction"
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Add(
                WlMessageArgumentDescription.UInt32
            ).Build()
        ).Build(), typeof(ZwpTextInputV1), context => new ZwpTextInputV1(context), false, typeof(Server), ctx => new Server(ctx));
        /// <summary>
        /// Binds a registry global by its announced name and the requested version, passing the
        /// optional listener and queue through to the new proxy.
        /// </summary>
        public static ZwpTextInputV1 Bind(WlRegistry registry,
            uint name, uint version,
            Listener? eventsListener = null,
            IWlTargetQueue? dispatchOnQueue = null)
        {
            return registry.Bind<ZwpTextInputV1>(name, version, eventsListener, dispatchOnQueue);
        }
        
        public void Activate(
            WlSeat seat,
            WlSurface surface
        )
        {
            // Opcode 0 takes the seat first and the surface second, matching the descriptor.
            // Swapping the Arg calls would put each object in the other's slot.
            using var _callObject = WaylandCallBuilder.Create(this, 0);
            _callObject.Arg(seat);
            _callObject.Arg(surface);
            _callObject.Invoke();
        }
        
        public void Deactivate(
            WlSeat seat
        )
        {
            // Opcode 1 takes only the seat, unlike Activate, which also takes a surface.
            using var _callObject = WaylandCallBuilder.Create(this, 1);
            _callObject.Arg(seat);
            _callObject.Invoke();
        }
        
        public void ShowInputPanel(
        )
        {
            // Opcodes 2, 3 and 4 (this one and the two after it) carry no arguments, so the call
            // is sent as soon as it is built.
            using var _callObject = WaylandCallBuilder.Create(this, 2);
            _callObject.Invoke();
        }
        
        public void HideInputPanel(
        )
        {
            using var _callObject = WaylandCallBuilder.Create(this, 3);
            _callObject.Invoke();
        }
        
        public void Reset(
        )
        {
            using var _callObject = WaylandCallBuilder.Create(this, 4);
            _callObject.Invoke();
        }
        
        /// <summary>
        /// cursor and anchor are byte offsets into the UTF-8 form of text, not C# char indices. For
        /// example, in "héllo" the position after é is byte 3, while the string index there is 2.
        /// </summary>
        public void SetSurroundingText(
            string text,
            uint cursor,
            uint anchor
        )
        {
            using var _callObject = WaylandCallBuilder.Create(this, 5);
            // The string goes first and the two offsets follow, matching the String, UInt32,
            // UInt32 layout of opcode 5.
            _callObject.Arg(text);
            _callObject.Arg(cursor);
            _callObject.Arg(anchor);
            _callObject.Invoke();
        }
        
        public void SetContentType(
            ContentHintEnum hint,
            ContentPurposeEnum purpose
        )
        {
            using var _callObject = WaylandCallBuilder.Create(this, 6);
            // The flags are cast to uint for the wire. For example, Multiline combined with
            // Password is 0x200 | 0xc0 = 0x2c0, sent as 704.
            _callObject.Arg((uint)hint);
            _callObject.Arg((uint)purpose);
            _callObject.Invoke();
        }
        
        public void SetCursorRectangle(
            int x,
            int y,
            int width,
            int height
        )
        {
            // Opcode 7 takes four signed values in x, y, width, height order. This method does no
            // checks, so any int, negative included, is sent unchanged.
            using var _callObject = WaylandCallBuilder.Create(this, 7);
            _callObject.Arg(x);
            _callObject.Arg(y);
            _callObject.Arg(width);
            _callObject.Arg(height);
            _callObject.Invoke();
        }
        
        public void SetPreferredLanguage(
            string language
        )
        {
            using var _callObject = WaylandCallBuilder.Create(this, 8);
            _callObject.Arg(language);
            _callObject.Invoke();
        }
        
        public void CommitState(
            uint serial
        )
        {
            // Opcode 9 sends the serial exactly as given. This class keeps no counter, so the
            // caller chooses and tracks the value.
            using var _callObject = WaylandCallBuilder.Create(this, 9);
            _callObject.Arg(serial);
            _callObject.Invoke();
        }
        
        public void InvokeAction(
            uint button,
            uint index
        )
        {
            // Opcode 10 sends button, then index, as two unsigned values.
            using var _callObject = WaylandCallBuilder.Create(this, 10);
            _callObject.Arg(button);
            _callObject.Arg(index);
            _callObject.Invoke();
        }
        
        /// <summary>
        /// Private, so instances are built only by the factory lambda in ProxyType.
        /// </summary>
        private ZwpTextInputV1(WlProxyCreationContext context) : base(context)
        {
        }
        
        /// <summary>
        /// Wraps an existing native proxy handle in this type, passing ownsHandle and the listener
        /// through to the base import. The cast succeeds because ProxyType names this class as its
        /// proxy type.
        /// </summary>
        public static ZwpTextInputV1 Import(WlDisplay display, IWlTargetQueue queue,
            nint handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (ZwpTextInputV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }
        
        /// This flag describes character classes.
        [System.Flags]
        public enum ContentHintEnum : int
        {
            /// <summary>
            /// None has no bits, so HasFlag(None) is true for every value.
            /// </summary>
            None = 0x0,
            /// <summary>
            /// Default is AutoCompletion | AutoCorrection | AutoCapitalization, that is 0x1 | 0x2 |
            /// 0x4 = 0x7.
            /// </summary>
            Default = 0x7,
            /// <summary>
            /// Password is HiddenText | SensitiveData, that is 0x40 | 0x80 = 0xc0, so
            /// HasFlag(Password) is true only when both bits are set.
            /// </summary>
            Password = 0xc0,
            AutoCompletion = 0x1,
            AutoCorrection = 0x2,
            AutoCapitalization = 0x4,
            Lowercase = 0x8,
            Uppercase = 0x10,
            Titlecase = 0x20,
            HiddenText = 0x40,
            SensitiveData = 0x80,
            Latin = 0x100,
            Multiline = 0x200,
        }
        
        /// This enum describes the content purpose.
        public enum ContentPurposeEnum : int
        {
            /// <summary>
            /// These are plain sequential values, not flags, and SetContentType sends exactly one
            /// of them per call.
            /// </summary>
            Normal = 0,
            Alpha = 1,
            Digits = 2,
            Number = 3,
            Phone = 4,
            Url = 5,
            Email = 6,
            Name = 7,
            Password = 8,
            Date = 9,
            Time = 10,
            Datetime = 11,
            Terminal = 12,
        }
        
        public enum PreeditStyleEnum : int
        {
            /// <summary>
            /// The style arrives as a UInt32 in preedit_styling and is cast to this enum. A number
            /// outside 0 to 7 still casts and reaches the handler as an unnamed value.
            /// </summary>
            Default = 0,
            None = 1,
            Active = 2,
            Inactive = 3,
            Highlight = 4,
            Underline = 5,
            Selection = 6,
            Incorrect = 7,
        }
        
        public enum TextDirectionEnum : int
        {
            /// <summary>
            /// The direction arrives as the second argument of the text_direction event. As with
            /// the other enums, a number outside 0 to 2 is passed on unchanged.
            /// </summary>
            Auto = 0,
            Ltr = 1,
            Rtl = 2,
        }
        
        /// <summary>
        /// Base for client event handling. Each event has an empty virtual method, so a subclass
        /// overrides only the events it needs and the rest do nothing.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            protected virtual void Enter(
                    ZwpTextInputV1 eventSender,
                    WlSurface surface)
            {
            }
            protected virtual void Leave(
                    ZwpTextInputV1 eventSender)
            {
            }
            /// <summary>
            /// ReadOnlySpan is a ref struct and cannot be stored in a class field, so a handler
            /// that needs the map after returning must copy it, for example with ToArray.
            /// </summary>
            protected virtual void ModifiersMap(
                    ZwpTextInputV1 eventSender,
                    ReadOnlySpan<byte> map)
            {
            }
            protected virtual void InputPanelState(
                    ZwpTextInputV1 eventSender,
                    uint state)
            {
            }
            protected virtual void PreeditString(
                    ZwpTextInputV1 eventSender,
                    uint serial,
                    string text,
                    string commit)
            {
            }
            protected virtual void PreeditStyling(
                    ZwpTextInputV1 eventSender,
                    uint index,
                    uint length,
                    PreeditStyleEnum style)
            {
            }
            protected virtual void PreeditCursor(
                    ZwpTextInputV1 eventSender,
                    int index)
            {
            }
            protected virtual void CommitString(
                    ZwpTextInputV1 eventSender,
                    uint serial,
                    string text)
            {
            }
            protected virtual void CursorPosition(
                    ZwpTextInputV1 eventSender,
                    int index,
                    int anchor)
            {
            }
            /// <summary>
            /// index is signed and length unsigned, taken from the Int32 and UInt32 arguments of
            /// event 9.
            /// </summary>
            protected virtual void DeleteSurroundingText(
                    ZwpTextInputV1 eventSender,
                    int index,
                    uint length)
            {
            }
            /// <summary>
            /// All five values are uint, so an override that mixes up, say, sym and state still
            /// compiles. The parameter order follows the descriptor: serial, time, sym, state,
            /// modifiers.
            /// </summary>
            protected virtual void Keysym(
                    ZwpTextInputV1 eventSender,
                    uint serial,
                    uint time,
                    uint sym,
                    uint state,
                    uint modifiers)
            {
            }
            protected virtual void Language(
                    ZwpTextInputV1 eventSender,
                    uint serial,
                    string language)
            {
            }
            protected virtual void TextDirection(
                    ZwpTextInputV1 eventSender,
                    uint serial,
                    TextDirectionEnum direction)
            {
            }
            /// <summary>
            /// Maps each event opcode to its method, reading arguments by position and casting the
            /// sender back to this type. An opcode with no case is ignored because the switch has
            /// no default branch.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        // GetProxy returns the client-side surface object for argument 0.
                        Enter((ZwpTextInputV1)arguments.Sender,
                            arguments.GetProxy<WlSurface>(0)
                            );
                        break;
                    case 1:
                        Leave((ZwpTextInputV1)arguments.Sender
                            );
                        break;
                    case 2:
                        // GetArray<byte> yields the array argument as a byte span, which is valid
                        // for the duration of the handler call.
                        ModifiersMap((ZwpTextInputV1)arguments.Sender,
                            arguments.GetArray<byte>(0)
                            );
                        break;
                    case 3:
                        InputPanelState((ZwpTextInputV1)arguments.Sender,
                            arguments.GetUInt32(0)
                            );
                        break;
                    case 4:
                        // The serial is read at position 0 and the two strings at positions 1 and
                        // 2. Both strings are handed on as C# strings.
                        PreeditString((ZwpTextInputV1)arguments.Sender,
                            arguments.GetUInt32(0),
                            arguments.GetString(1),
                            arguments.GetString(2)
                            );
                        break;
                    case 5:
                        // The third argument is read as UInt32 and cast to PreeditStyleEnum, so a
                        // value of 5 arrives as Underline.
                        PreeditStyling((ZwpTextInputV1)arguments.Sender,
                            arguments.GetUInt32(0),
                            arguments.GetUInt32(1),
                            (PreeditStyleEnum)arguments.GetUInt32(2)
                            );
                        break;
                    case 6:
                        PreeditCursor((ZwpTextInputV1)arguments.Sender,
                            arguments.GetInt32(0)
                            );
                        break;
                    case 7:
                        // Event 7 carries a serial at position 0 and the committed string at
                        // position 1.
                        CommitString((ZwpTextInputV1)arguments.Sender,
                            arguments.GetUInt32(0),
                            arguments.GetString(1)
                            );
                        break;
                    case 8:
                        CursorPosition((ZwpTextInputV1)arguments.Sender,
                            arguments.GetInt32(0),
                            arguments.GetInt32(1)
                            );
                        break;
                    case 9:
                        // The index is read with GetInt32 and the length with GetUInt32, matching
                        // the descriptor's Int32, UInt32 pair. Using the other getter would
                        // misread the sign.
                        DeleteSurroundingText((ZwpTextInputV1)arguments.Sender,
                            arguments.GetInt32(0),
                            arguments.GetUInt32(1)
                            );
                        break;
                    case 10:
                        // The five UInt32 arguments are read in descriptor order: serial, time,
                        // sym, state, modifiers.
                        Keysym((ZwpTextInputV1)arguments.Sender,
                            arguments.GetUInt32(0),
                            arguments.GetUInt32(1),
                            arguments.GetUInt32(2),
                            arguments.GetUInt32(3),
                            arguments.GetUInt32(4)
                            );
                        break;
                    case 11:
                        Language((ZwpTextInputV1)arguments.Sender,
                            arguments.GetUInt32(0),
                            arguments.GetString(1)
                            );
                        break;
                    case 12:
                        // The serial comes first, then the direction is cast from UInt32, so 2
                        // arrives as Rtl.
                        TextDirection((ZwpTextInputV1)arguments.Sender,
                            arguments.GetUInt32(0),
                            (TextDirectionEnum)arguments.GetUInt32(1)
                            );
                        break;
                }
            }
            /// <summary>
            /// A Listener whose handlers are set once through init-only delegate properties. Each
            /// override calls its delegate with ?.Invoke, so an event whose delegate is null is
            /// dropped silently.
            /// </summary>
            public sealed class Relay : Listener
            {
                /// <summary>
                /// Each event has its own delegate type with the same parameters as its override,
                /// so a handler receives exactly the values that dispatch read.
                /// </summary>
                public delegate void EnterDelegate(
                    ZwpTextInputV1 eventSender,
                    WlSurface surface
                );
                public EnterDelegate? OnEnter { get; init; }
                protected override void Enter(ZwpTextInputV1 eventSender, WlSurface surface)
                {
                    OnEnter?.Invoke(
                        eventSender,
                        surface
                    );
                }
                public delegate void LeaveDelegate(
                    ZwpTextInputV1 eventSender
                );
                public LeaveDelegate? OnLeave { get; init; }
                protected override void Leave(ZwpTextInputV1 eventSender)
                {
                    OnLeave?.Invoke(
                        eventSender
                    );
                }
                public delegate void ModifiersMapDelegate(
                    ZwpTextInputV1 eventSender,
                    ReadOnlySpan<byte> map
                );
                public ModifiersMapDelegate? OnModifiersMap { get; init; }
                /// <summary>
                /// The span is forwarded as is, so an OnModifiersMap handler cannot store it either
                /// and must copy it to keep it.
                /// </summary>
                protected override void ModifiersMap(ZwpTextInputV1 eventSender, ReadOnlySpan<byte> map)
                {
                    OnModifiersMap?.Invoke(
                        eventSender,
                        map
                    );
                }
                public delegate void InputPanelStateDelegate(
                    ZwpTextInputV1 eventSender,
                    uint state
                );
                public InputPanelStateDelegate? OnInputPanelState { get; init; }
                protected override void InputPanelState(ZwpTextInputV1 eventSender, uint state)
                {
                    OnInputPanelState?.Invoke(
                        eventSender,
                        state
                    );
                }
                public delegate void PreeditStringDelegate(
                    ZwpTextInputV1 eventSender,
                    uint serial,
                    string text,
                    string commit
                );
                public PreeditStringDelegate? OnPreeditString { get; init; }
                protected override void PreeditString(ZwpTextInputV1 eventSender, uint serial, string text, string commit)
                {
                    OnPreeditString?.Invoke(
                        eventSender,
                        serial,
                        text,
                        commit
                    );
                }
                public delegate void PreeditStylingDelegate(
                    ZwpTextInputV1 eventSender,
                    uint index,
                    uint length,
                    PreeditStyleEnum style
                );
                public PreeditStylingDelegate? OnPreeditStyling { get; init; }
                protected override void PreeditStyling(ZwpTextInputV1 eventSender, uint index, uint length, PreeditStyleEnum style)
                {
                    OnPreeditStyling?.Invoke(
                        eventSender,
                        index,
                        length,
                        style
                    );
                }
                public delegate void PreeditCursorDelegate(
                    ZwpTextInputV1 eventSender,
                    int index
                );
                public PreeditCursorDelegate? OnPreeditCursor { get; init; }
                protected override void PreeditCursor(ZwpTextInputV1 eventSender, int index)
                {
                    OnPreeditCursor?.Invoke(
                        eventSender,
                        index
                    );
                }
                public delegate void CommitStringDelegate(
                    ZwpTextInputV1 eventSender,
                    uint serial,
                    string text
                );
                public CommitStringDelegate? OnCommitString { get; init; }
                protected override void CommitString(ZwpTextInputV1 eventSender, uint serial, string text)
                {
                    OnCommitString?.Invoke(
                        eventSender,
                        serial,
                        text
                    );
                }
                public delegate void CursorPositionDelegate(
                    ZwpTextInputV1 eventSender,
                    int index,
                    int anchor
                );
                public CursorPositionDelegate? OnCursorPosition { get; init; }
                protected override void CursorPosition(ZwpTextInputV1 eventSender, int index, int anchor)
                {
                    OnCursorPosition?.Invoke(
                        eventSender,
                        index,
                        anchor
                    );
                }
                public delegate void DeleteSurroundingTextDelegate(
                    ZwpTextInputV1 eventSender,
                    int index,
                    uint length
                );
                public DeleteSurroundingTextDelegate? OnDeleteSurroundingText { get; init; }
                protected override void DeleteSurroundingText(ZwpTextInputV1 eventSender, int index, uint length)
                {
                    OnDeleteSurroundingText?.Invoke(
                        eventSender,
                        index,
                        length
                    );
                }
                public delegate void KeysymDelegate(
                    ZwpTextInputV1 eventSender,
                    uint serial,
                    uint time,
                    uint sym,
                    uint state,
                    uint modifiers
                );
                public KeysymDelegate? OnKeysym { get; init; }
                protected override void Keysym(ZwpTextInputV1 eventSender, uint serial, uint time, uint sym, uint state, uint modifiers)
                {
                    OnKeysym?.Invoke(
                        eventSender,
                        serial,
                        time,
                        sym,
                        state,
                        modifiers
                    );
                }
                public delegate void LanguageDelegate(
                    ZwpTextInputV1 eventSender,
                    uint serial,
                    string language
                );
                public LanguageDelegate? OnLanguage { get; init; }
                protected override void Language(ZwpTextInputV1 eventSender, uint serial, string language)
                {
                    OnLanguage?.Invoke(
                        eventSender,
                        serial,
                        language
                    );
                }
                public delegate void TextDirectionDelegate(
                    ZwpTextInputV1 eventSender,
                    uint serial,
                    TextDirectionEnum direction
                );
                public TextDirectionDelegate? OnTextDirection { get; init; }
                protected override void TextDirection(ZwpTextInputV1 eventSender, uint serial, TextDirectionEnum direction)
                {
                    // Like every other relay, this one forwards the direction that dispatch
                    // already cast, without changing it.
                    OnTextDirection?.Invoke(
                        eventSender,
                        serial,
                        direction
                    );
                }
            }
        }
        /// <summary>
        /// Server-side resource for a text input. Its methods send events to the client, using the
        /// same event opcodes that Listener dispatches on.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => ZwpTextInputV1.ProxyType;
            /// <summary>
            /// Internal, so outside this assembly resources are created only through the
            /// descriptor's server factory.
            /// </summary>
            internal Server(WlResourceCreationContext context) : base(context)
            {
            }
            public void Enter(
                WlSurface.Server surface
            )
            {
                // Opcode 0 sends the server-side surface resource, and the client receives it as a
                // WlSurface proxy in Listener.Enter.
                using var _callObject = WaylandCallBuilder.Create(this, 0);
                _callObject.Arg(surface);
                _callObject.Invoke();
            }
            public void Leave(
            )
            {
                // Opcode 1 carries no arguments.
                using var _callObject = WaylandCallBuilder.Create(this, 1);
                _callObject.Invoke();
            }
            public void ModifiersMap(
                ReadOnlySpan<byte> map
            )
            {
                using var _callObject = WaylandCallBuilder.Create(this, 2);
                // The byte span is sent as the single array argument of opcode 2.
                _callObject.Arg<byte>(map);
                _callObject.Invoke();
            }
            public void InputPanelState(
                uint state
            )
            {
                using var _callObject = WaylandCallBuilder.Create(this, 3);
                _callObject.Arg(state);
                _callObject.Invoke();
            }
            public void PreeditString(
                uint serial,
                string text,
                string commit
            )
            {
                // Serial, text and commit are sent in that order, and Listener reads them back at
                // positions 0, 1 and 2.
                using var _callObject = WaylandCallBuilder.Create(this, 4);
                _callObject.Arg(serial);
                _callObject.Arg(text);
                _callObject.Arg(commit);
                _callObject.Invoke();
            }
            public void PreeditStyling(
                uint index,
                uint length,
                PreeditStyleEnum style
            )
            {
                using var _callObject = WaylandCallBuilder.Create(this, 5);
                _callObject.Arg(index);
                _callObject.Arg(length);
                // The style is cast to uint for the wire, so Selection goes out as 6.
                _callObject.Arg((uint)style);
                _callObject.Invoke();
            }
            public void PreeditCursor(
                int index
            )
            {
                using var _callObject = WaylandCallBuilder.Create(this, 6);
                _callObject.Arg(index);
                _callObject.Invoke();
            }
            public void CommitString(
                uint serial,
                string text
            )
            {
                // Opcode 7 sends the serial and then the text. The text is a C# string here and a
                // UTF-8 string on the wire, so byte lengths can differ from char counts.
                using var _callObject = WaylandCallBuilder.Create(this, 7);
                _callObject.Arg(serial);
                _callObject.Arg(text);
                _callObject.Invoke();
            }
            public void CursorPosition(
                int index,
                int anchor
            )
            {
                using var _callObject = WaylandCallBuilder.Create(this, 8);
                _callObject.Arg(index);
                _callObject.Arg(anchor);
                _callObject.Invoke();
            }
            public void DeleteSurroundingText(
                int index,
                uint length
            )
            {
                // The index is sent as a signed Int32 and the length as an unsigned UInt32,
                // matching the descriptor.
                using var _callObject = WaylandCallBuilder.Create(this, 9);
                _callObject.Arg(index);
                _callObject.Arg(length);
                _callObject.Invoke();
            }
            public void Keysym(
                uint serial,
                uint time,
                uint sym,
                uint state,
                uint modifiers
            )
            {
                // Sends five values in the fixed order serial, time, sym, state, modifiers.
                // Because all are uint, passing them out of order still compiles.
                using var _callObject = WaylandCallBuilder.Create(this, 10);
                _callObject.Arg(serial);
                _callObject.Arg(time);
                _callObject.Arg(sym);
                _callObject.Arg(state);
                _callObject.Arg(modifiers);
                _callObject.Invoke();
            }
            public void Language(
                uint serial,
                string language
            )
            {
                using var _callObject = WaylandCallBuilder.Create(this, 11);
                _callObject.Arg(serial);
                _callObject.Arg(language);
                _callObject.Invoke();
            }
            public void TextDirection(
                uint serial,
                TextDirectionEnum direction
            )
            {
                using var _callObject = WaylandCallBuilder.Create(this, 12);
                _callObject.Arg(serial);
                // The direction is cast to uint for the wire, so Ltr goes out as 1.
                _callObject.Arg((uint)direction);
                _callObject.Invoke();
            }
        }
        /// <summary>
        /// Base for server request handling. Every request is abstract, so a subclass must
        /// implement all eleven, and DispatchEvent routes each request opcode to its method.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Activate(
                    Server resource,
                    WlSeat.Server seat,
                    WlSurface.Server surface);
            protected abstract void Deactivate(
                    Server resource,
                    WlSeat.Server seat);
            protected abstract void ShowInputPanel(
                    Server resource);
            protected abstract void HideInputPanel(
                    Server resource);
            protected abstract void Reset(
                    Server resource);
            protected abstract void SetSurroundingText(
                    Server resource,
                    string text,
                    uint cursor,
                    uint anchor);
            protected abstract void SetContentType(
                    Server resource,
                    ContentHintEnum hint,
                    ContentPurposeEnum purpose);
            protected abstract void SetCursorRectangle(
                    Server resource,
                    int x,
                    int y,
                    int width,
                    int height);
            protected abstract void SetPreferredLanguage(
                    Server resource,
                    string language);
            protected abstract void CommitState(
                    Server resource,
                    uint serial);
            protected abstract void InvokeAction(
                    Server resource,
                    uint button,
                    uint index);
            /// <summary>
            /// Follows the same pattern as Listener.DispatchEvent, but for request opcodes 0 to 10.
            /// The sender is cast to Server, and an opcode with no case has no effect.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        // The seat and the surface arrive as server-side resources resolved from
                        // object arguments 0 and 1.
                        Activate((Server)arguments.Sender,
                            arguments.GetServerResource<WlSeat.Server>(0),
                            arguments.GetServerResource<WlSurface.Server>(1)
                            );
                        break;
                    case 1:
                        Deactivate((Server)arguments.Sender,
                            arguments.GetServerResource<WlSeat.Server>(0)
                            );
                        break;
                    case 2:
                        // Opcodes 2 to 4 carry no arguments, so only the sender is passed.
                        ShowInputPanel((Server)arguments.Sender
                            );
                        break;
                    case 3:
                        HideInputPanel((Server)arguments.Sender
                            );
                        break;
                    case 4:
                        Reset((Server)arguments.Sender
                            );
                        break;
                    case 5:
                        // The text is read at position 0, then the cursor and anchor as unsigned
                        // byte offsets at positions 1 and 2.
                        SetSurroundingText((Server)arguments.Sender,
                            arguments.GetString(0),
                            arguments.GetUInt32(1),
                            arguments.GetUInt32(2)
                            );
                        break;
                    case 6:
                        // Both arguments arrive as UInt32 and are cast to the enums without
                        // checks. A hint of 0x5 reaches the handler as AutoCompletion |
                        // AutoCapitalization, and an unknown purpose of 20 stays 20.
                        SetContentType((Server)arguments.Sender,
                            (ContentHintEnum)arguments.GetUInt32(0),
                            (ContentPurposeEnum)arguments.GetUInt32(1)
                            );
                        break;
                    case 7:
                        SetCursorRectangle((Server)arguments.Sender,
                            arguments.GetInt32(0),
                            arguments.GetInt32(1),
                            arguments.GetInt32(2),
                            arguments.GetInt32(3)
                            );
                        break;
                    case 8:
                        SetPreferredLanguage((Server)arguments.Sender,
                            arguments.GetString(0)
                            );
                        break;
                    case 9:
                        // The serial goes to the handler as received, and the dispatcher does not
                        // compare it with anything.
                        CommitState((Server)arguments.Sender,
                            arguments.GetUInt32(0)
                            );
                        break;
                    case 10:
                        // The button is read at position 0 and the index at position 1, both as
                        // unsigned values.
                        InvokeAction((Server)arguments.Sender,
                            arguments.GetUInt32(0),
                            arguments.GetUInt32(1)
                            );
                        break;
                }
            }
        }
    }
}
