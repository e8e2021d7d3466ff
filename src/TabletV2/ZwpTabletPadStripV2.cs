/*
 * Wraps the zwp_tablet_pad_strip_v2 Wayland interface for client and compositor use. A client
 * proxy, created by Bind or Import, sends set_feedback and destroy. Its Listener decodes the
 * source, position, stop and frame events into virtual methods, and Relay routes those methods to
 * optional delegates. The nested Server resource sends the same four events, and ServerListener
 * decodes the two requests. Both directions take their opcodes from the shared ProxyType list
 * order, which must stay in step with the integers passed to WaylandCallBuilder.Create and matched
 * in each switch.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using System;

namespace NWayland.Protocols.TabletV2;

public sealed class ZwpTabletPadStripV2 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public static ZwpTabletPadStripV2 Bind(
        WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = default,
        IWlTargetQueue? dispatchOnQueue = default)
        => registry.Bind<ZwpTabletPadStripV2>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// Request opcode 0. The description string and serial are added in the order the descriptor
    /// declares, String then UInt32. A mismatch in order or type would break the message.
    /// </summary>
    public void SetFeedback(string description, uint serial)
    {
        using var builder = WaylandCallBuilder.Create(this, 0);
        builder.Arg(description);
        builder.Arg(serial);
        builder.Invoke();
    }

    public void Destroy()
    {
        // Opcode 1 matches the destroy entry, which ProxyType flags with IsDestructor.
        using var builder = WaylandCallBuilder.Create(this, 1);
        builder.Invoke();
    }

    /// <summary>
    /// Reachable only through the factory lambda stored in ProxyType.
    /// </summary>
    private ZwpTabletPadStripV2(WlProxyCreationContext context) : base(context)
    {
    }

    /// <summary>
    /// Adopts a native handle that already exists. The returned object is cast to this type because
    /// ProxyType's factory constructs ZwpTabletPadStripV2.
    /// </summary>
    public static ZwpTabletPadStripV2 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        => (ZwpTabletPadStripV2)Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// Descriptor for version 2 of the interface. It lists two methods and four events, and
    /// registers factories for both the proxy and the Server resource.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new(
        WlInterfaceDescription.Create("zwp_tablet_pad_strip_v2", 2)
            .AddMethod(
                WlMessageDescription.Create("set_feedback")
                    .Add(WlMessageArgumentDescription.String)
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
            )
            .AddMethod(
                WlMessageDescription.Create("destroy")
                    .IsDestructor()
                    .Build()
            )
            .AddEvent(
                WlMessageDescription.Create("source")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
            )
            .AddEvent(
                WlMessageDescription.Create("position")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
            )
            .AddEvent(
                WlMessageDescription.Create("stop")
                    .Build()
            )
            .AddEvent(
                WlMessageDescription.Create("frame")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
            )
            .Build(),
        typeof(ZwpTabletPadStripV2),
        ctx => new ZwpTabletPadStripV2(ctx),
        false,
        typeof(ZwpTabletPadStripV2.Server),
        ctx => new ZwpTabletPadStripV2.Server(ctx)
    );

    public abstract class Listener : IWlEventsListener
    {
        protected virtual void Source(ZwpTabletPadStripV2 eventSender, SourceEnum source)
        {
        }

        protected virtual void Position(ZwpTabletPadStripV2 eventSender, uint position)
        {
        }

        protected virtual void Stop(ZwpTabletPadStripV2 eventSender)
        {
        }

        protected virtual void Frame(ZwpTabletPadStripV2 eventSender, uint time)
        {
        }

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Opcodes are AddEvent positions: source 0, position 1, stop 2, frame 3. The default
            // branch silently drops anything else.
            switch (arguments.Opcode)
            {
                case 0:
                    // Unchecked cast: a wire value of, say, 2 becomes (SourceEnum)2, which has no
                    // named member.
                    Source((ZwpTabletPadStripV2)arguments.Sender, (SourceEnum)arguments.GetUInt32(0));
                    return;
                case 1:
                    // The position is read as the first UInt32 argument and passed on without
                    // conversion.
                    Position((ZwpTabletPadStripV2)arguments.Sender, arguments.GetUInt32(0));
                    return;
                case 2:
                    Stop((ZwpTabletPadStripV2)arguments.Sender);
                    return;
                case 3:
                    Frame((ZwpTabletPadStripV2)arguments.Sender, arguments.GetUInt32(0));
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Each override calls its delegate with the null-conditional operator, so unset handlers
        /// cost nothing and raise no error.
        /// </summary>
        public sealed class Relay : Listener
        {
            public delegate void SourceDelegate(ZwpTabletPadStripV2 eventSender, SourceEnum source);

            public SourceDelegate? OnSource { get; init; }

            protected override void Source(ZwpTabletPadStripV2 eventSender, SourceEnum source)
                => OnSource?.Invoke(eventSender, source);

            public delegate void PositionDelegate(ZwpTabletPadStripV2 eventSender, uint position);

            public PositionDelegate? OnPosition { get; init; }

            protected override void Position(ZwpTabletPadStripV2 eventSender, uint position)
                => OnPosition?.Invoke(eventSender, position);

            public delegate void StopDelegate(ZwpTabletPadStripV2 eventSender);

            public StopDelegate? OnStop { get; init; }

            protected override void Stop(ZwpTabletPadStripV2 eventSender)
                => OnStop?.Invoke(eventSender);

            public delegate void FrameDelegate(ZwpTabletPadStripV2 eventSender, uint time);

            public FrameDelegate? OnFrame { get; init; }

            protected override void Frame(ZwpTabletPadStripV2 eventSender, uint time)
                => OnFrame?.Invoke(eventSender, time);
        }
    }

    public enum SourceEnum
    {
        Finger = 1,
    }

    public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Returns the outer type's descriptor, keeping server opcodes identical to the client's.
        /// </summary>
        public new static WlProxyTypeDescriptor ProxyType => ZwpTabletPadStripV2.ProxyType;

        internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
        {
        }

        public void Source(SourceEnum source)
        {
            using var builder = WaylandCallBuilder.Create(this, 0);
            // Converts the enum back to uint for the UInt32 slot at event opcode 0.
            builder.Arg((uint)source);
            builder.Invoke();
        }

        public void Position(uint position)
        {
            // Event opcode 1, carrying the position unchanged as a UInt32.
            using var builder = WaylandCallBuilder.Create(this, 1);
            builder.Arg(position);
            builder.Invoke();
        }

        public void Stop()
        {
            using var builder = WaylandCallBuilder.Create(this, 2);
            builder.Invoke();
        }

        public void Frame(uint time)
        {
            using var builder = WaylandCallBuilder.Create(this, 3);
            builder.Arg(time);
            builder.Invoke();
        }
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void SetFeedback(Server resource, string description, uint serial);

        protected abstract void Destroy(Server resource);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Decodes requests by AddMethod position. An unmatched opcode falls out of the switch
            // with nothing called.
            switch (arguments.Opcode)
            {
                case 0:
                    // The string and serial are read from argument positions 0 and 1. The string
                    // is asserted non-null with the null-forgiving operator.
                    SetFeedback((Server)arguments.Sender, arguments.GetString(0)!, arguments.GetUInt32(1));
                    return;
                case 1:
                    Destroy((Server)arguments.Sender);
                    return;
            }
        }
    }
}
