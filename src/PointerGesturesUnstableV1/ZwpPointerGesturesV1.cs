using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.PointerGesturesUnstableV1
{
    /// <summary>
    /// touchpad gestures
    /// 
    /// <para>
    /// A global interface to provide semantic touchpad gestures for a given
    /// pointer.
    /// </para>
    /// 
    /// <para>
    /// Three gestures are currently supported: swipe, pinch, and hold.
    /// Pinch and swipe gestures follow a three-stage cycle: begin, update,
    /// end. Hold gestures follow a two-stage cycle: begin and end. All
    /// gestures are identified by a unique id.
    /// </para>
    /// </summary>
    public sealed class ZwpPointerGesturesV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a new, client-side <see cref="ZwpPointerGesturesV1"/> proxy to an existing <see cref="WlRegistry">global object</see>.
        /// </summary>
        public static ZwpPointerGesturesV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ZwpPointerGesturesV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// get swipe gesture
        /// 
        /// <para>
        /// Create a swipe gesture object. See the
        /// wl_pointer_gesture_swipe interface for details.
        /// </para>
        /// </summary>
        public ZwpPointerGestureSwipeV1 GetSwipeGesture(WlPointer pointer, ZwpPointerGestureSwipeV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            using var cb = WaylandCallBuilder.Create(this, 0);
            cb.ArgNewId();
            cb.Arg(pointer);
            return cb.InvokeNewId<ZwpPointerGestureSwipeV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// get pinch gesture
        /// 
        /// <para>
        /// Create a pinch gesture object. See the
        /// wl_pointer_gesture_pinch interface for details.
        /// </para>
        /// </summary>
        public ZwpPointerGesturePinchV1 GetPinchGesture(WlPointer pointer, ZwpPointerGesturePinchV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            using var cb = WaylandCallBuilder.Create(this, 1);
            cb.ArgNewId();
            cb.Arg(pointer);
            return cb.InvokeNewId<ZwpPointerGesturePinchV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// destroy the pointer gesture object
        /// 
        /// <para>
        /// Destroy the pointer gesture object. Swipe, pinch and hold objects
        /// created via this gesture object remain valid.
        /// </para>
        /// </summary>
        public void Release()
        {
            using var cb = WaylandCallBuilder.Create(this, 2);
            cb.Invoke();
        }

        /// <summary>
        /// get hold gesture
        /// 
        /// <para>
        /// Create a hold gesture object. See the
        /// wl_pointer_gesture_hold interface for details.
        /// </para>
        /// </summary>
        public ZwpPointerGestureHoldV1 GetHoldGesture(WlPointer pointer, ZwpPointerGestureHoldV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            using var cb = WaylandCallBuilder.Create(this, 3);
            cb.ArgNewId();
            cb.Arg(pointer);
            return cb.InvokeNewId<ZwpPointerGestureHoldV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Returns <see langword="true"/> if <see cref="Release"/> can be called on this object (based on its <see cref="WlProxy.Version">Version</see>) or <see langword="false"/> otherwise.
        /// </summary>
        public bool IsReleaseAvailable => Version >= 2;

        /// <summary>
        /// Returns <see langword="true"/> if <see cref="GetHoldGesture"/> can be called on this object (based on its <see cref="WlProxy.Version">Version</see>) or <see langword="false"/> otherwise.
        /// </summary>
        public bool IsGetHoldGestureAvailable => Version >= 3;

        private ZwpPointerGesturesV1(WlProxyCreationContext context) : base(context) { }
        public static new ZwpPointerGesturesV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (ZwpPointerGesturesV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Requests in AddMethod order: get_swipe_gesture 0, get_pinch_gesture 1, release 2 (since
        /// 2), get_hold_gesture 3 (since 3). The interface has no events.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(WlInterfaceDescription.Create("zwp_pointer_gestures_v1", 3)
            .AddMethod(WlMessageDescription.Create("get_swipe_gesture")
                .Add(WlMessageArgumentDescription.NewId(ZwpPointerGestureSwipeV1.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlPointer.ProxyType))
                .Build())
            .AddMethod(WlMessageDescription.Create("get_pinch_gesture")
                .Add(WlMessageArgumentDescription.NewId(ZwpPointerGesturePinchV1.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlPointer.ProxyType))
                .Build())
            .AddMethod(WlMessageDescription.Create("release").SinceVersion(2).IsDestructor().Build())
            .AddMethod(WlMessageDescription.Create("get_hold_gesture")
                .SinceVersion(3)
                .Add(WlMessageArgumentDescription.NewId(ZwpPointerGestureHoldV1.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlPointer.ProxyType))
                .Build())
        .Build(), typeof(ZwpPointerGesturesV1), ctx => new ZwpPointerGesturesV1(ctx), false, typeof(Server), ctx => new Server(ctx));

        /// <summary>
        /// A listener for <see cref="ZwpPointerGesturesV1"/>, which has no events.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
            }

            /// <summary>
            /// A relay for <see cref="ZwpPointerGesturesV1"/>, which has no events.
            /// </summary>
            public sealed class Relay : Listener
            {
            }
        }

        /// <summary>
        /// The server-side resource of <see cref="ZwpPointerGesturesV1"/>.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static new WlProxyTypeDescriptor ProxyType => ZwpPointerGesturesV1.ProxyType;
            internal Server(WlResourceCreationContext context) : base(context) { }
        }

        /// <summary>
        /// A Listener for all requests in protocol <c>pointer-gestures-unstable-v1</c> iface <c>zwp_pointer_gestures_v1</c> version 3.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: GetSwipeGesture((Server)arguments.Sender, arguments.GetServerNewId<ZwpPointerGestureSwipeV1.Server, ZwpPointerGestureSwipeV1.ServerListener>(0), arguments.GetServerResource<WlPointer.Server>(1)); return;
                    case 1: GetPinchGesture((Server)arguments.Sender, arguments.GetServerNewId<ZwpPointerGesturePinchV1.Server, ZwpPointerGesturePinchV1.ServerListener>(0), arguments.GetServerResource<WlPointer.Server>(1)); return;
                    case 2: Release((Server)arguments.Sender); return;
                    case 3: GetHoldGesture((Server)arguments.Sender, arguments.GetServerNewId<ZwpPointerGestureHoldV1.Server, ZwpPointerGestureHoldV1.ServerListener>(0), arguments.GetServerResource<WlPointer.Server>(1)); return;
                }
            }

            /// <summary>
            /// Handler for the <c>get_swipe_gesture</c> request.
            /// </summary>
            protected abstract void GetSwipeGesture(Server resource, NewId<ZwpPointerGestureSwipeV1.Server, ZwpPointerGestureSwipeV1.ServerListener> id, WlPointer.Server pointer);

            /// <summary>
            /// Handler for the <c>get_pinch_gesture</c> request.
            /// </summary>
            protected abstract void GetPinchGesture(Server resource, NewId<ZwpPointerGesturePinchV1.Server, ZwpPointerGesturePinchV1.ServerListener> id, WlPointer.Server pointer);

            /// <summary>
            /// Handler for the <c>release</c> request.
            /// </summary>
            protected abstract void Release(Server resource);

            /// <summary>
            /// Handler for the <c>get_hold_gesture</c> request.
            /// </summary>
            protected abstract void GetHoldGesture(Server resource, NewId<ZwpPointerGestureHoldV1.Server, ZwpPointerGestureHoldV1.ServerListener> id, WlPointer.Server pointer);
        }
    }
}
