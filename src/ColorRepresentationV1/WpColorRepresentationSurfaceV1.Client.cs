using System;
using NWayland.Interop;
using NWayland.Protocols.Wayland;

namespace NWayland.Protocols.ColorRepresentationV1;

public sealed partial class WpColorRepresentationSurfaceV1 : WlProxy, IWlProxyTypeDescriptorProvider
{
    private WpColorRepresentationSurfaceV1(WlProxyCreationContext context) : base(context) { }

    /// <summary>
    /// A color representation extension to describe the color model.
    /// 
    /// This interface allows a client to describe the color representation
    /// of a surface. The color representation affects how the client composes the
    /// pixels or interprets them.
    /// 
    /// See wp_color_manager_v1 for an overview.
    /// </summary>
    public static WpColorRepresentationSurfaceV1 Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        => registry.Bind<WpColorRepresentationSurfaceV1>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    /// destroy the wp_color_representation_surface_v1 object
    /// </summary>
    public void Destroy()
    {
        // Destroy is opcode 0 for this interface, so the three setters that follow use opcodes 1
        // to 3.
        using var call = WaylandCallBuilder.Create(this, 0);
        call.Invoke();
    }

    /// <summary>
    /// choose between premult or straight alpha
    /// </summary>
    public void SetAlphaMode(AlphaModeEnum alphaMode)
    {
        using var call = WaylandCallBuilder.Create(this, 1);
        // Only the numeric value is sent. A value the compositor does not support triggers the
        // alpha_mode protocol error on its side.
        call.Arg((uint)alphaMode);
        call.Invoke();
    }

    /// <summary>
    /// choose coefficients and sample range
    /// </summary>
    public void SetCoefficientsAndRange(CoefficientsEnum coefficients, RangeEnum range)
    {
        using var call = WaylandCallBuilder.Create(this, 2);
        // Coefficients and range are sent in one request because support is advertised as pairs,
        // not as separate values.
        call.Arg((uint)coefficients);
        call.Arg((uint)range);
        call.Invoke();
    }

    /// <summary>
    /// choose chroma sample location
    /// </summary>
    public void SetChromaLocation(ChromaLocationEnum chromaLocation)
    {
        using var call = WaylandCallBuilder.Create(this, 3);
        call.Arg((uint)chromaLocation);
        call.Invoke();
    }

    /// <summary>
    /// The cast is valid only for handles created with this interface's ProxyType.
    /// </summary>
    public static WpColorRepresentationSurfaceV1 Import(WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        => (WpColorRepresentationSurfaceV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);

    /// <summary>
    /// Provides type descriptor required by the WlClient communication channel.
    /// </summary>
    public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
        WlInterfaceDescription.Create("wp_color_representation_surface_v1", 1)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build())
            .AddMethod(WlMessageDescription.Create("set_alpha_mode")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(WlMessageDescription.Create("set_coefficients_and_range")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddMethod(WlMessageDescription.Create("set_chroma_location")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build())
            .AddError(1, "alpha_mode", "unsupported alpha mode")
            .AddError(2, "coefficients", "unsupported coefficients")
            .AddError(3, "pixel_format", "the pixel format and a set value are incompatible")
            .AddError(4, "inert", "forbidden request on inert object")
            .AddError(5, "chroma_location", "invalid chroma location")
            .Build(),
            typeof(WpColorRepresentationSurfaceV1),
            static ctx => new WpColorRepresentationSurfaceV1(ctx),
            false, // Version is not used in the ctor so no point in passing it along.
            typeof(Server),
            static ctx => new Server(ctx));    

    /// <summary>
    /// The codes start at 1 to match the AddError registrations in ProxyType.
    /// </summary>
    public enum ErrorEnum
    {
        AlphaMode = 1,
        Coefficients = 2,
        PixelFormat = 3,
        Inert = 4,
        ChromaLocation = 5,
    }

    /// <summary>
    /// Unlike the other enums here, this one starts at 0, so 0 is a valid alpha mode.
    /// </summary>
    public enum AlphaModeEnum
    {
        PremultipliedElectrical = 0,
        PremultipliedOptical = 1,
        Straight = 2,
    }

    /// <summary>
    /// Numbering starts at 1, so 0 is not a member. A received 0 casts to an undefined value.
    /// </summary>
    public enum CoefficientsEnum
    {
        Identity = 1,
        Bt709 = 2,
        Fcc = 3,
        Bt601 = 4,
        Smpte240 = 5,
        Bt2020 = 6,
        Bt2020Cl = 7,
        Ictcp = 8,
    }

    /// <summary>
    /// component value range encoding
    /// </summary>
    public enum RangeEnum
    {
        Full = 1,
        Limited = 2,
    }

    /// <summary>
    /// chroma sample location type
    /// </summary>
    public enum ChromaLocationEnum
    {
        /// <summary>
        /// Type0 is 1, not 0, so the enum number differs by one from the type digit in each name.
        /// </summary>
        Type0 = 1,
        Type1 = 2,
        Type2 = 3,
        Type3 = 4,
        Type4 = 5,
        Type5 = 6,
    }

    /// <summary>
    /// A color representation extension to describe the color model.
    /// 
    /// This interface allows a client to describe the color representation
    /// of a surface. The color representation affects how the client composes the
    /// pixels or interprets them.
    /// 
    /// See wp_color_manager_v1 for an overview.
    /// </summary>
    public abstract class Listener : IWlEventsListener
    {
        protected Listener() { }
        // No listener-events.
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments) { }
        /// <summary>
        /// A color representation extension to describe the color model.
        /// 
        /// This interface allows a client to describe the color representation
        /// of a surface. The color representation affects how the client composes the
        /// pixels or interprets them.
        /// 
        /// See wp_color_manager_v1 for an overview.
        /// </summary>
        public sealed class Relay : Listener
        {
        }
    }
}
