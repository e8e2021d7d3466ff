namespace NWayland.Protocols.TabletUnstableV1;

using global::NWayland.Interop;

/// <summary>
///     A global interface that gives access to the tablets of a seat through a
///     ZwpTabletSeatV1.
/// </summary>
public sealed partial class ZwpTabletManagerV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    ///     Gets a tablet seat from a seat
    /// </summary>
    public ZwpTabletSeatV1 GetTabletSeat(
        global::NWayland.Protocols.Wayland.WlSeat seat,
        ZwpTabletSeatV1.Listener? eventsListener = default,
        IWlTargetQueue? dispatchOnQueue = default
        )
    {
        // Opcode 0 is the position of get_tablet_seat in ProxyType, so reordering the AddMethod
        // calls would send this request under the wrong opcode.
        using var _b = WaylandCallBuilder.Create(this, 0);
        // The new-id slot comes first because the message description lists the NewId argument
        // before the seat object, and the argument order has to match it.
        _b.ArgNewId();
        _b.Arg(seat);
        // The returned seat proxy gets the given listener and queue; leaving both null still
        // creates the object, but its tablet_added and tool_added events then reach no handler.
        return _b.InvokeNewId<ZwpTabletSeatV1>(eventsListener, dispatchOnQueue);
    }

    /// <summary>
    ///     Destroy the wp_tablet_manager.
    ///
    ///     Objects that were created through this instance of
    ///     wp_tablet_manager - all wp_tablet, wp_tablet_pad and
    ///     wp_tablet_tool objects - shall not be destroyed.
    ///
    ///     The client should destroy the objects obtained through
    ///     wp_tablet_manager, if any, before destroying the
    ///     wp_tablet_manager.
    /// </summary>
    public void Destroy()
    {
        // Opcode 1 matches destroy, which ProxyType marks as a destructor.
        using var _b = WaylandCallBuilder.Create(this, 1);
        _b.Invoke();
    }

    /// <summary>
    /// Private so that proxies come only from the factory in ProxyType, through Bind, Import or a
    /// new-id call.
    /// </summary>
    private ZwpTabletManagerV1(WlProxyCreationContext context) : base(context)
    {
    }

    /// <summary>
    ///     Describes the zwp_tablet_manager_v1 interface, its requests and how its proxies and resources are created.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("zwp_tablet_manager_v1", 1)
            .AddMethod(WlMessageDescription.Create("get_tablet_seat")
                .Add(WlMessageArgumentDescription.NewId(ZwpTabletSeatV1.ProxyType))
                .Add(WlMessageArgumentDescription.Object(global::NWayland.Protocols.Wayland.WlSeat.ProxyType))
                .Build())
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .Build(),
        typeof(ZwpTabletManagerV1),
        (WlProxyCreationContext ctx) => new ZwpTabletManagerV1(ctx),
        false,
        typeof(Server),
        (global::NWayland.Server.WlResourceCreationContext ctx) => new Server(ctx));
}
