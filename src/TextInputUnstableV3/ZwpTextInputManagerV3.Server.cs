namespace NWayland.Protocols.TextInputUnstableV3
{
    using NWayland.Interop;
    using NWayland.Server;

    partial class ZwpTextInputManagerV3
    {
        /// <summary>
        /// A server-side resource class.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Internal, so resources come only from the serverResourceFactory in
            /// ZwpTextInputManagerV3.ProxyType.
            /// </summary>
            internal Server(WlResourceCreationContext context)
                : base(context)
            {}

            /// <summary>
            /// An instance of <see cref="WlProxyTypeDescriptor"/> class describing the proxy type of <see cref="ZwpTextInputManagerV3" />.
            /// </summary>
            public new static WlProxyTypeDescriptor ProxyType => ZwpTextInputManagerV3.ProxyType;
        }
    }
}
