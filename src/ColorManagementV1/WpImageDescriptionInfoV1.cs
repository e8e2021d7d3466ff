using System;
using NWayland.Interop;
using NWayland.Protocols.Wayland;

namespace NWayland.Protocols.ColorManagementV1
{
    /// <summary>
    /// information about an image description
    /// </summary>
    public sealed class WpImageDescriptionInfoV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Info objects normally come from GetInformation; binding this from the registry is just a
        /// generic helper.
        /// </summary>
        public static WpImageDescriptionInfoV1 Bind(Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener eventsListener = default, IWlTargetQueue dispatchOnQueue = default)
            => registry.Bind<WpImageDescriptionInfoV1>(name, version, eventsListener, dispatchOnQueue);

        /// <summary>
        /// Private; instances come from the descriptor factory, GetInformation or Import.
        /// </summary>
        private WpImageDescriptionInfoV1(WlProxyCreationContext context) : base(context) { }

        /// <summary>
        /// Wraps a native handle; ownsHandle decides whether this proxy releases that handle.
        /// </summary>
        public static new WpImageDescriptionInfoV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
            => (WpImageDescriptionInfoV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

        /// <summary>
        /// This interface has no requests, only events. Their opcodes are set by registration order
        /// from done (0) through target_max_fall (10), and both the dispatch switch and the Server
        /// methods depend on that order.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(
            WlInterfaceDescription
                .Create("wp_image_description_info_v1", 2)
                .AddEvent(
                    WlMessageDescription
                        .Create("done")
                        .IsDestructor()
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("icc_file")
                        .Add(WlMessageArgumentDescription.FileDescriptor)
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("primaries")
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("primaries_named")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("tf_power")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("tf_named")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("luminances")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("target_primaries")
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Add(WlMessageArgumentDescription.Int32)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("target_luminance")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("target_max_cll")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build())
                .AddEvent(
                    WlMessageDescription
                        .Create("target_max_fall")
                        .Add(WlMessageArgumentDescription.UInt32)
                        .Build())
                .Build(),
            typeof(WpImageDescriptionInfoV1),
            ctx => new WpImageDescriptionInfoV1(ctx),
            false,
            serverType: typeof(WpImageDescriptionInfoV1.Server),
            serverFactory: static ctx => new Server(ctx));
        /// <summary>
        /// Receives the description data. done is a destructor event, so no events follow it and
        /// the proxy is finished afterwards.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// end of information
            /// </summary>
            /// <remarks>
            /// The information in this object is complete. The compositor must not send more events on this object.
            /// </remarks>
            protected virtual void Done(WpImageDescriptionInfoV1 eventSender)
            {
            }

            /// <summary>
            /// ICC profile of the image description
            /// </summary>
            /// <remarks>
            /// Provides file descriptor icc, where the ICC profile can be read; see ICC.1:2022 for content definition. The icc_size is the length of the expected ICC profile. Clients must not assume that the actual length of the content read from icc is icc_size.
            /// 
            /// This event must not be sent by compositors that did not advertise support for the icc_v2_v4 feature.
            /// </remarks>
            protected virtual void IccFile(WpImageDescriptionInfoV1 eventSender, WaylandFd icc, uint iccSize)
            {
            }

            /// <summary>
            /// image description color space chromaticities
            /// </summary>
            /// <remarks>
            /// Provides the image description color space primaries and white point, where:
            /// - T = 1000000
            /// - r = (r_x / T, r_y / T)
            /// - g = (g_x / T, g_y / T)
            /// - b = (b_x / T, b_y / T)
            /// - w = (w_x / T, w_y / T)
            /// </remarks>
            protected virtual void Primaries(WpImageDescriptionInfoV1 eventSender, int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY)
            {
            }

            /// <summary>
            /// image description primaries and white point
            /// </summary>
            /// <remarks>
            /// Provides the image description color space primaries and white point, given a wp_color_manager_v1_primaries enum value, where:
            /// - T = 1000000
            /// - named value = (T, enum / T), unless otherwise mentioned in the enum
            /// 
            /// This event must not be sent by a compositor that did not advertise support for the set_primaries feature.
            /// </remarks>
            protected virtual void PrimariesNamed(WpImageDescriptionInfoV1 eventSender, WpColorManagerV1.PrimariesEnum primaries)
            {
            }

            /// <summary>
            /// transfer function power curve exponent
            /// </summary>
            /// <remarks>
            /// Provides the power curve exponent when a wp_color_manager_v1.transfer_function.ext_power? transfer characteristic function is in use. eexp is the exponent times ten thousand, e.g. for gamma
            /// 2.8 the eexp = 28000. The actual encoding or decoding function may be a more complex curve depending on the transfer_function. This exponent would only be descriptive.
            /// </remarks>
            protected virtual void TfPower(WpImageDescriptionInfoV1 eventSender, uint eexp)
            {
            }

            /// <summary>
            /// named transfer function
            /// </summary>
            /// <remarks>
            /// Provides the transfer characteristic of the image description as a wp_color_manager_v1.transfer_function enum value.
            /// </remarks>
            protected virtual void TfNamed(WpImageDescriptionInfoV1 eventSender, WpColorManagerV1.TransferFunctionEnum tf)
            {
            }

            /// <summary>
            /// This provides the minimum and maximum luminances. 
            /// </summary>
            /// <param name="minLum">
            /// intensity-like color value that represents minimum luminance. min_lum is minimum luminance of this image description's color space, in 1/10000 cd/m2, therefore min_lum = minimum cd/m2 × 10000.
            /// </param>
            /// <param name="maxLum">
            /// intensity-like color value that represents maximum luminance. max_lum is maximum luminance of this image description's color space, in cd/m2 = nits, therefore max_lum = maximum cd/m2.
            /// </param>
            /// <param name="referenceLum">
            /// intensity-like color value where the content should be mapped to the perceived reference luminance level. reference_lum is reference luminance of this image description's color space, in cd/m2 = nits, therefore reference_lum = reference luminance level in cd/m2.
            /// </param>
            /// <remarks>
            /// The maximum luminance may be unknown, since the transfer function might not be limited. It can be derived from other events: if this event informs that minimum luminance is A nits, and the transfer function is the sRGB curve, then the maximum luminance is A + 79.8 nits.
            /// </remarks>
            protected virtual void Luminances(WpImageDescriptionInfoV1 eventSender, uint minLum, uint maxLum, uint referenceLum)
            {
            }

            /// <summary>
            /// target color volume chromaticities, for mastering display information
            /// </summary>
            /// <remarks>
            /// Provides the target color primaries and white point, where:
            /// - T = 1000000
            /// - r = (r_x / T, r_y / T)
            /// - g = (g_x / T, g_y / T)
            /// - b = (b_x / T, b_y / T)
            /// - w = (w_x / T, w_y / T)
            /// </remarks>
            protected virtual void TargetPrimaries(WpImageDescriptionInfoV1 eventSender, int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY)
            {
            }

            /// <summary>
            /// target luminance range, for mastering display information
            /// </summary>
            /// <remarks>
            /// Provides the target luminance range, where L = (max_lum / 10000, min_lum) in candelas / square metre = cd/m2 = nits. min_lum must be lower than max_lum. The dark colors tend to be desaturated towards this luminance value; the target color volume is actually a luminance range, or a line segment on CIE XYZ adding the hue information. This mirrors the SMPTE ST 2086 mastering display "desaturation target" parameter.
            /// </remarks>
            protected virtual void TargetLuminance(WpImageDescriptionInfoV1 eventSender, uint minLum, uint maxLum)
            {
            }

            /// <summary>
            /// target maximum content light level
            /// </summary>
            /// <remarks>
            /// Provides the maximum content light level, or MaxCLL; the maximum light level actually used by the content. This mirrors the CTA-861 MaxCLL metadata which is the brightest pixel in the content, prior to HDR10 or Dolby Vision style metadata processing.
            /// </remarks>
            protected virtual void TargetMaxCll(WpImageDescriptionInfoV1 eventSender, uint maxCll)
            {
            }

            /// <summary>
            /// target maximum frame-average light level
            /// </summary>
            /// <remarks>
            /// Provides the maximum frame average light level, or MaxFALL; the maximum frame average light level actually used by the content. This mirrors the CTA-861 MaxFALL metadata computed over the entire movie.
            /// </remarks>
            protected virtual void TargetMaxFall(WpImageDescriptionInfoV1 eventSender, uint maxFall)
            {
            }
            /// <summary>
            /// Argument indexes and types must match the event descriptions in ProxyType exactly.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Opcodes outside 0 to 10 are ignored.
                switch (arguments.Opcode)
                {
                    // done is the destructor event, and it is the last event the object can
                    // deliver.
                    case 0:
                        this.Done((WpImageDescriptionInfoV1)arguments.Sender);
                        break;
                    // Argument 0 is a file descriptor and argument 1 is the size; the listener
                    // then owns the received WaylandFd.
                    case 1:
                        this.IccFile((WpImageDescriptionInfoV1)arguments.Sender, arguments.GetFd(0), arguments.GetUInt32(1));
                        break;
                    // Eight int32 values, each a chromaticity coordinate times 1000000. For
                    // example, 640000 means 0.64.
                    case 2:
                        this.Primaries((WpImageDescriptionInfoV1)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3), arguments.GetInt32(4), arguments.GetInt32(5), arguments.GetInt32(6), arguments.GetInt32(7));
                        break;
                    // The raw uint is cast to the enum without any range check.
                    case 3:
                        this.PrimariesNamed((WpImageDescriptionInfoV1)arguments.Sender, (WpColorManagerV1.PrimariesEnum)arguments.GetUInt32(0));
                        break;
                    // The exponent is scaled by 10000, so 22000 means a gamma of 2.2.
                    case 4:
                        this.TfPower((WpImageDescriptionInfoV1)arguments.Sender, arguments.GetUInt32(0));
                        break;
                    // The raw uint is cast to the enum without any range check.
                    case 5:
                        this.TfNamed((WpImageDescriptionInfoV1)arguments.Sender, (WpColorManagerV1.TransferFunctionEnum)arguments.GetUInt32(0));
                        break;
                    // The minimum is in units of 1/10000 cd/m2, while the maximum and reference
                    // are whole cd/m2. For example, 2000, 80 and 80 mean 0.2, 80 and 80 nits.
                    case 6:
                        this.Luminances((WpImageDescriptionInfoV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetUInt32(2));
                        break;
                    // Same layout and scaling as primaries, but for the target (mastering) volume.
                    case 7:
                        this.TargetPrimaries((WpImageDescriptionInfoV1)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3), arguments.GetInt32(4), arguments.GetInt32(5), arguments.GetInt32(6), arguments.GetInt32(7));
                        break;
                    // Argument 0 is the minimum and argument 1 the maximum, read in that order.
                    case 8:
                        this.TargetLuminance((WpImageDescriptionInfoV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
                        break;
                    // MaxCLL in cd/m2.
                    case 9:
                        this.TargetMaxCll((WpImageDescriptionInfoV1)arguments.Sender, arguments.GetUInt32(0));
                        break;
                    // MaxFALL in cd/m2.
                    case 10:
                        this.TargetMaxFall((WpImageDescriptionInfoV1)arguments.Sender, arguments.GetUInt32(0));
                        break;
                }
            }
            /// <summary>
            /// Protected so only subclasses such as Relay can be created.
            /// </summary>
            protected Listener() { }
            /// <summary>
            /// Listener that provides the <see cref="WpImageDescriptionInfoV1"/> events through delegates.
            /// </summary>
            public sealed class Relay : Listener
            {
                /// <summary>
                /// end of information
                /// </summary>
                /// <remarks>
                /// The information in this object is complete. The compositor must not send more events on this object.
                /// </remarks>
                public delegate void DoneDelegate(WpImageDescriptionInfoV1 eventSender);
                /// <summary>
                /// Init-only; a null handler means done is not observed.
                /// </summary>
                public DoneDelegate OnDone { get; init; }

                protected override void Done(WpImageDescriptionInfoV1 eventSender)
                {
                    // Skipped when no handler is set.
                    OnDone?.Invoke(eventSender);
                }
                /// <summary>
                /// ICC profile of the image description
                /// </summary>
                /// <remarks>
                /// Provides file descriptor icc, where the ICC profile can be read; see ICC.1:2022 for content definition. The icc_size is the length of the expected ICC profile. Clients must not assume that the actual length of the content read from icc is icc_size.
                /// 
                /// This event must not be sent by compositors that did not advertise support for the icc_v2_v4 feature.
                /// </remarks>
                public delegate void IccFileDelegate(WpImageDescriptionInfoV1 eventSender, WaylandFd icc, uint iccSize);
                /// <summary>
                /// If this stays null, the received descriptor is never handed to any code.
                /// </summary>
                public IccFileDelegate OnIccFile { get; init; }

                protected override void IccFile(WpImageDescriptionInfoV1 eventSender, WaylandFd icc, uint iccSize)
                {
                    // Forwards the descriptor and the advertised size; the actual readable length
                    // may differ from iccSize.
                    OnIccFile?.Invoke(eventSender, icc, iccSize);
                }
                /// <summary>
                /// image description color space chromaticities
                /// </summary>
                /// <remarks>
                /// Provides the image description color space primaries and white point, where:
                /// - T = 1000000
                /// - r = (r_x / T, r_y / T)
                /// - g = (g_x / T, g_y / T)
                /// - b = (b_x / T, b_y / T)
                /// - w = (w_x / T, w_y / T)
                /// </remarks>
                public delegate void PrimariesDelegate(WpImageDescriptionInfoV1 eventSender, int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY);
                /// <summary>
                /// Init-only handler for the color space primaries.
                /// </summary>
                public PrimariesDelegate OnPrimaries { get; init; }

                protected override void Primaries(WpImageDescriptionInfoV1 eventSender, int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY)
                {
                    // Values are passed on still scaled by 1000000.
                    OnPrimaries?.Invoke(eventSender, rX, rY, gX, gY, bX, bY, wX, wY);
                }
                /// <summary>
                /// image description primaries and white point
                /// </summary>
                /// <remarks>
                /// Provides the image description color space primaries and white point, given a wp_color_manager_v1_primaries enum value, where:
                /// - T = 1000000
                /// - named value = (T, enum / T), unless otherwise mentioned in the enum
                /// 
                /// This event must not be sent by a compositor that did not advertise support for the set_primaries feature.
                /// </remarks>
                public delegate void PrimariesNamedDelegate(WpImageDescriptionInfoV1 eventSender, WpColorManagerV1.PrimariesEnum primaries);
                /// <summary>
                /// Init-only handler for named primaries.
                /// </summary>
                public PrimariesNamedDelegate OnPrimariesNamed { get; init; }

                protected override void PrimariesNamed(WpImageDescriptionInfoV1 eventSender, WpColorManagerV1.PrimariesEnum primaries)
                {
                    // The enum value may be one this build does not define.
                    OnPrimariesNamed?.Invoke(eventSender, primaries);
                }
                /// <summary>
                /// transfer function power curve exponent
                /// </summary>
                /// <remarks>
                /// Provides the power curve exponent when a wp_color_manager_v1.transfer_function.ext_power? transfer characteristic function is in use. eexp is the exponent times ten thousand, e.g. for gamma
                /// 2.8 the eexp = 28000. The actual encoding or decoding function may be a more complex curve depending on the transfer_function. This exponent would only be descriptive.
                /// </remarks>
                public delegate void TfPowerDelegate(WpImageDescriptionInfoV1 eventSender, uint eexp);
                /// <summary>
                /// Init-only handler for the power exponent.
                /// </summary>
                public TfPowerDelegate OnTfPower { get; init; }

                protected override void TfPower(WpImageDescriptionInfoV1 eventSender, uint eexp)
                {
                    // Still scaled by 10000.
                    OnTfPower?.Invoke(eventSender, eexp);
                }
                /// <summary>
                /// named transfer function
                /// </summary>
                /// <remarks>
                /// Provides the transfer characteristic of the image description as a wp_color_manager_v1.transfer_function enum value.
                /// </remarks>
                public delegate void TfNamedDelegate(WpImageDescriptionInfoV1 eventSender, WpColorManagerV1.TransferFunctionEnum tf);
                /// <summary>
                /// Init-only handler for the named transfer function.
                /// </summary>
                public TfNamedDelegate OnTfNamed { get; init; }

                protected override void TfNamed(WpImageDescriptionInfoV1 eventSender, WpColorManagerV1.TransferFunctionEnum tf)
                {
                    // The enum value may be one this build does not define.
                    OnTfNamed?.Invoke(eventSender, tf);
                }
                /// <summary>
                /// intensity-like color value corresponding to the color value in the color space
                /// </summary>
                /// <remarks>
                /// Provides luminance values corresponding to the color values in the color space: minimum luminance, maximum luminance, and reference luminance. The minimum and maximum luminances correspond to color values 0.0 and 1.0, respectively. Other color values are scaled monotonically. The minimum luminance and reference luminance are scaled by color value 1 / 2.4. For example, if minimum luminance is 0.02 cd/m², maximum luminance is 80 cd/m², and the wp_color_manager_v1.transfer_function is pq, then:
                /// - any pixel of color (0, 0, 0) maps to 0.02 cd/m²,
                /// - any pixel of color (1, 1, 1) maps to 80 cd/m²,
                /// - any pixel of color (0.4, 0.4, 0.4) maps to 5.1877 cd/m².
                /// 
                /// min_lum is minimum luminance of this image description's color space, in 1/10000 cd/m², therefore min_lum = minimum cd/m² × 10000.
                /// </remarks>
                public delegate void LuminancesDelegate(WpImageDescriptionInfoV1 eventSender, uint minLum, uint maxLum, uint referenceLum);
                /// <summary>
                /// Init-only handler for luminances.
                /// </summary>
                public LuminancesDelegate OnLuminances { get; init; }

                protected override void Luminances(WpImageDescriptionInfoV1 eventSender, uint minLum, uint maxLum, uint referenceLum)
                {
                    // Forwards the values with mixed units: min in 1/10000 cd/m2, max and
                    // reference in cd/m2.
                    OnLuminances?.Invoke(eventSender, minLum, maxLum, referenceLum);
                }
                /// <summary>
                /// target color volume chromaticities, for mastering display information
                /// </summary>
                /// <remarks>
                /// Provides the target color primaries and white point, where:
                /// - T = 1000000
                /// - r = (r_x / T, r_y / T)
                /// - g = (g_x / T, g_y / T)
                /// - b = (b_x / T, b_y / T)
                /// - w = (w_x / T, w_y / T)
                /// </remarks>
                public delegate void TargetPrimariesDelegate(WpImageDescriptionInfoV1 eventSender, int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY);
                /// <summary>
                /// Init-only handler for the target primaries.
                /// </summary>
                public TargetPrimariesDelegate OnTargetPrimaries { get; init; }

                protected override void TargetPrimaries(WpImageDescriptionInfoV1 eventSender, int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY)
                {
                    // Values are passed on still scaled by 1000000.
                    OnTargetPrimaries?.Invoke(eventSender, rX, rY, gX, gY, bX, bY, wX, wY);
                }
                /// <summary>
                /// target luminance range, for mastering display information
                /// </summary>
                /// <remarks>
                /// Provides the target luminance range, where L = (max_lum / 10000, min_lum) in candelas / square metre = cd/m2 = nits. min_lum must be lower than max_lum. The dark colors tend to be desaturated towards this luminance value; the target color volume is actually a luminance range, or a line segment on CIE XYZ adding the hue information. This mirrors the SMPTE ST 2086 mastering display "desaturation target" parameter.
                /// </remarks>
                public delegate void TargetLuminanceDelegate(WpImageDescriptionInfoV1 eventSender, uint minLum, uint maxLum);
                /// <summary>
                /// Init-only handler for the target luminance.
                /// </summary>
                public TargetLuminanceDelegate OnTargetLuminance { get; init; }

                protected override void TargetLuminance(WpImageDescriptionInfoV1 eventSender, uint minLum, uint maxLum)
                {
                    // Passed on in the order minimum, then maximum.
                    OnTargetLuminance?.Invoke(eventSender, minLum, maxLum);
                }
                /// <summary>
                /// target maximum content light level
                /// </summary>
                /// <remarks>
                /// Provides the maximum content light level, or MaxCLL; the maximum light level actually used by the content. This mirrors the CTA-861 MaxCLL metadata which is the brightest pixel in the content, prior to HDR10 or Dolby Vision style metadata processing.
                /// </remarks>
                public delegate void TargetMaxCllDelegate(WpImageDescriptionInfoV1 eventSender, uint maxCll);
                /// <summary>
                /// Init-only handler for MaxCLL.
                /// </summary>
                public TargetMaxCllDelegate OnTargetMaxCll { get; init; }

                protected override void TargetMaxCll(WpImageDescriptionInfoV1 eventSender, uint maxCll)
                {
                    // Skipped when no handler is set.
                    OnTargetMaxCll?.Invoke(eventSender, maxCll);
                }
                /// <summary>
                /// target maximum frame-average light level
                /// </summary>
                /// <remarks>
                /// Provides the maximum frame average light level, or MaxFALL; the maximum frame average light level actually used by the content. This mirrors the CTA-861 MaxFALL metadata computed over the entire movie.
                /// </remarks>
                public delegate void TargetMaxFallDelegate(WpImageDescriptionInfoV1 eventSender, uint maxFall);
                /// <summary>
                /// Init-only handler for MaxFALL.
                /// </summary>
                public TargetMaxFallDelegate OnTargetMaxFall { get; init; }

                protected override void TargetMaxFall(WpImageDescriptionInfoV1 eventSender, uint maxFall)
                {
                    // Skipped when no handler is set.
                    OnTargetMaxFall?.Invoke(eventSender, maxFall);
                }
            }
        }

        /// <summary>
        /// Provides requests to the server for the <see cref="WpImageDescriptionInfoV1"/>.
        /// </summary>
        public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Shares the client descriptor so both sides agree on event opcodes.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => WpImageDescriptionInfoV1.ProxyType;

            /// <summary>
            /// Internal; created through serverFactory.
            /// </summary>
            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context) { }

            /// <summary>
            /// end of information
            /// </summary>
            /// <remarks>
            /// The information in this object is complete. The compositor must not send more events on this object.
            /// </remarks>
            public void Done()
            {
                // Opcode 0, done, is a destructor event, so nothing may be sent on this resource
                // afterwards.
                using var builder = WaylandCallBuilder.Create(this, 0);
                builder.Invoke();
            }
            /// <summary>
            /// ICC profile of the image description
            /// </summary>
            /// <remarks>
            /// Provides file descriptor icc, where the ICC profile can be read; see ICC.1:2022 for content definition. The icc_size is the length of the expected ICC profile. Clients must not assume that the actual length of the content read from icc is icc_size.
            /// 
            /// This event must not be sent by compositors that did not advertise support for the icc_v2_v4 feature.
            /// </remarks>
            /// <param name="icc">icc profile file </param>
            /// <param name="iccSize">ICC profile size in bytes</param>
            public void IccFile(int icc,uint iccSize)
            {
                // Opcode 1. The int is sent as a file-descriptor argument, so it must be a valid
                // open descriptor when Invoke runs.
                using var builder = WaylandCallBuilder.Create(this, 1);
                builder.Arg(icc);
                builder.Arg(iccSize);
                builder.Invoke();
            }
            /// <summary>
            /// image description color space chromaticities
            /// </summary>
            /// <remarks>
            /// Provides the image description color space primaries and white point, where:
            /// - T = 1000000
            /// - r = (r_x / T, r_y / T)
            /// - g = (g_x / T, g_y / T)
            /// - b = (b_x / T, b_y / T)
            /// - w = (w_x / T, w_y / T)
            /// </remarks>
            /// <param name="rX">red x </param>
            /// <param name="rY">red y</param>
            /// <param name="gX">green x </param>
            /// <param name="gY">green y</param>
            /// <param name="bX">blue x </param>
            /// <param name="bY">blue y</param>
            /// <param name="wX">white x </param>
            /// <param name="wY">white y</param>
            public void Primaries(int rX,int rY,int gX,int gY,int bX,int bY,int wX,int wY)
            {
                // Opcode 2. The eight coordinates are written in r, g, b, w order, each as x then
                // y, each scaled by 1000000.
                using var builder = WaylandCallBuilder.Create(this, 2);
                builder.Arg(rX);
                builder.Arg(rY);
                builder.Arg(gX);
                builder.Arg(gY);
                builder.Arg(bX);
                builder.Arg(bY);
                builder.Arg(wX);
                builder.Arg(wY);
                builder.Invoke();
            }
            /// <summary>
            /// image description primaries and white point
            /// </summary>
            /// <remarks>
            /// Provides the image description color space primaries and white point, given a wp_color_manager_v1_primaries enum value, where:
            /// - T = 1000000
            /// - named value = (T, enum / T), unless otherwise mentioned in the enum
            /// 
            /// This event must not be sent by a compositor that did not advertise support for the set_primaries feature.
            /// </remarks>
            /// <param name="primaries">named primaries</param>
            public void PrimariesNamed(WpColorManagerV1.PrimariesEnum primaries)
            {
                // Opcode 3, sent as uint to match the descriptor.
                using var builder = WaylandCallBuilder.Create(this, 3);
                builder.Arg((uint)primaries);
                builder.Invoke();
            }
            /// <summary>
            /// transfer function power curve exponent
            /// </summary>
            /// <remarks>
            /// Provides the power curve exponent when a wp_color_manager_v1.transfer_function.ext_power? transfer characteristic function is in use. eexp is the exponent times ten thousand, e.g. for gamma
            /// 2.8 the eexp = 28000. The actual encoding or decoding function may be a more complex curve depending on the transfer_function. This exponent would only be descriptive.
            /// </remarks>
            /// <param name="eexp"> the exponent multiplied by ten thousand</param>
            public void TfPower(uint eexp)
            {
                // Opcode 4. The caller supplies the exponent times 10000.
                using var builder = WaylandCallBuilder.Create(this, 4);
                builder.Arg(eexp);
                builder.Invoke();
            }
            /// <summary>
            /// named transfer function
            /// </summary>
            /// <remarks>
            /// Provides the transfer characteristic of the image description as a wp_color_manager_v1.transfer_function enum value.
            /// </remarks>
            public void TfNamed(WpColorManagerV1.TransferFunctionEnum tf)
            {
                // Opcode 5, sent as uint to match the descriptor.
                using var builder = WaylandCallBuilder.Create(this, 5);
                builder.Arg((uint)tf);
                builder.Invoke();
            }
            /// <summary>
            /// This provides the minimum and maximum luminances. 
            /// </summary>
            /// <param name="minLum">
            /// intensity-like color value that represents minimum luminance. min_lum is minimum luminance of this image description's color space, in 1/10000 cd/m2, therefore min_lum = minimum cd/m2 × 10000.
            /// </param>
            /// <param name="maxLum">
            /// intensity-like color value that represents maximum luminance. max_lum is maximum luminance of this image description's color space, in cd/m2 = nits, therefore max_lum = maximum cd/m2.
            /// </param>
            /// <param name="referenceLum">
            /// intensity-like color value where the content should be mapped to the perceived reference luminance level. reference_lum is reference luminance of this image description's color space, in cd/m2 = nits, therefore reference_lum = reference luminance level in cd/m2.
            /// </param>
            /// <remarks>
            /// The maximum luminance may be unknown, since the transfer function might not be limited. It can be derived from other events: if this event informs that minimum luminance is A nits, and the transfer function is the sRGB curve, then the maximum luminance is A + 79.8 nits.
            /// </remarks>
            public void Luminances(uint minLum,uint maxLum,uint referenceLum)
            {
                // Opcode 6. The order is fixed as min, max, reference, and min uses different
                // units from the other two.
                using var builder = WaylandCallBuilder.Create(this, 6);
                builder.Arg(minLum);
                builder.Arg(maxLum);
                builder.Arg(referenceLum);
                builder.Invoke();
            }
            /// <summary>
            /// target color volume chromaticities, for mastering display information
            /// </summary>
            /// <remarks>
            /// Provides the target color primaries and white point, where:
            /// - T = 1000000
            /// - r = (r_x / T, r_y / T)
            /// - g = (g_x / T, g_y / T)
            /// - b = (b_x / T, b_y / T)
            /// - w = (w_x / T, w_y / T)
            /// </remarks>
            /// <param name="rX">red x </param>
            /// <param name="rY">red y</param>
            /// <param name="gX">green x </param>
            /// <param name="gY">green y</param>
            /// <param name="bX">blue x </param>
            /// <param name="bY">blue y</param>
            /// <param name="wX">white x </param>
            /// <param name="wY">white y</param>
            public void TargetPrimaries(int rX,int rY,int gX,int gY,int bX,int bY,int wX,int wY)
            {
                // Opcode 7, same layout as Primaries.
                using var builder = WaylandCallBuilder.Create(this, 7);
                builder.Arg(rX);
                builder.Arg(rY);
                builder.Arg(gX);
                builder.Arg(gY);
                builder.Arg(bX);
                builder.Arg(bY);
                builder.Arg(wX);
                builder.Arg(wY);
                builder.Invoke();
            }
            /// <summary>
            /// target luminance range, for mastering display information
            /// </summary>
            /// <remarks>
            /// Provides the target luminance range, where L = (max_lum / 10000, min_lum) in candelas / square metre = cd/m2 = nits. min_lum must be lower than max_lum. The dark colors tend to be desaturated towards this luminance value; the target color volume is actually a luminance range, or a line segment on CIE XYZ adding the hue information. This mirrors the SMPTE ST 2086 mastering display "desaturation target" parameter.
            /// </remarks>
            /// <param name="minLum">
            /// intensity-like color value that represents minimum luminance. min_lum is minimum luminance of this image description's color space, in 1/10000 cd/m2, therefore min_lum = minimum cd/m2 × 10000.
            /// </param>
            /// <param name="maxLum">
            /// intensity-like color value that represents maximum luminance. max_lum is maximum luminance of this image description's color space, in cd/m2 = nits, therefore max_lum = maximum cd/m2.
            /// </param>
            public void TargetLuminance(uint minLum,uint maxLum)
            {
                // Opcode 8, with the minimum written first.
                using var builder = WaylandCallBuilder.Create(this, 8);
                builder.Arg(minLum);
                builder.Arg(maxLum);
                builder.Invoke();
            }
            /// <summary>
            /// target maximum content light level
            /// </summary>
            /// <remarks>
            /// Provides the maximum content light level, or MaxCLL; the maximum light level actually used by the content. This mirrors the CTA-861 MaxCLL metadata which is the brightest pixel in the content, prior to HDR10 or Dolby Vision style metadata processing.
            /// </remarks>
            /// <param name="maxCll">the MaxCLL value in cd/m²  = nits</param>
            public void TargetMaxCll(uint maxCll)
            {
                // Opcode 9.
                using var builder = WaylandCallBuilder.Create(this, 9);
                builder.Arg(maxCll);
                builder.Invoke();
            }
            /// <summary>
            /// target maximum frame-average light level
            /// </summary>
            /// <remarks>
            /// Provides the maximum frame average light level, or MaxFALL; the maximum frame average light level actually used by the content. This mirrors the CTA-861 MaxFALL metadata computed over the entire movie.
            /// </remarks>
            /// <param name="maxFall">the MaxFALL value in cd/m²  = nits</param>
            public void TargetMaxFall(uint maxFall)
            {
                // Opcode 10.
                using var builder = WaylandCallBuilder.Create(this, 10);
                builder.Arg(maxFall);
                builder.Invoke();
            }
        }

        /// <summary>
        /// The interface has no requests, so there is nothing to dispatch and every message is
        /// ignored.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
            }
            protected ServerListener() { }
        }
    }
}
