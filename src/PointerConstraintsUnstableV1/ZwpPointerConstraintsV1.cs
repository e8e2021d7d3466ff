using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.PointerConstraintsUnstableV1
{
    /// <summary>
    /// constrain the movement of a pointer
    /// 
    /// <para>
    /// The global interface exposing pointer constraining functionality. It
    /// exposes two requests: lock_pointer for locking the pointer to its
    /// position, and confine_pointer for locking the pointer to a region.
    /// </para>
    /// 
    /// <para>
    /// The lock_pointer and confine_pointer requests create the objects
    /// wp_locked_pointer and wp_confined_pointer respectively, and the client can
    /// use these objects to interact with the lock.
    /// </para>
    /// 
    /// <para>
    /// For any surface, only one lock or confinement may be active across all
    /// wl_pointer objects of the same seat. If a lock or confinement is requested
    /// when another lock or confinement is active or requested on the same surface
    /// and with any of the wl_pointer objects of the same seat, an
    /// 'already_constrained' error will be raised.
    /// </para>
    /// </summary>
    public sealed class ZwpPointerConstraintsV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a new, client-side <see cref="ZwpPointerConstraintsV1"/> proxy to an existing <see cref="WlRegistry">global object</see>.
        /// </summary>
        public static ZwpPointerConstraintsV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null) => registry.Bind<ZwpPointerConstraintsV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// wp_pointer_constraints error values
        /// 
        /// <para>
        /// These errors can be emitted in response to wp_pointer_constraints
        /// requests.
        /// </para>
        /// </summary>
        public enum ErrorEnum : uint
        {
            /// <summary>
            /// pointer constraint already requested on that surface
            /// </summary>
            AlreadyConstrained = 1,
        }

        /// <summary>
        /// constraint lifetime
        /// 
        /// <para>
        /// These values represent different lifetime semantics. They are passed
        /// as arguments to the factory requests to specify how the constraint
        /// lifetimes should be managed.
        /// </para>
        /// </summary>
        public enum LifetimeEnum : uint
        {
            /// <summary>
            /// the pointer constraint is defunct once deactivated
            /// </summary>
            Oneshot = 1,
            /// <summary>
            /// the pointer constraint may reactivate
            /// </summary>
            Persistent = 2,
        }

        /// <summary>
        /// destroy the pointer constraints manager object
        /// 
        /// <para>
        /// Used by the client to notify the server that it will no longer use this
        /// pointer constraints object.
        /// </para>
        /// </summary>
        public void Destroy()
        {
            using var cb = WaylandCallBuilder.Create(this, 0);
            cb.Invoke();
        }

        /// <summary>
        /// lock pointer to a position
        /// 
        /// <para>
        /// The lock_pointer request lets the client request to disable movements of
        /// the virtual pointer (i.e. the cursor), effectively locking the pointer
        /// to a position. This request may not take effect immediately; in the
        /// future, when the compositor deems implementation-specific constraints
        /// are satisfied, the pointer lock will be activated and the compositor
        /// sends a locked event.
        /// </para>
        /// 
        /// <para>
        /// The intersection of the region passed with this request and the input
        /// region of the surface is used to determine where the pointer must be
        /// in order for the lock to activate. If the region is null the surface
        /// input region is used.
        /// </para>
        /// </summary>
        /// <param name="surface">surface to lock pointer to</param>
        /// <param name="pointer">the pointer that should be locked</param>
        /// <param name="region">region of surface</param>
        /// <param name="lifetime">lock lifetime</param>
        public ZwpLockedPointerV1 LockPointer(WlSurface surface, WlPointer pointer, WlRegion? region, LifetimeEnum lifetime, ZwpLockedPointerV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            using var cb = WaylandCallBuilder.Create(this, 1);
            cb.ArgNewId();
            cb.Arg(surface);
            cb.Arg(pointer);
            cb.Arg(region);
            cb.Arg((uint)lifetime);
            return cb.InvokeNewId<ZwpLockedPointerV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// confine pointer to a region
        /// 
        /// <para>
        /// The confine_pointer request lets the client request to confine the
        /// pointer cursor to a given region. This request may not take effect
        /// immediately; in the future, when the compositor deems implementation-
        /// specific constraints are satisfied, the pointer confinement will be
        /// activated and the compositor sends a confined event.
        /// </para>
        /// 
        /// <para>
        /// The intersection of the region passed with this request and the input
        /// region of the surface is used to determine where the pointer must be
        /// in order for the confinement to activate. If the region is null the
        /// surface input region is used.
        /// </para>
        /// </summary>
        /// <param name="surface">surface to lock pointer to</param>
        /// <param name="pointer">the pointer that should be confined</param>
        /// <param name="region">region of surface</param>
        /// <param name="lifetime">confinement lifetime</param>
        public ZwpConfinedPointerV1 ConfinePointer(WlSurface surface, WlPointer pointer, WlRegion? region, LifetimeEnum lifetime, ZwpConfinedPointerV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            using var cb = WaylandCallBuilder.Create(this, 2);
            cb.ArgNewId();
            cb.Arg(surface);
            cb.Arg(pointer);
            cb.Arg(region);
            cb.Arg((uint)lifetime);
            return cb.InvokeNewId<ZwpConfinedPointerV1>(eventsListener, dispatchOnQueue);
        }

        private ZwpPointerConstraintsV1(WlProxyCreationContext context) : base(context) { }
        public static new ZwpPointerConstraintsV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (ZwpPointerConstraintsV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        /// <summary>
        /// Requests are numbered in AddMethod order (destroy 0, lock_pointer 1, confine_pointer 2);
        /// the interface has no events.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(WlInterfaceDescription.Create("zwp_pointer_constraints_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddMethod(WlMessageDescription.Create("lock_pointer")
                .Add(WlMessageArgumentDescription.NewId(ZwpLockedPointerV1.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlPointer.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlRegion.ProxyType).AsNullable())
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(WlMessageDescription.Create("confine_pointer")
                .Add(WlMessageArgumentDescription.NewId(ZwpConfinedPointerV1.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlSurface.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlPointer.ProxyType))
                .Add(WlMessageArgumentDescription.Object(WlRegion.ProxyType).AsNullable())
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddError(1, "already_constrained", "pointer constraint already requested on that surface")
        .Build(), typeof(ZwpPointerConstraintsV1), ctx => new ZwpPointerConstraintsV1(ctx), false, typeof(Server), ctx => new Server(ctx));

        /// <summary>
        /// A listener for <see cref="ZwpPointerConstraintsV1"/>, which has no events.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
            }

            /// <summary>
            /// A relay for <see cref="ZwpPointerConstraintsV1"/>, which has no events.
            /// </summary>
            public sealed class Relay : Listener
            {
            }
        }

        /// <summary>
        /// The server-side resource of <see cref="ZwpPointerConstraintsV1"/>.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static new WlProxyTypeDescriptor ProxyType => ZwpPointerConstraintsV1.ProxyType;
            internal Server(WlResourceCreationContext context) : base(context) { }

            /// <summary>
            /// Sends one of the codes of <see cref="ErrorEnum"/> to the client.
            /// </summary>
            public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint)code, message);
        }

        /// <summary>
        /// A Listener for all requests in protocol <c>pointer-constraints-unstable-v1</c> iface <c>zwp_pointer_constraints_v1</c> version 1.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: Destroy((Server)arguments.Sender); break;
                    case 1: LockPointer((Server)arguments.Sender, arguments.GetServerNewId<ZwpLockedPointerV1.Server, ZwpLockedPointerV1.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1), arguments.GetServerResource<WlPointer.Server>(2), arguments.GetServerResource<WlRegion.Server>(3), (LifetimeEnum)arguments.GetUInt32(4)); break;
                    case 2: ConfinePointer((Server)arguments.Sender, arguments.GetServerNewId<ZwpConfinedPointerV1.Server, ZwpConfinedPointerV1.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1), arguments.GetServerResource<WlPointer.Server>(2), arguments.GetServerResource<WlRegion.Server>(3), (LifetimeEnum)arguments.GetUInt32(4)); break;
                }
            }

            /// <summary>
            /// Handler for the <c>destroy</c> request.
            /// </summary>
            protected abstract void Destroy(Server resource);

            /// <summary>
            /// Handler for the <c>lock_pointer</c> request.
            /// </summary>
            protected abstract void LockPointer(Server resource, NewId<ZwpLockedPointerV1.Server, ZwpLockedPointerV1.ServerListener> id, WlSurface.Server surface, WlPointer.Server pointer, WlRegion.Server? region, LifetimeEnum lifetime);

            /// <summary>
            /// Handler for the <c>confine_pointer</c> request.
            /// </summary>
            protected abstract void ConfinePointer(Server resource, NewId<ZwpConfinedPointerV1.Server, ZwpConfinedPointerV1.ServerListener> id, WlSurface.Server surface, WlPointer.Server pointer, WlRegion.Server? region, LifetimeEnum lifetime);
        }
    }
}
