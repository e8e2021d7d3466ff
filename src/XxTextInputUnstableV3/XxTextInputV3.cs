using System;
using System.Diagnostics.CodeAnalysis;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;
namespace NWayland.Protocols.XxTextInputUnstableV3;
/// <remarks>Represents a text input.</remarks>
public sealed class XxTextInputV3 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <remarks>Creates a proxy and binds it to the specified name using the supplied listener.</remarks>
    public static XxTextInputV3 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = default, IWlTargetQueue? dispatchOnQueue = default)
    {
        // The version passed here must not exceed what the registry advertised for this name.
        // Request opcodes 8 and 9 and event opcodes 5 and 7 only exist from version 2.
        return registry.Bind<XxTextInputV3>(name, version, eventsListener, dispatchOnQueue);
    }
    /// <remarks>Detach and destroy the text input object.</remarks>
    public void Destroy()
    {
        // Opcode 0 is "destroy", the first AddMethod entry in ProxyType. Every request opcode in
        // this class is its position in that list, so reordering the list without renumbering
        // these calls sends the wrong request.
        using var builder = WaylandCallBuilder.Create(this, 0);
        builder.Invoke();
    }
    /// <remarks>Notify the text-input object when the user focuses on a text input field.</remarks>
    public void Enable()
    {
        // Enable, disable and the set_* requests below only take effect once Commit (opcode 7) is
        // sent.
        using var builder = WaylandCallBuilder.Create(this, 1);
        builder.Invoke();
    }
    /// <remarks>Clear the focused input field from the text input object.</remarks>
    public void Disable()
    {
        using var builder = WaylandCallBuilder.Create(this, 2);
        builder.Invoke();
    }
    /// <remarks>Sets the plain surrounding text around the input position. Text is
    /// UTF-8 encoded. Cursor is the byte offset within the
    /// surrounding text. Anchor is the byte offset of the
    /// selection anchor within the surrounding text. If there is no selected
    /// text, anchor is the same as cursor.</remarks>
    public void SetSurroundingText(string? text, int cursor, int anchor)
    {
        // Cursor and anchor are UTF-8 byte offsets, not char indices. For "éa" with the cursor
        // after "é", cursor is 2, because "é" takes two bytes, even though the C# string index is
        // 1.
        using var builder = WaylandCallBuilder.Create(this, 3);
        // Arguments must be pushed in the order declared for set_surrounding_text: string, int,
        // int. Swapping cursor and anchor still type-checks but changes the meaning.
        builder.Arg(text);
        builder.Arg(cursor);
        builder.Arg(anchor);
        builder.Invoke();
    }
    /// <remarks>Tells the compositor the reason why the surrounding text changed:
    /// INPUT_METHOD when the change was triggered by the input method,
    /// OTHER in all other cases.</remarks>
    public void SetTextChangeCause(ChangeCauseEnum cause)
    {
        using var builder = WaylandCallBuilder.Create(this, 4);
        // The enum travels as its raw number, so InputMethod is 0 and Other is 1. The receiver
        // casts it back without range checks.
        builder.Arg((uint)cause);
        builder.Invoke();
    }
    /// <remarks>Sets the state for the text input content type. Together, the hint and
    /// purpose describe the semantic content type of the text input.</remarks>
    public void SetContentType(ContentHintEnum hint, ContentPurposeEnum purpose)
    {
        using var builder = WaylandCallBuilder.Create(this, 5);
        // The hint is a flag set sent as one uint. For example, Completion | Spellcheck |
        // Multiline is 1 + 2 + 512 = 515.
        builder.Arg((uint)hint);
        // The purpose is a single value, not flags. Combining purposes yields a number outside the
        // defined range.
        builder.Arg((uint)purpose);
        builder.Invoke();
    }
    /// <remarks>Marks an area around the cursor as a (preferred) candidate location for
    /// displaying, for example, preedit strings and completion options.</remarks>
    public void SetCursorRectangle(int x, int y, int width, int height)
    {
        using var builder = WaylandCallBuilder.Create(this, 6);
        builder.Arg(x);
        builder.Arg(y);
        builder.Arg(width);
        builder.Arg(height);
        builder.Invoke();
    }
    /// <remarks>Apply changes set by other requests. This request must be used to apply
    /// updated state.</remarks>
    public void Commit()
    {
        // Applies everything sent since the previous commit in one step. Without it the preceding
        // set_* calls stay pending.
        using var builder = WaylandCallBuilder.Create(this, 7);
        builder.Invoke();
    }
    /// <remarks>Announce available actions for the text-input. This is an
    /// announcement, not a guarantee.
    ///
    /// Repeated calls to this request will replace the list of available
    /// actions.</remarks>
    public void SetAvailableActions(ReadOnlySpan<byte> availableActions)
    {
        using var builder = WaylandCallBuilder.Create(this, 8);
        // The span is sent as a wl_array of raw bytes. An empty span clears the announced actions,
        // because each call replaces the list.
        builder.Arg(availableActions);
        builder.Invoke();
    }
    /// <summary>
    /// Mirrors SinceVersion(2) on set_available_actions. Check it before calling
    /// SetAvailableActions on an object bound at version 1.
    /// </summary>
    public bool IsSetAvailableActionsAvailable => this.Version >= 2;

    /// <remarks>Announce the set of features supported by the client, such as
    /// MoveCursor.
    ///
    /// Repeated calls to this request will replace the list of supported
    /// features.</remarks>
    public void AnnounceSupportedFeatures(SupportedFeaturesEnum features)
    {
        using var builder = WaylandCallBuilder.Create(this, 9);
        // The flags go as one uint. None (0) announces that no optional features are supported.
        builder.Arg((uint)features);
        builder.Invoke();
    }
    /// <summary>
    /// Mirrors SinceVersion(2) on announce_supported_features.
    /// </summary>
    public bool IsAnnounceSupportedFeaturesAvailable => this.Version >= 2;
    /// <summary>
    /// A version 1 object never receives move_cursor, so MoveCursor listeners stay silent there.
    /// </summary>
    public bool IsMoveCursorEventAvailable => this.Version >= 2;
    /// <summary>
    /// A version 1 object never receives perform_action.
    /// </summary>
    public bool IsPerformActionEventAvailable => this.Version >= 2;

    private XxTextInputV3(WlProxyCreationContext context) : base(context) { }
    public static XxTextInputV3? Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
    {
        // Returns null when the handle cannot be wrapped. When ownsHandle is false, the caller
        // keeps responsibility for destroying the native object.
        return (XxTextInputV3?)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
    }
    /// <summary>
    /// The second argument is the highest interface version this binding describes, which is 3. The
    /// AddMethod and AddEvent order below defines the opcodes used throughout this file.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new(WlInterfaceDescription.Create("xx_text_input_v3", 3)
        .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
        .AddMethod(WlMessageDescription.Create("enable").Build())
        .AddMethod(WlMessageDescription.Create("disable").Build())
        .AddMethod(WlMessageDescription.Create("set_surrounding_text")
            .Add(WlMessageArgumentDescription.String)
            .Add(WlMessageArgumentDescription.Int32)
            .Add(WlMessageArgumentDescription.Int32)
            .Build())
        .AddMethod(WlMessageDescription.Create("set_text_change_cause")
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .AddMethod(WlMessageDescription.Create("set_content_type")
            .Add(WlMessageArgumentDescription.UInt32)
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .AddMethod(WlMessageDescription.Create("set_cursor_rectangle")
            .Add(WlMessageArgumentDescription.Int32)
            .Add(WlMessageArgumentDescription.Int32)
            .Add(WlMessageArgumentDescription.Int32)
            .Add(WlMessageArgumentDescription.Int32)
            .Build())
        .AddMethod(WlMessageDescription.Create("commit").Build())
        .AddMethod(WlMessageDescription.Create("set_available_actions")
            .SinceVersion(2)
            .Add(WlMessageArgumentDescription.Array)
            .Build())
        .AddMethod(WlMessageDescription.Create("announce_supported_features")
            .SinceVersion(2)
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .AddEvent(WlMessageDescription.Create("enter")
            .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
            .Build())
        .AddEvent(WlMessageDescription.Create("leave")
            .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
            .Build())
        .AddEvent(WlMessageDescription.Create("preedit_string")
            .Add(WlMessageArgumentDescription.String.AsNullable())
            .Add(WlMessageArgumentDescription.Int32)
            .Add(WlMessageArgumentDescription.Int32)
            .Build())
        .AddEvent(WlMessageDescription.Create("commit_string")
            .Add(WlMessageArgumentDescription.String.AsNullable())
            .Build())
        .AddEvent(WlMessageDescription.Create("delete_surrounding_text")
            .Add(WlMessageArgumentDescription.UInt32)
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .AddEvent(WlMessageDescription.Create("move_cursor")
            .SinceVersion(2)
            .Add(WlMessageArgumentDescription.Int32)
            .Add(WlMessageArgumentDescription.Int32)
            .Build())
        .AddEvent(WlMessageDescription.Create("done")
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .AddEvent(WlMessageDescription.Create("perform_action")
            .SinceVersion(2)
            .Add(WlMessageArgumentDescription.UInt32)
            .Build())
        .Build(), typeof(XxTextInputV3), ctx => new XxTextInputV3(ctx), false, serverType: typeof(Server), ctx => new Server(ctx));
    /// <remarks>Client-side listener interface for the XxTextInputV3 object.</remarks>
    public abstract class Listener : IWlEventsListener
    {
        /// <remarks>Notify when the text-input focus enters a surface.</remarks>
        protected virtual void Enter(XxTextInputV3 eventSender, WlSurface surface) { }
        /// <remarks>Notify when the text-input focus leaves a surface.</remarks>
        protected virtual void Leave(XxTextInputV3 eventSender, WlSurface surface) { }
        /// <remarks>Notify when a new composing text (pre-edit) should be set around the
        /// current cursor position. Any previously set composing text should be removed.</remarks>
        protected virtual void PreeditString(XxTextInputV3 eventSender, string? text, int cursorBegin, int cursorEnd) { }
        /// <remarks>Notify when text should be inserted into the editor widget. The text to
        /// commit could be either just a single character after a key press or the
        /// result of some composing (pre-edit). It could be also an empty text
        /// when some text should be removed (see DeleteSurroundingText) or when the
        /// input cursor should be moved (see MoveCursor).
        /// Any previously set composing text should be removed.</remarks>
        protected virtual void CommitString(XxTextInputV3 eventSender, string? text) { }
        /// <remarks>Notify when the text around the current cursor position should be
        /// deleted.
        ///
        /// BeforeLength and AfterLength are the number of bytes before and after
        /// the current cursor index (excluding the selection) to delete.</remarks>
        protected virtual void DeleteSurroundingText(XxTextInputV3 eventSender, uint beforeLength, uint afterLength) { }
        /// <remarks>Moves the cursor within the current text, excluding any preedit text.
        /// Cursor is the new cursor position in bytes relative to the beginning of the
        /// text. Anchor, equal to cursor in the absence of a selection, is the other
        /// end of the selection in bytes.</remarks>
        protected virtual void MoveCursor(XxTextInputV3 eventSender, int cursor, int anchor) { }
        /// <remarks>Instruct the application to apply all text modifications previously
        /// sent using PreeditString, CommitString, or DeleteSurroundingText events
        /// since any previous done event. A serial number can also be used to indicate
        /// the last state the application has sent to the compositor.</remarks>
        protected virtual void Done(XxTextInputV3 eventSender, uint serial) { }
        /// <remarks>Notify when an action suggestion is used. Applications should perform
        /// the relevant operation or ignore if it no longer makes sense.</remarks>
        protected virtual void PerformAction(XxTextInputV3 eventSender, ActionEnum action) { }
        /// <summary>
        /// Event opcodes follow the AddEvent order in ProxyType: enter 0, leave 1, preedit_string
        /// 2, commit_string 3, delete_surrounding_text 4, move_cursor 5, done 6, perform_action 7.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // There is no default branch, so an opcode outside 0–7 is dropped without notice.
            switch (arguments.Opcode)
            {
                case 0: Enter((XxTextInputV3)arguments.Sender, arguments.GetProxy<WlSurface>(0)); break;
                case 1: Leave((XxTextInputV3)arguments.Sender, arguments.GetProxy<WlSurface>(0)); break;
                // The string is declared nullable, so text may be null, which clears the preedit.
                // cursorBegin and cursorEnd are byte offsets into that text.
                case 2: PreeditString((XxTextInputV3)arguments.Sender, arguments.GetString(0), arguments.GetInt32(1), arguments.GetInt32(2)); break;
                case 3: CommitString((XxTextInputV3)arguments.Sender, arguments.GetString(0)); break;
                // Both lengths are unsigned byte counts and may be zero. A delete of 0 before and
                // 0 after changes nothing.
                case 4: DeleteSurroundingText((XxTextInputV3)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1)); break;
                case 5: MoveCursor((XxTextInputV3)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1)); break;
                case 6: Done((XxTextInputV3)arguments.Sender, arguments.GetUInt32(0)); break;
                // The raw value is cast without validation, so a value the enum does not name
                // still reaches PerformAction.
                case 7: PerformAction((XxTextInputV3)arguments.Sender, (ActionEnum)arguments.GetUInt32(0)); break;
            }
        }
        /// <remarks>Relayed delegate-based listener which can attach event callbacks in the form of delegate instances.</remarks>
        public sealed class Relay : Listener
        {
            /// <remarks>Notify when the text-input focus enters a surface.</remarks>
            public delegate void EnterDelegate(XxTextInputV3 eventSender, WlSurface surface);
            /// <remarks>Notify when the text-input focus enters a surface.</remarks>
            public EnterDelegate? OnEnter { get; init; }
            /// <summary>
            /// A Relay with no delegate assigned silently ignores that event. Delegates are
            /// init-only, so handlers cannot change after construction.
            /// </summary>
            protected override void Enter(XxTextInputV3 eventSender, WlSurface surface)
            {
                this.OnEnter?.Invoke(eventSender, surface);
            }
            /// <remarks>Notify when the text-input focus leaves a surface.</remarks>
            public delegate void LeaveDelegate(XxTextInputV3 eventSender, WlSurface surface);
            /// <remarks>Notify when the text-input focus leaves a surface.</remarks>
            public LeaveDelegate? OnLeave { get; init; }
            protected override void Leave(XxTextInputV3 eventSender, WlSurface surface)
            {
                this.OnLeave?.Invoke(eventSender, surface);
            }
            /// <remarks>Notify when a new composing text (pre-edit) should be set around the
            /// current cursor position. Any previously set composing text should be removed.</remarks>
            public delegate void PreeditStringDelegate(XxTextInputV3 eventSender, string? text, int cursorBegin, int cursorEnd);
            /// <remarks>Notify when a new composing text (pre-edit) should be set around the
            /// current cursor position. Any previously set composing text should be removed.</remarks>
            public PreeditStringDelegate? OnPreeditString { get; init; }
            protected override void PreeditString(XxTextInputV3 eventSender, string? text, int cursorBegin, int cursorEnd)
            {
                this.OnPreeditString?.Invoke(eventSender, text, cursorBegin, cursorEnd);
            }
            /// <remarks>Notify when text should be inserted into the editor widget. The text to
            /// commit could be either just a single character after a key press or the
            /// result of some composing (pre-edit). It could be also an empty text
            /// when some text should be removed (see DeleteSurroundingText) or when the
            /// input cursor should be moved (see MoveCursor).
            /// Any previously set composing text should be removed.</remarks>
            public delegate void CommitStringDelegate(XxTextInputV3 eventSender, string? text);
            /// <remarks>Notify when text should be inserted into the editor widget. The text to
            /// commit could be either just a single character after a key press or the
            /// result of some composing (pre-edit). It could be also an empty text
            /// when some text should be removed (see DeleteSurroundingText) or when the
            /// input cursor should be moved (see MoveCursor).
            /// Any previously set composing text should be removed.</remarks>
            public CommitStringDelegate? OnCommitString { get; init; }
            protected override void CommitString(XxTextInputV3 eventSender, string? text)
            {
                this.OnCommitString?.Invoke(eventSender, text);
            }
            /// <remarks>Notify when the text around the current cursor position should be
            /// deleted.
            ///
            /// BeforeLength and AfterLength are the number of bytes before and after
            /// the current cursor index (excluding the selection) to delete.</remarks>
            public delegate void DeleteSurroundingTextDelegate(XxTextInputV3 eventSender, uint beforeLength, uint afterLength);
            /// <remarks>Notify when the text around the current cursor position should be
            /// deleted.
            ///
            /// BeforeLength and AfterLength are the number of bytes before and after
            /// the current cursor index (excluding the selection) to delete.</remarks>
            public DeleteSurroundingTextDelegate? OnDeleteSurroundingText { get; init; }
            protected override void DeleteSurroundingText(XxTextInputV3 eventSender, uint beforeLength, uint afterLength)
            {
                this.OnDeleteSurroundingText?.Invoke(eventSender, beforeLength, afterLength);
            }
            /// <remarks>Moves the cursor within the current text, excluding any preedit text.
            /// Cursor is the new cursor position in bytes relative to the beginning of the
            /// text. Anchor, equal to cursor in the absence of a selection, is the other
            /// end of the selection in bytes.</remarks>
            public delegate void MoveCursorDelegate(XxTextInputV3 eventSender, int cursor, int anchor);
            /// <remarks>Moves the cursor within the current text, excluding any preedit text.
            /// Cursor is the new cursor position in bytes relative to the beginning of the
            /// text. Anchor, equal to cursor in the absence of a selection, is the other
            /// end of the selection in bytes.</remarks>
            public MoveCursorDelegate? OnMoveCursor { get; init; }
            protected override void MoveCursor(XxTextInputV3 eventSender, int cursor, int anchor)
            {
                this.OnMoveCursor?.Invoke(eventSender, cursor, anchor);
            }
            /// <remarks>Instruct the application to apply all text modifications previously
            /// sent using PreeditString, CommitString, or DeleteSurroundingText events
            /// since any previous done event. A serial number can also be used to indicate
            /// the last state the application has sent to the compositor.</remarks>
            public delegate void DoneDelegate(XxTextInputV3 eventSender, uint serial);
            /// <remarks>Instruct the application to apply all text modifications previously
            /// sent using PreeditString, CommitString, or DeleteSurroundingText events
            /// since any previous done event. A serial number can also be used to indicate
            /// the last state the application has sent to the compositor.</remarks>
            public DoneDelegate? OnDone { get; init; }
            /// <summary>
            /// Pending preedit, commit and delete events should be applied here, not when each
            /// arrives. Done is the batch boundary.
            /// </summary>
            protected override void Done(XxTextInputV3 eventSender, uint serial)
            {
                this.OnDone?.Invoke(eventSender, serial);
            }
            /// <remarks>Notify when an action suggestion is used. Applications should perform
            /// the relevant operation or ignore if it no longer makes sense.</remarks>
            public delegate void PerformActionDelegate(XxTextInputV3 eventSender, ActionEnum action);
            /// <remarks>Notify when an action suggestion is used. Applications should perform
            /// the relevant operation or ignore if it no longer makes sense.</remarks>
            public PerformActionDelegate? OnPerformAction { get; init; }
            protected override void PerformAction(XxTextInputV3 eventSender, ActionEnum action)
            {
                this.OnPerformAction?.Invoke(eventSender, action);
            }
        }
    }
    /// <summary>
    /// This is the compositor-side handle for the same interface. Its events reuse the client's
    /// event opcodes.
    /// </summary>
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// It shares the client descriptor, so client and server opcodes cannot drift apart.
        /// </summary>
        public static new WlProxyTypeDescriptor ProxyType => XxTextInputV3.ProxyType;
        internal Server(WlResourceCreationContext context) : base(context) { }
        /// <remarks>Notify when the text-input focus enters a surface.</remarks>
        public void Enter(WlSurface.Server surface)
        {
            // Opcode 0 here is the "enter" event, not the "destroy" request. Server events index
            // the AddEvent list.
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.Arg(surface);
            builder.Invoke();
        }
        /// <remarks>Notify when the text-input focus leaves a surface.</remarks>
        public void Leave(WlSurface.Server surface)
        {
            using var builder = WaylandCallBuilder.Create(this, 1);
            builder.Arg(surface);
            builder.Invoke();
        }
        /// <remarks>Notify when a new composing text (pre-edit) should be set around the
        /// current cursor position. Any previously set composing text should be removed.</remarks>
        public void PreeditString(string? text, int cursorBegin, int cursorEnd)
        {
            using var builder = WaylandCallBuilder.Create(this, 2);
            // Passing null sends a null string, which the nullable declaration on preedit_string
            // allows.
            builder.Arg(text);
            builder.Arg(cursorBegin);
            builder.Arg(cursorEnd);
            builder.Invoke();
        }
        /// <remarks>Notify when text should be inserted into the editor widget. The text to
        /// commit could be either just a single character after a key press or the
        /// result of some composing (pre-edit). It could be also an empty text
        /// when some text should be removed (see DeleteSurroundingText) or when the
        /// input cursor should be moved (see MoveCursor).
        /// Any previously set composing text should be removed.</remarks>
        public void CommitString(string? text)
        {
            using var builder = WaylandCallBuilder.Create(this, 3);
            // An empty or null commit is valid. It accompanies pure deletes or cursor moves.
            builder.Arg(text);
            builder.Invoke();
        }
        /// <remarks>Notify when the text around the current cursor position should be
        /// deleted.
        ///
        /// BeforeLength and AfterLength are the number of bytes before and after
        /// the current cursor index (excluding the selection) to delete.</remarks>
        public void DeleteSurroundingText(uint beforeLength, uint afterLength)
        {
            using var builder = WaylandCallBuilder.Create(this, 4);
            builder.Arg(beforeLength);
            builder.Arg(afterLength);
            builder.Invoke();
        }
        /// <remarks>Moves the cursor within the current text, excluding any preedit text.
        /// Cursor is the new cursor position in bytes relative to the beginning of the
        /// text. Anchor, equal to cursor in the absence of a selection, is the other
        /// end of the selection in bytes.</remarks>
        public void MoveCursor(int cursor, int anchor)
        {
            // Opcode 5 is move_cursor, added in version 2. Only send it to resources bound at
            // version 2 or later.
            using var builder = WaylandCallBuilder.Create(this, 5);
            builder.Arg(cursor);
            builder.Arg(anchor);
            builder.Invoke();
        }
        /// <remarks>Instruct the application to apply all text modifications previously
        /// sent using PreeditString, CommitString, or DeleteSurroundingText events
        /// since any previous done event. A serial number can also be used to indicate
        /// the last state the application has sent to the compositor.</remarks>
        public void Done(uint serial)
        {
            using var builder = WaylandCallBuilder.Create(this, 6);
            builder.Arg(serial);
            builder.Invoke();
        }
        /// <remarks>Notify when an action suggestion is used. Applications should perform
        /// the relevant operation or ignore if it no longer makes sense.</remarks>
        public void PerformAction(ActionEnum action)
        {
            // Opcode 7 is perform_action, also version 2 only.
            using var builder = WaylandCallBuilder.Create(this, 7);
            builder.Arg((uint)action);
            builder.Invoke();
        }
    }
    /// <remarks>Server-side listener interface for the XxTextInputV3 object.</remarks>
    public abstract class ServerListener : IWlEventsListener
    {
        /// <summary>
        /// Every request must be implemented. Destroy still receives the resource, so per-resource
        /// state can be released there.
        /// </summary>
        protected abstract void Destroy(XxTextInputV3.Server resource);
        protected abstract void Enable(XxTextInputV3.Server resource);
        protected abstract void Disable(XxTextInputV3.Server resource);
        protected abstract void SetSurroundingText(XxTextInputV3.Server resource, string? text, int cursor, int anchor);
        protected abstract void SetTextChangeCause(XxTextInputV3.Server resource, ChangeCauseEnum cause);
        protected abstract void SetContentType(XxTextInputV3.Server resource, ContentHintEnum hint, ContentPurposeEnum purpose);
        protected abstract void SetCursorRectangle(XxTextInputV3.Server resource, int x, int y, int width, int height);
        protected abstract void Commit(XxTextInputV3.Server resource);
        /// <summary>
        /// The span refers to the incoming message buffer. Copy it if it must outlive the call.
        /// </summary>
        protected abstract void SetAvailableActions(XxTextInputV3.Server resource, ReadOnlySpan<byte> availableActions);
        protected abstract void AnnounceSupportedFeatures(XxTextInputV3.Server resource, SupportedFeaturesEnum features);
        /// <summary>
        /// Request opcodes here must match the client's WaylandCallBuilder opcodes 0–9.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: this.Destroy((XxTextInputV3.Server)arguments.Sender); break;
                case 1: this.Enable((XxTextInputV3.Server)arguments.Sender); break;
                case 2: this.Disable((XxTextInputV3.Server)arguments.Sender); break;
                case 3: this.SetSurroundingText((XxTextInputV3.Server)arguments.Sender, arguments.GetString(0), arguments.GetInt32(1), arguments.GetInt32(2)); break;
                // The casts do not validate, so out-of-range causes, hints or purposes arrive as
                // unnamed enum values.
                case 4: this.SetTextChangeCause((XxTextInputV3.Server)arguments.Sender, (ChangeCauseEnum)arguments.GetUInt32(0)); break;
                case 5: this.SetContentType((XxTextInputV3.Server)arguments.Sender, (ContentHintEnum)arguments.GetUInt32(0), (ContentPurposeEnum)arguments.GetUInt32(1)); break;
                case 6: this.SetCursorRectangle((XxTextInputV3.Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3)); break;
                case 7: this.Commit((XxTextInputV3.Server)arguments.Sender); break;
                // The array is read as bytes with no length check beyond the message itself. It
                // may be empty.
                case 8: this.SetAvailableActions((XxTextInputV3.Server)arguments.Sender, arguments.GetArray<byte>(0)); break;
                case 9: this.AnnounceSupportedFeatures((XxTextInputV3.Server)arguments.Sender, (SupportedFeaturesEnum)arguments.GetUInt32(0)); break;
            }
        }
    }
    /// <remarks>Text input content change reasons.</remarks>
    public enum ChangeCauseEnum : int
    {
        /// <summary>
        /// These numbers are the wire values, so changing them breaks compatibility with peers.
        /// </summary>
        InputMethod = 0,
        Other = 1,
    }
    /// <remarks>Text input content hints.</remarks>
    [Flags]
    public enum ContentHintEnum : int
    {
        /// <summary>
        /// Power-of-two values so that hints combine. None means no hint is set.
        /// </summary>
        None = 0,
        Completion = 1,
        Spellcheck = 2,
        AutoCapitalization = 4,
        Lowercase = 8,
        Uppercase = 16,
        Titlecase = 32,
        HiddenText = 64,
        SensitiveData = 128,
        Latin = 256,
        Multiline = 512,
    }
    /// <remarks>Text input content purpose.</remarks>
    public enum ContentPurposeEnum : int
    {
        /// <summary>
        /// Sequential values, one purpose at a time.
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
        Pin = 9,
        Date = 10,
        Time = 11,
        Datetime = 12,
        Terminal = 13,
    }
    /// <remarks>Text input action hints.</remarks>
    public enum ActionEnum : int
    {
        /// <summary>
        /// These are the wire values as declared: None is 0 and Finish is 1.
        /// </summary>
        None = 0,
        Finish = 1,
    }
    /// <remarks>Text input supported features.</remarks>
    [Flags]
    public enum SupportedFeaturesEnum : int
    {
        /// <summary>
        /// A flag set. MoveCursor (1) is the only defined feature.
        /// </summary>
        None = 0,
        MoveCursor = 1,
    }
}
