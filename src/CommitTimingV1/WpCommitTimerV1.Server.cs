using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.CommitTimingV1;

public partial class WpCommitTimerV1
{
    /// <summary>
    /// This is the compositor-side resource for the same interface; it shares the client's
    /// ProxyType so both ends agree on opcodes and errors.
    /// </summary>
    public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
    {
        internal Server(WlResourceCreationContext context) : base(context) { }

        public static new WlProxyTypeDescriptor ProxyType => WpCommitTimerV1.ProxyType;

        /// <summary>
        /// The code is cast to uint, so the enum values must stay aligned with the AddError codes.
        /// </summary>
        public void PostError(ErrorEnum code, string? message = null) => PostError((uint)code, message);
    }

    /// <summary>
    /// The wp_commit_timer_v1 interface allows a client to set
    /// target times on commits to its wl_surface, letting the
    /// compositor present the content on a client-controlled schedule.
    /// 
    /// To set a target time, the client must first obtain a
    /// wp_commit_timer_v1 through the wp_commit_timing_v1.get_timer request.
    /// By setting timestamps on a wp_commit_timer_v1, the client can
    /// present one or more commits at a specified time.
    /// </summary>
    public abstract class ServerListener : IWlEventsListener
    {
        protected ServerListener() { }

        /// <summary>
        /// sets a target time for the next commit
        /// </summary>
        /// 
        /// <remarks>
        /// If timestamp already exists, the timestamp_exists error will be raised.
        /// </remarks>
        protected abstract void SetTimestamp(Server resource, uint tvSecHi, uint tvSecLo, uint tvNsec);

        /// <summary>
        /// destroy the commit timer
        /// </summary>
        protected abstract void Destroy(Server resource);

        /// <summary>
        /// Opcodes follow the AddMethod order in ProxyType. An unknown opcode falls through the
        /// switch and is ignored.
        /// </summary>
        void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
        {
            switch (arguments.Opcode)
            {
                case 0: // set_timestamp
                    // The three words keep the order hi, lo, nsec, which is the order the client
                    // sent them.
                    SetTimestamp((Server)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetUInt32(2));
                    break;
                case 1: // destroy
                    Destroy((Server)arguments.Sender);
                    break;
            }
        }
    }

}
