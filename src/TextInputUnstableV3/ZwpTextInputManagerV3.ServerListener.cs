/*
 * Turns requests arriving at a text-input manager resource into calls on abstract handlers that a
 * server subclass implements. Opcodes follow the order of methods in ProxyType: 0 is destroy, 1 is
 * get_text_input.
 */
namespace NWayland.Protocols.TextInputUnstableV3
{
    using NWayland.Interop;
    using NWayland.Protocols.Wayland;

    partial class ZwpTextInputManagerV3
    {
        
        /// <summary>
        /// An abstract listener class for implementing server-side of the protocol.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            void  IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Any opcode other than 0 or 1 is ignored without error.
                switch (arguments.Opcode)
                {
                    case 0: this.Destroy((Server)arguments.Sender); break;
                    // Argument 0 is the new text-input id and argument 1 the seat, matching the
                    // order in the message description.
                    case 1: this.GetTextInput((Server)arguments.Sender, arguments.GetServerNewId<Protocols.TextInputUnstableV3.ZwpTextInputV3.Server, Protocols.TextInputUnstableV3.ZwpTextInputV3.ServerListener>(0), arguments.GetServerResource<Protocols.Wayland.WlSeat.Server>(1)); break;
                }
            }

            protected abstract void Destroy(Server resource);

            protected abstract void GetTextInput(Server resource, NewId<Protocols.TextInputUnstableV3.ZwpTextInputV3.Server, Protocols.TextInputUnstableV3.ZwpTextInputV3.ServerListener> id, Protocols.Wayland.WlSeat.Server seat);
        }
    }
}
