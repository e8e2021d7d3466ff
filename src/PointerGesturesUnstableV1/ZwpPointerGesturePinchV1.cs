using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.PointerGesturesUnstableV1
{
    /// <summary>
    /// A pinch gesture object notifies a client about a multi-finger pinch
    /// gesture detected on an indirect input device such as a touchpad.
    /// The gesture is usually initiated by multiple fingers moving towards
    /// each other or away from each other, or by two or more fingers rotating
    /// around a logical center of gravity. The precise conditions of when
    /// such a gesture is detected are implementation-dependent.
    /// 
    /// <para>
    /// A gesture consists of three stages: begin, update (optional) and end.
    /// There cannot be multiple simultaneous hold, pinch or swipe gestures on a
    /// same pointer/seat, how compositors prevent these situations is
    /// implementation-dependent.
    /// </para>
    /// 
    /// <para>
    /// A gesture may be cancelled by the compositor or the hardware.
    /// Clients should not consider performing permanent or irreversible
    /// actions until the end of a gesture has been received.
    /// </para>
    /// </summary>
    public sealed class ZwpPointerGesturePinchV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a new, client-side <see cref="ZwpPointerGesturePinchV1"/> proxy to an existing <see cref="WlRegistry">global object</see>.
        /// </summary>
        public static ZwpPointerGesturePinchV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ZwpPointerGesturePinchV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// destroy the pinch gesture object
        /// </summary>
        public void Destroy()
        {
            using var cb = WaylandCallBuilder.Create(this, 0);
            cb.Invoke();
        }

        private ZwpPointerGesturePinchV1(WlProxyCreationContext context) : base(context) { }
        public static new ZwpPointerGesturePinchV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (ZwpPointerGesturePinchV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Requests in AddMethod order (destroy 0), events in AddEvent order (begin 0, update 1,
        /// end 2).
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(WlInterfaceDescription.Create("zwp_pointer_gesture_pinch_v1", 3)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddEvent(WlMessageDescription.Create("begin")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(WlMessageDescription.Create("update")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.Fixed)
                .Add(WlMessageArgumentDescription.Fixed)
                .Add(WlMessageArgumentDescription.Fixed)
                .Add(WlMessageArgumentDescription.Fixed)
                .Build())
            .AddEvent(WlMessageDescription.Create("end")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.Int32)
                .Build())
        .Build(), typeof(ZwpPointerGesturePinchV1), ctx => new ZwpPointerGesturePinchV1(ctx), false, typeof(Server), ctx => new Server(ctx));

        /// <summary>
        /// A listener for all events of <see cref="ZwpPointerGesturePinchV1"/> which can be attached to a proxy.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: Begin((ZwpPointerGesturePinchV1)arguments.Sender, arguments.GetUInt32(0),  arguments.GetUInt32(1),  arguments.GetProxy<WlSurface>(2),  arguments.GetUInt32(3)); break;
                    case 1: Update((ZwpPointerGesturePinchV1)arguments.Sender, arguments.GetUInt32(0),  arguments.GetWlFixed(1),  arguments.GetWlFixed(2),  arguments.GetWlFixed(3),  arguments.GetWlFixed(4)); break;
                    case 2: End((ZwpPointerGesturePinchV1)arguments.Sender, arguments.GetUInt32(0),  arguments.GetUInt32(1),  arguments.GetInt32(2)); break;
                }
            }

            /// <summary>
            /// multi-finger pinch begin
            /// 
            /// <para>
            /// This event is sent when a multi-finger pinch gesture is detected
            /// on the device.
            /// </para>
            /// </summary>
            protected virtual void Begin(ZwpPointerGesturePinchV1 eventSender, uint serial, uint time, WlSurface surface, uint fingers)
            {
            }

            /// <summary>
            /// multi-finger pinch motion
            /// 
            /// <para>
            /// This event is sent when a multi-finger pinch gesture changes the
            /// position of the logical center, the rotation or the relative scale.
            /// </para>
            /// 
            /// <para>
            /// The dx and dy coordinates are relative coordinates in the
            /// surface coordinate space of the logical center of the gesture.
            /// </para>
            /// 
            /// <para>
            /// The scale factor is an absolute scale compared to the
            /// pointer_gesture_pinch.begin event, e.g. a scale of 2 means the fingers
            /// are now twice as far apart as on pointer_gesture_pinch.begin.
            /// </para>
            /// 
            /// <para>
            /// The rotation is the relative angle in degrees clockwise compared to the previous
            /// pointer_gesture_pinch.begin or pointer_gesture_pinch.update event.
            /// </para>
            /// </summary>
            protected virtual void Update(ZwpPointerGesturePinchV1 eventSender, uint time, WlFixed dx, WlFixed dy, WlFixed scale, WlFixed rotation)
            {
            }

            /// <summary>
            /// multi-finger pinch end
            /// 
            /// <para>
            /// This event is sent when a multi-finger pinch gesture ceases to
            /// be valid. This may happen when one or more fingers are lifted or
            /// the gesture is cancelled.
            /// </para>
            /// 
            /// <para>
            /// When a gesture is cancelled, the client should undo state changes
            /// caused by this gesture. What causes a gesture to be cancelled is
            /// implementation-dependent.
            /// </para>
            /// </summary>
            protected virtual void End(ZwpPointerGesturePinchV1 eventSender, uint serial, uint time, int cancelled)
            {
            }

            /// <inheritdoc cref="ZwpPointerGesturePinchV1.Listener.Begin" />
            public sealed class Relay : Listener
            {
                /// <inheritdoc cref="ZwpPointerGesturePinchV1.Listener.Begin" />
                public delegate void BeginDelegate(ZwpPointerGesturePinchV1 eventSender, uint serial, uint time, WlSurface surface, uint fingers);

                /// <inheritdoc cref="ZwpPointerGesturePinchV1.Listener.Begin" />
                public BeginDelegate? OnBegin { get; init; }
                protected override void Begin(ZwpPointerGesturePinchV1 eventSender, uint serial, uint time, WlSurface surface, uint fingers) => OnBegin?.Invoke(eventSender, serial, time, surface, fingers);

                /// <inheritdoc cref="ZwpPointerGesturePinchV1.Listener.Update" />
                public delegate void UpdateDelegate(ZwpPointerGesturePinchV1 eventSender, uint time, WlFixed dx, WlFixed dy, WlFixed scale, WlFixed rotation);

                /// <inheritdoc cref="ZwpPointerGesturePinchV1.Listener.Update" />
                public UpdateDelegate? OnUpdate { get; init; }
                protected override void Update(ZwpPointerGesturePinchV1 eventSender, uint time, WlFixed dx, WlFixed dy, WlFixed scale, WlFixed rotation) => OnUpdate?.Invoke(eventSender, time, dx, dy, scale, rotation);

                /// <inheritdoc cref="ZwpPointerGesturePinchV1.Listener.End" />
                public delegate void EndDelegate(ZwpPointerGesturePinchV1 eventSender, uint serial, uint time, int cancelled);

                /// <inheritdoc cref="ZwpPointerGesturePinchV1.Listener.End" />
                public EndDelegate? OnEnd { get; init; }
                protected override void End(ZwpPointerGesturePinchV1 eventSender, uint serial, uint time, int cancelled) => OnEnd?.Invoke(eventSender, serial, time, cancelled);
            }
        }

        /// <summary>
        /// The server-side resource of <see cref="ZwpPointerGesturePinchV1"/>, which sends its events.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static new WlProxyTypeDescriptor ProxyType => ZwpPointerGesturePinchV1.ProxyType;
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <inheritdoc cref="ZwpPointerGesturePinchV1.Listener.Begin" />
            public void Begin(uint serial, uint time, WlSurface.Server surface, uint fingers)
            {
                using var cb = WaylandCallBuilder.Create(this, 0);
                cb.Arg(serial);
                cb.Arg(time);
                cb.Arg(surface);
                cb.Arg(fingers);
                cb.Invoke();
            }

            /// <inheritdoc cref="ZwpPointerGesturePinchV1.Listener.Update" />
            public void Update(uint time, WlFixed dx, WlFixed dy, WlFixed scale, WlFixed rotation)
            {
                using var cb = WaylandCallBuilder.Create(this, 1);
                cb.Arg(time);
                cb.Arg(dx);
                cb.Arg(dy);
                cb.Arg(scale);
                cb.Arg(rotation);
                cb.Invoke();
            }

            /// <inheritdoc cref="ZwpPointerGesturePinchV1.Listener.End" />
            public void End(uint serial, uint time, int cancelled)
            {
                using var cb = WaylandCallBuilder.Create(this, 2);
                cb.Arg(serial);
                cb.Arg(time);
                cb.Arg(cancelled);
                cb.Invoke();
            }
        }

        /// <summary>
        /// A Listener for all requests in protocol <c>pointer-gestures-unstable-v1</c> iface <c>zwp_pointer_gesture_pinch_v1</c> version 3.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: Destroy((Server)arguments.Sender); return;
                }
            }

            /// <summary>
            /// Handler for the <c>destroy</c> request.
            /// </summary>
            protected abstract void Destroy(Server resource);
        }
    }
}
