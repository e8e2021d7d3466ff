namespace NWayland.Protocols.TextInputUnstableV3
{
    using System;
    using NWayland.Interop;
    using NWayland.Protocols.Wayland;
    using NWayland.Server;

    /// <remarks>
    /// The zwp_text_input_v3 interface represents text input and input methods
    /// associated with a seat. It provides enter/leave events to follow the
    /// text input focus for a seat.
    /// 
    /// Requests are used to enable/disable the text-input object and set
    /// state information like surrounding and selected text or the content type.
    /// The information about the entered text is sent to the text-input object
    /// via the preedit_string and commit_string events.
    /// 
    /// Text is valid UTF-8 encoded, indices and lengths are in bytes.
    /// </remarks>
    public sealed partial class ZwpTextInputV3 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a <see cref="ZwpTextInputV3"/> global advertised by the registry.
        /// </summary>
        /// <param name="registry">The registry advertising the global.</param>
        /// <param name="name">The numeric name of the global.</param>
        /// <param name="version">The interface version to bind.</param>
        /// <param name="eventsListener">An instance of a class interested in receiving events from this proxy.</param>
        /// <param name="dispatchOnQueue">A target queue to post events of this proxy to.</param>
        public static ZwpTextInputV3 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, ZwpTextInputV3.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<ZwpTextInputV3>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Destroy the wp_text_input
        /// </summary>
        /// <remarks>
        /// Destroy the wp_text_input object. Also disables all surfaces enabled
        /// through this wp_text_input object.
        /// </remarks>
        public void Destroy()
        {
            using var builder = WaylandCallBuilder.Create(this, 0u);
            builder.Invoke();
        }

        /// <summary>
        /// Request text input to be enabled
        /// </summary>
        /// <remarks>
        /// Requests text input on the surface previously obtained from the enter
        /// event. State set with this request is double-buffered. It will get
        /// applied on the next zwp_text_input_v3.commit request.
        /// </remarks>
        public void Enable()
        {
            using var builder = WaylandCallBuilder.Create(this, 1u);
            builder.Invoke();
        }

        /// <summary>
        /// Disable text input on a surface
        /// </summary>
        /// <remarks>
        /// Explicitly disable text input on the current surface (typically when
        /// there is no focus on any text entry inside the surface).
        /// </remarks>
        public void Disable()
        {
            using var builder = WaylandCallBuilder.Create(this, 2u);
            builder.Invoke();
        }

        /// <summary>
        /// sets the surrounding text
        /// </summary>
        /// <remarks>
        /// Sets the surrounding plain text around the input, excluding the preedit
        /// text. Cursor is the byte offset of the cursor within text buffer.
        /// Anchor is the byte offset of the selection anchor within text buffer.
        /// If there is no selected text, anchor is the same as cursor.
        /// </remarks>
        public void SetSurroundingText(string text, int cursor, int anchor)
        {
            using var builder = WaylandCallBuilder.Create(this, 3u);
            builder.Arg(text);
            builder.Arg(cursor);
            builder.Arg(anchor);
            builder.Invoke();
        }

        /// <summary>
        /// indicates the cause of surrounding text change
        /// </summary>
        /// <remarks>
        /// Tells the compositor why the text surrounding the cursor changed.
        /// </remarks>
        public void SetTextChangeCause(ChangeCauseEnum cause)
        {
            using var builder = WaylandCallBuilder.Create(this, 4u);
            builder.Arg((uint)cause);
            builder.Invoke();
        }

        /// <summary>
        /// set content purpose and hint
        /// </summary>
        /// <remarks>
        /// Sets the content purpose and content hint. While the purpose is the
        /// basic purpose of an input field, the hint flags allow to modify some of
        /// the behavior.
        /// </remarks>
        public void SetContentType(ContentHintEnum hint, ContentPurposeEnum purpose)
        {
            using var builder = WaylandCallBuilder.Create(this, 5u);
            builder.Arg((uint)hint);
            builder.Arg((uint)purpose);
            builder.Invoke();
        }

        /// <summary>
        /// set cursor position
        /// </summary>
        /// <remarks>
        /// Marks an area around the cursor as a x, y, width, height rectangle in
        /// surface local coordinates.
        /// </remarks>
        public void SetCursorRectangle(int x, int y, int width, int height)
        {
            using var builder = WaylandCallBuilder.Create(this, 6u);
            builder.Arg(x);
            builder.Arg(y);
            builder.Arg(width);
            builder.Arg(height);
            builder.Invoke();
        }

        /// <summary>
        /// commit state
        /// </summary>
        /// <remarks>
        /// Atomically applies state changes recently sent to the compositor.
        /// </remarks>
        public void Commit()
        {
            using var builder = WaylandCallBuilder.Create(this, 7u);
            builder.Invoke();
        }

        /// <summary>
        /// set the available actions
        /// </summary>
        /// <remarks>
        /// Set the actions available for this text input. If the array contains
        /// the none action, or the same action multiple times, the compositor
        /// must raise the invalid_action protocol error.
        /// </remarks>
        /// <param name="availableActions">available actions</param>
        public void SetAvailableActions(ReadOnlySpan<byte> availableActions)
        {
            using var builder = WaylandCallBuilder.Create(this, 8u);
            builder.Arg(availableActions);
            builder.Invoke();
        }

        /// <summary>
        /// Whether <see cref="SetAvailableActions"/> (since version 2) can be sent on this object.
        /// </summary>
        public bool IsSetAvailableActionsAvailable => this.Version >= 2;

        /// <summary>
        /// show input panel
        /// </summary>
        /// <remarks>
        /// Requests an input panel to be shown (e.g. a on-screen keyboard).
        /// </remarks>
        public void ShowInputPanel()
        {
            using var builder = WaylandCallBuilder.Create(this, 9u);
            builder.Invoke();
        }

        /// <summary>
        /// Whether <see cref="ShowInputPanel"/> (since version 2) can be sent on this object.
        /// </summary>
        public bool IsShowInputPanelAvailable => this.Version >= 2;

        /// <summary>
        /// hide input panel
        /// </summary>
        /// <remarks>
        /// Requests an input panel to be hidden.
        /// </remarks>
        public void HideInputPanel()
        {
            using var builder = WaylandCallBuilder.Create(this, 10u);
            builder.Invoke();
        }

        /// <summary>
        /// Whether <see cref="HideInputPanel"/> (since version 2) can be sent on this object.
        /// </summary>
        public bool IsHideInputPanelAvailable => this.Version >= 2;

        /// <summary>
        /// Private, so instances come only from the proxyFactory registered in ProxyType.
        /// </summary>
        private ZwpTextInputV3(WlProxyCreationContext context)
            : base(context)
        {}

        /// <summary>
        /// Wraps an existing native proxy handle into a <see cref="ZwpTextInputV3"/> object.
        /// </summary>
        public static ZwpTextInputV3 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (ZwpTextInputV3)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// An instance of <see cref="WlProxyTypeDescriptor"/> class describing the proxy type of <see cref="ZwpTextInputV3" />.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription
                .Create("zwp_text_input_v3", 2)
                .AddMethod(WlMessageDescription
                    .Create("destroy")
                    .IsDestructor()
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("enable")
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("disable")
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("set_surrounding_text")
                    .Add(WlMessageArgumentDescription.String)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("set_text_change_cause")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("set_content_type")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("set_cursor_rectangle")
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("commit")
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("set_available_actions")
                    .SinceVersion(2)
                    .Add(WlMessageArgumentDescription.Array)
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("show_input_panel")
                    .SinceVersion(2)
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("hide_input_panel")
                    .SinceVersion(2)
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("enter")
                    .Add(WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlSurface.ProxyType))
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("leave")
                    .Add(WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlSurface.ProxyType))
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("preedit_string")
                    .Add(WlMessageArgumentDescription.String.AsNullable())
                    .Add(WlMessageArgumentDescription.Int32)
                    .Add(WlMessageArgumentDescription.Int32)
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("commit_string")
                    .Add(WlMessageArgumentDescription.String.AsNullable())
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("delete_surrounding_text")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("done")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("action")
                    .SinceVersion(2)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("language")
                    .SinceVersion(2)
                    .Add(WlMessageArgumentDescription.String)
                    .Build())
                .AddEvent(WlMessageDescription
                    .Create("preedit_hint")
                    .SinceVersion(2)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build())
                .AddError(0, "invalid_action", "an invalid or duplicate action was specified")
                .Build(),
            typeof(ZwpTextInputV3),
            ctx => new ZwpTextInputV3(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));

        /// <summary>
        /// An abstract listener class for receiving events.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <remarks>Notification that this seat's text-input focus is on a certain surface.</remarks>
            protected virtual void Enter(ZwpTextInputV3 eventSender, WlSurface surface) {}

            /// <remarks>Notification that this seat's text-input focus is no longer on a certain surface.</remarks>
            protected virtual void Leave(ZwpTextInputV3 eventSender, WlSurface surface) {}

            /// <remarks>Notify when a new composing text (pre-edit) should be set at the current cursor position.</remarks>
            protected virtual void PreeditString(ZwpTextInputV3 eventSender, string? text, int cursorBegin, int cursorEnd) {}

            /// <remarks>Notify when text should be inserted into the editor widget.</remarks>
            protected virtual void CommitString(ZwpTextInputV3 eventSender, string? text) {}

            /// <remarks>Notify when the text around the current cursor position should be deleted.</remarks>
            protected virtual void DeleteSurroundingText(ZwpTextInputV3 eventSender, uint beforeLength, uint afterLength) {}

            /// <remarks>Instruct the application to apply changes to state requested by the preedit_string, commit_string, delete_surrounding_text, and action events.</remarks>
            protected virtual void Done(ZwpTextInputV3 eventSender, uint serial) {}

            /// <remarks>An action was performed on this text input. Since version 2.</remarks>
            protected virtual void Action(ZwpTextInputV3 eventSender, ActionEnum action, uint serial) {}

            /// <remarks>Notify the application of language used by the input method. Since version 2.</remarks>
            protected virtual void Language(ZwpTextInputV3 eventSender, string language) {}

            /// <remarks>Notify of contextual hints for the pre-edit string. Since version 2.</remarks>
            protected virtual void PreeditHint(ZwpTextInputV3 eventSender, uint start, uint end, PreeditHintEnum hint) {}

            void  IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Opcodes match the AddEvent order in ProxyType.
                switch (arguments.Opcode)
                {
                    case 0: this.Enter((ZwpTextInputV3)arguments.Sender, arguments.GetProxy<WlSurface>(0)); break;
                    case 1: this.Leave((ZwpTextInputV3)arguments.Sender, arguments.GetProxy<WlSurface>(0)); break;
                    case 2: this.PreeditString((ZwpTextInputV3)arguments.Sender, arguments.GetString(0), arguments.GetInt32(1), arguments.GetInt32(2)); break;
                    case 3: this.CommitString((ZwpTextInputV3)arguments.Sender, arguments.GetString(0)); break;
                    case 4: this.DeleteSurroundingText((ZwpTextInputV3)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1)); break;
                    case 5: this.Done((ZwpTextInputV3)arguments.Sender, arguments.GetUInt32(0)); break;
                    case 6: this.Action((ZwpTextInputV3)arguments.Sender, (ActionEnum)arguments.GetUInt32(0), arguments.GetUInt32(1)); break;
                    case 7: this.Language((ZwpTextInputV3)arguments.Sender, arguments.GetString(0)); break;
                    case 8: this.PreeditHint((ZwpTextInputV3)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1), (PreeditHintEnum)arguments.GetUInt32(2)); break;
                }
            }

            /// <summary>
            /// A sealed subclass that receives events from <see cref="ZwpTextInputV3" /> object and relays
            /// these events through the corresponding delegate properties.
            /// </summary>
            public sealed class Relay : Listener
            {
                public delegate void EnterDelegate(ZwpTextInputV3 eventSender, WlSurface surface);
                public EnterDelegate? OnEnter { get; init; }
                protected override void Enter(ZwpTextInputV3 eventSender, WlSurface surface) => this.OnEnter?.Invoke(eventSender, surface);

                public delegate void LeaveDelegate(ZwpTextInputV3 eventSender, WlSurface surface);
                public LeaveDelegate? OnLeave { get; init; }
                protected override void Leave(ZwpTextInputV3 eventSender, WlSurface surface) => this.OnLeave?.Invoke(eventSender, surface);

                public delegate void PreeditStringDelegate(ZwpTextInputV3 eventSender, string? text, int cursorBegin, int cursorEnd);
                public PreeditStringDelegate? OnPreeditString { get; init; }
                protected override void PreeditString(ZwpTextInputV3 eventSender, string? text, int cursorBegin, int cursorEnd) => this.OnPreeditString?.Invoke(eventSender, text, cursorBegin, cursorEnd);

                public delegate void CommitStringDelegate(ZwpTextInputV3 eventSender, string? text);
                public CommitStringDelegate? OnCommitString { get; init; }
                protected override void CommitString(ZwpTextInputV3 eventSender, string? text) => this.OnCommitString?.Invoke(eventSender, text);

                public delegate void DeleteSurroundingTextDelegate(ZwpTextInputV3 eventSender, uint beforeLength, uint afterLength);
                public DeleteSurroundingTextDelegate? OnDeleteSurroundingText { get; init; }
                protected override void DeleteSurroundingText(ZwpTextInputV3 eventSender, uint beforeLength, uint afterLength) => this.OnDeleteSurroundingText?.Invoke(eventSender, beforeLength, afterLength);

                public delegate void DoneDelegate(ZwpTextInputV3 eventSender, uint serial);
                public DoneDelegate? OnDone { get; init; }
                protected override void Done(ZwpTextInputV3 eventSender, uint serial) => this.OnDone?.Invoke(eventSender, serial);

                public delegate void ActionDelegate(ZwpTextInputV3 eventSender, ActionEnum action, uint serial);
                public ActionDelegate? OnAction { get; init; }
                protected override void Action(ZwpTextInputV3 eventSender, ActionEnum action, uint serial) => this.OnAction?.Invoke(eventSender, action, serial);

                public delegate void LanguageDelegate(ZwpTextInputV3 eventSender, string language);
                public LanguageDelegate? OnLanguage { get; init; }
                protected override void Language(ZwpTextInputV3 eventSender, string language) => this.OnLanguage?.Invoke(eventSender, language);

                public delegate void PreeditHintDelegate(ZwpTextInputV3 eventSender, uint start, uint end, PreeditHintEnum hint);
                public PreeditHintDelegate? OnPreeditHint { get; init; }
                protected override void PreeditHint(ZwpTextInputV3 eventSender, uint start, uint end, PreeditHintEnum hint) => this.OnPreeditHint?.Invoke(eventSender, start, end, hint);
            }
        }

        /// <summary>
        /// A server-side resource class.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Internal, so resources come only from the serverResourceFactory in
            /// ZwpTextInputV3.ProxyType.
            /// </summary>
            internal Server(WlResourceCreationContext context)
                : base(context)
            {}

            /// <summary>
            /// An instance of <see cref="WlProxyTypeDescriptor"/> class describing the proxy type of <see cref="ZwpTextInputV3" />.
            /// </summary>
            public new static WlProxyTypeDescriptor ProxyType => ZwpTextInputV3.ProxyType;

            /// <summary>
            /// Sends a protocol error to the client.
            /// </summary>
            public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint)code, message);

            /// <remarks>Notification that this seat's text-input focus is on a certain surface.</remarks>
            public void Enter(WlSurface.Server surface)
            {
                using var builder = WaylandCallBuilder.Create(this, 0u);
                builder.Arg(surface);
                builder.Invoke();
            }

            /// <remarks>Notification that this seat's text-input focus is no longer on a certain surface.</remarks>
            public void Leave(WlSurface.Server surface)
            {
                using var builder = WaylandCallBuilder.Create(this, 1u);
                builder.Arg(surface);
                builder.Invoke();
            }

            /// <remarks>Notify when a new composing text (pre-edit) should be set at the current cursor position.</remarks>
            public void PreeditString(string? text, int cursorBegin, int cursorEnd)
            {
                using var builder = WaylandCallBuilder.Create(this, 2u);
                builder.Arg(text);
                builder.Arg(cursorBegin);
                builder.Arg(cursorEnd);
                builder.Invoke();
            }

            /// <remarks>Notify when text should be inserted into the editor widget.</remarks>
            public void CommitString(string? text)
            {
                using var builder = WaylandCallBuilder.Create(this, 3u);
                builder.Arg(text);
                builder.Invoke();
            }

            /// <remarks>Notify when the text around the current cursor position should be deleted.</remarks>
            public void DeleteSurroundingText(uint beforeLength, uint afterLength)
            {
                using var builder = WaylandCallBuilder.Create(this, 4u);
                builder.Arg(beforeLength);
                builder.Arg(afterLength);
                builder.Invoke();
            }

            /// <remarks>Instruct the application to apply the pending changes.</remarks>
            public void Done(uint serial)
            {
                using var builder = WaylandCallBuilder.Create(this, 5u);
                builder.Arg(serial);
                builder.Invoke();
            }

            /// <remarks>An action was performed on this text input. Since version 2.</remarks>
            public void Action(ActionEnum action, uint serial)
            {
                using var builder = WaylandCallBuilder.Create(this, 6u);
                builder.Arg((uint)action);
                builder.Arg(serial);
                builder.Invoke();
            }

            /// <remarks>Notify the application of language used by the input method. Since version 2.</remarks>
            public void Language(string language)
            {
                using var builder = WaylandCallBuilder.Create(this, 7u);
                builder.Arg(language);
                builder.Invoke();
            }

            /// <remarks>Notify of contextual hints for the pre-edit string. Since version 2.</remarks>
            public void PreeditHint(uint start, uint end, PreeditHintEnum hint)
            {
                using var builder = WaylandCallBuilder.Create(this, 8u);
                builder.Arg(start);
                builder.Arg(end);
                builder.Arg((uint)hint);
                builder.Invoke();
            }
        }

        /// <summary>
        /// An abstract listener class for implementing server-side of the protocol.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            void  IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Opcodes match the AddMethod order in ProxyType.
                switch (arguments.Opcode)
                {
                    case 0: this.Destroy((Server)arguments.Sender); break;
                    case 1: this.Enable((Server)arguments.Sender); break;
                    case 2: this.Disable((Server)arguments.Sender); break;
                    case 3: this.SetSurroundingText((Server)arguments.Sender, arguments.GetString(0), arguments.GetInt32(1), arguments.GetInt32(2)); break;
                    case 4: this.SetTextChangeCause((Server)arguments.Sender, (ChangeCauseEnum)arguments.GetUInt32(0)); break;
                    case 5: this.SetContentType((Server)arguments.Sender, (ContentHintEnum)arguments.GetUInt32(0), (ContentPurposeEnum)arguments.GetUInt32(1)); break;
                    case 6: this.SetCursorRectangle((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3)); break;
                    case 7: this.Commit((Server)arguments.Sender); break;
                    case 8: this.SetAvailableActions((Server)arguments.Sender, arguments.GetArray<byte>(0)); break;
                    case 9: this.ShowInputPanel((Server)arguments.Sender); break;
                    case 10: this.HideInputPanel((Server)arguments.Sender); break;
                }
            }

            protected abstract void Destroy(Server resource);

            protected abstract void Enable(Server resource);

            protected abstract void Disable(Server resource);

            protected abstract void SetSurroundingText(Server resource, string text, int cursor, int anchor);

            protected abstract void SetTextChangeCause(Server resource, ChangeCauseEnum cause);

            protected abstract void SetContentType(Server resource, ContentHintEnum hint, ContentPurposeEnum purpose);

            protected abstract void SetCursorRectangle(Server resource, int x, int y, int width, int height);

            protected abstract void Commit(Server resource);

            /// <summary>
            /// The span refers to the incoming message; copy it to keep it after the call.
            /// </summary>
            protected abstract void SetAvailableActions(Server resource, ReadOnlySpan<byte> availableActions);

            protected abstract void ShowInputPanel(Server resource);

            protected abstract void HideInputPanel(Server resource);
        }

        /// <remarks>Reason for the change of surrounding text or cursor posision.</remarks>
        public enum ChangeCauseEnum : int
        {
            /// <summary>input method caused the change</summary>
            InputMethod = 0,
            /// <summary>something else than the input method caused the change</summary>
            Other = 1,
        }

        /// <remarks>Content hint is a bitmask to allow to modify the behavior of the text input.</remarks>
        [Flags]
        public enum ContentHintEnum : int
        {
            /// <summary>no special behavior</summary>
            None = 0x0,
            /// <summary>suggest word completions</summary>
            Completion = 0x1,
            /// <summary>suggest word corrections</summary>
            Spellcheck = 0x2,
            /// <summary>switch to uppercase letters at the start of a sentence</summary>
            AutoCapitalization = 0x4,
            /// <summary>prefer lowercase letters</summary>
            Lowercase = 0x8,
            /// <summary>prefer uppercase letters</summary>
            Uppercase = 0x10,
            /// <summary>prefer casing for titles and headings (can be language dependent)</summary>
            Titlecase = 0x20,
            /// <summary>characters should be hidden</summary>
            HiddenText = 0x40,
            /// <summary>typed text should not be stored</summary>
            SensitiveData = 0x80,
            /// <summary>just Latin characters should be entered</summary>
            Latin = 0x100,
            /// <summary>the text input is multiline</summary>
            Multiline = 0x200,
            /// <summary>an on-screen way to fill in the input is already provided by the client (since 2)</summary>
            OnScreenInputProvided = 0x400,
            /// <summary>prefer not offering emoji support (since 2)</summary>
            NoEmoji = 0x800,
            /// <summary>the text input will display preedit text in place (since 2)</summary>
            PreeditShown = 0x1000,
        }

        /// <remarks>The content purpose allows to specify the primary purpose of a text input.</remarks>
        public enum ContentPurposeEnum : int
        {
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

        /// <remarks>Protocol errors (since 2).</remarks>
        public enum ErrorEnum : int
        {
            /// <summary>an invalid or duplicate action was specified</summary>
            InvalidAction = 0,
        }

        /// <remarks>A possible action to perform on a text input (since 2).</remarks>
        public enum ActionEnum : int
        {
            /// <summary>no action</summary>
            None = 0,
            /// <summary>the action is submitted</summary>
            Submit = 1,
        }

        /// <remarks>Style hints for the preedit string.</remarks>
        public enum PreeditHintEnum : int
        {
            /// <summary>simple pre-edit text style, typically underlined</summary>
            Whole = 1,
            /// <summary>hint for a selected piece of text, e.g. per-character navigation and composition</summary>
            Selection = 2,
            /// <summary>predicted text, not typed by the user</summary>
            Prediction = 3,
            /// <summary>prefixed text not being currently edited, e.g. prior to a 'selection' section</summary>
            Prefix = 4,
            /// <summary>suffixed text not being currently edited, e.g. after a 'selection' section</summary>
            Suffix = 5,
            /// <summary>spelling error</summary>
            SpellingError = 6,
            /// <summary>wrong composition, e.g. user input that can not be transliterated</summary>
            ComposeError = 7,
        }
    }
}
