namespace NWayland.Protocols.ExtTransientSeatV1;
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using global::NWayland.Interop;
using global::NWayland.Protocols.Wayland;
using global::NWayland.Server;

/// <summary>
/// <para>
/// This global can be advertised to request wl_seat objects with neutral behavior that can be used
/// to communicate with the user without interfering with the user&apos;s input.
/// </para>
/// <para>
/// The seat capabilities follow client requests and aren&apos;t defined by the input device
/// availability.
/// </para>
/// </summary>
/// <remarks>
/// interface: ext_transient_seat_manager_v1
/// </remarks>
public sealed class ExtTransientSeatManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// Binds the transient seat manager global. The manager has no events, so eventsListener
    /// receives nothing.
    /// </summary>
    public static ExtTransientSeatManagerV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        return registry.Bind<ExtTransientSeatManagerV1>(name, version, eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// Request the compositor to create an object for managing a seat with neutral behavior.
    /// </summary>
    /// <remarks>
    /// request: create
    /// </remarks>
    public ExtTransientSeatV1 Create(ExtTransientSeatV1.Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        // Opcode 0 is "create". Its only argument is the new_id of the ExtTransientSeatV1 being
        // created.
        using var builder = WaylandCallBuilder.Create(this, 0U);
        builder.ArgNewId();
        // The returned proxy exists as soon as the request is queued. The outcome of the request
        // arrives later as a ready or denied event on that proxy.
        return builder.InvokeNewId<ExtTransientSeatV1>(eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// Destroys the manager, but doesn&apos;t affect objects it has created.
    /// </summary>
    /// <remarks>
    /// request: destroy
    /// type: destructor
    /// </remarks>
    public void Destroy()
    {
        // Opcode 1 is "destroy". Seats created earlier keep working after the manager is
        // destroyed.
        using var builder = WaylandCallBuilder.Create(this, 1U);
        builder.Invoke();
    }

    /// <remarks>
    /// interface: ext_transient_seat_manager_v1
    /// </remarks>
    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// The interface defines no events, so the dispatcher deliberately does nothing.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
        }

        protected Listener()
        {
        }

        public sealed class Relay : Listener
        {
        }
    }

    /// <remarks>
    /// interface: ext_transient_seat_manager_v1
    /// </remarks>
    public abstract class ServerListener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    {
                        // The new_id is handed to the implementation unresolved, so the
                        // implementation decides how to create the seat resource and which
                        // ServerListener it gets.
                        this.Create((Server)arguments.Sender, arguments.GetServerNewId<ExtTransientSeatV1.Server, ExtTransientSeatV1.ServerListener>(0));
                        return;
                    }

                case 1:
                    {
                        this.Destroy((Server)arguments.Sender);
                        return;
                    }
            }
        }

        protected ServerListener()
        {
        }

        protected abstract void Create(Server resource, NewId<ExtTransientSeatV1.Server, ExtTransientSeatV1.ServerListener> seat);

        protected abstract void Destroy(Server resource);
    }

    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static WlProxyTypeDescriptor ProxyType => ExtTransientSeatManagerV1.ProxyType;
        internal Server(WlResourceCreationContext context)
            : base(context)
        {
        }

    }

    public static ExtTransientSeatManagerV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
    =>(ExtTransientSeatManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// The method order here fixes the opcodes: create is 0 and destroy is 1.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(WlInterfaceDescription.Create("ext_transient_seat_manager_v1", 1)
            .AddMethod(WlMessageDescription.Create("create").Add(WlMessageArgumentDescription.NewId(ExtTransientSeatV1.ProxyType)).Build())
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .Build(),
        typeof(ExtTransientSeatManagerV1),
        ctx => new ExtTransientSeatManagerV1(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx)
        );
    private ExtTransientSeatManagerV1(WlProxyCreationContext context)
        : base(context)
    {
    }
}
