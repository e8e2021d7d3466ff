using System;
using NWayland.Interop;

namespace NWayland.Protocols.ExtImageCopyCaptureV1 
{
    // Interface:	ext_image_copy_capture_cursor_session_v1
    // Description:	cursor capture session object
    //
    // This object provides information about the captured cursor, such as its
    // current position and hotspot.
    public sealed class ExtImageCopyCaptureCursorSessionV1 : WlProxy, NWayland.Interop.IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Creates a mapping to the existing remote object on the client.
        /// </summary>
        public static ExtImageCopyCaptureCursorSessionV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = default) => registry.Bind<ExtImageCopyCaptureCursorSessionV1>(name, version, eventsListener, dispatchOnQueue);

        // Opcode for method     destroy
        // Method is safe to invoke:     True
        // Description:	destroy the cursor session
        //
        // Destroy the cursor session.
        public unsafe void Destroy() {
            // Opcode 0 must match the position of "destroy" in the interface description below;
            // the description marks it as a destructor, so the proxy must not be used after this
            // call.
            using var writer = WaylandCallBuilder.Create(this, 0);
            writer.Invoke();
        }


        // Opcode for method     get_capture_session
        // Method is safe to invoke:     True
        // Description:	get a capture session
        //
        // Create a capture session object. If there is an existing capture
        // session for this cursor session object, it will be destroyed and
        // replaced by a new one.
        public unsafe ExtImageCopyCaptureSessionV1 GetCaptureSession(ExtImageCopyCaptureSessionV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) {
            // Opcode 1 is the index of "get_capture_session" in ProxyType, and the suffix u only
            // makes the literal unsigned; the value must stay aligned with the description order.
            using var writer = WaylandCallBuilder.Create(this, 1u);
            // The new-id placeholder is written first because the description lists the new_id
            // argument before any other, and the marshalled arguments must follow that order.
            writer.ArgNewId();
            // The returned proxy is created with the given listener and queue; a null listener
            // means its events are received but not handled by any callback.
            return writer.InvokeNewId<ExtImageCopyCaptureSessionV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// A client side proxy.
        /// </summary>
        private ExtImageCopyCaptureCursorSessionV1(WlProxyCreationContext context) : base(context)
        {
        }

        // Method for creating a client side wrapper without any listeners. Used internally when importing handles from other libraries.
        public static ExtImageCopyCaptureCursorSessionV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, NWayland.Interop.IWlEventsListener? listener) => (ExtImageCopyCaptureCursorSessionV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);


        // This is the type description of the protocol object.
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("ext_image_copy_capture_cursor_session_v1", 1).AddMethod(
                WlMessageDescription.Create("destroy").IsDestructor().Build()
            ).AddMethod(
                WlMessageDescription.Create("get_capture_session").Add(
                    WlMessageArgumentDescription.NewId(ExtImageCopyCaptureSessionV1.ProxyType)
                ).Build()
            ).AddEvent(
                WlMessageDescription.Create("enter").Build()
            ).AddEvent(
                WlMessageDescription.Create("leave").Build()
            ).AddEvent(
                WlMessageDescription.Create("position").Add(
                    WlMessageArgumentDescription.Int32
                ).Add(
                    WlMessageArgumentDescription.Int32
                ).Build()
            ).AddEvent(
                WlMessageDescription.Create("hotspot").Add(
                    WlMessageArgumentDescription.Int32
                ).Add(
                    WlMessageArgumentDescription.Int32
                ).Build()
            ).AddError(
                1,
                "duplicate_session",
                "get_capture_session sent twice"
            ).Build(),
            typeof(ExtImageCopyCaptureCursorSessionV1), 
            ctx =>
            {
                // Factory used when the runtime needs a client proxy for this interface, for
                // example on Bind or Import, since the constructor is private.
                return new ExtImageCopyCaptureCursorSessionV1(ctx);
            },
            false,
            typeof(Server),
            ctx => new Server(ctx)
        );
        /// <summary>
        /// Client-side event sink. Override only the events of interest; the defaults do nothing,
        /// so unhandled events are dropped silently.
        /// </summary>
        public abstract class Listener : NWayland.Interop.IWlEventsListener
        {

            // Description:	enter event
            //
            // Advertises a cursor with the client pointer is on.
            protected virtual void Enter(ExtImageCopyCaptureCursorSessionV1 eventSender) { }

            // Description:	leave event
            //
            // The client pointer left a toplevel that advertised a cursor and there
            // are no longer any toplevels that advertise a cursor. Any further
            // capture events during this capture session will not produce any
            // events.
            protected virtual void Leave(ExtImageCopyCaptureCursorSessionV1 eventSender) { }

            // Description:	position event
            //
            // Advertises the position the cursor has in buffer coordinates. If the
            // cursor is hidden, no position is advertised. If the toplevel
            // associated with this session's cursor has not been configured (e.g.
            // the geometry is not known) the position should be assumed to be (0,0).
            protected virtual void Position(ExtImageCopyCaptureCursorSessionV1 eventSender, int x, int y) { }

            // Description:	hotspot event
            //
            // Advertises the cursor hotspot in buffer coordinates.
            protected virtual void Hotspot(ExtImageCopyCaptureCursorSessionV1 eventSender, int x, int y) { }
            /// <summary>
            /// Opcodes here follow the AddEvent order in ProxyType: enter 0, leave 1, position 2,
            /// hotspot 3. Reordering either side misroutes events.
            /// </summary>
            void NWayland.Interop.IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
                switch (arguments.Opcode) {
                case 0: // enter
                    Enter((ExtImageCopyCaptureCursorSessionV1)arguments.Sender);
                    break;
                case 1: // leave
                    Leave((ExtImageCopyCaptureCursorSessionV1)arguments.Sender);
                    break;
                case 2: // position
                    // Argument indices 0 and 1 are the two Int32 slots declared for position, read
                    // as x then y.
                    Position((ExtImageCopyCaptureCursorSessionV1)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                    break;
                case 3: // hotspot
                    Hotspot((ExtImageCopyCaptureCursorSessionV1)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1));
                    break;
                // Unknown opcodes are ignored rather than raising, so a newer event not described
                // here never reaches a handler.
                default: 
                    break;
                }
            }
            /// <summary>
            /// Delegate-based listener for callers that prefer assigning handlers at construction;
            /// each handler can only be set through an init accessor, and unset handlers are
            /// skipped.
            /// </summary>
            public sealed class Relay : Listener {

                // Description:	enter event
                //
                // Advertises a cursor with the client pointer is on.
                public EnterDelegate? OnEnter { get; init; }
                public delegate void EnterDelegate(ExtImageCopyCaptureCursorSessionV1 eventSender);
                protected override void Enter(ExtImageCopyCaptureCursorSessionV1 eventSender) {
                    // Null-conditional invoke makes an unset handler a no-op.
                    OnEnter?.Invoke(eventSender);
                }

                // Description:	leave event
                //
                // The client pointer left a toplevel that advertised a cursor and there
                // are no longer any toplevels that advertise a cursor. Any further
                // capture events during this capture session will not produce any
                // events.
                public LeaveDelegate? OnLeave { get; init; }
                public delegate void LeaveDelegate(ExtImageCopyCaptureCursorSessionV1 eventSender);
                protected override void Leave(ExtImageCopyCaptureCursorSessionV1 eventSender) {
                    OnLeave?.Invoke(eventSender);
                }

                // Description:	position event
                //
                // Advertises the position the cursor has in buffer coordinates. If the
                // cursor is hidden, no position is advertised. If the toplevel
                // associated with this session's cursor has not been configured (e.g.
                // the geometry is not known) the position should be assumed to be (0,0).
                public PositionDelegate? OnPosition { get; init; }
                public delegate void PositionDelegate(ExtImageCopyCaptureCursorSessionV1 eventSender, int x, int y);
                protected override void Position(ExtImageCopyCaptureCursorSessionV1 eventSender, int x, int y) {
                    OnPosition?.Invoke(eventSender, x, y);
                }

                // Description:	hotspot event
                //
                // Advertises the cursor hotspot in buffer coordinates.
                public HotspotDelegate? OnHotspot { get; init; }
                public delegate void HotspotDelegate(ExtImageCopyCaptureCursorSessionV1 eventSender, int x, int y);
                protected override void Hotspot(ExtImageCopyCaptureCursorSessionV1 eventSender, int x, int y) {
                    OnHotspot?.Invoke(eventSender, x, y);
                }
            }
        };


        /// <summary>
        /// A pure server side instance of this protocol type.
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, NWayland.Interop.IWlProxyTypeDescriptorProvider
        {

            /// <summary>
            /// The <see cref="NWayland.Interop.WlProxyTypeDescriptor"/> used for creating this sever object.
            /// This is intended for creating a client-side object that refers to the same native instance on the server.
            /// This way, two different native objects can be exchanged as if they were one, and any messages that 
            /// are sent to these placeholders will be forwarded to the respective native object.
            /// </summary>
            public static NWayland.Interop.WlProxyTypeDescriptor ProxyType => ExtImageCopyCaptureCursorSessionV1.ProxyType;
            /// <summary>
            /// Instances are created only through the factory in ProxyType, which is why the
            /// constructor is internal.
            /// </summary>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) {
            }
            // Description:	error values
            //
            // These errors can be emitted in response to wl_pointer capture
            // session requests.
            public void PostError(ErrorEnum code, string? message = null) {
                // The enum is cast to its wire value; DuplicateSession posts code 1, matching the
                // AddError entry.
                PostError((uint)code, message);
            }


            // Description:	enter event
            //
            // Advertises a cursor with the client pointer is on.
            public void Enter()
            {
                // Server-side events use the same opcodes as the client listener: 0 here for
                // enter.
                using var writer = WaylandCallBuilder.Create(this, 0);
                writer.Invoke();
            }

            // Description:	leave event
            //
            // The client pointer left a toplevel that advertised a cursor and there
            // are no longer any toplevels that advertise a cursor. Any further
            // capture events during this capture session will not produce any
            // events.
            public void Leave()
            {
                using var writer = WaylandCallBuilder.Create(this, 1);
                writer.Invoke();
            }

            // Description:	position event
            //
            // Advertises the position the cursor has in buffer coordinates. If the
            // cursor is hidden, no position is advertised. If the toplevel
            // associated with this session's cursor has not been configured (e.g.
            // the geometry is not known) the position should be assumed to be (0,0).
            public void Position(int x, int y)
            {
                using var writer = WaylandCallBuilder.Create(this, 2);
                // x must be written before y, matching the two Int32 arguments declared for
                // position.
                writer.Arg(x);
                writer.Arg(y);
                writer.Invoke();
            }

            // Description:	hotspot event
            //
            // Advertises the cursor hotspot in buffer coordinates.
            public void Hotspot(int x, int y)
            {
                // Opcode 3 is hotspot; arguments go out in x, y order as declared.
                using var writer = WaylandCallBuilder.Create(this, 3);
                writer.Arg(x);
                writer.Arg(y);
                writer.Invoke();
            }

        }

        /// <summary>
        /// Compositor-side request handler. Both requests are abstract, so an implementation must
        /// handle destroy and get_capture_session.
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {

            // Opcode for method 	destroy
            //
            // Description:	destroy the cursor session
            //
            // Destroy the cursor session.
            protected abstract void Destroy(Server resource);

            // Opcode for method 	get_capture_session
            //
            // Description:	get a capture session
            //
            // Create a capture session object. If there is an existing capture
            // session for this cursor session object, it will be destroyed and
            // replaced by a new one.
            protected abstract void GetCaptureSession(Server resource, NewId<ExtImageCopyCaptureSessionV1.Server, ExtImageCopyCaptureSessionV1.ServerListener> session);
            /// <summary>
            /// Request opcodes follow the AddMethod order: destroy 0, get_capture_session 1.
            /// </summary>
            void NWayland.Interop.IWlEventsListener.DispatchEvent(WlEventArgs arguments) {
                switch (arguments.Opcode) {
                case 0: // destroy
                    Destroy((Server)arguments.Sender);
                    break;
                case 1: // get_capture_session
                    // Slot 0 holds the new_id for the capture session, the only argument
                    // get_capture_session declares.
                    GetCaptureSession((Server)arguments.Sender, arguments.GetServerNewId<ExtImageCopyCaptureSessionV1.Server, ExtImageCopyCaptureSessionV1.ServerListener>(0));
                    break;
                default: 
                    break;
                }
            }
        }
        /// <summary>
        /// Values must match the codes registered with AddError in ProxyType.
        /// </summary>
        public enum ErrorEnum
        {
            // Enum Constant: duplicate_session
            // Constant description:	get_capture_session sent twice
            DuplicateSession = 1
        }
    }
}
