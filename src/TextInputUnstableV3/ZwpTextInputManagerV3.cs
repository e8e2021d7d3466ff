namespace NWayland.Protocols.TextInputUnstableV3
{
    using NWayland.Interop;

    /// <remarks>
    /// A factory for text-input objects.
    /// 
    /// This object is a singleton global object that provides support for one
    /// or more text-input objects.
    /// </remarks>
    public sealed partial class ZwpTextInputManagerV3 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds a <see cref="ZwpTextInputManagerV3"/> global advertised by the registry.
        /// </summary>
        /// <param name="registry">The registry advertising the global.</param>
        /// <param name="name">The numeric name of the global.</param>
        /// <param name="version">The interface version to bind.</param>
        /// <param name="eventsListener">An instance of a class interested in receiving events from this proxy.</param>
        /// <param name="dispatchOnQueue">A target queue to post events of this proxy to.</param>
        public static ZwpTextInputManagerV3 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, ZwpTextInputManagerV3.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<ZwpTextInputManagerV3>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Destroys this <see cref="ZwpTextInputManagerV3"/> object.
        /// </summary>
        /// <remarks>
        /// Destroy the wp_text_input_manager.
        /// </remarks>
        public void Destroy()
        {
            // Opcode 0 is "destroy", the first method added to ProxyType, which marks it as the
            // destructor. Opcodes follow the order of AddMethod calls, so reordering the
            // descriptor changes them.
            using var builder = WaylandCallBuilder.Create(this, 0u);
            builder.Invoke();
        }

        /// <summary>
        /// Creates a text input object
        /// </summary>
        /// <remarks>
        /// Creates a new wp_text_input object.
        /// </remarks>
        /// <param name="seat"> text input devices </param>
        /// <param name="eventsListener">An instance of a class interested in receiving events from this proxy.</param>
        /// <param name="dispatchOnQueue">A target queue to post events of this proxy to.</param>
        public ZwpTextInputV3 GetTextInput(NWayland.Protocols.Wayland.WlSeat seat, ZwpTextInputV3.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            // Opcode 1 is "get_text_input", the second method in ProxyType.
            using var builder = WaylandCallBuilder.Create(this, 1u);

            // The new_id slot must be written first because the descriptor lists it before the
            // seat argument.
            builder.ArgNewId();
            builder.Arg(seat);

            // The listener and queue apply to the new text-input proxy, not to this manager.
            return builder.InvokeNewId<ZwpTextInputV3>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Private, so instances come only from the proxyFactory registered in ProxyType.
        /// </summary>
        private ZwpTextInputManagerV3(WlProxyCreationContext context)
            : base(context)
        {}

        /// <summary>
        /// Wraps an existing native proxy handle into a <see cref="ZwpTextInputManagerV3"/> object.
        /// </summary>
        public static ZwpTextInputManagerV3 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        {
            // The cast holds because ProxyType's factory always builds this class.
            return (ZwpTextInputManagerV3)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }
    }
}
