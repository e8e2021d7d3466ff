using System;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

namespace NWayland.Protocols.XdgShell
{
    /// <summary>
    /// A popup surface is a short-lived, temporary surface. It can be used to
    /// implement for example menus, popovers, tooltips and other similar user
    /// interface concepts.
    /// 
    /// A popup can be made to take an explicit grab. See xdg_popup.grab for
    /// details.
    /// 
    /// When the popup is dismissed, a popup_done event will be sent out, and at
    /// the same time the surface will be unmapped. See the xdg_popup.popup_done
    /// event for details.
    /// 
    /// Explicitly destroying the xdg_popup object will also dismiss the popup and
    /// unmap the surface. Clients that want to dismiss the popup when another
    /// surface of their own is clicked should dismiss the popup using the destroy
    /// request.
    /// 
    /// A newly created xdg_popup will be stacked on top of all previously created
    /// xdg_popup surfaces associated with the same xdg_toplevel.
    /// 
    /// The parent of an xdg_popup must be mapped (see the xdg_surface
    /// description) before the xdg_popup itself.
    /// 
    /// The x and y arguments passed when creating the popup object specify
    /// where the top left of the popup should be placed, relative to the
    /// local surface coordinate system of the parent surface. See
    /// xdg_surface.get_popup. An xdg_popup must intersect with or be at least
    /// partially adjacent to its parent surface.
    /// </summary>
    public sealed class XdgPopup : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// These values are the wire error codes sent by Server.PostError. Each must match an
        /// AddError entry in ProxyType, where invalid_grab is code 0.
        /// </summary>
        public enum ErrorEnum : int
        {
            /// <summary>
            /// tried to grab after being mapped
            /// </summary>
            InvalidGrab = 0,
        }

        /// <summary>
        ///  bind a registry-announced global specifically to this type
        /// </summary>
        public static XdgPopup Bind(WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            // Binds the registry global `name` at the requested `version` as this type.
            return registry.Bind<XdgPopup>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <summary>
        ///  remove xdg_popup interface
        ///  This destroys the popup. Explicitly destroying the xdg_popup
        ///  object will also dismiss the popup, and unmap the surface.
        /// 
        ///  If this xdg_popup is not the "topmost" popup, a protocol error
        ///  will be sent.
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is destroy, which the descriptor marks as a destructor. The protocol raises
            // an error if this popup is not the topmost one.
            using (var call = WaylandCallBuilder.Create(this, 0))
            {
                call.Invoke();
            }
        }

        /// <summary>
        ///  make the popup take an explicit grab
        ///  This request makes the created popup take an explicit grab. An explicit
        ///  grab will be dismissed when the user dismisses the popup, or when the
        ///  client destroys the xdg_popup. This can be done by the user clicking
        ///  outside the surface, using the keyboard, or even locking the screen
        ///  through closing the lid or a timeout.
        /// 
        ///  If the compositor denies the grab, the popup will be immediately
        ///  dismissed.
        /// 
        ///  This request must be used in response to some sort of user action like a
        ///  button press, key press, or touch down event. The serial number of the
        ///  event should be passed as 'serial'.
        /// 
        ///  The parent of a grabbing popup must either be an xdg_toplevel surface or
        ///  another xdg_popup with an explicit grab. If the parent is another
        ///  xdg_popup it means that the popups are nested, with this popup now being
        ///  the topmost popup.
        /// 
        ///  Nested popups must be destroyed in the reverse order they were created
        ///  in, e.g. the only popup you are allowed to destroy at all times is the
        ///  topmost one.
        /// 
        ///  When compositors choose to dismiss a popup, they may dismiss every
        ///  nested grabbing popup as well. When a compositor dismisses popups, it
        ///  will follow the same dismissing order as required from the client.
        /// 
        ///  The parent of a grabbing popup must either be another xdg_popup with an
        ///  active explicit grab, or an xdg_surface with a role assigned.
        /// </summary>
        public void Grab(WlSeat seat, uint serial)
        {
            // Opcode 1 is grab. The seat is sent before the serial, as the grab description
            // declares.
            using (var call = WaylandCallBuilder.Create(this, 1))
            {
                call.Arg(seat);
                call.Arg(serial);
                call.Invoke();
            }
        }

        /// <summary>
        /// 
        /// Reposition an already-mapped popup. The popup will be placed given the
        /// details in the passed xdg_positioner object, and a
        /// xdg_popup.repositioned followed by xdg_surface.configure will be emitted.
        /// Any parameters set by the previous positioner will be discarded.
        /// 
        /// The passed token will be sent in the corresponding
        /// xdg_popup.repositioned event. The new popup position will not take
        /// effect until the corresponding configure event is acknowledged by the
        /// client. See xdg_popup.repositioned for details. The token itself is
        /// opaque, and has no other special meaning.
        /// 
        /// If multiple reposition requests are sent, the compositor may skip all but
        /// the last one.
        /// 
        /// If the popup is repositioned in response to a configure event for its
        /// parent, the client should send an xdg_positioner.set_parent_configure and
        /// possibly an xdg_positioner.set_parent_size request to allow the compositor
        /// to properly constrain the popup.
        /// 
        /// If the popup is repositioned together with a parent that is being
        /// resized, but not in response to a configure event, the client should send
        /// an xdg_positioner.set_parent_size request.
        /// </summary>
        public void Reposition(XdgPositioner positioner, uint token)
        {
            // Opcode 2 is reposition, which is declared SinceVersion(3). Check
            // IsRepositionAvailable before calling it on an object bound at a lower version.
            using (var call = WaylandCallBuilder.Create(this, 2))
            {
                call.Arg(positioner);
                call.Arg(token);
                call.Invoke();
            }
        }

        /// <summary>
        ///  Whether the Reposition request is available based on
        ///  the version of the interface.
        /// </summary>
        public bool IsRepositionAvailable
        {
            get
            {
                // The 3 mirrors SinceVersion(3) on reposition in ProxyType. Version is the version
                // this object was bound at. For example, an object bound at 2 returns false.
                return this.Version >= 3;
            }
        }

        /// <summary>
        ///  Whether the Repositioned event is available based on
        ///  the version of the interface.
        /// </summary>
        public bool IsRepositionedEventAvailable
        {
            get
            {
                // The repositioned event is also declared SinceVersion(3), so the same threshold
                // applies.
                return this.Version >= 3;
            }
        }

        XdgPopup(WlProxyCreationContext context) : base(context) { }

        public static XdgPopup Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener listener)
        {
            return (XdgPopup)(WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener));
        }

        /// <summary>
        /// Declares interface version 7. Requests get opcodes 0 to 2 and events get 0 to 2 from
        /// declaration order. configure carries four Int32 values: x, y, width, height.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("xdg_popup", 7)
            .AddMethod(WlMessageDescription.Create("destroy").IsDestructor().Build())
            .AddMethod(WlMessageDescription.Create("grab").Add(WlMessageArgumentDescription.Object(WlSeat.ProxyType)).Add(WlMessageArgumentDescription.UInt32).Build())
            .AddMethod(WlMessageDescription.Create("reposition").SinceVersion(3).Add(WlMessageArgumentDescription.Object(XdgPositioner.ProxyType)).Add(WlMessageArgumentDescription.UInt32).Build())
            .AddEvent(WlMessageDescription.Create("configure").Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Add(WlMessageArgumentDescription.Int32).Build())
            .AddEvent(WlMessageDescription.Create("popup_done").Build())
            .AddEvent(WlMessageDescription.Create("repositioned").SinceVersion(3).Add(WlMessageArgumentDescription.UInt32).Build())
            .AddError(0, "invalid_grab", "tried to grab after being mapped")
            .Build(),
            typeof(XdgPopup),
            ctx => new XdgPopup(ctx), false,
            typeof(Server), ctx => new Server(ctx));

        public abstract class Listener : IWlEventsListener
        {
            protected virtual void Configure(XdgPopup eventSender, int x, int y, int width, int height)
            {
            }

            protected virtual void PopupDone(XdgPopup eventSender)
            {
            }

            protected virtual void Repositioned(XdgPopup eventSender, uint token)
            {
            }

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Case numbers follow the AddEvent order: configure, popup_done, repositioned.
                // Unknown opcodes are dropped.
                switch (arguments.Opcode)
                {
                    case 0:
                        // Indices 0 to 3 are x, y, width, height in the order the configure event
                        // declares them.
                        Configure((XdgPopup)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3));
                        break;
                    case 1:
                        PopupDone((XdgPopup)arguments.Sender);
                        break;
                    case 2:
                        // The token is the value the client passed to the matching Reposition
                        // request.
                        Repositioned((XdgPopup)arguments.Sender, arguments.GetUInt32(0));
                        break;
                }
            }

            public sealed class Relay : Listener
            {
                public delegate void ConfigureDelegate(XdgPopup eventSender, int x, int y, int width, int height);

                public delegate void PopupDoneDelegate(XdgPopup eventSender);

                public delegate void RepositionedDelegate(XdgPopup eventSender, uint token);

                public ConfigureDelegate OnConfigure { get; init; }

                protected override void Configure(XdgPopup eventSender, int x, int y, int width, int height)
                {
                    // If OnConfigure is not set, the event is dropped. The same holds for the
                    // other handlers below.
                    OnConfigure?.Invoke(eventSender, x, y, width, height);
                }

                public PopupDoneDelegate OnPopupDone { get; init; }

                protected override void PopupDone(XdgPopup eventSender)
                {
                    OnPopupDone?.Invoke(eventSender);
                }

                public RepositionedDelegate OnRepositioned { get; init; }

                protected override void Repositioned(XdgPopup eventSender, uint token)
                {
                    OnRepositioned?.Invoke(eventSender, token);
                }
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType
            {
                get
                {
                    return XdgPopup.ProxyType;
                }
            }

            internal Server(WlResourceCreationContext context) : base(context) { }

            public void PostError(ErrorEnum code, string message = null)
            {
                // Converts the enum to the unsigned wire code. The message is optional and may be
                // null.
                base.PostError((uint)code, message);
            }

            public void Configure(int x, int y, int width, int height)
            {
                // Event 0 is configure. Arguments must be sent as x, y, width, height so the
                // client's GetInt32(0..3) reads them correctly.
                using (var call = WaylandCallBuilder.Create(this, 0))
                {
                    call.Arg(x);
                    call.Arg(y);
                    call.Arg(width);
                    call.Arg(height);
                    call.Invoke();
                }
            }

            public void PopupDone()
            {
                // Event 1 is popup_done, which carries no arguments.
                using (var call = WaylandCallBuilder.Create(this, 1))
                {
                    call.Invoke();
                }
            }

            public void Repositioned(uint token)
            {
                // Event 2 is repositioned, which is declared SinceVersion(3). The token should
                // echo the one received in Reposition.
                using (var call = WaylandCallBuilder.Create(this, 2))
                {
                    call.Arg(token);
                    call.Invoke();
                }
            }
        }

        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Destroy(Server resource);

            protected abstract void Grab(Server resource, WlSeat.Server seat, uint serial);

            protected abstract void Reposition(Server resource, XdgPositioner.Server positioner, uint token);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // Case numbers follow the AddMethod order: destroy, grab, reposition. Unknown
                // opcodes are ignored.
                switch (arguments.Opcode)
                {
                    case 0:
                        Destroy((Server)arguments.Sender);
                        break;
                    case 1:
                        // Argument 0 is the seat resource and argument 1 is the serial of the
                        // triggering input event.
                        Grab((Server)arguments.Sender, arguments.GetServerResource<WlSeat.Server>(0), arguments.GetUInt32(1));
                        break;
                    case 2:
                        // Argument 0 is the positioner resource and argument 1 is the token to
                        // return in Repositioned.
                        Reposition((Server)arguments.Sender, arguments.GetServerResource<XdgPositioner.Server>(0), arguments.GetUInt32(1));
                        break;
                }
            }
        }
    }
}
