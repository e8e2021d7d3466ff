/*
 * Wraps the zwp_tablet_v2 Wayland interface, which on the client side has a single destroy request
 * and six events. A client binds or imports a proxy and receives name, id, path, done, removed
 * and, from version 2, bustype through a Listener or its delegate-based Relay. A compositor uses
 * the nested Server resource to send those events and a ServerListener to handle destroy. The
 * static ProxyType descriptor defines the opcodes for all of these, so its event order and the
 * numbers in the dispatch switch and the Server methods have to change together.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using System;

namespace NWayland.Protocols.TabletV2;

public sealed class ZwpTabletV2 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public static ZwpTabletV2 Bind(
        WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = default,
        IWlTargetQueue? dispatchOnQueue = default)
        => registry.Bind<ZwpTabletV2>(name, version, eventsListener, dispatchOnQueue);

    public void Destroy()
    {
        // Opcode 0 is the only request, the destructor entry in ProxyType.
        using var builder = WaylandCallBuilder.Create(this, 0);
        builder.Invoke();
    }

    /// <summary>
    /// Reflects the SinceVersion(2) mark on the bustype event. For example, a proxy whose Version
    /// is 1 gives false, so code should check this before expecting Bustype calls.
    /// </summary>
    public bool IsBustypeEventAvailable => Version >= 2;

    /// <summary>
    /// Only the ProxyType factory lambda calls this constructor.
    /// </summary>
    private ZwpTabletV2(WlProxyCreationContext context) : base(context)
    {
    }

    /// <summary>
    /// Adopts an existing native handle. The cast holds because ProxyType's factory builds
    /// ZwpTabletV2 instances.
    /// </summary>
    public static ZwpTabletV2 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        => (ZwpTabletV2)Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// Interface descriptor at version 2. The bustype event comes last, at opcode 5, and carries
    /// SinceVersion(2); the other five events carry no version mark. Reordering entries would shift
    /// the opcodes used by both Listener and Server.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new(
        WlInterfaceDescription.Create("zwp_tablet_v2", 2)
            .AddMethod(
                WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build()
            )
            .AddEvent(
                WlMessageDescription.Create("name")
                    .Add(WlMessageArgumentDescription.String)
                    .Build()
            )
            .AddEvent(
                WlMessageDescription.Create("id")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
            )
            .AddEvent(
                WlMessageDescription.Create("path")
                    .Add(WlMessageArgumentDescription.String)
                    .Build()
            )
            .AddEvent(
                WlMessageDescription.Create("done")
                    .Build()
            )
            .AddEvent(
                WlMessageDescription.Create("removed")
                    .Build()
            )
            .AddEvent(
                WlMessageDescription.Create("bustype")
                    .SinceVersion(2)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
            )
            .Build(),
        typeof(ZwpTabletV2),
        ctx => new ZwpTabletV2(ctx),
        false,
        typeof(ZwpTabletV2.Server),
        ctx => new ZwpTabletV2.Server(ctx)
    );

    public abstract class Listener : IWlEventsListener
    {
        protected virtual void Name(ZwpTabletV2 eventSender, string name)
        {
        }

        protected virtual void Id(ZwpTabletV2 eventSender, uint vid, uint pid)
        {
        }

        protected virtual void Path(ZwpTabletV2 eventSender, string path)
        {
        }

        protected virtual void Done(ZwpTabletV2 eventSender)
        {
        }

        protected virtual void Removed(ZwpTabletV2 eventSender)
        {
        }

        protected virtual void Bustype(ZwpTabletV2 eventSender, BustypeEnum bustype)
        {
        }

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Opcodes in AddEvent order: name 0, id 1, path 2, done 3, removed 4, bustype 5.
            // Unknown opcodes are ignored.
            switch (arguments.Opcode)
            {
                case 0:
                    // The string is passed on with the null-forgiving operator, so Name overrides
                    // receive it as non-null.
                    Name((ZwpTabletV2)arguments.Sender, arguments.GetString(0)!);
                    return;
                case 1:
                    // The two UInt32 values are read by position, 0 then 1, in the order the id
                    // event declares them and Server.Id writes them.
                    Id((ZwpTabletV2)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
                    return;
                case 2:
                    Path((ZwpTabletV2)arguments.Sender, arguments.GetString(0)!);
                    return;
                case 3:
                    Done((ZwpTabletV2)arguments.Sender);
                    return;
                case 4:
                    Removed((ZwpTabletV2)arguments.Sender);
                    return;
                case 5:
                    // Unchecked cast: a wire value outside 3, 5, 6, 17 and 24 arrives as an
                    // unnamed BustypeEnum value rather than failing.
                    Bustype((ZwpTabletV2)arguments.Sender, (BustypeEnum)arguments.GetUInt32(0));
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Relay maps each of the six events to an optional init-only delegate. A null delegate
        /// means that event is dropped.
        /// </summary>
        public sealed class Relay : Listener
        {
            public delegate void NameDelegate(ZwpTabletV2 eventSender, string name);

            public NameDelegate? OnName { get; init; }

            protected override void Name(ZwpTabletV2 eventSender, string name)
                => OnName?.Invoke(eventSender, name);

            public delegate void IdDelegate(ZwpTabletV2 eventSender, uint vid, uint pid);

            public IdDelegate? OnId { get; init; }

            protected override void Id(ZwpTabletV2 eventSender, uint vid, uint pid)
                => OnId?.Invoke(eventSender, vid, pid);

            public delegate void PathDelegate(ZwpTabletV2 eventSender, string path);

            public PathDelegate? OnPath { get; init; }

            protected override void Path(ZwpTabletV2 eventSender, string path)
                => OnPath?.Invoke(eventSender, path);

            public delegate void DoneDelegate(ZwpTabletV2 eventSender);

            public DoneDelegate? OnDone { get; init; }

            protected override void Done(ZwpTabletV2 eventSender)
                => OnDone?.Invoke(eventSender);

            public delegate void RemovedDelegate(ZwpTabletV2 eventSender);

            public RemovedDelegate? OnRemoved { get; init; }

            protected override void Removed(ZwpTabletV2 eventSender)
                => OnRemoved?.Invoke(eventSender);

            public delegate void BustypeDelegate(ZwpTabletV2 eventSender, BustypeEnum bustype);

            public BustypeDelegate? OnBustype { get; init; }

            protected override void Bustype(ZwpTabletV2 eventSender, BustypeEnum bustype)
                => OnBustype?.Invoke(eventSender, bustype);
        }
    }

    /// <summary>
    /// The explicit, non-contiguous values are what the bustype event carries on the wire, so
    /// renumbering a member changes what is sent and how received values are matched.
    /// </summary>
    public enum BustypeEnum
    {
        Usb = 3,
        Bluetooth = 5,
        Virtual = 6,
        Serial = 17,
        I2c = 24,
    }

    public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Shares the outer descriptor so the server emits events with the same opcodes the client
        /// decodes.
        /// </summary>
        public new static WlProxyTypeDescriptor ProxyType => ZwpTabletV2.ProxyType;

        internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
        {
        }

        public void Name(string name)
        {
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.Arg(name);
            builder.Invoke();
        }

        public void Id(uint vid, uint pid)
        {
            using var builder = WaylandCallBuilder.Create(this, 1);
            // vid goes first and pid second, matching the two UInt32 entries of the id event and
            // the client's GetUInt32(0) and GetUInt32(1) reads.
            builder.Arg(vid);
            builder.Arg(pid);
            builder.Invoke();
        }

        public void Path(string path)
        {
            using var builder = WaylandCallBuilder.Create(this, 2);
            builder.Arg(path);
            builder.Invoke();
        }

        public void Done()
        {
            using var builder = WaylandCallBuilder.Create(this, 3);
            builder.Invoke();
        }

        public void Removed()
        {
            using var builder = WaylandCallBuilder.Create(this, 4);
            builder.Invoke();
        }

        public void Bustype(BustypeEnum bustype)
        {
            using var builder = WaylandCallBuilder.Create(this, 5);
            // Sends the enum as its uint value in event opcode 5. Nothing here checks the
            // resource's version against the SinceVersion(2) mark.
            builder.Arg((uint)bustype);
            builder.Invoke();
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void Destroy(Server resource);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Only opcode 0, destroy, is handled. Any other opcode leaves the switch without a
            // call.
            switch (arguments.Opcode)
            {
                case 0:
                    Destroy((Server)arguments.Sender);
                    return;
            }
        }
    }
}
