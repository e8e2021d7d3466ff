using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.PointerConstraintsUnstableV1
{
    /// <summary>
    /// A pointer lock on a surface.
    /// </summary>
    public sealed class ZwpLockedPointerV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a new, client-side <see cref="ZwpLockedPointerV1"/> proxy to an existing <see cref="WlRegistry">global object</see>.
        /// </summary>
        public static ZwpLockedPointerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ZwpLockedPointerV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// destroy the locked pointer object
        /// 
        /// <para>
        /// Destroy the locked pointer object. If applicable, the compositor will
        /// unlock the pointer.
        /// </para>
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is "destroy", the first AddMethod entry and the one marked as destructor.
            // Per the summary above, the compositor unlocks the pointer if it was locked.
            using var cb = WaylandCallBuilder.Create(this, 0);
            cb.Invoke();
        }

        /// <summary>
        /// set the pointer position hint
        /// 
        /// <para>
        /// Set the cursor position hint relative to the top left corner of the
        /// surface.
        /// </para>
        /// 
        /// <para>
        /// If the client is drawing its own cursor, it should update the position
        /// hint to the position of its own cursor. A compositor may use this
        /// information to warp the pointer upon unlock in order to avoid pointer
        /// jumps.
        /// </para>
        /// 
        /// <para>
        /// The cursor position hint is double buffered. The new hint will only
        /// take effect when the associated surface gets it pending state applied.
        /// See wl_surface.commit for more details.
        /// </para>
        /// </summary>
        public void SetCursorPositionHint(WlFixed surfaceX, WlFixed surfaceY)
        {
            // Opcode 1. Each coordinate travels as a Wayland 24.8 fixed-point value, so a hint of
            // 10.5 pixels is sent as 2688 (10.5 × 256). The hint takes effect only when the
            // surface's pending state is applied on commit, not when this call returns.
            using var cb = WaylandCallBuilder.Create(this, 1);
            cb.Arg(surfaceX);
            cb.Arg(surfaceY);
            cb.Invoke();
        }

        /// <summary>
        /// set a new lock region
        /// 
        /// <para>
        /// Set a new region used to lock the pointer.
        /// </para>
        /// 
        /// <para>
        /// The parameter region may be set to NULL.
        /// </para>
        /// 
        /// <para>
        /// The lock region is double-buffered, and will be applied on the next commit
        /// to the surface.
        /// </para>
        /// </summary>
        public void SetRegion(WlRegion region)
        {
            // Opcode 2. The descriptor marks this object argument nullable, so sending no region
            // is valid on the wire. Like the hint, the region applies on the next surface commit.
            using var cb = WaylandCallBuilder.Create(this, 2);
            cb.Arg(region);
            cb.Invoke();
        }

        private ZwpLockedPointerV1(WlProxyCreationContext context) : base(context) { }
        public static new ZwpLockedPointerV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (ZwpLockedPointerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// The interface is version 1 with no SinceVersion markers, so all requests and events
        /// exist at any bound version. Requests are numbered in AddMethod order (destroy 0,
        /// set_cursor_position_hint 1, set_region 2) and events in AddEvent order (locked 0,
        /// unlocked 1). The switches and call builders below depend on this order.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(WlInterfaceDescription.Create("zwp_locked_pointer_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddMethod(WlMessageDescription.Create("set_cursor_position_hint")
                .Add(WlMessageArgumentDescription.Fixed)
                .Add(WlMessageArgumentDescription.Fixed)
                .Build())
            .AddMethod(WlMessageDescription.Create("set_region")
                .Add(WlMessageArgumentDescription.Object(WlRegion.ProxyType).AsNullable())
                .Build())
            .AddEvent(WlMessageDescription.Create("locked")
                .Build())
            .AddEvent(WlMessageDescription.Create("unlocked").Build())
        .Build(), typeof(ZwpLockedPointerV1), ctx => new ZwpLockedPointerV1(ctx), false, typeof(Server), ctx => new Server(ctx));

        /// <summary>
        /// A listener for all events of <see cref="ZwpLockedPointerV1"/> which can be attached to a proxy.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    // Neither event carries arguments, so only the sender is read. Opcodes other
                    // than 0 and 1 are ignored.
                    case 0: Locked((ZwpLockedPointerV1)arguments.Sender); break;
                    case 1: Unlocked((ZwpLockedPointerV1)arguments.Sender); break;
                }
            }

            /// <summary>
            /// lock activation event
            /// 
            /// <para>
            /// Notification that the pointer is locked and the client is now free
            /// to request position hints.
            /// </para>
            /// </summary>
            protected virtual void Locked(ZwpLockedPointerV1 eventSender)
            {
            }

            /// <summary>
            /// lock deactivation event
            /// 
            /// <para>
            /// Notification that the pointer is unlocked.
            /// </para>
            /// </summary>
            protected virtual void Unlocked(ZwpLockedPointerV1 eventSender)
            {
            }

            /// <inheritdoc cref="ZwpLockedPointerV1.Listener.Locked" />
            public sealed class Relay : Listener
            {
                /// <inheritdoc cref="ZwpLockedPointerV1.Listener.Locked" />
                public delegate void LockedDelegate(ZwpLockedPointerV1 eventSender);

                /// <inheritdoc cref="ZwpLockedPointerV1.Listener.Locked" />
                public LockedDelegate? OnLocked { get; init; }
                /// <summary>
                /// A relay without OnLocked or OnUnlocked drops that event silently. The delegates
                /// can only be set when the relay is constructed.
                /// </summary>
                protected override void Locked(ZwpLockedPointerV1 eventSender) => OnLocked?.Invoke(eventSender);

                /// <inheritdoc cref="ZwpLockedPointerV1.Listener.Unlocked" />
                public delegate void UnlockedDelegate(ZwpLockedPointerV1 eventSender);

                /// <inheritdoc cref="ZwpLockedPointerV1.Listener.Unlocked" />
                public UnlockedDelegate? OnUnlocked { get; init; }
                protected override void Unlocked(ZwpLockedPointerV1 eventSender) => OnUnlocked?.Invoke(eventSender);
            }
        }

        /// <summary>
        /// Represents a client-side <see cref="ZwpLockedPointerV1"/> which was imported into the server and whose methods can be called.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Shares the outer descriptor, so server resources decode requests with the same
            /// opcode table the client uses to send them.
            /// </summary>
            public static new WlProxyTypeDescriptor ProxyType => ZwpLockedPointerV1.ProxyType;
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <inheritdoc cref="ZwpLockedPointerV1.Listener.Locked" />
            public void Locked()
            {
                // Event opcodes follow AddEvent order: 0 is "locked", 1 is "unlocked".
                using var cb = WaylandCallBuilder.Create(this, 0);
                cb.Invoke();
            }

            /// <inheritdoc cref="ZwpLockedPointerV1.Listener.Unlocked" />
            public void Unlocked()
            {
                using var cb = WaylandCallBuilder.Create(this, 1);
                cb.Invoke();
            }
        }

        /// <summary>
        /// A Listener for all requests in protocol <c>pointer-constraints-unstable-v1</c> iface <c>zwp_locked_pointer_v1</c> version 1.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: Destroy((Server)arguments.Sender); break;
                    // Request indices follow AddMethod order. set_cursor_position_hint reads its
                    // two WlFixed coordinates from argument positions 0 and 1.
                    case 1: SetCursorPositionHint((Server)arguments.Sender, arguments.GetWlFixed(0),  arguments.GetWlFixed(1)); break;
                    // The descriptor allows the client to send no region for this argument, so a
                    // SetRegion handler must expect that case.
                    case 2: SetRegion((Server)arguments.Sender, arguments.GetServerResource<WlRegion.Server>(0)); break;
                }
            }

            /// <summary>
            /// Handler for the <c>destroy</c> request.
            /// </summary>
            protected abstract void Destroy(Server resource);

            /// <summary>
            /// Handler for the <c>set_cursor_position_hint</c> request.
            /// </summary>
            protected abstract void SetCursorPositionHint(Server resource, WlFixed surfaceX, WlFixed surfaceY);

            /// <summary>
            /// Handler for the <c>set_region</c> request.
            /// </summary>
            protected abstract void SetRegion(Server resource, WlRegion.Server region);
        }
    }
}
