using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.ColorRepresentationV1;

public partial class WpColorRepresentationSurfaceV1
{
    /// <summary>
    /// This server resource only posts errors; the interface defines no events.
    /// </summary>
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        internal Server(WlResourceCreationContext context) : base(context) { }

        public static new WlProxyTypeDescriptor ProxyType => WpColorRepresentationSurfaceV1.ProxyType;

        /// <summary>
        /// The cast uint is what goes over the wire, so it must match the AddError codes.
        /// </summary>
        public void PostError(ErrorEnum code, string? message = null) => PostError((uint)code, message);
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
    public abstract class ServerListener : IWlEventsListener
    {
        protected ServerListener() { }

        /// <summary>
        /// destroy the wp_color_representation_surface_v1 object
        /// </summary>
        /// 
        /// <remarks>
        /// This destroys the object. To change the color representation of a wl_surface,
        /// create a new object with wp_color_representation_manager_v1.get_surface.
        /// </remarks>
        protected abstract void Destroy(Server resource);

        /// <summary>
        /// choose between premult or straight alpha
        /// </summary>
        /// 
        /// <remarks>
        /// This request sets the premultiplied or straight alpha representation.
        /// 
        /// If the client selects an unsupported alpha mode, the protocol error
        /// alpha_mode will be raised.
        /// </remarks>
        protected abstract void SetAlphaMode(Server resource, WpColorRepresentationSurfaceV1.AlphaModeEnum alphaMode);

        /// <summary>
        /// choose coefficients and sample range
        /// </summary>
        /// 
        /// <remarks>
        /// This request sets the color format coefficients and
        /// sample value range.
        /// 
        /// If the client selects an unsupported combination of coefficients and
        /// range, the protocol error coefficients will be raised.
        /// </remarks>
        protected abstract void SetCoefficientsAndRange(Server resource, WpColorRepresentationSurfaceV1.CoefficientsEnum coefficients, WpColorRepresentationSurfaceV1.RangeEnum range);

        /// <summary>
        /// choose chroma sample location
        /// </summary>
        /// 
        /// <remarks>
        /// A color representation may support various chroma sample locations.
        /// This request changes the location that all chroma (color) samples, with
        /// horizontal or vertical downsampling, are aligned to.
        /// 
        /// If an invalid type value is given, the chroma_location error is raised.
        /// </remarks>
        protected abstract void SetChromaLocation(Server resource, WpColorRepresentationSurfaceV1.ChromaLocationEnum chromaLocation);

        /// <summary>
        /// Opcodes follow the AddMethod order in ProxyType: destroy, set_alpha_mode,
        /// set_coefficients_and_range, set_chroma_location.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: // destroy
                    Destroy((Server)arguments.Sender);
                    break;
                case 1: // set_alpha_mode
                    SetAlphaMode((Server)arguments.Sender, (WpColorRepresentationSurfaceV1.AlphaModeEnum)arguments.GetUInt32(0));
                    break;
                case 2: // set_coefficients_and_range
                    // The raw values are cast without validation; rejecting unsupported pairs is
                    // left to the SetCoefficientsAndRange override.
                    SetCoefficientsAndRange((Server)arguments.Sender, (WpColorRepresentationSurfaceV1.CoefficientsEnum)arguments.GetUInt32(0), (WpColorRepresentationSurfaceV1.RangeEnum)arguments.GetUInt32(1));
                    break;
                case 3: // set_chroma_location
                    // Values outside ChromaLocationEnum reach the override unchanged, and the
                    // override must raise chroma_location for them.
                    SetChromaLocation((Server)arguments.Sender, (WpColorRepresentationSurfaceV1.ChromaLocationEnum)arguments.GetUInt32(0));
                    break;
            }
        }
    }

}
