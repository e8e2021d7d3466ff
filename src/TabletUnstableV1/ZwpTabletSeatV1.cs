namespace NWayland.Protocols.TabletUnstableV1;

using global::NWayland.Interop;

/// <summary>
///     An object that provides access to the graphics tablets available on a
///     seat.
/// </summary>
public sealed partial class ZwpTabletSeatV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    /// <summary>
    ///     Destroy the wp_tablet_seat object. Objects created from the object are
    ///     unaffected and should be destroyed separately.
    /// </summary>
    public void Destroy()
    {
        // Requests and events are numbered separately, so destroy is request opcode 0 even though
        // tablet_added is also event opcode 0.
        using var _b = WaylandCallBuilder.Create(this, 0);
        _b.Invoke();
    }

    /// <summary>
    /// Private so that seat proxies come only from the factory, through GetTabletSeat, Bind or
    /// Import.
    /// </summary>
    private ZwpTabletSeatV1(WlProxyCreationContext context) : base(context)
    {
    }

    /// <summary>
    ///     Describes the zwp_tablet_seat_v1 interface, its requests and events and how its proxies and resources are created.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("zwp_tablet_seat_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddEvent(WlMessageDescription.Create("tablet_added")
                .Add(WlMessageArgumentDescription.NewId(ZwpTabletV1.ProxyType))
                .Build())
            .AddEvent(WlMessageDescription.Create("tool_added")
                .Add(WlMessageArgumentDescription.NewId(ZwpTabletToolV1.ProxyType))
                .Build())
            .Build(),
        typeof(ZwpTabletSeatV1),
        (WlProxyCreationContext ctx) => new ZwpTabletSeatV1(ctx),
        false,
        typeof(Server),
        (global::NWayland.Server.WlResourceCreationContext ctx) => new Server(ctx));
}
