using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.ColorRepresentationV1;

public partial class WpColorRepresentationManagerV1
{
    /// <summary>
    /// This is the compositor side. It sends the manager's events and shares the client descriptor
    /// so the opcodes line up.
    /// </summary>
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        internal Server(WlResourceCreationContext context) : base(context) { }

        public static new WlProxyTypeDescriptor ProxyType => WpColorRepresentationManagerV1.ProxyType;

        /// <summary>
        /// PostError sends the numeric value of the enum, which must match the code given to
        /// AddError.
        /// </summary>
        public void PostError(ErrorEnum code, string? message = null) => PostError((uint)code, message);

        /// <summary>
        /// supported alpha mode
        /// </summary>
        /// 
        /// <remarks>
        /// This event advertises which alpha modes the renderer supports.
        /// 
        /// This event can be emitted multiple times.
        /// </remarks>
        public void SupportedAlphaMode(WpColorRepresentationSurfaceV1.AlphaModeEnum alphaMode)
        {
            using var call = WaylandCallBuilder.Create(this, 0);
            // Enums are sent as uint; the receiver casts them back to the same enum types.
            call.Arg((uint)alphaMode);
            call.Invoke();
        }


        /// <summary>
        /// supported range, coefficients pair
        /// </summary>
        /// 
        /// <remarks>
        /// This event advertises which combinations of coefficients and color range
        /// are supported by the renderer.
        /// 
        /// The pair described by an event is supported.
        /// 
        /// This event can be emitted multiple times.
        /// </remarks>
        public void SupportedCoefficientsAndRanges(WpColorRepresentationSurfaceV1.CoefficientsEnum coefficients, WpColorRepresentationSurfaceV1.RangeEnum range)
        {
            using var call = WaylandCallBuilder.Create(this, 1);
            // Coefficients are written first and range second, matching the argument order the
            // client listener reads.
            call.Arg((uint)coefficients);
            call.Arg((uint)range);
            call.Invoke();
        }


        /// <summary>
        /// supported capabilities announcement completed
        /// </summary>
        /// 
        /// <remarks>
        /// This event is used to signal that all supported
        /// capabilities has been announced. The client can assume that whatever
        /// was not advertised is not supported.
        /// </remarks>
        public void Done()
        {
            // Opcode 2 is done; send it only after every supported capability event, since the
            // client treats unlisted capabilities as unsupported.
            using var call = WaylandCallBuilder.Create(this, 2);
            call.Invoke();
        }

    }

    /// <summary>
    /// A factory for color representation objects.
    /// 
    /// This global factory interface allows creating wp_color_representation_surface_v1 color
    /// representation objects.
    /// </summary>
    public abstract class ServerListener : IWlEventsListener
    {
        protected ServerListener() { }

        /// <summary>
        /// destroy the factory object
        /// </summary>
        protected abstract void Destroy(Server resource);

        /// <summary>
        /// create a color representation for a given surface
        /// </summary>
        /// 
        /// <remarks>
        /// If the given wl_surface already has an associated color representation
        /// object, the surface_exists protocol error is raised.
        /// </remarks>
        protected abstract void GetSurface(Server resource, NewId<WpColorRepresentationSurfaceV1.Server, WpColorRepresentationSurfaceV1.ServerListener> id, WlSurface.Server surface);

        /// <summary>
        /// Request opcodes follow the AddMethod order in ProxyType, which is destroy and then
        /// get_surface.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: // destroy
                    Destroy((Server)arguments.Sender);
                    break;
                case 1: // get_surface
                    // The null-forgiving operator assumes the surface argument always resolves to
                    // a resource; the object argument is declared non-nullable in ProxyType.
                    GetSurface((Server)arguments.Sender, arguments.GetServerNewId<WpColorRepresentationSurfaceV1.Server, WpColorRepresentationSurfaceV1.ServerListener>(0), arguments.GetServerResource<WlSurface.Server>(1)!);
                    break;
            }
        }
    }
}
