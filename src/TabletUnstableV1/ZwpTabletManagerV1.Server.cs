namespace NWayland.Protocols.TabletUnstableV1;

using global::NWayland.Interop;

public sealed partial class ZwpTabletManagerV1
{
    /// <summary>
    /// A global interface that gives access to the tablets of a seat through a
    /// ZwpTabletSeatV1.
    ///  @warning The protocol described in this file is experimental and
    ///  backward incompatible changes may be made. Backward compatible changes
    ///  may be added together with the corresponding interface version bump.
    ///  Backward incompatible changes are done by bumping the version number in
    ///  the protocol and interface names and resetting the interface version.
    ///  Once the protocol is to be declared stable, the 'z' prefix and the
    ///  version number in the protocol and interface names are removed and the
    ///  interface version number is reset.
    /// </summary>
    public sealed class Server : global::NWayland.Server.WlResource, global::NWayland.Interop.IWlProxyTypeDescriptorProvider
    {
        /// <inheritdoc />
        public static new WlProxyTypeDescriptor ProxyType => ZwpTabletManagerV1.ProxyType;

        /// <summary>
        /// Internal so that resources are made only through the ProxyType factory when a client
        /// binds or creates this interface.
        /// </summary>
        internal Server(
            global::NWayland.Server.WlResourceCreationContext context
            ) : base(context)
        {
        }
    }


    /// <summary>
    /// A listener interface that can be implemented to deal with incoming requests
    /// from the client for this resource.
    /// </summary>
    /// <remarks>
    /// A global interface that gives access to the tablets of a seat through a
    /// ZwpTabletSeatV1.
    ///  @warning The protocol described in this file is experimental and
    ///  backward incompatible changes may be made. Backward compatible changes
    ///  may be added together with the corresponding interface version bump.
    ///  Backward incompatible changes are done by bumping the version number in
    ///  the protocol and interface names and resetting the interface version.
    ///  Once the protocol is to be declared stable, the 'z' prefix and the
    ///  version number in the protocol and interface names are removed and the
    ///  interface version number is reset.
    /// </remarks>
    public abstract class ServerListener : IWlEventsListener
    {
        /// <summary>
        /// Get the tablet seat associated with the particular seat. Tablet devices that are
        /// attached to the seat will be sent through the tablet seat.
        /// </summary>
        /// <param name="resource">
        /// The resource on which this request is being received.
        /// </param>
        protected abstract void GetTabletSeat(
            Server resource,
            NewId<global::NWayland.Protocols.TabletUnstableV1.ZwpTabletSeatV1.Server, ZwpTabletSeatV1.ServerListener> tabletSeat,
            global::NWayland.Protocols.Wayland.WlSeat.Server seat
            );

        /// <summary>
        /// Destroys the wp_tablet_manager_v1 object.
        /// </summary>
        /// <remarks>
        /// Objects that were created through this instance of
        ///   wp_tablet_manager - all wp_tablet, wp_tablet_pad and
        ///   wp_tablet_tool objects - shall not be destroyed.
        ///
        ///   The client should destroy the objects obtained through
        ///   wp_tablet_manager, if any, before destroying the
        ///   wp_tablet_manager.
        /// </remarks>
        /// <param name="resource">
        /// The resource on which this request is being received.
        /// </param>
        protected abstract void Destroy(
            Server resource
            );

        /// <summary>
        /// The opcode numbers follow the AddMethod order in ProxyType: 0 is get_tablet_seat and 1
        /// is destroy.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
            // Argument index 0 is the new tablet seat id and index 1 is the seat resource,
            // matching the order of the arguments in the request description.
            case 0: // get_tablet_seat
                // The handler receives the new id, not a finished resource, so the implementation
                // decides when and with which listener the ZwpTabletSeatV1.Server is created.
                GetTabletSeat((Server)arguments.Sender, arguments.GetServerNewId<ZwpTabletSeatV1.Server, ZwpTabletSeatV1.ServerListener>(0), arguments.GetServerResource<global::NWayland.Protocols.Wayland.WlSeat.Server>(1));
                break;
            // The request only reaches the handler here; any release of the resource or of objects
            // created through it is left to the Destroy implementation.
            case 1: // destroy
                Destroy((Server)arguments.Sender);
                // An opcode outside 0 and 1 falls through the switch and is dropped without any
                // error.
                break;
            }
        }
    }
}
