using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.PointerGesturesUnstableV1
{
    /// <summary>
    /// A hold gesture recognized by the compositor.
    /// </summary>
    public sealed class ZwpPointerGestureHoldV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a new, client-side <see cref="ZwpPointerGestureHoldV1"/> proxy to an existing <see cref="WlRegistry">global object</see>.
        /// </summary>
        public static ZwpPointerGestureHoldV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ZwpPointerGestureHoldV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// Destroy the hold gesture object. The object cannot be
        /// used after!
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is the position of "destroy" among the AddMethod entries in ProxyType. The
            // builder is disposed when this method returns, after Invoke has sent the request.
            using var cb = WaylandCallBuilder.Create(this, 0);
            cb.Invoke();
        }

        /// <summary>
        /// Returns <see langword="true"/> if <see cref="Destroy"/> can be called on this object (based on its <see cref="WlProxy.Version">Version</see>) or <see langword="false"/> otherwise.
        /// </summary>
        public bool IsDestroyAvailable => Version >= 3;

        /// <summary>
        /// Returns <see langword="true"/> if <see cref="Listener.Begin"/> can be called on this object (based on its <see cref="WlProxy.Version">Version</see>) or <see langword="false"/> otherwise.
        /// </summary>
        public bool IsBeginEventAvailable => Version >= 3;

        /// <summary>
        /// Returns <see langword="true"/> if <see cref="Listener.End"/> can be called on this object (based on its <see cref="WlProxy.Version">Version</see>) or <see langword="false"/> otherwise.
        /// </summary>
        public bool IsEndEventAvailable => Version >= 3;

        private ZwpPointerGestureHoldV1(WlProxyCreationContext context) : base(context) { }
        public static new ZwpPointerGestureHoldV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (ZwpPointerGestureHoldV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Opcodes come from declaration order. Requests are numbered in AddMethod order and events
        /// in AddEvent order, so "begin" is event 0 and "end" is event 1. Reordering or inserting
        /// entries here shifts every opcode used by the dispatch switches and call builders in this
        /// file. The same descriptor also registers the Server factory, so client and server share
        /// one numbering. Every member is marked since version 3, the interface's declared version,
        /// so the availability properties report false for a proxy whose Version is below 3.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(WlInterfaceDescription.Create("zwp_pointer_gesture_hold_v1", 3)
            .AddMethod(WlMessageDescription.Create("destroy").SinceVersion(3).IsDestructor().Build())
            .AddEvent(WlMessageDescription.Create("begin")
                .SinceVersion(3)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddEvent(WlMessageDescription.Create("end")
                .SinceVersion(3)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.Int32)
                .Build())
        .Build(), typeof(ZwpPointerGestureHoldV1), ctx => new ZwpPointerGestureHoldV1(ctx), false, typeof(Server), ctx => new Server(ctx));

        /// <summary>
        /// A listener for all events of <see cref="ZwpPointerGestureHoldV1"/> which can be attached to a proxy.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    // Argument indices follow the "begin" descriptor: two UInt32 values (serial,
                    // time), the WlSurface object, then the finger count. Changing the order here
                    // or in the descriptor alone misreads the payload. An opcode other than 0 or 1
                    // matches no case and is dropped without a callback.
                    case 0: Begin((ZwpPointerGestureHoldV1)arguments.Sender, arguments.GetUInt32(0),  arguments.GetUInt32(1),  arguments.GetProxy<WlSurface>(2),  arguments.GetUInt32(3)); break;
                    // cancelled is passed through as the raw Int32 from the wire, not converted to
                    // a bool.
                    case 1: End((ZwpPointerGestureHoldV1)arguments.Sender, arguments.GetUInt32(0),  arguments.GetUInt32(1),  arguments.GetInt32(2)); break;
                }
            }

            /// <summary>
            /// A new hold gesture is detected on the specified surface
            /// 
            /// <para>
            /// This event is sent when a hold gesture is recognized on the
            /// surface.
            /// </para>
            /// 
            /// <para>
            /// Note that on compositors that implement pointer confinement,
            /// the pointer will be confined to the specified surface once the
            /// compositor recognizes the hold gesture and will remain confined
            /// to the surface until the gesture ends.
            /// </para>
            /// 
            /// <para>
            /// The compositor must not send this event if the surface is
            /// hidden.
            /// </para>
            /// </summary>
            protected virtual void Begin(ZwpPointerGestureHoldV1 eventSender, uint serial, uint time, WlSurface surface, uint fingers)
            {
            }

            /// <summary>
            /// The current gesture ends
            /// 
            /// <para>
            /// This event is sent when a hold gesture ends.
            /// </para>
            /// 
            /// <para>
            /// The cancelled argument tells whether the gesture was cancelled.
            /// A gesture may be cancelled by the compositor or the hardware.
            /// Clients should not perform the gesture action if the gesture
            /// was cancelled (e.g. show the preview of a link).
            /// </para>
            /// </summary>
            protected virtual void End(ZwpPointerGestureHoldV1 eventSender, uint serial, uint time, int cancelled)
            {
            }

            /// <inheritdoc cref="ZwpPointerGestureHoldV1.Listener.Begin" />
            public sealed class Relay : Listener
            {
                /// <inheritdoc cref="ZwpPointerGestureHoldV1.Listener.Begin" />
                public delegate void BeginDelegate(ZwpPointerGestureHoldV1 eventSender, uint serial, uint time, WlSurface surface, uint fingers);

                /// <inheritdoc cref="ZwpPointerGestureHoldV1.Listener.Begin" />
                public BeginDelegate? OnBegin { get; init; }
                /// <summary>
                /// If OnBegin was not set, the event is dropped. The property is init-only, so the
                /// handler is fixed once the relay is constructed.
                /// </summary>
                protected override void Begin(ZwpPointerGestureHoldV1 eventSender, uint serial, uint time, WlSurface surface, uint fingers) => OnBegin?.Invoke(eventSender, serial, time, surface, fingers);

                /// <inheritdoc cref="ZwpPointerGestureHoldV1.Listener.End" />
                public delegate void EndDelegate(ZwpPointerGestureHoldV1 eventSender, uint serial, uint time, int cancelled);

                /// <inheritdoc cref="ZwpPointerGestureHoldV1.Listener.End" />
                public EndDelegate? OnEnd { get; init; }
                protected override void End(ZwpPointerGestureHoldV1 eventSender, uint serial, uint time, int cancelled) => OnEnd?.Invoke(eventSender, serial, time, cancelled);
            }
        }

        /// <summary>
        /// Represents a client-side <see cref="ZwpPointerGestureHoldV1"/> which was imported into the server and whose methods can be called.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Returns the outer descriptor, so resources and proxies resolve opcodes from the same
            /// table.
            /// </summary>
            public static new WlProxyTypeDescriptor ProxyType => ZwpPointerGestureHoldV1.ProxyType;
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <inheritdoc cref="ZwpPointerGestureHoldV1.Listener.Begin" />
            public void Begin(uint serial, uint time, WlSurface.Server surface, uint fingers)
            {
                // Event opcode 0 is "begin". The payload is positional, so the Arg calls must keep
                // the descriptor's order and types: UInt32, UInt32, surface object, UInt32.
                using var cb = WaylandCallBuilder.Create(this, 0);
                cb.Arg(serial);
                cb.Arg(time);
                cb.Arg(surface);
                cb.Arg(fingers);
                cb.Invoke();
            }

            /// <inheritdoc cref="ZwpPointerGestureHoldV1.Listener.End" />
            public void End(uint serial, uint time, int cancelled)
            {
                // Event opcode 1 is "end". cancelled is written as Int32 to match the descriptor.
                using var cb = WaylandCallBuilder.Create(this, 1);
                cb.Arg(serial);
                cb.Arg(time);
                cb.Arg(cancelled);
                cb.Invoke();
            }
        }

        /// <summary>
        /// A Listener for all requests in protocol <c>pointer-gestures-unstable-v1</c> iface <c>zwp_pointer_gesture_hold_v1</c> version 3.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    // "destroy" is the only request, at opcode 0; any other opcode falls through
                    // and no handler runs.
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
