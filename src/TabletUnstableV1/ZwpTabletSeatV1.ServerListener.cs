namespace NWayland.Protocols.TabletUnstableV1;

using global::NWayland.Interop;

public sealed partial class ZwpTabletSeatV1
{
    /// <summary>
    /// A listener interface that can be implemented to deal with incoming requests
    /// from the client for this resource.
    /// </summary>
    /// <remarks>
    /// An object that provides access to the graphics tablets available on a
    /// seat.
    /// </remarks>
    public abstract class ServerListener : IWlEventsListener
    {
        /// <summary>
        /// Destroy the wp_tablet_seat object. Objects created from the object are
        /// unaffected and should be destroyed separately.
        /// </summary>
        /// <param name="resource">
        /// The resource on which this request is being received.
        /// </param>
        protected abstract void Destroy(
            Server resource
            );

        /// <summary>
        /// The interface has a single request, so only opcode 0 is handled; any other opcode falls
        /// through the switch without error.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
            // The request only reaches the handler here; tablets and tools sent through this seat
            // stay alive, and their cleanup is left to the implementation.
            case 0: // destroy
                Destroy((Server)arguments.Sender);
                break;
            }
        }
    }
}
