/*
 * Wraps the two FIFO protocol interfaces for both sides of a Wayland connection: each outer class
 * is a client proxy whose methods encode requests by opcode, and its nested Server class is the
 * compositor-side resource. A client binds WpFifoManagerV1, then calls GetFifo with a surface to
 * get a WpFifoV1, on which it sends SetBarrier, WaitBarrier and finally Destroy. On the compositor
 * side, incoming requests reach a ServerListener subclass, whose DispatchEvent maps each opcode to
 * an abstract handler. The opcode numbers passed to WaylandCallBuilder and matched in the switch
 * statements must stay in step with the order of AddMethod calls in each ProxyType descriptor.
 */
#pragma warning disable 1591
#nullable enable
using System;
using NWayland.Interop;
using WlProxy = NWayland.Interop.WlProxy;
using WlResource = NWayland.Server.WlResource;
using WlArray = NWayland.Interop.WlArray;

namespace NWayland.Protocols.FifoV1;


public sealed class WpFifoManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public enum ErrorEnum
    {
        AlreadyExists = 0,
    }

    /// <summary>
    /// Neither interface in this file declares events, so DispatchEvent discards whatever it
    /// receives; Relay adds nothing and serves as a concrete, non-abstract listener to pass.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
        }

        public sealed class Relay : Listener
        {
        }
    }

    /// <summary>
    /// Binds the registry global with the given name and version; the optional listener and queue
    /// go to the registry unchanged.
    /// </summary>
    public static WpFifoManagerV1 Bind(
        NWayland.Protocols.Wayland.WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<WpFifoManagerV1>(name, version, eventsListener, dispatchOnQueue);

    public void Destroy()
    {
        // Opcode 0 is destroy because it is the first AddMethod in ProxyType, which also marks it
        // as the destructor.
        using var callBuilder = WaylandCallBuilder.Create(this, 0);
        callBuilder.Invoke();
    }

    public WpFifoV1 GetFifo(
        NWayland.Protocols.Wayland.WlSurface surface,
        WpFifoV1.Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null)
    {
        using var callBuilder = WaylandCallBuilder.Create(this, 1);
        // The new_id slot is pushed before the surface because the get_fifo description lists
        // NewId first and Object second; reversing these two calls would misalign the arguments.
        callBuilder.ArgNewId();
        callBuilder.Arg(surface);
        // The returned WpFifoV1 is created with the given listener and dispatch queue, either of
        // which may be null.
        return callBuilder.InvokeNewId<WpFifoV1>(eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// Private, so client proxies come only from the factory lambda handed to the ProxyType
    /// descriptor, reached through Bind, GetFifo or Import.
    /// </summary>
    private WpFifoManagerV1(WlProxyCreationContext context)
        : base(context)
    {
    }

    /// <summary>
    /// Declares the interface name at version 1 and pairs the client type and its factory with the
    /// Server type and its factory; error code 0 here is the value ErrorEnum.AlreadyExists casts to
    /// in Server.PostError.
    /// </summary>
    public static NWayland.Interop.WlProxyTypeDescriptor ProxyType { get; } = new NWayland.Interop.WlProxyTypeDescriptor(NWayland.Interop.WlInterfaceDescription.Create("wp_fifo_manager_v1", 1)
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy").IsDestructor().Build())
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("get_fifo").Add(NWayland.Interop.WlMessageArgumentDescription.NewId(WpFifoV1.ProxyType)).Add(NWayland.Interop.WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlSurface.ProxyType)).Build())
        .AddError(0, "already_exists", "fifo manager already exists for surface")
        .Build(), typeof(WpFifoManagerV1), ctx => new WpFifoManagerV1(ctx), false, typeof(Server), ctx => new Server(ctx));

    /// <summary>
    /// Wraps an existing native proxy handle instead of creating a new object; ownsHandle is passed
    /// through to WlProxy.Import and the result is cast to this type.
    /// </summary>
    public static WpFifoManagerV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (WpFifoManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);
        protected abstract void GetFifo(Server resource, NewId<WpFifoV1.Server, WpFifoV1.ServerListener> id, NWayland.Protocols.Wayland.WlSurface.Server surface);
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Opcodes with no case fall out of the switch and are ignored without error.
            switch (arguments.Opcode)
            {
                case 0:
                    Destroy((Server)arguments.Sender);
                    break;
                case 1:
                    // Argument 0 is the new_id and argument 1 the surface, matching the get_fifo
                    // description order.
                    GetFifo((Server)arguments.Sender, arguments.GetServerNewId<WpFifoV1.Server, WpFifoV1.ServerListener>(0), arguments.GetServerResource<NWayland.Protocols.Wayland.WlSurface.Server>(1));
                    break;
            }
        }
    }

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static NWayland.Interop.WlProxyTypeDescriptor ProxyType => WpFifoManagerV1.ProxyType;

        internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Casts the enum to its protocol code, so AlreadyExists posts error 0.
        /// </summary>
        public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint)code, message);
    }
}

public sealed class WpFifoV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public enum ErrorEnum
    {
        SurfaceDestroyed = 0,
    }

    public abstract class Listener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
        }

        public sealed class Relay : Listener
        {
        }
    }

    public static WpFifoV1 Bind(
        NWayland.Protocols.Wayland.WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = null,
        IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<WpFifoV1>(name, version, eventsListener, dispatchOnQueue);

    public void SetBarrier()
    {
        // Opcodes 0, 1 and 2 for set_barrier, wait_barrier and destroy follow the AddMethod order
        // in WpFifoV1.ProxyType and the cases in its ServerListener.
        using var callBuilder = WaylandCallBuilder.Create(this, 0);
        callBuilder.Invoke();
    }

    public void WaitBarrier()
    {
        using var callBuilder = WaylandCallBuilder.Create(this, 1);
        callBuilder.Invoke();
    }

    public void Destroy()
    {
        using var callBuilder = WaylandCallBuilder.Create(this, 2);
        callBuilder.Invoke();
    }

    private WpFifoV1(WlProxyCreationContext context)
        : base(context)
    {
    }

    /// <summary>
    /// Three argument-less requests and one error, surface_destroyed with code 0, which is the
    /// value of ErrorEnum.SurfaceDestroyed.
    /// </summary>
    public static NWayland.Interop.WlProxyTypeDescriptor ProxyType { get; } = new NWayland.Interop.WlProxyTypeDescriptor(NWayland.Interop.WlInterfaceDescription.Create("wp_fifo_v1", 1)
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("set_barrier").Build())
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("wait_barrier").Build())
        .AddMethod(NWayland.Interop.WlMessageDescription.Create("destroy").IsDestructor().Build())
        .AddError(0, "surface_destroyed", "the associated surface no longer exists")
        .Build(), typeof(WpFifoV1), ctx => new WpFifoV1(ctx), false, typeof(Server), ctx => new Server(ctx));

    public static WpFifoV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener) => (WpFifoV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void SetBarrier(Server resource);
        protected abstract void WaitBarrier(Server resource);
        protected abstract void Destroy(Server resource);
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Each case passes only the sending resource, since none of these requests carry
            // arguments; other opcodes are dropped.
            switch (arguments.Opcode)
            {
                case 0:
                    SetBarrier((Server)arguments.Sender);
                    break;
                case 1:
                    WaitBarrier((Server)arguments.Sender);
                    break;
                case 2:
                    Destroy((Server)arguments.Sender);
                    break;
            }
        }
    }

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static NWayland.Interop.WlProxyTypeDescriptor ProxyType => WpFifoV1.ProxyType;

        internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
        {
        }

        public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint)code, message);
    }
}
