using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XxTextInputUnstableV3;
using NWayland.Server;
using System;

namespace NWayland.Protocols.InputMethodExperimentalV2
{
    #region Proxy
    /// <summary>
    /// input method
    /// </summary>
    public sealed class XxInputMethodV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds this type of proxy from <paramref name="registry"/> with specific version.
        /// </summary>
        public static XxInputMethodV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
            => registry.Bind<XxInputMethodV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// Performs the same action as triggered by a keybinding would.
        /// <para>since 3: Added in version 3.</para>
        /// </summary>
        public void PerformAction(XxTextInputV3.ActionEnum action)
        {
            // Opcode 0 is perform_action, which the descriptor marks since version 3. Check
            // IsPerformActionAvailable before calling this on an object bound at a lower version.
            using var builder = WaylandCallBuilder.Create(this, 0);
            // The action enum is sent as its raw unsigned value.
            builder.Arg((uint)action);
            builder.Invoke();
        }
        /// <summary>
        /// Gets whether PerformAction request is available.
        /// </summary>
        public bool IsPerformActionAvailable => Version >= 3;

        /// <summary>
        /// Send a string to the client which should insert this string at the cursor position. 
        /// <para>Either replacing existing selection or placed at the current cursor without moving the cursor.</para>
        /// </summary>
        public void CommitString(string text)
        {
            // Opcode 1 is commit_string. The text is sent as the only argument.
            using var builder = WaylandCallBuilder.Create(this, 1);
            builder.Arg(text);
            builder.Invoke();
        }

        /// <summary>
        /// Send a preedit string to the client where the cursor indicates the insertion point
        /// <para>or even an area within the text which shall be underlined or otherwise highlighted, for example to visualize to-be-composed Kanji glyphs.</para>
        /// </summary>
        public void SetPreeditString(string text, int cursorBegin, int cursorEnd)
        {
            // The text, the begin offset and the end offset are written in the same order as the
            // set_preedit_string argument list. The two offsets are signed.
            using var builder = WaylandCallBuilder.Create(this, 2);
            builder.Arg(text);
            builder.Arg(cursorBegin);
            builder.Arg(cursorEnd);
            builder.Invoke();
        }

        /// <summary>
        /// Send the currently selected range of text in UTF-8 encoding to be deleted around the current cursor position.
        /// </summary>
        public void DeleteSurroundingText(uint beforeLength, uint afterLength)
        {
            // Both lengths are unsigned, so no negative deletion count can be expressed.
            using var builder = WaylandCallBuilder.Create(this, 3);
            builder.Arg(beforeLength);
            builder.Arg(afterLength);
            builder.Invoke();
        }

        /// <summary>
        /// Send the currently selected range of text in UTF-8 encoding to be deleted around the current cursor position.
        /// </summary>
        public void MoveCursor(int cursor, int anchor)
        {
            // Opcode 4 is move_cursor, which is only valid from version 3 onward, as
            // IsMoveCursorAvailable reports.
            using var builder = WaylandCallBuilder.Create(this, 4);
            // The cursor and anchor are sent as signed 32-bit values, so negative positions pass
            // through unchanged.
            builder.Arg(cursor);
            builder.Arg(anchor);
            builder.Invoke();
        }
        /// <summary>
        /// Gets whether MoveCursor request is available.
        /// <para>since 3: Added in version 3.</para>
        /// <para>Send the currently selected range of text in UTF-8 encoding to be deleted around the current cursor position.</para>
        /// </summary>
        public bool IsMoveCursorAvailable => Version >= 3;

        /// <summary>
        /// apply the changes sent by commit_string, preedit_string and delete_surrounding_text.
        /// </summary>
        public void Commit(uint serial)
        {
            // Opcode 5 is commit. The serial is passed through unchanged, and this request applies
            // the pending commit_string, preedit and delete requests sent before it.
            using var builder = WaylandCallBuilder.Create(this, 5);
            builder.Arg(serial);
            builder.Invoke();
        }

        /// <summary>
        /// Obtain an input popup surface instance that can be used to display an IME
        /// </summary>
        public XxInputPopupSurfaceV2 GetInputPopupSurface(NWayland.Protocols.Wayland.WlSurface surface, XxInputPopupPositionerV1 positioner, XxInputPopupSurfaceV2.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // Opcode 6 is get_input_popup_surface, which requires version 2 or later.
            using var builder = WaylandCallBuilder.Create(this, 6);
            // The new_id slot has to be reserved first because it is argument 0 in the descriptor,
            // ahead of the surface and the positioner.
            builder.ArgNewId();
            builder.Arg(surface);
            builder.Arg(positioner);
            // The returned popup proxy uses the listener and queue given here, not those of this
            // input method.
            return builder.InvokeNewId<XxInputPopupSurfaceV2>(eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Gets whether GetInputPopupSurface request is available.
        /// <para>since 2: Obtain an input popup surface instance that can be used to display an IME</para>
        /// </summary>
        public bool IsGetInputPopupSurfaceAvailable => Version >= 2;

        /// <summary>
        /// destroy the input method
        /// </summary>
        public void Destroy()
        {
            // Opcode 7 is the request marked IsDestructor in the descriptor. Once it is sent, no
            // further requests may be made on this object.
            using var builder = WaylandCallBuilder.Create(this, 7);
            builder.Invoke();
        }

        /// <summary>
        /// Gets whether SetAvailableActions event is available.
        /// <para>since 3: Added in version 3.</para>
        /// </summary>
        public bool IsSetAvailableActionsEventAvailable => Version >= 3;

        /// <summary>
        /// Gets whether AnnounceSupportedFeatures event is available.
        /// <para>since 3: Added in version 3.</para>
        /// </summary>
        public bool IsAnnounceSupportedFeaturesEventAvailable => Version >= 3;

        /// <summary>
        /// Gets whether AnnounceProtocolCompat event is available.
        /// <para>since 3: Added in version 3.</para>
        /// </summary>
        public bool IsAnnounceProtocolCompatEventAvailable => Version >= 3;


        /// <summary>
        /// The constructor is private, so instances come only from the descriptor factory, from
        /// Bind, or from Import.
        /// </summary>
        private XxInputMethodV1(WlProxyCreationContext context) : base(context) { }
        /// <summary>
        /// The ownsHandle flag decides whether the wrapper created from the native handle takes
        /// ownership of it.
        /// </summary>
        public static XxInputMethodV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
            => (XxInputMethodV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// The opcode of each request is its position in the AddMethod chain and the opcode of each
        /// event is its position in the AddEvent chain, counted from zero. Every
        /// WaylandCallBuilder.Create call and every DispatchEvent case in this type hard-codes
        /// those positions, so inserting, removing or reordering an entry here shifts every later
        /// opcode and must be mirrored in all of them.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create(@"xx_input_method_v1", 4)
            .AddMethod(
                WlMessageDescription.Create(@"perform_action").SinceVersion(3)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"commit_string")
                .Add(WlMessageArgumentDescription.String)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"set_preedit_string")
                .Add(WlMessageArgumentDescription.String)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"delete_surrounding_text")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"move_cursor").SinceVersion(3)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"commit")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"get_input_popup_surface").SinceVersion(2)
                .Add(WlMessageArgumentDescription.NewId(XxInputPopupSurfaceV2.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Add(WlMessageArgumentDescription.Object(XxInputPopupPositionerV1.ProxyType))
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"destroy").IsDestructor()
                .Build())
            .AddEvent(WlMessageDescription.Create(@"activate").Build())
            .AddEvent(WlMessageDescription.Create(@"deactivate").Build())
            .AddEvent(
                WlMessageDescription.Create(@"surrounding_text")
                .Add(WlMessageArgumentDescription.String)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(
                WlMessageDescription.Create(@"text_change_cause")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(
                WlMessageDescription.Create(@"content_type")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(
                WlMessageDescription.Create(@"set_available_actions").SinceVersion(3)
                .Add(WlMessageArgumentDescription.Array)
                .Build())
            .AddEvent(
                WlMessageDescription.Create(@"announce_supported_features").SinceVersion(3)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(
                WlMessageDescription.Create(@"announce_protocol_compat").SinceVersion(3)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(WlMessageDescription.Create(@"done").Build())
            .AddEvent(WlMessageDescription.Create(@"unavailable").Build())
            .AddError(0, @"surface_has_role", @"surface already has a role")
            .AddError(1, @"inactive", @"operation requires the input method to be active")
            .Build(),
            typeof(XxInputMethodV1),
            ctx => new XxInputMethodV1(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));


        /// <summary>
        /// input method
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// Notification that this seat's input method is focused on a text input
            /// <para>and that the input method should take respond to further events</para>
            /// <para>sent on this object.</para>
            /// </summary>
            protected virtual void Activate(XxInputMethodV1 eventSender) { }

            /// <summary>
            /// Notification that this seat no longer focuses on a text input that the client can interact with
            /// <para>and that the input method should no longer react to</para>
            /// <para>events sent on this input method instance.</para>
            /// </summary>
            protected virtual void Deactivate(XxInputMethodV1 eventSender) { }

            /// <summary>
            /// Updates and reports state of the text surrounding the cursor. 
            /// <para>This event is sent after the compositor gained keyboard focus on a text input</para>
            /// <para>object 'activate' event or after the input method is requested to send the state.</para>
            /// <para>When a commit_string request is received, the surrounding text</para>
            /// <para>must be assumed to be changed beyond what the 'cursor' and 'anchor'</para>
            /// <para>bounds suggest within the protocol. It is then up to the input method</para>
            /// <para>to send an updated state to the compositor if needed.</para>
            /// <para>If the input method needs the cursor information after insertion of the committed text</para>
            /// <para>it must wait for the 'surrounding_text' event from the commit string handling.</para>
            /// <para>A text input will always send this event after receiving get_state during activation.</para>
            /// <para>The 'text' argument is a string around the cursor position, with the text size as given</para>
            /// <para>by the `contentLength` field in the get_state request. E.g on get_state with contentLength</para>
            /// <para>of 10, the text may be limited to 10 characters and the cursor and anchor are set</para>
            /// <para>to a position relative to the start of that text. This simplifies offset positions when</para>
            /// <para>a text input only supports small input fields with a maximum number of characters.</para>
            /// <para>The purpose of the 'text' buffer size reservation is that the receiver of a string</para>
            /// <para>may be limited to memory size or any other kind of constrainst that does not make tranfer of</para>
            /// <para>very long strings feasible. On cursor or anchor movement outside that reservation buffer,</para>
            /// <para>a new get_state request with the new ranges centered as close as possible shall be made</para>
            /// <para>by the input method client.</para>
            /// <para>since 2: Added in version 2.</para>
            /// </summary>
            /// <param name="text">surrounding text</param>
            /// <param name="cursor">cursor in the surrounding text in bytes</param>
            /// <param name="anchor">anchor in the surrounding text in bytes</param>
            protected virtual void SurroundingText(XxInputMethodV1 eventSender, string text, uint cursor, uint anchor) { }

            /// <summary>
            /// Notification about why the surrounding text content was changed
            /// <para>For an input method when sending a commit of text and the following surrounding_text</para>
            /// <para>state update is received after the matching commit_state request, the cause is 'input_method'</para>
            /// <para>otherwise the cause is 'other'.</para>
            /// <para>This event must be sent in addition to and guaranteeing arrival before the activate event.</para>
            /// <para>since 2: Added in version 2.</para>
            /// </summary>
            protected virtual void TextChangeCause(XxInputMethodV1 eventSender, XxTextInputV3.ChangeCauseEnum cause) { }

            /// <summary>
            /// Notification about what the object should expect to receive or how to handle given text.
            /// <para>This event should be sent after enter and before done event. The first event sent by</para>
            /// <para>a text input to communicate this hint.</para>
            /// <para>since 2: Added in version 2.</para>
            /// </summary>
            protected virtual void ContentType(XxInputMethodV1 eventSender, XxTextInputV3.ContentHintEnum hint, XxTextInputV3.ContentPurposeEnum purpose) { }

            /// <summary>
            /// Sends an array of actions handled by this input method, encoded using the
            /// <para>xx_input_method_action.value enumeration type.</para>
            /// </summary>
            protected virtual void SetAvailableActions(XxInputMethodV1 eventSender, ReadOnlySpan<byte> availableActions) { }

            /// <summary>
            /// Sends a bitmask of supported features encoded using the
            /// <para>xx_input_method_supported_features.value enumeration type.</para>
            /// </summary>
            protected virtual void AnnounceSupportedFeatures(XxInputMethodV1 eventSender, XxTextInputV3.SupportedFeaturesEnum features) { }

            /// <summary>
            /// Announces the input-method protocol compatibility level supported
            /// <para>by the compositor. This is strictly informational data, the input</para>
            /// <para>method should use the exact protocol it is bound against to determine</para>
            /// <para>the protocol features supported by the compositor.</para>
            /// </summary>
            protected virtual void AnnounceProtocolCompat(XxInputMethodV1 eventSender, ProtocolCompatEnum compatLevel) { }

            /// <summary>
            /// This event finalizes the state reporting of the input method. It must be
            /// <para>sent after the text input states that have changed chronologically prior</para>
            /// <para>to this event for enter, leave and any state update events prior to this event.</para>
            /// <para>This event shall be treated as and commit the state reports just as</para>
            /// <para>text_input.done and input_method.done do at the steady state. Upon</para>
            /// <para>receipt, the state must become active and consistent for a text input</para>
            /// <para>client.</para>
            /// <para>This event must be ignored if not send with at least one preceding</para>
            /// <para>'activate' event.</para>
            /// </summary>
            protected virtual void Done(XxInputMethodV1 eventSender) { }

            /// <summary>
            /// Notification that no text input or input method can be addressed on this seat.
            /// <para>let the input method know not to expect any further active or done events and commit requests</para>
            /// <para>until the next activate request is made. he compositor must ignore any such event being received.</para>
            /// <para>since 3: Added in version 3.</para>
            /// </summary>
            protected virtual void Unavailable(XxInputMethodV1 eventSender) { }

            /// <summary>
            /// Events are dispatched by opcode alone. An opcode that matches no case is dropped
            /// silently, so an event added to the descriptor does nothing until a case is added
            /// here as well.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                case 0:
                    Activate((XxInputMethodV1)arguments.Sender);
                    break;
                case 1:
                    Deactivate((XxInputMethodV1)arguments.Sender);
                    break;
                case 2:
                    // The cursor and anchor are unsigned byte offsets into the text argument.
                    SurroundingText((XxInputMethodV1)arguments.Sender, arguments.GetString(0), arguments.GetUInt32(1), arguments.GetUInt32(2));
                    break;
                case 3:
                    // The raw value is cast to the enum without any range check, so unknown values
                    // reach the handler unchanged.
                    TextChangeCause((XxInputMethodV1)arguments.Sender, (XxTextInputV3.ChangeCauseEnum)arguments.GetUInt32(0));
                    break;
                case 4:
                    // The hint is read at index 0 and the purpose at index 1.
                    ContentType((XxInputMethodV1)arguments.Sender, (XxTextInputV3.ContentHintEnum)arguments.GetUInt32(0), (XxTextInputV3.ContentPurposeEnum)arguments.GetUInt32(1));
                    break;
                case 5:
                    // The action list arrives as a raw byte array, not as enum values. Decoding
                    // the bytes is left to the handler.
                    SetAvailableActions((XxInputMethodV1)arguments.Sender, arguments.GetArray<byte>(0));
                    break;
                case 6:
                    AnnounceSupportedFeatures((XxInputMethodV1)arguments.Sender, (XxTextInputV3.SupportedFeaturesEnum)arguments.GetUInt32(0));
                    break;
                case 7:
                    // The raw value is cast to ProtocolCompatEnum without validation.
                    AnnounceProtocolCompat((XxInputMethodV1)arguments.Sender, (ProtocolCompatEnum)arguments.GetUInt32(0));
                    break;
                case 8:
                    Done((XxInputMethodV1)arguments.Sender);
                    break;
                case 9:
                    Unavailable((XxInputMethodV1)arguments.Sender);
                    break;
                }
            }

            /// <summary>
            /// Construct a new <see cref="Listener"/> instance.
            /// </summary>
            protected Listener() : base() { }

            /// <summary>
            /// Event listener that forwards events to delegates.
            /// </summary>
            public sealed class Relay : Listener
            {
                /// <summary>
                /// Notification that this seat's input method is focused on a text input
                /// <para>and that the input method should take respond to further events</para>
                /// <para>sent on this object.</para>
                /// </summary>
                public ActivateDelegate? OnActivate { get; init; }
                /// <summary>
                /// Each Relay override does nothing when its delegate is null, so leaving a handler
                /// unset simply ignores that event.
                /// </summary>
                protected override void Activate(XxInputMethodV1 eventSender)
                    => OnActivate?.Invoke(eventSender);

                /// <summary>
                /// Notification that this seat no longer focuses on a text input that the client can interact with
                /// <para>and that the input method should no longer react to</para>
                /// <para>events sent on this input method instance.</para>
                /// </summary>
                public DeactivateDelegate? OnDeactivate { get; init; }
                protected override void Deactivate(XxInputMethodV1 eventSender)
                    => OnDeactivate?.Invoke(eventSender);

                /// <summary>
                /// Updates and reports state of the text surrounding the cursor. 
                /// <para>This event is sent after the compositor gained keyboard focus on a text input</para>
                /// <para>object 'activate' event or after the input method is requested to send the state.</para>
                /// <para>When a commit_string request is received, the surrounding text</para>
                /// <para>must be assumed to be changed beyond what the 'cursor' and 'anchor'</para>
                /// <para>bounds suggest within the protocol. It is then up to the input method</para>
                /// <para>to send an updated state to the compositor if needed.</para>
                /// <para>If the input method needs the cursor information after insertion of the committed text</para>
                /// <para>it must wait for the 'surrounding_text' event from the commit string handling.</para>
                /// <para>A text input will always send this event after receiving get_state during activation.</para>
                /// <para>The 'text' argument is a string around the cursor position, with the text size as given</para>
                /// <para>by the `contentLength` field in the get_state request. E.g on get_state with contentLength</para>
                /// <para>of 10, the text may be limited to 10 characters and the cursor and anchor are set</para>
                /// <para>to a position relative to the start of that text. This simplifies offset positions when</para>
                /// <para>a text input only supports small input fields with a maximum number of characters.</para>
                /// <para>The purpose of the 'text' buffer size reservation is that the receiver of a string</para>
                /// <para>may be limited to memory size or any other kind of constrainst that does not make tranfer of</para>
                /// <para>very long strings feasible. On cursor or anchor movement outside that reservation buffer,</para>
                /// <para>a new get_state request with the new ranges centered as close as possible shall be made</para>
                /// <para>by the input method client.</para>
                /// <para>since 2: Added in version 2.</para>
                /// </summary>
                public SurroundingTextDelegate? OnSurroundingText { get; init; }
                /// <summary>
                /// The arguments are forwarded to the delegate unchanged.
                /// </summary>
                protected override void SurroundingText(XxInputMethodV1 eventSender, string text, uint cursor, uint anchor)
                    => OnSurroundingText?.Invoke(eventSender, text, cursor, anchor);

                /// <summary>
                /// Notification about why the surrounding text content was changed
                /// <para>For an input method when sending a commit of text and the following surrounding_text</para>
                /// <para>state update is received after the matching commit_state request, the cause is 'input_method'</para>
                /// <para>otherwise the cause is 'other'.</para>
                /// <para>This event must be sent in addition to and guaranteeing arrival before the activate event.</para>
                /// <para>since 2: Added in version 2.</para>
                /// </summary>
                public TextChangeCauseDelegate? OnTextChangeCause { get; init; }
                protected override void TextChangeCause(XxInputMethodV1 eventSender, XxTextInputV3.ChangeCauseEnum cause)
                    => OnTextChangeCause?.Invoke(eventSender, cause);

                /// <summary>
                /// Notification about what the object should expect to receive or how to handle given text.
                /// <para>This event should be sent after enter and before done event. The first event sent by</para>
                /// <para>a text input to communicate this hint.</para>
                /// <para>since 2: Added in version 2.</para>
                /// </summary>
                public ContentTypeDelegate? OnContentType { get; init; }
                protected override void ContentType(XxInputMethodV1 eventSender, XxTextInputV3.ContentHintEnum hint, XxTextInputV3.ContentPurposeEnum purpose)
                    => OnContentType?.Invoke(eventSender, hint, purpose);

                /// <summary>
                /// Sends an array of actions handled by this input method, encoded using the
                /// <para>xx_input_method_action.value enumeration type.</para>
                /// </summary>
                public SetAvailableActionsDelegate? OnSetAvailableActions { get; init; }
                /// <summary>
                /// The span is forwarded without copying, so a delegate must copy it if the data is
                /// kept beyond the call.
                /// </summary>
                protected override void SetAvailableActions(XxInputMethodV1 eventSender, ReadOnlySpan<byte> availableActions)
                    => OnSetAvailableActions?.Invoke(eventSender, availableActions);

                /// <summary>
                /// Sends a bitmask of supported features encoded using the
                /// <para>xx_input_method_supported_features.value enumeration type.</para>
                /// </summary>
                public AnnounceSupportedFeaturesDelegate? OnAnnounceSupportedFeatures { get; init; }
                protected override void AnnounceSupportedFeatures(XxInputMethodV1 eventSender, XxTextInputV3.SupportedFeaturesEnum features)
                    => OnAnnounceSupportedFeatures?.Invoke(eventSender, features);

                /// <summary>
                /// Announces the input-method protocol compatibility level supported
                /// <para>by the compositor. This is strictly informational data, the input</para>
                /// <para>method should use the exact protocol it is bound against to determine</para>
                /// <para>the protocol features supported by the compositor.</para>
                /// </summary>
                public AnnounceProtocolCompatDelegate? OnAnnounceProtocolCompat { get; init; }
                protected override void AnnounceProtocolCompat(XxInputMethodV1 eventSender, ProtocolCompatEnum compatLevel)
                    => OnAnnounceProtocolCompat?.Invoke(eventSender, compatLevel);

                /// <summary>
                /// This event finalizes the state reporting of the input method. It must be
                /// <para>sent after the text input states that have changed chronologically prior</para>
                /// <para>to this event for enter, leave and any state update events prior to this event.</para>
                /// <para>This event shall be treated as and commit the state reports just as</para>
                /// <para>text_input.done and input_method.done do at the steady state. Upon</para>
                /// <para>receipt, the state must become active and consistent for a text input</para>
                /// <para>client.</para>
                /// <para>This event must be ignored if not send with at least one preceding</para>
                /// <para>'activate' event.</para>
                /// </summary>
                public DoneDelegate? OnDone { get; init; }
                protected override void Done(XxInputMethodV1 eventSender)
                    => OnDone?.Invoke(eventSender);

                /// <summary>
                /// Notification that no text input or input method can be addressed on this seat.
                /// <para>let the input method know not to expect any further active or done events and commit requests</para>
                /// <para>until the next activate request is made. he compositor must ignore any such event being received.</para>
                /// <para>since 3: Added in version 3.</para>
                /// </summary>
                public UnavailableDelegate? OnUnavailable { get; init; }
                protected override void Unavailable(XxInputMethodV1 eventSender)
                    => OnUnavailable?.Invoke(eventSender);

                /// <summary>
                /// The signatures of these delegates must match the protected overrides above,
                /// because each override forwards its arguments one to one.
                /// </summary>
                public delegate void ActivateDelegate(XxInputMethodV1 eventSender);
                public delegate void DeactivateDelegate(XxInputMethodV1 eventSender);
                public delegate void SurroundingTextDelegate(XxInputMethodV1 eventSender, string text, uint cursor, uint anchor);
                public delegate void TextChangeCauseDelegate(XxInputMethodV1 eventSender, XxTextInputV3.ChangeCauseEnum cause);
                public delegate void ContentTypeDelegate(XxInputMethodV1 eventSender, XxTextInputV3.ContentHintEnum hint, XxTextInputV3.ContentPurposeEnum purpose);
                public delegate void SetAvailableActionsDelegate(XxInputMethodV1 eventSender, ReadOnlySpan<byte> availableActions);
                public delegate void AnnounceSupportedFeaturesDelegate(XxInputMethodV1 eventSender, XxTextInputV3.SupportedFeaturesEnum features);
                public delegate void AnnounceProtocolCompatDelegate(XxInputMethodV1 eventSender, ProtocolCompatEnum compatLevel);
                public delegate void DoneDelegate(XxInputMethodV1 eventSender);
                public delegate void UnavailableDelegate(XxInputMethodV1 eventSender);
            }
        }
        #endregion

        #region Server
        /// <summary>
        /// input method
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// The server resource reuses the descriptor of the client proxy, so both sides agree
            /// on opcodes and argument types.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => XxInputMethodV1.ProxyType;

            /// <summary>
            /// The constructor is internal so that resources are created only through the
            /// descriptor factory.
            /// </summary>
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <summary>
            /// Raise a protocol error event on this <see cref="Server"/> instance.
            /// </summary>
            public void PostError(ErrorEnum code, string? message = null)
                => base.PostError((uint)code, message);

            /// <summary>
            /// Notification that this seat's input method is focused on a text input
            /// <para>and that the input method should take respond to further events</para>
            /// <para>sent on this object.</para>
            /// </summary>
            public void Activate()
            {
                // Opcode 0 is the activate event.
                using var builder = WaylandCallBuilder.Create(this, 0);
                builder.Invoke();
            }

            /// <summary>
            /// Notification that this seat no longer focuses on a text input that the client can interact with
            /// <para>and that the input method should no longer react to</para>
            /// <para>events sent on this input method instance.</para>
            /// </summary>
            public void Deactivate()
            {
                // Opcode 1 is the deactivate event.
                using var builder = WaylandCallBuilder.Create(this, 1);
                builder.Invoke();
            }

            /// <summary>
            /// Updates and reports state of the text surrounding the cursor. 
            /// <para>This event is sent after the compositor gained keyboard focus on a text input</para>
            /// <para>object 'activate' event or after the input method is requested to send the state.</para>
            /// <para>When a commit_string request is received, the surrounding text</para>
            /// <para>must be assumed to be changed beyond what the 'cursor' and 'anchor'</para>
            /// <para>bounds suggest within the protocol. It is then up to the input method</para>
            /// <para>to send an updated state to the compositor if needed.</para>
            /// <para>If the input method needs the cursor information after insertion of the committed text</para>
            /// <para>it must wait for the 'surrounding_text' event from the commit string handling.</para>
            /// <para>A text input will always send this event after receiving get_state during activation.</para>
            /// <para>The 'text' argument is a string around the cursor position, with the text size as given</para>
            /// <para>by the `contentLength` field in the get_state request. E.g on get_state with contentLength</para>
            /// <para>of 10, the text may be limited to 10 characters and the cursor and anchor are set</para>
            /// <para>to a position relative to the start of that text. This simplifies offset positions when</para>
            /// <para>a text input only supports small input fields with a maximum number of characters.</para>
            /// <para>The purpose of the 'text' buffer size reservation is that the receiver of a string</para>
            /// <para>may be limited to memory size or any other kind of constrainst that does not make tranfer of</para>
            /// <para>very long strings feasible. On cursor or anchor movement outside that reservation buffer,</para>
            /// <para>a new get_state request with the new ranges centered as close as possible shall be made</para>
            /// <para>by the input method client.</para>
            /// <para>since 2: Added in version 2.</para>
            /// </summary>
            /// <param name="text">surrounding text</param>
            /// <param name="cursor">cursor in the surrounding text in bytes</param>
            /// <param name="anchor">anchor in the surrounding text in bytes</param>
            public void SurroundingText(string text, uint cursor, uint anchor)
            {
                // Opcode 2 is surrounding_text. The cursor and anchor are byte offsets into the
                // text and are written after it.
                using var builder = WaylandCallBuilder.Create(this, 2);
                builder.Arg(text);
                builder.Arg(cursor);
                builder.Arg(anchor);
                builder.Invoke();
            }

            /// <summary>
            /// Notification about why the surrounding text content was changed
            /// <para>For an input method when sending a commit of text and the following surrounding_text</para>
            /// <para>state update is received after the matching commit_state request, the cause is 'input_method'</para>
            /// <para>otherwise the cause is 'other'.</para>
            /// <para>This event must be sent in addition to and guaranteeing arrival before the activate event.</para>
            /// <para>since 2: Added in version 2.</para>
            /// </summary>
            public void TextChangeCause(XxTextInputV3.ChangeCauseEnum cause)
            {
                // The change cause is sent as its raw unsigned value. Any value outside the enum
                // is still transmitted.
                using var builder = WaylandCallBuilder.Create(this, 3);
                builder.Arg((uint)cause);
                builder.Invoke();
            }

            /// <summary>
            /// Notification about what the object should expect to receive or how to handle given text.
            /// <para>This event should be sent after enter and before done event. The first event sent by</para>
            /// <para>a text input to communicate this hint.</para>
            /// <para>since 2: Added in version 2.</para>
            /// </summary>
            public void ContentType(XxTextInputV3.ContentHintEnum hint, XxTextInputV3.ContentPurposeEnum purpose)
            {
                // The hint is written before the purpose, which matches the argument order of the
                // content_type event.
                using var builder = WaylandCallBuilder.Create(this, 4);
                builder.Arg((uint)hint);
                builder.Arg((uint)purpose);
                builder.Invoke();
            }

            /// <summary>
            /// Sends an array of actions handled by this input method, encoded using the
            /// <para>xx_input_method_action.value enumeration type.</para>
            /// </summary>
            public void SetAvailableActions(ReadOnlySpan<byte> availableActions)
            {
                // The byte span is copied into the message as an array argument. An empty span
                // sends an empty array.
                using var builder = WaylandCallBuilder.Create(this, 5);
                builder.Arg(availableActions);
                builder.Invoke();
            }

            /// <summary>
            /// Sends a bitmask of supported features encoded using the
            /// <para>xx_input_method_supported_features.value enumeration type.</para>
            /// </summary>
            public void AnnounceSupportedFeatures(XxTextInputV3.SupportedFeaturesEnum features)
            {
                // The features bitmask is sent as a plain unsigned integer.
                using var builder = WaylandCallBuilder.Create(this, 6);
                builder.Arg((uint)features);
                builder.Invoke();
            }

            /// <summary>
            /// Announces the input-method protocol compatibility level supported
            /// <para>by the compositor. This is strictly informational data, the input</para>
            /// <para>method should use the exact protocol it is bound against to determine</para>
            /// <para>the protocol features supported by the compositor.</para>
            /// </summary>
            public void AnnounceProtocolCompat(ProtocolCompatEnum compatLevel)
            {
                // The compat level is cast to uint. ProtocolCompatEnum defines values 0 and 1.
                using var builder = WaylandCallBuilder.Create(this, 7);
                builder.Arg((uint)compatLevel);
                builder.Invoke();
            }

            /// <summary>
            /// This event finalizes the state reporting of the input method. It must be
            /// <para>sent after the text input states that have changed chronologically prior</para>
            /// <para>to this event for enter, leave and any state update events prior to this event.</para>
            /// <para>This event shall be treated as and commit the state reports just as</para>
            /// <para>text_input.done and input_method.done do at the steady state. Upon</para>
            /// <para>receipt, the state must become active and consistent for a text input</para>
            /// <para>client.</para>
            /// <para>This event must be ignored if not send with at least one preceding</para>
            /// <para>'activate' event.</para>
            /// </summary>
            public void Done()
            {
                // Opcode 8 is done.
                using var builder = WaylandCallBuilder.Create(this, 8);
                builder.Invoke();
            }

            /// <summary>
            /// Notification that no text input or input method can be addressed on this seat.
            /// <para>let the input method know not to expect any further active or done events and commit requests</para>
            /// <para>until the next activate request is made. he compositor must ignore any such event being received.</para>
            /// <para>since 3: Added in version 3.</para>
            /// </summary>
            public void Unavailable()
            {
                // Opcode 9 is unavailable, which is the last event in the descriptor.
                using var builder = WaylandCallBuilder.Create(this, 9);
                builder.Invoke();
            }
        }

        /// <summary>
        /// input method
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Performs the same action as triggered by a keybinding would.
            /// <para>since 3: Added in version 3.</para>
            /// </summary>
            protected abstract void PerformAction(Server resource, XxTextInputV3.ActionEnum action);

            /// <summary>
            /// Send a string to the client which should insert this string at the cursor position. 
            /// <para>Either replacing existing selection or placed at the current cursor without moving the cursor.</para>
            /// </summary>
            protected abstract void CommitString(Server resource, string text);

            /// <summary>
            /// Send a preedit string to the client where the cursor indicates the insertion point
            /// <para>or even an area within the text which shall be underlined or otherwise highlighted, for example to visualize to-be-composed Kanji glyphs.</para>
            /// </summary>
            protected abstract void SetPreeditString(Server resource, string text, int cursorBegin, int cursorEnd);

            /// <summary>
            /// Send the currently selected range of text in UTF-8 encoding to be deleted around the current cursor position.
            /// </summary>
            protected abstract void DeleteSurroundingText(Server resource, uint beforeLength, uint afterLength);

            /// <summary>
            /// Send the currently selected range of text in UTF-8 encoding to be deleted around the current cursor position.
            /// <para>since 3: Added in version 3.</para>
            /// </summary>
            protected abstract void MoveCursor(Server resource, int cursor, int anchor);

            /// <summary>
            /// apply the changes sent by commit_string, preedit_string and delete_surrounding_text.
            /// </summary>
            protected abstract void Commit(Server resource, uint serial);

            /// <summary>
            /// Obtain an input popup surface instance that can be used to display an IME
            /// <para>since 2: Added in version 2.</para>
            /// </summary>
            protected abstract void GetInputPopupSurface(Server resource, NewId<XxInputPopupSurfaceV2.Server, XxInputPopupSurfaceV2.ServerListener> id, NWayland.Protocols.Wayland.WlSurface.Server surface, XxInputPopupPositionerV1.Server positioner);

            /// <summary>
            /// destroy the input method
            /// </summary>
            protected abstract void Destroy(Server resource);

            /// <summary>
            /// Requests arriving at the server are matched by opcode in the same order as the
            /// AddMethod chain. An unmatched opcode falls through with no handler called.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                case 0:
                    // The action value is cast without validation.
                    PerformAction((Server)arguments.Sender, (XxTextInputV3.ActionEnum)arguments.GetUInt32(0));
                    break;
                case 1:
                    CommitString((Server)arguments.Sender, arguments.GetString(0));
                    break;
                case 2:
                    // The preedit offsets are read as signed values, matching the descriptor.
                    SetPreeditString((Server)arguments.Sender, arguments.GetString(0), arguments.GetInt32(1), arguments.GetInt32(2));
                    break;
                case 3:
                    // The before and after lengths are read in that order.
                    DeleteSurroundingText((Server)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
                    break;
                case 4:
                    // The cursor and anchor are read as signed values.
                    MoveCursor((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                    break;
                case 5:
                    // The commit serial is passed to the handler unchanged.
                    Commit((Server)arguments.Sender, arguments.GetUInt32(0));
                    break;
                case 6:
                    // The new_id comes first and sits at argument 0, followed by the surface at 1
                    // and the positioner at 2. This mirrors the order used by the client in
                    // GetInputPopupSurface.
                    GetInputPopupSurface((Server)arguments.Sender, arguments.GetServerNewId<XxInputPopupSurfaceV2.Server, XxInputPopupSurfaceV2.ServerListener>(0), arguments.GetServerResource<NWayland.Protocols.Wayland.WlSurface.Server>(1), arguments.GetServerResource<XxInputPopupPositionerV1.Server>(2));
                    break;
                case 7:
                    // A handler for this destructor request is expected to release the resource.
                    Destroy((Server)arguments.Sender);
                    break;
                }
            }

            /// <summary>
            /// Construct an new <see cref="ServerListener"/> instance.
            /// </summary>
            protected ServerListener() : base() { }


        }
        #endregion

        #region Enums
        /// <summary>
        /// error values
        /// </summary>
        public enum ErrorEnum : int
        {
            /// <summary>
            /// given wl_surface has another role
            /// </summary>
            SurfaceHasRole = 0,

            /// <summary>
            /// a request was sent but requires the input method to be active
            /// <para>since 3: Added in version 3.</para>
            /// </summary>
            Inactive = 1,

        }


        /// <summary>
        /// input method compat version for context
        /// <para>since 3: Added in version 3.</para>
        /// <para>Version announced by the server when the text input and input methods are not compatible but the compositor maintains support for legacy implementations separately.</para>
        /// </summary>
        public enum ProtocolCompatEnum : int
        {
            /// <summary>
            /// Pure text-input-v3 compatibility, the client should not expect any missing functionality.
            /// </summary>
            TextInputV3 = 0,

            /// <summary>
            /// text_input_v3 with xx_text_input_unstable_v3 extensions,
            /// <para>the compositor maintains existing behaviours and supported extensions</para>
            /// <para>over this interface. Where features or optimizations in the clients are absent,</para>
            /// <para>it is recommended to use the xx_text_input_unstable_v3 without the input method.</para>
            /// </summary>
            XxTextInput = 1,

        }


        #endregion
    }

    #region Proxy
    /// <summary>
    /// interface for implementing keyboards
    /// <para>An input popup surface is having the wl_surface role and is mapped and stacked</para>
    /// <para>relative to the text input cursor or in a specified other place by the client.</para>
    /// <para>The n input popup surface is available to all input method clients and applications.</para>
    /// <para>While normal subsurfaces allow pixel perfect placement in relation to a wl_surface and</para>
    /// <para>explicit z-order relative to wl_surfaces within a tree of sub-surfaces, the IME may</para>
    /// <para>have a variable amount of surfaces and is thus wrapped as a separate object type.</para>
    /// </summary>
    public sealed class XxInputPopupSurfaceV2 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds this type of proxy from <paramref name="registry"/> with specific version.
        /// </summary>
        public static XxInputPopupSurfaceV2 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
            => registry.Bind<XxInputPopupSurfaceV2>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// since 3: Added in version 3.
        /// <para>Commit the state reported by the latest start_configure event. This is</para>
        /// <para>mandatory before attaching new content to the surface after an</para>
        /// <para>initial configure sequence.</para>
        /// </summary>
        public void AckConfigure(uint serial)
        {
            // The serial sent here has to be one issued by a start_configure event. A serial that
            // was already acknowledged, or never issued, matches the invalid_serial error that a
            // server can post.
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.Arg(serial);
            builder.Invoke();
        }

        /// <summary>
        /// since 3: Added in version 3.
        /// <para>Move the surface to a new position as computed by the new positioner</para>
        /// <para>with a configure event being sent with the token given to let the client</para>
        /// <para>know when it has been moved to the new position.</para>
        /// </summary>
        public void Reposition(XxInputPopupPositionerV1 positioner, uint token)
        {
            // The positioner is written before the token, which matches the reposition argument
            // order. The same token comes back in the repositioned event.
            using var builder = WaylandCallBuilder.Create(this, 1);
            builder.Arg(positioner);
            builder.Arg(token);
            builder.Invoke();
        }

        /// <summary>
        /// since 3: Added in version 3.
        /// <para>Delete this input popup surface. This also destroys the associated wl_surface.</para>
        /// </summary>
        public void Destroy()
        {
            // Opcode 2 is the destructor request of the popup surface.
            using var builder = WaylandCallBuilder.Create(this, 2);
            builder.Invoke();
        }


        /// <summary>
        /// Instances come only through the descriptor factory, Bind or Import.
        /// </summary>
        private XxInputPopupSurfaceV2(WlProxyCreationContext context) : base(context) { }
        /// <summary>
        /// Import wraps an existing native handle as a popup surface proxy. The ownsHandle flag
        /// controls ownership of that handle.
        /// </summary>
        public static XxInputPopupSurfaceV2 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
            => (XxInputPopupSurfaceV2)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// As with the input method descriptor, the positions in the AddMethod and AddEvent chains
        /// are the opcodes used by AckConfigure (0), Reposition (1), Destroy (2), StartConfigure
        /// (0) and Repositioned (1). Reordering any entry breaks the calls and dispatch below that
        /// hard-code them.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create(@"xx_input_popup_surface_v2", 1)
            .AddMethod(
                WlMessageDescription.Create(@"ack_configure")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"reposition")
                .Add(WlMessageArgumentDescription.Object(XxInputPopupPositionerV1.ProxyType))
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(
                WlMessageDescription.Create(@"destroy").IsDestructor()
                .Build())
            .AddEvent(
                WlMessageDescription.Create(@"start_configure")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.Int32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(
                WlMessageDescription.Create(@"repositioned")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddError(0, @"invalid_serial", @"received acknowledgement for a serial which has already been acknowledged or has never been issued")
            .Build(),
            typeof(XxInputPopupSurfaceV2),
            ctx => new XxInputPopupSurfaceV2(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));


        /// <summary>
        /// interface for implementing keyboards
        /// <para>An input popup surface is having the wl_surface role and is mapped and stacked</para>
        /// <para>relative to the text input cursor or in a specified other place by the client.</para>
        /// <para>The n input popup surface is available to all input method clients and applications.</para>
        /// <para>While normal subsurfaces allow pixel perfect placement in relation to a wl_surface and</para>
        /// <para>explicit z-order relative to wl_surfaces within a tree of sub-surfaces, the IME may</para>
        /// <para>have a variable amount of surfaces and is thus wrapped as a separate object type.</para>
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// since 3: Added in version 3.
            /// <para>Configure this periphery to accomodate itself in an reactive manner. On receival</para>
            /// <para>of this event, the client will start configruation procedures and give initial</para>
            /// <para>dimensions of itself.</para>
            /// <para>The previous state active of the surface color buffer must continously persist.</para>
            /// <para>The initial configure event is giving the initial state of the window before</para>
            /// <para>the first buffer commit happens.</para>
            /// <para>This event must only be emitted after a ACK received in repsone to a prior configure.</para>
            /// <para>The compositor should behave by to fallback on drawing its default background to not disrupt</para>
            /// <para>the user experience unnessecarily if no acknowledgement happens quickly. Using the buffer state</para>
            /// <para>as a future optimization hint can be considered.</para>
            /// </summary>
            protected virtual void StartConfigure(XxInputPopupSurfaceV2 eventSender, uint width, uint height, int anchorX, int anchorY, uint anchorWidth, uint anchorHeight, uint serial) { }

            /// <summary>
            /// since 3: Added in version 3.
            /// <para>Notify the client that it has been repositioned at the received token.</para>
            /// </summary>
            protected virtual void Repositioned(XxInputPopupSurfaceV2 eventSender, uint token) { }

            /// <summary>
            /// Events are dispatched using the popup surface AddEvent order. An opcode with no case
            /// is dropped silently.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                case 0:
                    // The argument indices 0 to 6 follow the start_configure layout in the
                    // descriptor. Indices 2 and 3 are read as Int32 because the anchor position
                    // may be negative.
                    StartConfigure((XxInputPopupSurfaceV2)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetInt32(2), arguments.GetInt32(3), arguments.GetUInt32(4), arguments.GetUInt32(5), arguments.GetUInt32(6));
                    break;
                case 1:
                    Repositioned((XxInputPopupSurfaceV2)arguments.Sender, arguments.GetUInt32(0));
                    break;
                }
            }

            /// <summary>
            /// Construct a new <see cref="Listener"/> instance.
            /// </summary>
            protected Listener() : base() { }

            /// <summary>
            /// Event listener that forwards events to delegates.
            /// </summary>
            public sealed class Relay : Listener
            {
                /// <summary>
                /// since 3: Added in version 3.
                /// <para>Configure this periphery to accomodate itself in an reactive manner. On receival</para>
                /// <para>of this event, the client will start configruation procedures and give initial</para>
                /// <para>dimensions of itself.</para>
                /// <para>The previous state active of the surface color buffer must continously persist.</para>
                /// <para>The initial configure event is giving the initial state of the window before</para>
                /// <para>the first buffer commit happens.</para>
                /// <para>This event must only be emitted after a ACK received in repsone to a prior configure.</para>
                /// <para>The compositor should behave by to fallback on drawing its default background to not disrupt</para>
                /// <para>the user experience unnessecarily if no acknowledgement happens quickly. Using the buffer state</para>
                /// <para>as a future optimization hint can be considered.</para>
                /// </summary>
                public StartConfigureDelegate? OnStartConfigure { get; init; }
                /// <summary>
                /// All seven configure values are forwarded in descriptor order.
                /// </summary>
                protected override void StartConfigure(XxInputPopupSurfaceV2 eventSender, uint width, uint height, int anchorX, int anchorY, uint anchorWidth, uint anchorHeight, uint serial)
                    => OnStartConfigure?.Invoke(eventSender, width, height, anchorX, anchorY, anchorWidth, anchorHeight, serial);

                /// <summary>
                /// since 3: Added in version 3.
                /// <para>Notify the client that it has been repositioned at the received token.</para>
                /// </summary>
                public RepositionedDelegate? OnRepositioned { get; init; }
                /// <summary>
                /// The token is forwarded unchanged.
                /// </summary>
                protected override void Repositioned(XxInputPopupSurfaceV2 eventSender, uint token)
                    => OnRepositioned?.Invoke(eventSender, token);

                /// <summary>
                /// The argument order of this delegate is the start_configure argument order.
                /// </summary>
                public delegate void StartConfigureDelegate(XxInputPopupSurfaceV2 eventSender, uint width, uint height, int anchorX, int anchorY, uint anchorWidth, uint anchorHeight, uint serial);
                public delegate void RepositionedDelegate(XxInputPopupSurfaceV2 eventSender, uint token);
            }
        }
        #endregion

        #region Server
        /// <summary>
        /// interface for implementing keyboards
        /// <para>An input popup surface is having the wl_surface role and is mapped and stacked</para>
        /// <para>relative to the text input cursor or in a specified other place by the client.</para>
        /// <para>The n input popup surface is available to all input method clients and applications.</para>
        /// <para>While normal subsurfaces allow pixel perfect placement in relation to a wl_surface and</para>
        /// <para>explicit z-order relative to wl_surfaces within a tree of sub-surfaces, the IME may</para>
        /// <para>have a variable amount of surfaces and is thus wrapped as a separate object type.</para>
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// The server resource shares this descriptor with the client proxy.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => XxInputPopupSurfaceV2.ProxyType;

            /// <summary>
            /// Server resources are created only by the descriptor factory.
            /// </summary>
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <summary>
            /// Raise a protocol error event on this <see cref="Server"/> instance.
            /// </summary>
            public void PostError(ErrorEnum code, string? message = null)
                => base.PostError((uint)code, message);

            /// <summary>
            /// since 3: Added in version 3.
            /// <para>Configure this periphery to accomodate itself in an reactive manner. On receival</para>
            /// <para>of this event, the client will start configruation procedures and give initial</para>
            /// <para>dimensions of itself.</para>
            /// <para>The previous state active of the surface color buffer must continously persist.</para>
            /// <para>The initial configure event is giving the initial state of the window before</para>
            /// <para>the first buffer commit happens.</para>
            /// <para>This event must only be emitted after a ACK received in repsone to a prior configure.</para>
            /// <para>The compositor should behave by to fallback on drawing its default background to not disrupt</para>
            /// <para>the user experience unnessecarily if no acknowledgement happens quickly. Using the buffer state</para>
            /// <para>as a future optimization hint can be considered.</para>
            /// </summary>
            public void StartConfigure(uint width, uint height, int anchorX, int anchorY, uint anchorWidth, uint anchorHeight, uint serial)
            {
                // The arguments are written in descriptor order, with the serial always last.
                using var builder = WaylandCallBuilder.Create(this, 0);
                builder.Arg(width);
                builder.Arg(height);
                builder.Arg(anchorX);
                builder.Arg(anchorY);
                builder.Arg(anchorWidth);
                builder.Arg(anchorHeight);
                builder.Arg(serial);
                builder.Invoke();
            }

            /// <summary>
            /// since 3: Added in version 3.
            /// <para>Notify the client that it has been repositioned at the received token.</para>
            /// </summary>
            public void Repositioned(uint token)
            {
                // The token echoes the value passed to reposition.
                using var builder = WaylandCallBuilder.Create(this, 1);
                builder.Arg(token);
                builder.Invoke();
            }
        }

        /// <summary>
        /// interface for implementing keyboards
        /// <para>An input popup surface is having the wl_surface role and is mapped and stacked</para>
        /// <para>relative to the text input cursor or in a specified other place by the client.</para>
        /// <para>The n input popup surface is available to all input method clients and applications.</para>
        /// <para>While normal subsurfaces allow pixel perfect placement in relation to a wl_surface and</para>
        /// <para>explicit z-order relative to wl_surfaces within a tree of sub-surfaces, the IME may</para>
        /// <para>have a variable amount of surfaces and is thus wrapped as a separate object type.</para>
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// since 3: Added in version 3.
            /// <para>Commit the state reported by the latest start_configure event. This is</para>
            /// <para>mandatory before attaching new content to the surface after an</para>
            /// <para>initial configure sequence.</para>
            /// </summary>
            protected abstract void AckConfigure(Server resource, uint serial);

            /// <summary>
            /// since 3: Added in version 3.
            /// <para>Move the surface to a new position as computed by the new positioner</para>
            /// <para>with a configure event being sent with the token given to let the client</para>
            /// <para>know when it has been moved to the new position.</para>
            /// </summary>
            protected abstract void Reposition(Server resource, XxInputPopupPositionerV1.Server positioner, uint token);

            /// <summary>
            /// since 3: Added in version 3.
            /// <para>Delete this input popup surface. This also destroys the associated wl_surface.</para>
            /// </summary>
            protected abstract void Destroy(Server resource);

            /// <summary>
            /// Requests are matched by opcode using the popup surface AddMethod order. Any other
            /// opcode is ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                case 0:
                    // The handler receives the serial as sent and must itself check that it was
                    // issued.
                    AckConfigure((Server)arguments.Sender, arguments.GetUInt32(0));
                    break;
                case 1:
                    // The positioner resource is at index 0 and the token at index 1.
                    Reposition((Server)arguments.Sender, arguments.GetServerResource<XxInputPopupPositionerV1.Server>(0), arguments.GetUInt32(1));
                    break;
                case 2:
                    Destroy((Server)arguments.Sender);
                    break;
                }
            }

            /// <summary>
            /// Construct an new <see cref="ServerListener"/> instance.
            /// </summary>
            protected ServerListener() : base() { }


        }
        #endregion

        #region Enums
        /// <summary>
        /// error values
        /// </summary>
        public enum ErrorEnum : int
        {
            /// <summary>
            /// client responded to a configure event with an invalid serial
            /// </summary>
            InvalidSerial = 0,

        }


        #endregion
    }

}
