namespace NWayland.Protocols.TextInputUnstableV3
{
    using NWayland.Interop;
    using NWayland.Server;

    partial class ZwpTextInputManagerV3
    {
        /// <summary>
        /// An abstract listener class for receiving events.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// The manager protocol declares no events, so there is nothing to dispatch, and Relay
            /// exposes no event properties.
            /// </summary>
            void  IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {}

            /// <summary>
            /// A sealed subclass that receives events from <see cref="ZwpTextInputManagerV3" /> object and relays
            /// these events through the corresponding property events providing for more flexible
            /// and loose coupling.
            /// </summary>
            public sealed class Relay : Listener
            {        }
        }
    }
}
