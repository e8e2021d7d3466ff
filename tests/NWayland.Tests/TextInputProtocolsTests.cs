/*
 * Checks, over a real client-server socket in one process, that the generated bindings for five
 * text-input and input-method protocols carry requests and events with their values intact. Each
 * test registers a wl_seat global where needed, plus one protocol global whose factory returns a
 * handler instance the test holds, so server listeners write received arguments into that
 * instance's fields. The client binds, sends requests and calls Roundtrip, and only then are the
 * server-side fields asserted. The test then sends events from the captured server resources,
 * roundtrips again, and checks the values caught by client Relay delegates. Non-ASCII strings,
 * nulls, negative integers, flag combinations and byte arrays probe the marshalling edge cases.
 */
using System;
using NWayland.Interop;
using NWayland.Protocols.InputMethodExperimentalV2;
using NWayland.Protocols.InputMethodUnstableV1;
using NWayland.Protocols.TextInputUnstableV1;
using NWayland.Protocols.TextInputUnstableV3;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XxTextInputUnstableV3;
using NWayland.Server;
using Xunit;

namespace NWayland.Tests
{
    /// <summary>
    /// One loopback test per text-input / input-method folder: requests (one creating an object)
    /// reach the ServerListener with their values, and events reach the client Listener.
    /// </summary>
    public class TextInputProtocolsTests
    {
        /// <summary>
        /// Byte array payload reused in both directions. Assert.Equal compares arrays element by
        /// element, so a copy received on either side passes as long as every byte matches.
        /// </summary>
        static readonly byte[] Bytes = { 1, 0, 255, 7 };

        /// <summary>A wl_seat global whose requests are ignored; the tests pass the seat as an object argument.</summary>
        sealed class SeatHandler : WlSeat.ServerListener
        {
            protected override void GetPointer(WlSeat.Server resource, NewId<WlPointer.Server, WlPointer.ServerListener> id) { }
            protected override void GetKeyboard(WlSeat.Server resource, NewId<WlKeyboard.Server, WlKeyboard.ServerListener> id) { }
            protected override void GetTouch(WlSeat.Server resource, NewId<WlTouch.Server, WlTouch.ServerListener> id) { }
            protected override void Release(WlSeat.Server resource) { }
        }

        /// <summary>
        /// Registers wl_seat at version 1, and the factory ignores its argument and returns a new
        /// SeatHandler on each call. Tests bind the seat at version 1 only to get a seat object to
        /// pass as a request argument.
        /// </summary>
        static void AddSeat(WlServer server) => server.AddGlobal<WlSeat.Server>(1, _ => new SeatHandler());

        // ---- XxTextInputUnstableV3 ----

        sealed class XxManager : XxTextInputManagerV3.ServerListener
        {
            /// <summary>
            /// These fields stay null until the matching request is dispatched. The null-forgiving
            /// reads in the test then throw if a request never arrived, so a lost message fails
            /// loudly.
            /// </summary>
            public WlSeat.Server? Seat;
            public XxTextInputV3.Server? Input;
            public (string? Text, int Cursor, int Anchor)? Surrounding;
            public (XxTextInputV3.ContentHintEnum, XxTextInputV3.ContentPurposeEnum)? Content;
            public byte[]? Actions;

            protected override void Destroy(XxTextInputManagerV3.Server resource) { }
            /// <summary>
            /// Runs when the client's GetTextInput reaches the server. The new id is taken with an
            /// XxInput listener bound back to this manager, so later requests on that text input
            /// land in these same fields.
            /// </summary>
            protected override void GetTextInput(XxTextInputManagerV3.Server resource, NewId<XxTextInputV3.Server, XxTextInputV3.ServerListener> id, WlSeat.Server seat)
                => (Seat, Input) = (seat, id.Take(new XxInput(this)));
        }

        /// <summary>
        /// The primary constructor captures the manager, so each handler writes into the shared
        /// fields instead of keeping its own state.
        /// </summary>
        sealed class XxInput(XxManager m) : XxTextInputV3.ServerListener
        {
            protected override void Destroy(XxTextInputV3.Server resource) { }
            protected override void Enable(XxTextInputV3.Server resource) { }
            protected override void Disable(XxTextInputV3.Server resource) { }
            protected override void SetSurroundingText(XxTextInputV3.Server resource, string? text, int cursor, int anchor) => m.Surrounding = (text, cursor, anchor);
            protected override void SetTextChangeCause(XxTextInputV3.Server resource, XxTextInputV3.ChangeCauseEnum cause) { }
            protected override void SetContentType(XxTextInputV3.Server resource, XxTextInputV3.ContentHintEnum hint, XxTextInputV3.ContentPurposeEnum purpose) => m.Content = (hint, purpose);
            protected override void SetCursorRectangle(XxTextInputV3.Server resource, int x, int y, int width, int height) { }
            protected override void Commit(XxTextInputV3.Server resource) { }
            /// <summary>
            /// A span cannot be kept in a field, so ToArray copies the bytes before the call
            /// returns.
            /// </summary>
            protected override void SetAvailableActions(XxTextInputV3.Server resource, ReadOnlySpan<byte> availableActions) => m.Actions = availableActions.ToArray();
            protected override void AnnounceSupportedFeatures(XxTextInputV3.Server resource, XxTextInputV3.SupportedFeaturesEnum features) { }
        }

        [Fact]
        public void XxTextInputUnstableV3RoundTrip()
        {
            // Created outside the Loopback so that the setup lambda's factory and the assertions
            // refer to the same instance.
            var manager = new XxManager();
            // The global is registered at version 3 and bound at 3 below. Bind looks the global up
            // by interface name in the list collected during the Loopback constructor's roundtrip.
            using var loop = new Loopback(s => { AddSeat(s); s.AddGlobal<XxTextInputManagerV3.Server>(3, _ => manager); });
            var seat = loop.Bind<WlSeat>(1);
            (string? Text, int Begin, int End)? preedit = null;
            XxTextInputV3.ActionEnum? action = null;
            // The Relay delegates assign to captured locals, which stay null until the matching
            // event is dispatched on the client during a roundtrip.
            var input = loop.Bind<XxTextInputManagerV3>(3).GetTextInput(seat, new XxTextInputV3.Listener.Relay
            {
                OnPreeditString = (_, t, b, e) => preedit = (t, b, e),
                OnPerformAction = (_, a) => action = a,
            });
            // A non-ASCII string checks UTF-8 marshalling. Cursor 3 and anchor 1 are plain ints
            // compared as sent, with no check that they fit the text.
            input.SetSurroundingText("héllo", 3, 1);
            input.SetContentType(XxTextInputV3.ContentHintEnum.Spellcheck | XxTextInputV3.ContentHintEnum.Multiline, XxTextInputV3.ContentPurposeEnum.Terminal);
            input.SetAvailableActions(Bytes);
            // Sends the creation request and the three setters to the server and dispatches them
            // before any server-side field is read.
            loop.Roundtrip();

            // Client proxies and server resources are separate objects, so identity is compared by
            // protocol object Id.
            Assert.Equal(seat.Id, manager.Seat!.Id);
            Assert.Equal(input.Id, manager.Input!.Id);
            Assert.Equal(("héllo", 3, 1), manager.Surrounding);
            Assert.Equal((XxTextInputV3.ContentHintEnum.Spellcheck | XxTextInputV3.ContentHintEnum.Multiline, XxTextInputV3.ContentPurposeEnum.Terminal), manager.Content);
            Assert.Equal(Bytes, manager.Actions);

            // A null string and a negative begin check that a nullable string and a signed int
            // survive the trip to the client.
            manager.Input.PreeditString(null, -1, 4);
            manager.Input.PerformAction((XxTextInputV3.ActionEnum)1); // finish on the wire
            loop.Roundtrip();
            Assert.Equal((null, -1, 4), preedit);
            // The raw value sent by the server must come back as the named enum member on the
            // client side.
            Assert.Equal(XxTextInputV3.ActionEnum.Finish, action);
        }

        // ---- InputMethodExperimentalV2 ----

        sealed class ImManager : XxInputMethodManagerV2.ServerListener
        {
            public WlSeat.Server? Seat;
            public XxInputMethodV1.Server? Method;
            public XxInputPopupPositionerV1.Server? Positioner;
            public (string Text, int Begin, int End)? Preedit;
            public XxInputPopupPositionerV1.ConstraintAdjustmentEnum? Adjustment;
            public (int X, int Y)? Offset;

            /// <summary>
            /// In this request the seat argument comes before the new id, unlike GetTextInput
            /// above. Both are recorded, and the method resource is taken with an ImMethod listener
            /// tied to this manager.
            /// </summary>
            protected override void GetInputMethod(XxInputMethodManagerV2.Server resource, WlSeat.Server seat, NewId<XxInputMethodV1.Server, XxInputMethodV1.ServerListener> inputMethod)
                => (Seat, Method) = (seat, inputMethod.Take(new ImMethod(this)));
            /// <summary>
            /// Requests on the positioner reach ImPositioner, which records only the constraint
            /// adjustment and the offset.
            /// </summary>
            protected override void GetPositioner(XxInputMethodManagerV2.Server resource, NewId<XxInputPopupPositionerV1.Server, XxInputPopupPositionerV1.ServerListener> id)
                => Positioner = id.Take(new ImPositioner(this));
            protected override void Destroy(XxInputMethodManagerV2.Server resource) { }
        }

        sealed class ImMethod(ImManager m) : XxInputMethodV1.ServerListener
        {
            protected override void PerformAction(XxInputMethodV1.Server resource, XxTextInputV3.ActionEnum action) { }
            protected override void CommitString(XxInputMethodV1.Server resource, string text) { }
            protected override void SetPreeditString(XxInputMethodV1.Server resource, string text, int cursorBegin, int cursorEnd) => m.Preedit = (text, cursorBegin, cursorEnd);
            protected override void DeleteSurroundingText(XxInputMethodV1.Server resource, uint beforeLength, uint afterLength) { }
            protected override void MoveCursor(XxInputMethodV1.Server resource, int cursor, int anchor) { }
            protected override void Commit(XxInputMethodV1.Server resource, uint serial) { }
            protected override void GetInputPopupSurface(XxInputMethodV1.Server resource, NewId<XxInputPopupSurfaceV2.Server, XxInputPopupSurfaceV2.ServerListener> id, WlSurface.Server surface, XxInputPopupPositionerV1.Server positioner) { }
            protected override void Destroy(XxInputMethodV1.Server resource) { }
        }

        sealed class ImPositioner(ImManager m) : XxInputPopupPositionerV1.ServerListener
        {
            protected override void Destroy(XxInputPopupPositionerV1.Server resource) { }
            protected override void SetSize(XxInputPopupPositionerV1.Server resource, uint width, uint height) { }
            protected override void SetAnchor(XxInputPopupPositionerV1.Server resource, XxInputPopupPositionerV1.AnchorEnum anchor) { }
            protected override void SetGravity(XxInputPopupPositionerV1.Server resource, XxInputPopupPositionerV1.GravityEnum gravity) { }
            protected override void SetConstraintAdjustment(XxInputPopupPositionerV1.Server resource, XxInputPopupPositionerV1.ConstraintAdjustmentEnum constraintAdjustment) => m.Adjustment = constraintAdjustment;
            protected override void SetOffset(XxInputPopupPositionerV1.Server resource, int x, int y) => m.Offset = (x, y);
            protected override void SetReactive(XxInputPopupPositionerV1.Server resource) { }
        }

        [Fact]
        public void InputMethodExperimentalV2RoundTrip()
        {
            var manager = new ImManager();
            // The global is offered at version 4, so the bind below and the version check on the
            // created method resource can both use 4.
            using var loop = new Loopback(s => { AddSeat(s); s.AddGlobal<XxInputMethodManagerV2.Server>(4, _ => manager); });
            var seat = loop.Bind<WlSeat>(1);
            var bound = loop.Bind<XxInputMethodManagerV2>(4);
            (string Text, uint Cursor, uint Anchor)? surrounding = null;
            (XxTextInputV3.ContentHintEnum, XxTextInputV3.ContentPurposeEnum)? content = null;
            byte[]? actions = null;
            // Events arrive on the input method object created here. The Relay copies the
            // available-actions span because the span cannot outlive the callback.
            var method = bound.GetInputMethod(seat, new XxInputMethodV1.Listener.Relay
            {
                OnSurroundingText = (_, t, c, a) => surrounding = (t, c, a),
                OnContentType = (_, h, p) => content = (h, p),
                OnSetAvailableActions = (_, a) => actions = a.ToArray(),
            });
            var positioner = bound.GetPositioner();
            // Japanese text with a cursor end of -1 covers multibyte text and a negative signed
            // value in a request.
            method.SetPreeditString("かな", 0, -1);
            // Two flags combined with bitwise OR must arrive as the same combined value.
            positioner.SetConstraintAdjustment(XxInputPopupPositionerV1.ConstraintAdjustmentEnum.FlipY | XxInputPopupPositionerV1.ConstraintAdjustmentEnum.ResizeX);
            // A negative x offset checks that signed ints pass through.
            positioner.SetOffset(-5, 9);
            loop.Roundtrip();

            Assert.Equal(seat.Id, manager.Seat!.Id);
            Assert.Equal(method.Id, manager.Method!.Id);
            // The resource created by GetInputMethod is expected to carry the version the manager
            // was bound at, which is 4.
            Assert.Equal(4u, manager.Method.Version);
            Assert.Equal(positioner.Id, manager.Positioner!.Id);
            Assert.Equal(("かな", 0, -1), manager.Preedit);
            Assert.Equal(XxInputPopupPositionerV1.ConstraintAdjustmentEnum.FlipY | XxInputPopupPositionerV1.ConstraintAdjustmentEnum.ResizeX, manager.Adjustment);
            Assert.Equal((-5, 9), manager.Offset);

            // These are server-side events on the method resource. The surrounding-text event's
            // cursor and anchor arrive on the client as uint, hence the 1u and 2u in the assertion
            // below.
            manager.Method.SurroundingText("abc", 1, 2);
            manager.Method.ContentType(XxTextInputV3.ContentHintEnum.HiddenText, XxTextInputV3.ContentPurposeEnum.Pin);
            manager.Method.SetAvailableActions(Bytes);
            loop.Roundtrip();
            Assert.Equal(("abc", 1u, 2u), surrounding);
            Assert.Equal((XxTextInputV3.ContentHintEnum.HiddenText, XxTextInputV3.ContentPurposeEnum.Pin), content);
            Assert.Equal(Bytes, actions);
        }

        // ---- TextInputUnstableV1 ----

        sealed class V1Manager : ZwpTextInputManagerV1.ServerListener
        {
            public ZwpTextInputV1.Server? Input;
            public WlSeat.Server? Seat;
            public (string Text, uint Cursor, uint Anchor)? Surrounding;
            public (ZwpTextInputV1.ContentHintEnum, ZwpTextInputV1.ContentPurposeEnum)? Content;

            /// <summary>
            /// This manager's request carries no seat, so the seat is captured later through
            /// V1Input.Deactivate.
            /// </summary>
            protected override void CreateTextInput(ZwpTextInputManagerV1.Server resource, NewId<ZwpTextInputV1.Server, ZwpTextInputV1.ServerListener> id)
                => Input = id.Take(new V1Input(this));
        }

        sealed class V1Input(V1Manager m) : ZwpTextInputV1.ServerListener
        {
            protected override void Activate(ZwpTextInputV1.Server resource, WlSeat.Server seat, WlSurface.Server surface) { }
            /// <summary>
            /// Deactivate serves only to carry the seat argument, which lets the test check an
            /// object argument on this interface.
            /// </summary>
            protected override void Deactivate(ZwpTextInputV1.Server resource, WlSeat.Server seat) => m.Seat = seat;
            protected override void ShowInputPanel(ZwpTextInputV1.Server resource) { }
            protected override void HideInputPanel(ZwpTextInputV1.Server resource) { }
            protected override void Reset(ZwpTextInputV1.Server resource) { }
            protected override void SetSurroundingText(ZwpTextInputV1.Server resource, string text, uint cursor, uint anchor) => m.Surrounding = (text, cursor, anchor);
            protected override void SetContentType(ZwpTextInputV1.Server resource, ZwpTextInputV1.ContentHintEnum hint, ZwpTextInputV1.ContentPurposeEnum purpose) => m.Content = (hint, purpose);
            protected override void SetCursorRectangle(ZwpTextInputV1.Server resource, int x, int y, int width, int height) { }
            protected override void SetPreferredLanguage(ZwpTextInputV1.Server resource, string language) { }
            protected override void CommitState(ZwpTextInputV1.Server resource, uint serial) { }
            protected override void InvokeAction(ZwpTextInputV1.Server resource, uint button, uint index) { }
        }

        [Fact]
        public void TextInputUnstableV1RoundTrip()
        {
            var manager = new V1Manager();
            using var loop = new Loopback(s => { AddSeat(s); s.AddGlobal<ZwpTextInputManagerV1.Server>(1, _ => manager); });
            var seat = loop.Bind<WlSeat>(1);
            byte[]? map = null;
            (uint Index, uint Length, ZwpTextInputV1.PreeditStyleEnum Style)? styling = null;
            (uint Serial, string Text)? commit = null;
            var input = loop.Bind<ZwpTextInputManagerV1>(1).CreateTextInput(new ZwpTextInputV1.Listener.Relay
            {
                OnModifiersMap = (_, m) => map = m.ToArray(),
                OnPreeditStyling = (_, i, l, s) => styling = (i, l, s),
                OnCommitString = (_, s, t) => commit = (s, t),
            });
            // Sent first so that manager.Seat is filled during the same roundtrip as the other
            // requests.
            input.Deactivate(seat);
            // Cursor 6 and anchor 2 are uint on this interface, and "Grüße" has non-ASCII
            // characters to test UTF-8 strings.
            input.SetSurroundingText("Grüße", 6, 2);
            input.SetContentType(ZwpTextInputV1.ContentHintEnum.Password | ZwpTextInputV1.ContentHintEnum.Latin, ZwpTextInputV1.ContentPurposeEnum.Datetime);
            loop.Roundtrip();

            Assert.Equal(input.Id, manager.Input!.Id);
            Assert.Equal(seat.Id, manager.Seat!.Id);
            Assert.Equal(("Grüße", 6u, 2u), manager.Surrounding);
            Assert.Equal((ZwpTextInputV1.ContentHintEnum.Password | ZwpTextInputV1.ContentHintEnum.Latin, ZwpTextInputV1.ContentPurposeEnum.Datetime), manager.Content);

            // Three events of different shapes: a byte array, two uints with an enum, and a uint
            // with a string.
            manager.Input.ModifiersMap(Bytes);
            manager.Input.PreeditStyling(2, 5, ZwpTextInputV1.PreeditStyleEnum.Underline);
            manager.Input.CommitString(42, "done");
            loop.Roundtrip();
            Assert.Equal(Bytes, map);
            Assert.Equal((2u, 5u, ZwpTextInputV1.PreeditStyleEnum.Underline), styling);
            Assert.Equal((42u, "done"), commit);
        }

        // ---- TextInputUnstableV3 ----

        sealed class V3Manager : ZwpTextInputManagerV3.ServerListener
        {
            public WlSeat.Server? Seat;
            public ZwpTextInputV3.Server? Input;
            public (string Text, int Cursor, int Anchor)? Surrounding;
            public (ZwpTextInputV3.ContentHintEnum, ZwpTextInputV3.ContentPurposeEnum)? Content;
            public byte[]? Actions;

            protected override void Destroy(ZwpTextInputManagerV3.Server resource) { }
            protected override void GetTextInput(ZwpTextInputManagerV3.Server resource, NewId<ZwpTextInputV3.Server, ZwpTextInputV3.ServerListener> id, WlSeat.Server seat)
                => (Seat, Input) = (seat, id.Take(new V3Input(this)));
        }

        sealed class V3Input(V3Manager m) : ZwpTextInputV3.ServerListener
        {
            protected override void Destroy(ZwpTextInputV3.Server resource) { }
            protected override void Enable(ZwpTextInputV3.Server resource) { }
            protected override void Disable(ZwpTextInputV3.Server resource) { }
            protected override void SetSurroundingText(ZwpTextInputV3.Server resource, string text, int cursor, int anchor) => m.Surrounding = (text, cursor, anchor);
            protected override void SetTextChangeCause(ZwpTextInputV3.Server resource, ZwpTextInputV3.ChangeCauseEnum cause) { }
            protected override void SetContentType(ZwpTextInputV3.Server resource, ZwpTextInputV3.ContentHintEnum hint, ZwpTextInputV3.ContentPurposeEnum purpose) => m.Content = (hint, purpose);
            protected override void SetCursorRectangle(ZwpTextInputV3.Server resource, int x, int y, int width, int height) { }
            protected override void Commit(ZwpTextInputV3.Server resource) { }
            protected override void SetAvailableActions(ZwpTextInputV3.Server resource, ReadOnlySpan<byte> availableActions) => m.Actions = availableActions.ToArray();
            protected override void ShowInputPanel(ZwpTextInputV3.Server resource) { }
            protected override void HideInputPanel(ZwpTextInputV3.Server resource) { }
        }

        [Fact]
        public void TextInputUnstableV3RoundTrip()
        {
            var manager = new V3Manager();
            // The global is registered at version 2 and bound at 2 below.
            using var loop = new Loopback(s => { AddSeat(s); s.AddGlobal<ZwpTextInputManagerV3.Server>(2, _ => manager); });
            var seat = loop.Bind<WlSeat>(1);
            (string? Text, int Begin, int End)? preedit = null;
            (ZwpTextInputV3.ActionEnum Action, uint Serial)? action = null;
            (uint Start, uint End, ZwpTextInputV3.PreeditHintEnum Hint)? hint = null;
            var input = loop.Bind<ZwpTextInputManagerV3>(2).GetTextInput(seat, new ZwpTextInputV3.Listener.Relay
            {
                OnPreeditString = (_, t, b, e) => preedit = (t, b, e),
                OnAction = (_, a, s) => action = (a, s),
                OnPreeditHint = (_, s, e, h) => hint = (s, e, h),
            });
            // Cursor 4 and anchor 0 with a non-ASCII string. The anchor of zero checks a boundary
            // value.
            input.SetSurroundingText("naïve", 4, 0);
            input.SetContentType(ZwpTextInputV3.ContentHintEnum.NoEmoji | ZwpTextInputV3.ContentHintEnum.Completion, ZwpTextInputV3.ContentPurposeEnum.Email);
            input.SetAvailableActions(Bytes);
            loop.Roundtrip();

            Assert.Equal(seat.Id, manager.Seat!.Id);
            Assert.Equal(input.Id, manager.Input!.Id);
            Assert.Equal(("naïve", 4, 0), manager.Surrounding);
            Assert.Equal((ZwpTextInputV3.ContentHintEnum.NoEmoji | ZwpTextInputV3.ContentHintEnum.Completion, ZwpTextInputV3.ContentPurposeEnum.Email), manager.Content);
            Assert.Equal(Bytes, manager.Actions);

            // Null text with both positions at -1 checks the nullable string and negative ints at
            // once.
            manager.Input.PreeditString(null, -1, -1);
            // Serial 17 must come back paired with Submit in the action tuple.
            manager.Input.Action(ZwpTextInputV3.ActionEnum.Submit, 17);
            manager.Input.PreeditHint(1, 3, ZwpTextInputV3.PreeditHintEnum.SpellingError);
            loop.Roundtrip();
            Assert.Equal((null, -1, -1), preedit);
            Assert.Equal((ZwpTextInputV3.ActionEnum.Submit, 17u), action);
            Assert.Equal((1u, 3u, ZwpTextInputV3.PreeditHintEnum.SpellingError), hint);
        }

        // ---- InputMethodUnstableV1 ----

        sealed class ContextHandler : ZwpInputMethodContextV1.ServerListener
        {
            public (uint Serial, string Text)? Commit;
            public byte[]? Map;
            public WlKeyboard.Server? Keyboard;

            protected override void Destroy(ZwpInputMethodContextV1.Server resource) { }
            protected override void CommitString(ZwpInputMethodContextV1.Server resource, uint serial, string text) => Commit = (serial, text);
            protected override void PreeditString(ZwpInputMethodContextV1.Server resource, uint serial, string text, string commit) { }
            protected override void PreeditStyling(ZwpInputMethodContextV1.Server resource, uint index, uint length, uint style) { }
            protected override void PreeditCursor(ZwpInputMethodContextV1.Server resource, int index) { }
            protected override void DeleteSurroundingText(ZwpInputMethodContextV1.Server resource, int index, uint length) { }
            protected override void CursorPosition(ZwpInputMethodContextV1.Server resource, int index, int anchor) { }
            protected override void ModifiersMap(ZwpInputMethodContextV1.Server resource, ReadOnlySpan<byte> map) => Map = map.ToArray();
            protected override void Keysym(ZwpInputMethodContextV1.Server resource, uint serial, uint time, uint sym, uint state, uint modifiers) { }
            /// <summary>
            /// The keyboard is taken with no listener, and the test only compares its Id with the
            /// client's proxy.
            /// </summary>
            protected override void GrabKeyboard(ZwpInputMethodContextV1.Server resource, NewId<WlKeyboard.Server, WlKeyboard.ServerListener> keyboard) => Keyboard = keyboard.Take(null);
            protected override void Key(ZwpInputMethodContextV1.Server resource, uint serial, uint time, uint key, uint state) { }
            protected override void Modifiers(ZwpInputMethodContextV1.Server resource, uint serial, uint modsDepressed, uint modsLatched, uint modsLocked, uint group) { }
            protected override void Language(ZwpInputMethodContextV1.Server resource, uint serial, string language) { }
            protected override void TextDirection(ZwpInputMethodContextV1.Server resource, uint serial, uint direction) { }
        }

        /// <summary>
        /// Overrides nothing, because in this test the global only sends events and the client
        /// makes no requests on it.
        /// </summary>
        sealed class InputMethodHandler : ZwpInputMethodV1.ServerListener
        {
        }

        [Fact]
        public void InputMethodUnstableV1RoundTrip()
        {
            ZwpInputMethodV1.Server? server = null;
            // The factory stores the bound server resource so the test can send events from it
            // once the bind has been dispatched.
            using var loop = new Loopback(s => s.AddGlobal<ZwpInputMethodV1.Server>(1, r => { server = r; return new InputMethodHandler(); }));
            // context is filled by the activate event. deactivated is filled by the deactivate
            // event, which carries an existing object instead of a new one.
            ZwpInputMethodContextV1? context = null, deactivated = null;
            (string Text, uint Cursor, uint Anchor)? surrounding = null;
            var contextListener = new ZwpInputMethodContextV1.Listener.Relay { OnSurroundingText = (_, t, c, a) => surrounding = (t, c, a) };
            // The bound proxy is not kept. The Activate delegate takes the new context id with
            // contextListener, so surrounding-text events on the context reach the local tuple.
            loop.Bind<ZwpInputMethodV1>(1, new ZwpInputMethodV1.Listener.Relay
            {
                OnActivate = (_, id) => context = id.Take(contextListener),
                OnDeactivate = (_, c) => deactivated = c,
            });
            // Dispatches the bind on the server, so the factory runs and server is set before it
            // is used.
            loop.Roundtrip();

            var handler = new ContextHandler();
            // Activate creates the context on the server with handler as its listener, and the
            // client receives it as a new id in its Activate delegate.
            var serverContext = server!.Activate(handler);
            loop.Roundtrip();
            Assert.Equal(serverContext.Id, context!.Id);

            context.CommitString(9, "日本");
            context.ModifiersMap(Bytes);
            // GrabKeyboard creates a wl_keyboard from the client side, and its server half is
            // recorded in handler.Keyboard.
            var keyboard = context.GrabKeyboard();
            loop.Roundtrip();
            Assert.Equal((9u, "日本"), handler.Commit);
            Assert.Equal(Bytes, handler.Map);
            Assert.Equal(keyboard.Id, handler.Keyboard!.Id);

            serverContext.SurroundingText("xyz", 2, 1);
            // Deactivate refers to the context the client already knows, so the client resolves it
            // to its existing proxy.
            server.Deactivate(serverContext);
            loop.Roundtrip();
            Assert.Equal(("xyz", 2u, 1u), surrounding);
            // Assert.Same checks that the event argument is that same proxy object and not a new
            // wrapper.
            Assert.Same(context, deactivated);
        }
    }
}
