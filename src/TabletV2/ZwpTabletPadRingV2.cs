/*
 * Wraps the zwp_tablet_pad_ring_v2 Wayland interface for both sides of a connection. Client code
 * gets a proxy through Bind or Import and sends the set_feedback and destroy requests. Incoming
 * ring events reach a Listener, whose DispatchEvent turns event opcodes into calls to overridable
 * methods, or to delegates through Relay. Compositor code uses the nested Server resource to send
 * the same events and a ServerListener to receive the two requests. All four paths share the one
 * ProxyType descriptor, so every numeric opcode here is a position in its method or event list.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using System;

namespace NWayland.Protocols.TabletV2;

public sealed class ZwpTabletPadRingV2 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public static ZwpTabletPadRingV2 Bind(
        WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = default,
        IWlTargetQueue? dispatchOnQueue = default)
        => registry.Bind<ZwpTabletPadRingV2>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// Sends request opcode 0. The arguments are added in the order and types of the set_feedback
    /// entry in ProxyType, String then UInt32, and the using statement disposes the builder after
    /// Invoke.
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
        // Opcode 1 is the second AddMethod entry, which ProxyType marks as the destructor.
        using var builder = WaylandCallBuilder.Create(this, 1);
        builder.Invoke();
    }

    /// <summary>
    /// Private, so instances come only from the factory lambda registered in ProxyType, which Bind
    /// and Import reach.
    /// </summary>
    private ZwpTabletPadRingV2(WlProxyCreationContext context) : base(context)
    {
    }

    /// <summary>
    /// Wraps an existing native handle and passes ownsHandle through unchanged. The cast relies on
    /// ProxyType's factory building a ZwpTabletPadRingV2.
    /// </summary>
    public static ZwpTabletPadRingV2 Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        => (ZwpTabletPadRingV2)Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// Message table for interface version 2. Entry positions are the opcodes used by every
    /// WaylandCallBuilder.Create call and every DispatchEvent switch in this file, so reordering or
    /// inserting entries changes the wire mapping on both sides.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new(
        WlInterfaceDescription.Create("zwp_tablet_pad_ring_v2", 2)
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
                WlMessageDescription.Create("angle")
                    .Add(WlMessageArgumentDescription.Fixed)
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
        typeof(ZwpTabletPadRingV2),
        ctx => new ZwpTabletPadRingV2(ctx),
        false,
        typeof(ZwpTabletPadRingV2.Server),
        ctx => new ZwpTabletPadRingV2.Server(ctx)
    );

    public abstract class Listener : IWlEventsListener
    {
        protected virtual void Source(ZwpTabletPadRingV2 eventSender, SourceEnum source)
        {
        }

        protected virtual void Angle(ZwpTabletPadRingV2 eventSender, WlFixed degrees)
        {
        }

        protected virtual void Stop(ZwpTabletPadRingV2 eventSender)
        {
        }

        protected virtual void Frame(ZwpTabletPadRingV2 eventSender, uint time)
        {
        }

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            // Event opcodes follow AddEvent order: source 0, angle 1, stop 2, frame 3. Any other
            // opcode is ignored.
            switch (arguments.Opcode)
            {
                case 0:
                    // The raw UInt32 is cast without a range check, so a value other than 1
                    // reaches Source as an unnamed SourceEnum value.
                    Source((ZwpTabletPadRingV2)arguments.Sender, (SourceEnum)arguments.GetUInt32(0));
                    return;
                case 1:
                    Angle((ZwpTabletPadRingV2)arguments.Sender, arguments.GetWlFixed(0));
                    return;
                case 2:
                    Stop((ZwpTabletPadRingV2)arguments.Sender);
                    return;
                case 3:
                    Frame((ZwpTabletPadRingV2)arguments.Sender, arguments.GetUInt32(0));
                    return;
                default:
                    return;
            }
        }

        /// <summary>
        /// Forwards each event to an init-only delegate. An event whose delegate was left null is
        /// dropped.
        /// </summary>
        public sealed class Relay : Listener
        {
            public delegate void SourceDelegate(ZwpTabletPadRingV2 eventSender, SourceEnum source);

            public SourceDelegate? OnSource { get; init; }

            protected override void Source(ZwpTabletPadRingV2 eventSender, SourceEnum source)
                => OnSource?.Invoke(eventSender, source);

            public delegate void AngleDelegate(ZwpTabletPadRingV2 eventSender, WlFixed degrees);

            public AngleDelegate? OnAngle { get; init; }

            protected override void Angle(ZwpTabletPadRingV2 eventSender, WlFixed degrees)
                => OnAngle?.Invoke(eventSender, degrees);

            public delegate void StopDelegate(ZwpTabletPadRingV2 eventSender);

            public StopDelegate? OnStop { get; init; }

            protected override void Stop(ZwpTabletPadRingV2 eventSender)
                => OnStop?.Invoke(eventSender);

            public delegate void FrameDelegate(ZwpTabletPadRingV2 eventSender, uint time);

            public FrameDelegate? OnFrame { get; init; }

            protected override void Frame(ZwpTabletPadRingV2 eventSender, uint time)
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
        /// Hides the base member and returns the outer descriptor, so client and server read one
        /// message table.
        /// </summary>
        public new static WlProxyTypeDescriptor ProxyType => ZwpTabletPadRingV2.ProxyType;

        internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
        {
        }

        public void Source(SourceEnum source)
        {
            // Event opcode 0. The enum is written as its underlying uint to match the UInt32
            // argument in the descriptor.
            using var builder = WaylandCallBuilder.Create(this, 0);
            builder.Arg((uint)source);
            builder.Invoke();
        }

        public void Angle(WlFixed degrees)
        {
            using var builder = WaylandCallBuilder.Create(this, 1);
            builder.Arg(degrees);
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
            // Request opcodes follow AddMethod order. There is no default branch, so an unknown
            // opcode leaves the switch without any call.
            switch (arguments.Opcode)
            {
                case 0:
                    // The null-forgiving operator hands the string to overrides typed as non-null.
                    SetFeedback((Server)arguments.Sender, arguments.GetString(0)!, arguments.GetUInt32(1));
                    return;
                case 1:
                    Destroy((Server)arguments.Sender);
                    return;
            }
        }
    }
}
