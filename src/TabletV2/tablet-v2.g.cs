namespace NWayland.Protocols.TabletV2;

using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;


/// <summary>
/// This global interface is used for configuring a tablet pad dial device.
/// Tablet pads can have any number of dials attached to them, as determined by the
/// compositor.
///
/// The dial X axis is clockwise, i.e. a rotation towards the top of the tablet is
/// a positive movement on the X axis. The angle is in "detents", so one detent equals
/// a single mouse wheel click.
/// </summary>
public sealed class ZwpTabletPadDialV2 : WlProxy, IWlProxyTypeDescriptorProvider
{
    public static ZwpTabletPadDialV2 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
        => registry.Bind<ZwpTabletPadDialV2>(name, version, eventsListener, dispatchOnQueue);
    
    // request set_feedback
    /// <summary>
    /// <para>Request to set feedback. Feedback is a method of providing sensory information
    /// to the user about an item's status or a response to a user's action.</para>
    /// <para>Clients should destroy and recreate the dial in order to discard feedback configuration.</para>
    /// </summary>
    /// <param name="description">
    /// <para>Description of the request.</para>
    /// </param>
    /// <param name="serial">
    /// <para>Serial number of the request.</para>
    /// </param>
    public void SetFeedback(string description, uint serial)
    {
        using var call = WaylandCallBuilder.Create(this, 0);
        call.Arg(description);
        call.Arg(serial);
        call.Invoke();
    }
    // end request set_feedback
    // request destroy
    /// <summary>
    /// <para>This destroyable object is no longer used.
    /// The pad dial will no longer generate events.</para>
    /// </summary>
    public void Destroy()
    {
        using var call = WaylandCallBuilder.Create(this, 1);
        call.Invoke();
    }
    
    // end request destroy

    private ZwpTabletPadDialV2(WlProxyCreationContext context) : base(context)
    {
    }

    public static ZwpTabletPadDialV2 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        => (ZwpTabletPadDialV2) Import(ProxyType, display, queue, handle, ownsHandle, listener);

    // type descriptor
    public static WlProxyTypeDescriptor ProxyType { get; } = new(
        WlInterfaceDescription
            .Create("zwp_tablet_pad_dial_v2", 2)
            .AddMethod(WlMessageDescription.Create("set_feedback")
                .Add(WlMessageArgumentDescription.String)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddEvent(WlMessageDescription.Create("delta")
                .Add(WlMessageArgumentDescription.Int32)
                .Build())
            .AddEvent(WlMessageDescription.Create("frame")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .Build(),
        typeof(ZwpTabletPadDialV2),
        ctx => new ZwpTabletPadDialV2(ctx),
        false,
        typeof(Server),
        ctx => new Server(ctx)
    );
    // end type descriptor

    public abstract class Listener : IWlEventsListener
    {
        // event delta
        /// <summary>
        /// <para>An event for the generic value of the dial.</para>
        /// <para>Note that this generic dial value depends on the dial calibration done by the compositor/kernel and may not be equal to degrees.</para>
        /// </summary>
        /// <param name="value120">
        /// <para>Then value of the dial.</para>
        /// <para>Clockwise rotation will emit positive values, and counter-clockwise rotation negative values.</para>
        /// </param>
        protected virtual void Delta(ZwpTabletPadDialV2 eventSender, int value120)
        {
        }
        // end event delta
        // event frame
        /// <summary>
        /// <para>An event describing a hardware event group of a tablet pad dial.</para>
        /// <para>A dial event group is a set of logically related events. For example,
        /// a dial event may be base angle and delta angle in one reported event.
        /// The event group is terminated by a frame event.</para>
        /// </summary>
        /// <param name="time">
        /// <para>Timestamp with millisecond granularity, with an undefined base.</para>
        /// </param>
        protected virtual void Frame(ZwpTabletPadDialV2 eventSender, uint time)
        {
        }
        // end event frame

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: Delta((ZwpTabletPadDialV2) arguments.Sender, arguments.GetInt32(0)); break;
                case 1: Frame((ZwpTabletPadDialV2) arguments.Sender, arguments.GetUInt32(0)); break;
            }
        }

        public sealed class Relay : Listener
        {
            public delegate void DeltaDelegate(ZwpTabletPadDialV2 eventSender, int value120);
            public DeltaDelegate OnDelta { get; init; }
            protected override void Delta(ZwpTabletPadDialV2 eventSender, int value120) => OnDelta?.Invoke(eventSender, value120);
            
            public delegate void FrameDelegate(ZwpTabletPadDialV2 eventSender, uint time);
            public FrameDelegate OnFrame { get; init; }
            protected override void Frame(ZwpTabletPadDialV2 eventSender, uint time) => OnFrame?.Invoke(eventSender, time);
        }
    }
    
    
    
    
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        public static new WlProxyTypeDescriptor ProxyType => ZwpTabletPadDialV2.ProxyType;
        internal Server(WlResourceCreationContext context) : base(context)
        {
        }
        
        // event delta
        /// <summary>
        /// <para>An event for the generic value of the dial.</para>
        /// <para>Note that this generic dial value depends on the dial calibration done by the compositor/kernel and may not be equal to degrees.</para>
        /// </summary>
        /// <param name="value120">
        /// <para>Then value of the dial.</para>
        /// <para>Clockwise rotation will emit positive values, and counter-clockwise rotation negative values.</para>
        /// </param>
        public void Delta(int value120)
        {
            using var call = WaylandCallBuilder.Create(this, 0);
            call.Arg(value120);
            call.Invoke();
        }
        // end event delta
        // event frame
        /// <summary>
        /// <para>An event describing a hardware event group of a tablet pad dial.</para>
        /// <para>A dial event group is a set of logically related events. For example,
        /// a dial event may be base angle and delta angle in one reported event.
        /// The event group is terminated by a frame event.</para>
        /// </summary>
        /// <param name="time">
        /// <para>Timestamp with millisecond granularity, with an undefined base.</para>
        /// </param>
        public void Frame(uint time)
        {
            using var call = WaylandCallBuilder.Create(this, 1);
            call.Arg(time);
            call.Invoke();
        }
        // end event frame
    }

    public abstract class ServerListener : IWlEventsListener
    {
        protected abstract void SetFeedback(Server resource, string description, uint serial);
        protected abstract void Destroy(Server resource);

        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: SetFeedback((Server) arguments.Sender, arguments.GetString(0), arguments.GetUInt32(1)); break;
                case 1: Destroy((Server) arguments.Sender); break;
            }
        }
    }
}
