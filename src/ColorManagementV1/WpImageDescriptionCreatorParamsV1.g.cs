using System.Diagnostics.CodeAnalysis;
using NWayland.Interop;
using NWayland.Protocols.Wayland;

namespace NWayland.Protocols.ColorManagementV1
{
    /// <summary>
    /// <para>Provides a way to create image description objects by providing</para>
    /// <para>color-management parameters.</para>
    /// </summary>
    [SuppressMessage("ReSharper", "BuiltInTypeReferenceStyle")]
    [SuppressMessage("ReSharper", "SuggestVarOrType_Elsewhere")]
    [SuppressMessage("ReSharper", "SuggestVarOrType_BuiltInTypes")]
    [SuppressMessage("ReSharper", "SuggestVarOrType_SimpleTypes")]
    public sealed class WpImageDescriptionCreatorParamsV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// It may fail if the requested object is no longer available.
        /// Do NOT call Dispose afterwards.
        /// </summary>
        /// <param name="registry">WlRegistry proxy</param>
        /// <param name="name">Globals name</param>
        /// <param name="version">Globals version</param>
        /// <param name="eventsListener">Events listener</param>
        /// <param name="dispatchOnQueue">Queue to bind with</param>
        /// <returns>Created proxy</returns>
        public static WpImageDescriptionCreatorParamsV1 Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
#pragma warning disable CS0618
            return registry.Bind<WpImageDescriptionCreatorParamsV1>(name, version, eventsListener, dispatchOnQueue);
#pragma warning restore CS0618
        }

        /// <summary>
        /// <para>Creates an image description object based on a provided set of</para>
        /// <para>parameters.</para>
        /// </summary>
        /// <param name="eventsListener">Events listener</param>
        /// <param name="dispatchOnQueue">Queue to bind with</param>
        /// <returns>Created proxy</returns>
        public unsafe WpImageDescriptionV1 Create(WpImageDescriptionV1.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var _builder = WaylandCallBuilder.Create(this, 0);
            _builder.ArgNewId();
            return _builder.InvokeNewId<WpImageDescriptionV1>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// <para>Set image description transfer characteristics to a named TF.</para>
        /// <para>If an unknown TF is provided the image_description_failed event will be</para>
        /// <para>triggered at creation time with an unsupported_feature error.</para>
        /// <para>May generate a protocol error: refer to enum entries for a list.</para>
        /// </summary>
        /// <param name="tf">a named TF</param>
        public unsafe void SetTfNamed(WpColorManagerV1.TransferFunctionEnum tf)
        {
            using var _builder = WaylandCallBuilder.Create(this, 1);
            _builder.Arg((uint)tf);
            _builder.Invoke();
        }

        /// <summary>
        /// <para>Sets the exponent for a simple power TF. Wherever possible set_tf_named</para>
        /// <para>should be preferred.</para>
        /// <para>Encoding function:</para>
        /// <para>C' = C^(1/exponent)</para>
        /// <para>The range of encoding values on each color channel is [0, 1], and display light</para>
        /// <para>is also normalized in [0, 1].</para>
        /// <para>May generate a protocol error: refer to enum entries for a list.</para>
        /// </summary>
        /// <param name="eexp">exponent for the simple power transfer function, in units of 1/10000</param>
        public unsafe void SetTfPower(uint eexp)
        {
            using var _builder = WaylandCallBuilder.Create(this, 2);
            _builder.Arg(eexp);
            _builder.Invoke();
        }

        /// <summary>
        /// <para>Sets primaries and white point of the image description by referring to</para>
        /// <para>a well-known set of values.</para>
        /// <para>If an unknown set is provided the image_description_failed event will be</para>
        /// <para>triggered at creation time with an unsupported_feature error.</para>
        /// <para>May generate a protocol error: refer to enum entries for a list.</para>
        /// </summary>
        /// <param name="primaries">a named set of primaries and reference white</param>
        public unsafe void SetPrimariesNamed(WpColorManagerV1.PrimariesEnum primaries)
        {
            using var _builder = WaylandCallBuilder.Create(this, 3);
            _builder.Arg((uint)primaries);
            _builder.Invoke();
        }

        /// <summary>
        /// <para>Sets primaries and white point of the image description by referring to</para>
        /// <para>CIE 1931 xy chromaticity coordinates.</para>
        /// <para>The coordinates are internally represented by the compositor as</para>
        /// <para>fixed point with a scaling factor of 1/10 000.</para>
        /// </summary>
        /// <param name="rX">CIE x coordinate for the red primary in units of 1/10000th</param>
        /// <param name="rY">CIE y coordinate for the red primary in units of 1/10000th</param>
        /// <param name="gX">CIE x coordinate for the green primary in units of 1/10000th</param>
        /// <param name="gY">CIE y coordinate for the green primary in units of 1/10000th</param>
        /// <param name="bX">CIE x coordinate for the blue primary in units of 1/10000th</param>
        /// <param name="bY">CIE y coordinate for the blue primary in units of 1/10000th</param>
        /// <param name="wX">CIE x coordinate for the default white point in units of 1/10000th</param>
        /// <param name="wY">CIE y coordinate for the default white point in units of 1/10000th</param>
        public unsafe void SetPrimaries(int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY)
        {
            using var _builder = WaylandCallBuilder.Create(this, 4);
            _builder.Arg(rX);
            _builder.Arg(rY);
            _builder.Arg(gX);
            _builder.Arg(gY);
            _builder.Arg(bX);
            _builder.Arg(bY);
            _builder.Arg(wX);
            _builder.Arg(wY);
            _builder.Invoke();
        }

        /// <summary>
        /// <para>Besides the luminance reference value (reference_lum), this</para>
        /// <para>request can also be used to set the luminance range of the image via</para>
        /// <para>min_lum and max_lum.</para>
        /// <para>max_lum must be higher than (or equal to) min_lum, except in the special case</para>
        /// <para>where min_lum is 0 (pure black). In this case max_lum can also be 0,</para>
        /// <para>meaning the display turns off in a situation where black is encoded.</para>
        /// <para>The compositor may use this information to set the correct display modes</para>
        /// <para>or EOTF parameters specific for an image.</para>
        /// </summary>
        /// <param name="minLum">minimum luminance of the image in units of 1/10000 of a cd/m²</param>
        /// <param name="maxLum">maximum luminance of the image in units of cd/m²</param>
        /// <param name="referenceLum">reference white luminance of the image in units of cd/m²</param>
        public unsafe void SetLuminances(uint minLum, uint maxLum, uint referenceLum)
        {
            using var _builder = WaylandCallBuilder.Create(this, 5);
            _builder.Arg(minLum);
            _builder.Arg(maxLum);
            _builder.Arg(referenceLum);
            _builder.Invoke();
        }

        /// <summary>
        /// <para>Provide primaries of the mastering display</para>
        /// <para>The primaries are CIE 1931 xy coordinates normalized to 1.0 and represent</para>
        /// <para>the bounds of the color volume of the mastering display.</para>
        /// <para>The request expects the coordinates to be fixed point with a scaling factor of 1/10 000.</para>
        /// </summary>
        /// <param name="rX">CIE x coordinate for the red primary in units of 1/10000</param>
        /// <param name="rY">CIE y coordinate for the red primary in units of 1/10000</param>
        /// <param name="gX">CIE x coordinate for the green primary in units of 1/10000</param>
        /// <param name="gY">CIE y coordinate for the green primary in units of 1/10000</param>
        /// <param name="bX">CIE x coordinate for the blue primary in units of 1/10000</param>
        /// <param name="bY">CIE y coordinate for the blue primary in units of 1/10000</param>
        /// <param name="wX">CIE x coordinate for the default white point in units of 1/10000</param>
        /// <param name="wY">CIE y coordinate for the default white point in units of 1/10000</param>
        public unsafe void SetMasteringDisplayPrimaries(int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY)
        {
            using var _builder = WaylandCallBuilder.Create(this, 6);
            _builder.Arg(rX);
            _builder.Arg(rY);
            _builder.Arg(gX);
            _builder.Arg(gY);
            _builder.Arg(bX);
            _builder.Arg(bY);
            _builder.Arg(wX);
            _builder.Arg(wY);
            _builder.Invoke();
        }

        /// <summary>
        /// <para>Provide the luminance of the mastering display.</para>
        /// <para>Values can be used by the compositor to map the image to the reference or target displays.</para>
        /// </summary>
        /// <param name="minLum">minimum luminance of the image</param>
        /// <param name="maxLum">maximum luminance of the image in units of cd/m²</param>
        public unsafe void SetMasteringLuminance(uint minLum, uint maxLum)
        {
            using var _builder = WaylandCallBuilder.Create(this, 7);
            _builder.Arg(minLum);
            _builder.Arg(maxLum);
            _builder.Invoke();
        }

        /// <summary>
        /// <para>Provide the Maximum Content Light Level.</para>
        /// <para>The unit for the Max CLL is cd/m². Values can be used by the</para>
        /// <para>compositor to map the image to the reference or target displays.</para>
        /// </summary>
        /// <param name="maxCll">maximum content light level in units of cd/m², 0 means unknown.</param>
        public unsafe void SetMaxCll(uint maxCll)
        {
            using var _builder = WaylandCallBuilder.Create(this, 8);
            _builder.Arg(maxCll);
            _builder.Invoke();
        }

        /// <summary>
        /// <para>Provide the Maximum Frame Average Light Level.</para>
        /// <para>The unit for the Max FALL is cd/m². Values can be used by the</para>
        /// <para>compositor to map the image to the reference or target displays.</para>
        /// </summary>
        /// <param name="maxFall">maximum frame average light level in units of cd/m², 0 means unknown.</param>
        public unsafe void SetMaxFall(uint maxFall)
        {
            using var _builder = WaylandCallBuilder.Create(this, 9);
            _builder.Arg(maxFall);
            _builder.Invoke();
        }

        private WpImageDescriptionCreatorParamsV1(WlProxyCreationContext context) : base(context)
        {
        }

        public static WpImageDescriptionCreatorParamsV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (WpImageDescriptionCreatorParamsV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        public abstract class Listener : IWlEventsListener
        {
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {

                switch (arguments.Opcode)
                {
                    default: return;
                }
            }

            public sealed class Relay : Listener
            {
            }
        }

        public enum ErrorEnum
        {
            IncompleteSet = 0,
            AlreadySet = 1,
            UnsupportedFeature = 2,
            InvalidTf = 3,
            InvalidPrimariesNamed = 4,
            InvalidLuminance = 5,
        }

        public sealed class Server : NWayland.Server.WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => WpImageDescriptionCreatorParamsV1.ProxyType;

            internal Server(NWayland.Server.WlResourceCreationContext context) : base(context)
            {
            }

            /// <summary>
            /// Post a fatal error to the client and disconnect them.
            /// </summary>
            /// <param name="code">Error code.</param>
            /// <param name="message">Additional string message describing the error.</param>
            public void PostError(ErrorEnum code, string message = null)
            {
                base.PostError((uint)code, message);
            }
        }

        /// <summary>
        /// Event listener base class for <see cref="WpImageDescriptionCreatorParamsV1"/>.
        /// </summary>
        public abstract class ServerListener : NWayland.Interop.IWlEventsListener
        {
            /// <summary>
            /// <para>Creates an image description object based on a provided set of</para>
            /// <para>parameters.</para>
            /// </summary>
            /// <param name="imageDescription">resource id for the new image description</param>
            protected abstract void Create(Server resource, NewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener> imageDescription);
            protected abstract void SetTfNamed(Server resource, WpColorManagerV1.TransferFunctionEnum tf);
            protected abstract void SetTfPower(Server resource, uint eexp);
            protected abstract void SetPrimariesNamed(Server resource, WpColorManagerV1.PrimariesEnum primaries);
            protected abstract void SetPrimaries(Server resource, int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY);
            protected abstract void SetLuminances(Server resource, uint minLum, uint maxLum, uint referenceLum);
            protected abstract void SetMasteringDisplayPrimaries(Server resource, int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY);
            protected abstract void SetMasteringLuminance(Server resource, uint minLum, uint maxLum);
            protected abstract void SetMaxCll(Server resource, uint maxCll);
            protected abstract void SetMaxFall(Server resource, uint maxFall);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        Create((Server)arguments.Sender, arguments.GetServerNewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener>(0));
                        return;
                    case 1:
                        SetTfNamed((Server)arguments.Sender, (WpColorManagerV1.TransferFunctionEnum)arguments.GetUInt32(0));
                        return;
                    case 2:
                        SetTfPower((Server)arguments.Sender, arguments.GetUInt32(0));
                        return;
                    case 3:
                        SetPrimariesNamed((Server)arguments.Sender, (WpColorManagerV1.PrimariesEnum)arguments.GetUInt32(0));
                        return;
                    case 4:
                        SetPrimaries((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3), arguments.GetInt32(4), arguments.GetInt32(5), arguments.GetInt32(6), arguments.GetInt32(7));
                        return;
                    case 5:
                        SetLuminances((Server)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetUInt32(2));
                        return;
                    case 6:
                        SetMasteringDisplayPrimaries((Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3), arguments.GetInt32(4), arguments.GetInt32(5), arguments.GetInt32(6), arguments.GetInt32(7));
                        return;
                    case 7:
                        SetMasteringLuminance((Server)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
                        return;
                    case 8:
                        SetMaxCll((Server)arguments.Sender, arguments.GetUInt32(0));
                        return;
                    case 9:
                        SetMaxFall((Server)arguments.Sender, arguments.GetUInt32(0));
                        return;
                    default: return;
                }
            }
        }

        /// <summary>
        /// <see cref="WlProxyTypeDescriptor"/> of this proxy object.
        /// </summary>
        [SuppressMessage("ReSharper", "BuiltInTypeReferenceStyle")]
        [SuppressMessage("ReSharper", "SuggestVarOrType_Elsewhere")]
        [SuppressMessage("ReSharper", "SuggestVarOrType_BuiltInTypes")]
        [SuppressMessage("ReSharper", "SuggestVarOrType_SimpleTypes")]
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("wp_image_description_creator_params_v1", 2).AddMethod(WlMessageDescription.Create("create").IsDestructor().Add(WlMessageArgumentDescription.NewId(WpImageDescriptionV1.ProxyType)).Build()).AddMethod(WlMessageDescription.Create("set_tf_named").Add(WlMessageArgumentDescription.UInt32).Build()).AddMethod(WlMessageDescription.Create("set_tf_power").Add(WlMessageArgumentDescription.UInt32).Build()).AddMethod(WlMessageDescription.Create("set_primaries_named").Add(WlMessageArgumentDescription.UInt32).Build()).AddMethod(WlMessageDescription.Create("set_primaries").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build()).AddMethod(WlMessageDescription.Create("set_luminances").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Build()).AddMethod(WlMessageDescription.Create("set_mastering_display_primaries").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build()).AddMethod(WlMessageDescription.Create("set_mastering_luminance").Add(WlMessageArgumentDescription.UInt32).Add(WlMessageArgumentDescription.UInt32).Build()).AddMethod(WlMessageDescription.Create("set_max_cll").Add(WlMessageArgumentDescription.UInt32).Build()).AddMethod(WlMessageDescription.Create("set_max_fall").Add(WlMessageArgumentDescription.UInt32).Build()).AddError((uint)ErrorEnum.IncompleteSet, "incomplete_set", "incomplete parameter set").AddError((uint)ErrorEnum.AlreadySet, "already_set", "property already set").AddError((uint)ErrorEnum.UnsupportedFeature, "unsupported_feature", "request not supported").AddError((uint)ErrorEnum.InvalidTf, "invalid_tf", "invalid transfer characteristic").AddError((uint)ErrorEnum.InvalidPrimariesNamed, "invalid_primaries_named", "invalid primaries named").AddError((uint)ErrorEnum.InvalidLuminance, "invalid_luminance", "invalid luminance value or range").Build(),
            typeof(WpImageDescriptionCreatorParamsV1),
            ctx => new WpImageDescriptionCreatorParamsV1(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx)
        );
    }
}
