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
/// This object manages a seat with neutral behavior, can be used to inform users about events
/// without interfering with the user&apos;s activities (focus and input).
/// </para>
/// <para>
/// Note: wl_seat methods can&apos;t be used with the objects managed by this interface.
/// </para>
/// </summary>
/// <remarks>
/// interface: ext_transient_seat_v1
/// </remarks>
public sealed class ExtTransientSeatV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    /// Seats are normally obtained through ExtTransientSeatManagerV1.Create, not through a registry
    /// bind.
    /// </summary>
    public static ExtTransientSeatV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
    {
        return registry.Bind<ExtTransientSeatV1>(name, version, eventsListener, dispatchOnQueue);
    }

    /// <summary>
    /// <para>
    /// Destroys the seat and cleans the resources used.
    /// </para>
    /// <para>
    /// When used, the server is free to reallocate the seat object name to a new global.
    /// </para>
    /// </summary>
    /// <remarks>
    /// request: destroy
    /// type: destructor
    /// </remarks>
    public void Destroy()
    {
        // Opcode 0 is "destroy", the only request. It should be sent after either ready or denied
        // arrives, and the compositor may then reuse the seat's global name.
        using var builder = WaylandCallBuilder.Create(this, 0U);
        builder.Invoke();
    }

    /// <remarks>
    /// interface: ext_transient_seat_v1
    /// </remarks>
    public abstract class Listener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Opcode 0 is ready, carrying a uint32, and opcode 1 is denied, with no arguments. Any
            // other opcode is ignored.
            switch (arguments.Opcode)
            {
                case 0:
                    {
                        // The value is a wl_registry global name, not an object id. The client
                        // binds the wl_seat through the registry under that name.
                        this.Ready((ExtTransientSeatV1)arguments.Sender, arguments.GetUInt32(0));
                        return;
                    }

                case 1:
                    {
                        this.Denied((ExtTransientSeatV1)arguments.Sender);
                        return;
                    }
            }
        }

        /// <summary>
        /// <para>
        /// The globalName wl_seat object is ready for use.
        /// </para>
        /// <para>
        /// One must destroy the ext_transient_seat_v1 object after this event is sent (i.e. just
        /// after the seat is advertised via a new wl_registry.global event).
        /// </para>
        /// </summary>
        /// <param name="globalName">the global name of the wl_seat object</param>
        /// <remarks>
        /// request: ready
        /// </remarks>
        protected virtual void Ready(ExtTransientSeatV1 eventSender, uint globalName)
        {
        }

        /// <summary>
        /// <para>
        /// The seat can&apos;t be created (timeout, hotplug/permission request denied, missing
        /// config, internal error, etc.).
        /// </para>
        /// <para>
        /// One must destroy the ext_transient_seat_v1 object after this event is sent.
        /// </para>
        /// </summary>
        /// <remarks>
        /// request: denied
        /// </remarks>
        protected virtual void Denied(ExtTransientSeatV1 eventSender)
        {
        }

        /// <summary>
        /// The constructor is protected so that only Relay or user subclasses can create a
        /// listener.
        /// </summary>
        protected Listener()
        {
        }

        /// <summary>
        /// Delegates are set only at initialisation. Whichever of ready or denied has no delegate
        /// is silently ignored.
        /// </summary>
        public sealed class Relay : Listener
        {
            public ReadyDelegate? OnReady
            {
                get;
                init;
            }

            protected override void Ready(ExtTransientSeatV1 eventSender, uint globalName)
            {
                this.OnReady?.Invoke(eventSender, globalName);
            }

            public DeniedDelegate? OnDenied
            {
                get;
                init;
            }

            protected override void Denied(ExtTransientSeatV1 eventSender)
            {
                this.OnDenied?.Invoke(eventSender);
            }

            public delegate void ReadyDelegate(ExtTransientSeatV1 eventSender, uint globalName);
            public delegate void DeniedDelegate(ExtTransientSeatV1 eventSender);
        }
    }

    /// <remarks>
    /// interface: ext_transient_seat_v1
    /// </remarks>
    public abstract class ServerListener : IWlEventsListener
    {
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0:
                    {
                        this.Destroy((Server)arguments.Sender);
                        return;
                    }
            }
        }

        protected ServerListener()
        {
        }

        protected abstract void Destroy(Server resource);
    }

    /// <summary>
    /// Server is the compositor-side resource for one transient seat. It sends either Ready or
    /// Denied for a create request.
    /// </summary>
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static WlProxyTypeDescriptor ProxyType => ExtTransientSeatV1.ProxyType;
        internal Server(WlResourceCreationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// <para>
        /// The globalName wl_seat object is ready for use.
        /// </para>
        /// <para>
        /// One must destroy the ext_transient_seat_v1 object after this event is sent (i.e. just
        /// after the seat is advertised via a new wl_registry.global event).
        /// </para>
        /// </summary>
        /// <param name="globalName">the global name of the wl_seat object</param>
        /// <remarks>
        /// event: ready
        /// </remarks>
        public void Ready(uint globalName)
        {
            // Event opcode 0 is "ready". globalName should be the name that appears in the
            // wl_registry.global event for the new seat.
            using var builder = WaylandCallBuilder.Create(this, 0U);
            builder.Arg(globalName);
            builder.Invoke();
        }

        /// <summary>
        /// <para>
        /// The seat can&apos;t be created (timeout, hotplug/permission request denied, missing
        /// config, internal error, etc.).
        /// </para>
        /// <para>
        /// One must destroy the ext_transient_seat_v1 object after this event is sent.
        /// </para>
        /// </summary>
        /// <remarks>
        /// event: denied
        /// </remarks>
        public void Denied()
        {
            // Event opcode 1 is "denied". After it, the client is expected to destroy this object.
            using var builder = WaylandCallBuilder.Create(this, 1U);
            builder.Invoke();
        }
    }

    public static ExtTransientSeatV1 Import(WlDisplay display, IWlTargetQueue? queue, nint handle, bool ownsHandle, IWlEventsListener? listener)
    =>(ExtTransientSeatV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// The order of methods and events here fixes the opcodes: destroy is 0, and the events are
    /// ready 0 and denied 1.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(WlInterfaceDescription.Create("ext_transient_seat_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddEvent(WlMessageDescription.Create("ready").Add(WlMessageArgumentDescription.UInt32).Build())
            .AddEvent(WlMessageDescription.Create("denied").Build())
            .Build(),
        typeof(ExtTransientSeatV1),
        ctx => new ExtTransientSeatV1(ctx),
 false,
typeof(Server),
ctx => new Server(ctx)
);
    private ExtTransientSeatV1(WlProxyCreationContext context)
        : base(context)
    {
    }
}
