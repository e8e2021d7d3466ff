/*
 * Wraps wl_data_offer at version 4 for both ends of a connection, from one descriptor listing five
 * requests, three events and four error codes. On the client, typed methods marshal their
 * arguments into a call builder addressed by request opcode. A Listener decodes incoming offer,
 * source_actions and action events by event opcode. On the server, a ServerListener decodes the
 * five requests into abstract handlers, and the Server resource sends the three events back and
 * posts protocol errors. Version gates mirror the SinceVersion(3) markers, so callers can check
 * them before using later messages.
 */
using NWayland.Interop;
using NWayland.Server;
using System;

namespace NWayland.Protocols.Wayland
{
    public sealed class WlDataOffer : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Order matters: requests are numbered 0 to 4 and events 0 to 2 in the order they are
        /// added, and every opcode below depends on that. Error codes are given explicitly and
        /// match ErrorEnum.
        /// </summary>
        public new static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(
            WlInterfaceDescription.Create("wl_data_offer", 4)

            .AddMethod(WlMessageDescription.Create("accept")
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.String.AsNullable())
               .Build())
            .AddMethod(WlMessageDescription.Create("receive")
                .Add(WlMessageArgumentDescription.String)
                .Add(WlMessageArgumentDescription.FileDescriptor)
               .Build())
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
               .Build())
            .AddMethod(WlMessageDescription.Create("finish")
                .SinceVersion(3)
               .Build())
            .AddMethod(WlMessageDescription.Create("set_actions")
                .SinceVersion(3)
                .Add(WlMessageArgumentDescription.UInt32)
                .Add(WlMessageArgumentDescription.UInt32)
               .Build())
            .AddEvent(WlMessageDescription.Create("offer")
                .Add(WlMessageArgumentDescription.String)
               .Build())
            .AddEvent(WlMessageDescription.Create("source_actions")
                .SinceVersion(3)
                .Add(WlMessageArgumentDescription.UInt32)
               .Build())
            .AddEvent(WlMessageDescription.Create("action")
                .SinceVersion(3)
                .Add(WlMessageArgumentDescription.UInt32)
               .Build())
            .AddError(0, "invalid_finish", "finish request was called untimely")
            .AddError(1, "invalid_action_mask", "action mask contains invalid values")
            .AddError(2, "invalid_action", "action argument has an invalid value")
            .AddError(3, "invalid_offer", "offer doesn't accept this request")
            .Build(),
            typeof(WlDataOffer),
            ctx => new WlDataOffer(ctx),
            false,
            typeof(Server),
            ctx => new Server(ctx));

        public static WlDataOffer Bind(WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            return registry.Bind<WlDataOffer>(name, version, eventsListener, dispatchOnQueue);
        }

        public void Accept(uint serial, string? mimeType)
        {
            // The mime type may be null because the description marks this string nullable; serial
            // is written first to match the declared argument order.
            using var call = WaylandCallBuilder.Create(this, 0);

            call.Arg(serial);
            call.Arg(mimeType);

            call.Invoke();
        }

        public void Receive(string mimeType, int fd)
        {
            // The descriptor travels as a FileDescriptor argument; the server side receives it as
            // a WaylandFd, not a raw int.
            using var call = WaylandCallBuilder.Create(this, 1);

            call.Arg(mimeType);
            call.Arg(fd);

            call.Invoke();
        }

        public void Destroy()
        {
            using var call = WaylandCallBuilder.Create(this, 2);
            call.Invoke();
        }

        public void Finish()
        {
            using var call = WaylandCallBuilder.Create(this, 3);
            call.Invoke();
        }

        /// <summary>
        /// True for versions 3 and 4, matching the SinceVersion(3) marker on finish; on a proxy
        /// bound at version 1 or 2 it is false.
        /// </summary>
        public bool IsFinishAvailable => Version >= 3;

        public void SetActions(WlDataDeviceManager.DndActionEnum dndActions, WlDataDeviceManager.DndActionEnum preferredAction)
        {
            using var call = WaylandCallBuilder.Create(this, 4);

            // Both enum values are sent as raw uint bit masks, so a combination of flags passes
            // through unchanged.
            call.Arg((uint)dndActions);
            call.Arg((uint)preferredAction);

            call.Invoke();
        }

        /// <summary>
        /// All three gates compare the same bound version, because set_actions, source_actions and
        /// action all carry SinceVersion(3).
        /// </summary>
        public bool IsSetActionsAvailable => Version >= 3;
        public bool IsSourceActionsEventAvailable => Version >= 3;
        public bool IsActionEventAvailable => Version >= 3;

        private WlDataOffer(WlProxyCreationContext context) : base(context)
        {
        }


        /// <summary>
        /// Wraps an existing native handle as a WlDataOffer using this interface's descriptor, with
        /// ownsHandle passed through unchanged.
        /// </summary>
        public new static WlDataOffer Import(WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        {
            return (WlDataOffer)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }
        /// <summary>
        /// Values equal the error codes declared in the descriptor; the server's PostError casts
        /// them to uint, so InvalidAction is posted as 2.
        /// </summary>
        public enum ErrorEnum
        {
            /// <summary>
            /// finish request was called untimely
            /// </summary>
            InvalidFinish = 0,

            /// <summary>
            /// action mask contains invalid values
            /// </summary>
            InvalidActionMask = 1,

            /// <summary>
            /// action argument has an invalid value
            /// </summary>
            InvalidAction = 2,

            /// <summary>
            /// offer doesn't accept this request
            /// </summary>
            InvalidOffer = 3,
        }
        /// <summary>
        /// Every handler is virtual with an empty body, so a subclass overrides only the events it
        /// needs.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {

            protected virtual void Offer(WlDataOffer eventSender, string? mimeType)
            {
            }
            protected virtual void SourceActions(WlDataOffer eventSender, WlDataDeviceManager.DndActionEnum sourceActions)
            {
            }
            protected virtual void Action(WlDataOffer eventSender, WlDataDeviceManager.DndActionEnum dndAction)
            {
            }
            /// <summary>
            /// Opcode 0 carries a string at argument index 0; opcodes 1 and 2 carry a uint that is
            /// cast directly to DndActionEnum without checking its bits. Any other opcode is
            /// ignored.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        Offer((WlDataOffer)arguments.Sender, arguments.GetString(0));
                        break;
                    case 1:
                        SourceActions((WlDataOffer)arguments.Sender, (WlDataDeviceManager.DndActionEnum)arguments.GetUInt32(0));
                        break;
                    case 2:
                        Action((WlDataOffer)arguments.Sender, (WlDataDeviceManager.DndActionEnum)arguments.GetUInt32(0));
                        break;
                }
            }
            public sealed class Relay : Listener
            {
                /// <summary>
                /// Each Relay override forwards to its init-only delegate and does nothing when
                /// that delegate is null, so a caller sets only the handlers it wants.
                /// </summary>
                protected override void Offer(WlDataOffer eventSender, string? mimeType)
                {
                    OnOffer?.Invoke(eventSender, mimeType);
                }
                public OfferDelegate? OnOffer { get; init; }
                public delegate void OfferDelegate(WlDataOffer eventSender, string? mimeType);
                protected override void SourceActions(WlDataOffer eventSender, WlDataDeviceManager.DndActionEnum sourceActions)
                {
                    OnSourceActions?.Invoke(eventSender, sourceActions);
                }
                public SourceActionsDelegate? OnSourceActions { get; init; }
                public delegate void SourceActionsDelegate(WlDataOffer eventSender, WlDataDeviceManager.DndActionEnum sourceActions);
                protected override void Action(WlDataOffer eventSender, WlDataDeviceManager.DndActionEnum dndAction)
                {
                    OnAction?.Invoke(eventSender, dndAction);
                }
                public ActionDelegate? OnAction { get; init; }
                public delegate void ActionDelegate(WlDataOffer eventSender, WlDataDeviceManager.DndActionEnum dndAction);
            }
        }

        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Accept(Server resource, uint serial, string? mimeType);
            protected abstract void Receive(Server resource, string mimeType, WaylandFd fd);
            protected abstract void Destroy(Server resource);
            protected abstract void Finish(Server resource);
            protected abstract void SetActions(Server resource, WlDataDeviceManager.DndActionEnum dndActions, WlDataDeviceManager.DndActionEnum preferredAction);

            /// <summary>
            /// Argument indexes restart at 0 for each message: accept reads a uint at 0 and a
            /// string at 1, and receive reads a string at 0 and a file descriptor at 1.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0:
                        Accept((Server)arguments.Sender, arguments.GetUInt32(0), arguments.GetString(1));
                        break;
                    case 1:
                        Receive((Server)arguments.Sender, arguments.GetString(0), arguments.GetFd(1));
                        break;
                    case 2:
                        Destroy((Server)arguments.Sender);
                        break;
                    case 3:
                        Finish((Server)arguments.Sender);
                        break;
                    case 4:
                        // Both masks arrive as uint and are cast to DndActionEnum; this switch
                        // does not check them against the error codes.
                        SetActions((Server)arguments.Sender, (WlDataDeviceManager.DndActionEnum)arguments.GetUInt32(0), (WlDataDeviceManager.DndActionEnum)arguments.GetUInt32(1));
                        break;
                }
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public new static WlProxyTypeDescriptor ProxyType => WlDataOffer.ProxyType;

            internal Server(WlResourceCreationContext context) : base(context)
            {
            }

            /// <summary>
            /// Narrows posting to ErrorEnum codes by casting to the base method's uint form; for
            /// example, ErrorEnum.InvalidFinish posts code 0.
            /// </summary>
            public void PostError(ErrorEnum code, string? message = null)
            {
                base.PostError((uint)code, message);
            }

            public void Offer(string? mimeType)
            {
                // Server events use their own opcode numbering, independent of the request
                // opcodes: offer is 0, source_actions 1 and action 2.
                using var call = WaylandCallBuilder.Create(this, 0);

                call.Arg(mimeType);

                call.Invoke();
            }

            public void SourceActions(WlDataDeviceManager.DndActionEnum sourceActions)
            {
                using var call = WaylandCallBuilder.Create(this, 1);

                call.Arg((uint)sourceActions);

                call.Invoke();
            }

            public void Action(WlDataDeviceManager.DndActionEnum dndAction)
            {
                using var call = WaylandCallBuilder.Create(this, 2);

                call.Arg((uint)dndAction);

                call.Invoke();
            }
        }
    }
}
