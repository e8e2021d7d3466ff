namespace NWayland.Protocols.TabletUnstableV1;

using global::NWayland.Interop;

public sealed partial class ZwpTabletSeatV1
{
    /// <summary>
    /// An object that provides access to the graphics tablets available on a
    /// seat.
    /// </summary>
    public sealed class Server : global::NWayland.Server.WlResource, global::NWayland.Interop.IWlProxyTypeDescriptorProvider
    {
        /// <inheritdoc />
        public static new WlProxyTypeDescriptor ProxyType => ZwpTabletSeatV1.ProxyType;

        /// <summary>
        /// Internal so that seat resources are made only through the ProxyType factory, usually
        /// from the manager's get_tablet_seat.
        /// </summary>
        internal Server(
            global::NWayland.Server.WlResourceCreationContext context
            ) : base(context)
        {
        }

        /// <summary>
        /// A new wp_tablet has been assigned to this client for the physical device it has just been
        /// plugged into.
        /// The event is sent before any hardware-specific information is sent through
        /// the wp_tablet.
        /// </summary>
        public ZwpTabletV1.Server TabletAdded(ZwpTabletV1.ServerListener? requestsListener = default)
        {
            // Event opcode 0 is tablet_added. The new resource has to be sent before any of the
            // tablet's description events, because the client only learns the object from this
            // event.
            using var _b = WaylandCallBuilder.Create(this, 0);
            _b.ArgNewId();
            // Passing a null requestsListener leaves requests on the new tablet resource without a
            // handler.
            return _b.InvokeNewId<ZwpTabletV1.Server>(requestsListener);
        }

        /// <summary>
        /// A new wp_tablet_tool has been assigned to this client for the physical device it has just
        /// come into proximity of. Any actions by this tool are sent through this
        /// wp_tablet_tool object.
        ///
        /// The event is sent before any hardware-specific information is sent through
        /// the wp_tablet_tool.
        /// </summary>
        public ZwpTabletToolV1.Server ToolAdded(ZwpTabletToolV1.ServerListener? requestsListener = default)
        {
            // Event opcode 1 is tool_added. It has to be sent before any event on the tool, so
            // that the client already has the object when those events arrive.
            using var _b = WaylandCallBuilder.Create(this, 1);
            _b.ArgNewId();
            return _b.InvokeNewId<ZwpTabletToolV1.Server>(requestsListener);
        }
    }
}
