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
    public abstract class Listener : IWlEventsListener
    {
        /// <summary>
        /// The interface declares no events, so every opcode is ignored and there is nothing to
        /// dispatch.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
        }

        /// <summary>
        /// A generic listener that takes delegates.
        /// </summary>
        public sealed class Relay : Listener
        {
        }
    }
}
