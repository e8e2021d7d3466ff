namespace NWayland.Protocols.TextInputUnstableV3
{
    using NWayland.Interop;

    partial class ZwpTextInputManagerV3 : WlProxy
    {
        /// <summary>
        /// An instance of <see cref="WlProxyTypeDescriptor"/> class describing the proxy type of <see cref="ZwpTextInputManagerV3" />.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription
                .Create("zwp_text_input_manager_v3", 2)
                .AddMethod(WlMessageDescription
                    .Create("destroy")
                    .IsDestructor()
                    .Build())
                .AddMethod(WlMessageDescription
                    .Create("get_text_input")
                    .Add(WlMessageArgumentDescription.NewId(NWayland.Protocols.TextInputUnstableV3.ZwpTextInputV3.ProxyType))
                    .Add(WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlSeat.ProxyType))
                    .Build())
                .Build(),
            typeof(ZwpTextInputManagerV3),
            ctx => new ZwpTextInputManagerV3(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));
    }
}
