using System;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.ExtImageCopyCaptureV1
{
    #region ext_image_copy_capture_session_v1

    public sealed partial class ExtImageCopyCaptureSessionV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        // 
        // Bind ext_image_copy_capture_session_v1 object to wl_registry.
        //
        // name - numeric name of the global object
        // version - same version as version argument of wl_registry.Bind
        // dispatchOnQueue - designates the queue on which to call eventsListener methods.
        /// <exception cref="WlProxyException"></exception>
        public static ExtImageCopyCaptureSessionV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<ExtImageCopyCaptureSessionV1>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <exception cref="WlProxyException"></exception>
        public ExtImageCopyCaptureFrameV1 CreateFrame(ExtImageCopyCaptureFrameV1.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            // Opcode 0 is create_frame. ArgNewId reserves the slot for the new frame id, which
            // InvokeNewId then fills when it creates the frame proxy.
            using var argsBuilder = WaylandCallBuilder.Create(this, 0);

            argsBuilder.ArgNewId();
            // The listener and queue given here belong to the new frame, not to this session.
            return argsBuilder.InvokeNewId<ExtImageCopyCaptureFrameV1>(eventsListener, dispatchOnQueue);
        }

        /// <exception cref="WlProxyException"></exception>
        public void Destroy()
        {
            // Opcode 1 is destroy, which ProxyType marks as a destructor, so this proxy must not
            // be used after the call.
            using var argsBuilder = WaylandCallBuilder.Create(this, 1);

            argsBuilder.Invoke();
        }

        /// <exception cref="WlProxyException"></exception>
        private ExtImageCopyCaptureSessionV1(in WlProxyCreationContext context) : base(context)
        {
        }

        //
        // Creates strongly typed wrapper around already-existing wl_proxy
        //
        // It is supposed to be used from library internals, not directly.
        //
        // display - existing instance as obtained from WlDisplay.Create or WlServer.Display
        // queue - must not be null. Can be obtained from display.CreateQueue.
        // handle - pointer to existing proxy instance. Cannot be null.
        // ownsHandle - signifies whether to call wl_xxx_destroy wayland API when disposing of this instance.
        //              Presumably true when this object is being sent into wayland API.
        //              False otherwise.
        //              Level of control the programmer needs to exercise this flag is not too high, so please use with care. 
        // listener - events listener.
        //
        /// <exception cref="WlProxyException"></exception>
        public static new ExtImageCopyCaptureSessionV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        {
            // The cast is valid only because ProxyType registers a factory that builds this class.
            return (ExtImageCopyCaptureSessionV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// The order of AddMethod calls fixes the request opcodes (create_frame 0, destroy 1), and
        /// the order of AddEvent calls fixes the event opcodes (buffer_size 0 through stopped 5).
        /// CreateFrame, Destroy, the Server senders and both DispatchEvent switches use these
        /// numbers directly, so any reordering must be made in all of them.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(
                WlInterfaceDescription.Create(
                        "ext_image_copy_capture_session_v1",
                        version: 1
                )
                .AddMethod(
                        WlMessageDescription.Create("create_frame")
                            .Add(
                                    WlMessageArgumentDescription.NewId(ExtImageCopyCaptureFrameV1.ProxyType)
                            ).Build()
                )
                .AddMethod(
                        WlMessageDescription.Create("destroy")
                            .IsDestructor().Build()
                )
                .AddEvent(
                        WlMessageDescription.Create("buffer_size")
                            .Add(
                                WlMessageArgumentDescription.UInt32
                            )
                            .Add(
                                WlMessageArgumentDescription.UInt32
                            ).Build()
                )
                .AddEvent(
                        WlMessageDescription.Create("shm_format")
                            .Add(
                                WlMessageArgumentDescription.UInt32
                            ).Build()
                )
                .AddEvent(
                        WlMessageDescription.Create("dmabuf_device")
                            .Add(
                                WlMessageArgumentDescription.Array
                            ).Build()
                )
                .AddEvent(
                        WlMessageDescription.Create("dmabuf_format")
                            .Add(
                                WlMessageArgumentDescription.UInt32
                            )
                            .Add(
                                WlMessageArgumentDescription.Array
                            ).Build()
                )
                .AddEvent(
                        WlMessageDescription.Create("done").Build()
                )
                .AddEvent(
                        WlMessageDescription.Create("stopped").Build()
                )
                .AddError(1, @"duplicate_frame", @"create_frame sent before destroying previous frame").Build()
        , typeof(ExtImageCopyCaptureSessionV1), static (WlProxyCreationContext ctx) => new ExtImageCopyCaptureSessionV1(ctx), false, typeof(Server), static (WlResourceCreationContext ctx) => new Server(ctx));

        public enum ErrorEnum {
            DuplicateFrame = 1,
        }

        //
        // Server-side listener, that dispatches a single incoming event from client,
        // and, more importantly, figures out the correct overload of the listener method to call.
        //
        // Implement this class and create new instance from it. Important: this instance is single-use,
        // attempting to re-use this instance instead of creating new one will result in ObjectDisposedException. 
        //
        public abstract class ServerListener : IWlEventsListener
        {
            /// <exception cref="WlProxyException"></exception>
            protected abstract void CreateFrame(Server resource, NewId<ExtImageCopyCaptureFrameV1.Server, ExtImageCopyCaptureFrameV1.ServerListener> frame);

            /// <exception cref="WlProxyException"></exception>
            protected abstract void Destroy(Server resource);

            /// <summary>
            /// A request opcode outside 0 and 1 falls through the switch and is ignored. The cases
            /// must follow the AddMethod order in ProxyType.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch(arguments.Opcode) {
                    case 0:
                        CreateFrame(
                                (Server)arguments.Sender, arguments.GetServerNewId<ExtImageCopyCaptureFrameV1.Server, ExtImageCopyCaptureFrameV1.ServerListener>(0));
                        break;
                    case 1:
                        Destroy(
                                (Server)arguments.Sender);
                        break;
                }
            }
        }

        //
        // Listener, that dispatches a single incoming event,
        // and, more importantly, figures out the correct overload of the listener method to call.
        //
        // Implement this class and create new instance from it, 
        // then supply it when binding or creating the object. Or use the utility class besides this one. 
        //
        public abstract class Listener : IWlEventsListener
        {
            //
            // Utility listener. Relays events it receives to the delegates assigned to its properties.
            //
            public sealed class Relay : Listener
            {
                public delegate void BufferSizeDelegate(ExtImageCopyCaptureSessionV1 eventSender, uint width, uint height);
                public delegate void ShmFormatDelegate(ExtImageCopyCaptureSessionV1 eventSender, NWayland.Protocols.Wayland.WlShm.FormatEnum format);
                public delegate void DmabufDeviceDelegate(ExtImageCopyCaptureSessionV1 eventSender, ReadOnlySpan<byte> device);
                public delegate void DmabufFormatDelegate(ExtImageCopyCaptureSessionV1 eventSender, uint format, ReadOnlySpan<byte> modifiers);
                public delegate void DoneDelegate(ExtImageCopyCaptureSessionV1 eventSender);
                public delegate void StoppedDelegate(ExtImageCopyCaptureSessionV1 eventSender);

                /// <summary>
                /// An unset delegate makes its event a no-op. The init-only setters mean the
                /// handlers are fixed once the Relay is built.
                /// </summary>
                public BufferSizeDelegate? OnBufferSize { get; init; }
                protected override void BufferSize(ExtImageCopyCaptureSessionV1 eventSender, uint width, uint height)
                {
                    OnBufferSize?.Invoke(eventSender, width, height);
                }
                public ShmFormatDelegate? OnShmFormat { get; init; }
                protected override void ShmFormat(ExtImageCopyCaptureSessionV1 eventSender, NWayland.Protocols.Wayland.WlShm.FormatEnum format)
                {
                    OnShmFormat?.Invoke(eventSender, format);
                }
                public DmabufDeviceDelegate? OnDmabufDevice { get; init; }
                protected override void DmabufDevice(ExtImageCopyCaptureSessionV1 eventSender, ReadOnlySpan<byte> device)
                {
                    OnDmabufDevice?.Invoke(eventSender, device);
                }
                public DmabufFormatDelegate? OnDmabufFormat { get; init; }
                protected override void DmabufFormat(ExtImageCopyCaptureSessionV1 eventSender, uint format, ReadOnlySpan<byte> modifiers)
                {
                    OnDmabufFormat?.Invoke(eventSender, format, modifiers);
                }
                public DoneDelegate? OnDone { get; init; }
                protected override void Done(ExtImageCopyCaptureSessionV1 eventSender)
                {
                    OnDone?.Invoke(eventSender);
                }
                public StoppedDelegate? OnStopped { get; init; }
                protected override void Stopped(ExtImageCopyCaptureSessionV1 eventSender)
                {
                    OnStopped?.Invoke(eventSender);
                }
            }

            // 
            // Handles buffer_size event
            //
            // width - the width of the frame in buffer space
            // height - the height of the frame in buffer space
            //
            // Provides the size of the frame in buffer space.
            //
            protected virtual void BufferSize(ExtImageCopyCaptureSessionV1 eventSender, uint width, uint height)
            {
            }
            // 
            // Handles shm_format event
            //
            // format - the shm pixel format
            //
            // Specifies the supported shm pixel format.
            // To determine whether shm format is supported, the compositor must send
            // any supported shm pixel formats before sending done.
            //
            // Each shm buffer is guaranteed to be accepted when its size and format match
            // the values announced during the buffer constraints exchange.
            //
            protected virtual void ShmFormat(ExtImageCopyCaptureSessionV1 eventSender, NWayland.Protocols.Wayland.WlShm.FormatEnum format)
            {
            }
            // 
            // Handles dmabuf_device event
            //
            // device - the target device
            //
            // Specifies the dmabuf device the compositor can use.
            // To determine whether dmabuf is supported, the compositor must send
            // this event at least once before sending done.
            //
            // Only one event is sent.
            //
            protected virtual void DmabufDevice(ExtImageCopyCaptureSessionV1 eventSender, ReadOnlySpan<byte> device)
            {
            }
            // 
            // Handles dmabuf_format event
            //
            // format - the drm fourcc pixel format
            // modifiers - the set of drm format modifiers which the compositor can import for this format
            //
            // Specifies the dmabuf pixel format supported by this session.
            // This event gets emitted for each supported dmabuf pixel format.
            //
            // Multiple events are sent.
            //
            protected virtual void DmabufFormat(ExtImageCopyCaptureSessionV1 eventSender, uint format, ReadOnlySpan<byte> modifiers)
            {
            }
            // 
            // Handles done event
            //
            // Specifies completion of buffer constraints events.
            //
            protected virtual void Done(ExtImageCopyCaptureSessionV1 eventSender)
            {
            }
            // 
            // Handles stopped event
            //
            // Specifies that this session is no longer useable.
            // The client should destroy the capture frame and the session.
            //
            // This event could happen for two reasons:
            // 1. The underlying capture source has been destroyed.
            // For example, an output gets removed, a toplevel window gets destroyed.
            // 2. Compositor decides to stop the capture.
            // For example, compositor enters some power save mode.
            //
            protected virtual void Stopped(ExtImageCopyCaptureSessionV1 eventSender)
            {
            }

            /// <summary>
            /// An opcode with no matching case is ignored without raising an error. The case
            /// numbers must follow the AddEvent order in ProxyType.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // The dmabuf events hand out a ReadOnlySpan over the message data, so a handler
                // that needs the bytes after it returns must copy them.
                switch(arguments.Opcode) {
                    case 0:
                        BufferSize((ExtImageCopyCaptureSessionV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1));
                        break;
                    case 1:
                        // The raw uint is cast to WlShm.FormatEnum without a range check, so a
                        // format this enum does not name still reaches ShmFormat.
                        ShmFormat((ExtImageCopyCaptureSessionV1)arguments.Sender, (NWayland.Protocols.Wayland.WlShm.FormatEnum)arguments.GetUInt32(0));
                        break;
                    case 2:
                        DmabufDevice((ExtImageCopyCaptureSessionV1)arguments.Sender, arguments.GetArray<byte>(0));
                        break;
                    case 3:
                        DmabufFormat((ExtImageCopyCaptureSessionV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetArray<byte>(1));
                        break;
                    case 4:
                        Done((ExtImageCopyCaptureSessionV1)arguments.Sender);
                        break;
                    case 5:
                        Stopped((ExtImageCopyCaptureSessionV1)arguments.Sender);
                        break;
                }
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Server reuses the client descriptor, so both sides share the same opcode and
            /// argument layout.
            /// </summary>
            public static new WlProxyTypeDescriptor ProxyType => ExtImageCopyCaptureSessionV1.ProxyType;

            internal Server(in WlResourceCreationContext context) : base(context)
            {
            }

            /// <exception cref="WlProxyException"></exception>
            public void PostError(ErrorEnum code, string? message = null)
            {
                // The typed code is sent as its numeric value, which must match the AddError
                // registration in ProxyType.
                PostError((uint)code, message);
            }

            // 
            // Calls buffer_size event
            //
            // width - the width of the frame in buffer space
            // height - the height of the frame in buffer space
            //
            // Provides the size of the frame in buffer space.
            //
            public void BufferSize(uint width, uint height)
            {
                        using var argsBuilder = WaylandCallBuilder.Create(this, 0);

                        argsBuilder.Arg(width);
                        argsBuilder.Arg(height);
                        argsBuilder.Invoke();
            }
            // 
            // Calls shm_format event
            //
            // format - the shm pixel format
            //
            // Specifies the supported shm pixel format.
            // To determine whether shm format is supported, the compositor must send
            // any supported shm pixel formats before sending done.
            //
            // Each shm buffer is guaranteed to be accepted when its size and format match
            // the values announced during the buffer constraints exchange.
            //
            public void ShmFormat(NWayland.Protocols.Wayland.WlShm.FormatEnum format)
            {
                        using var argsBuilder = WaylandCallBuilder.Create(this, 1);

                        // The enum is sent as its raw uint value, the same type as the argument
                        // described in ProxyType.
                        argsBuilder.Arg((uint)format);
                        argsBuilder.Invoke();
            }
            // 
            // Calls dmabuf_device event
            //
            // device - the target device
            //
            // Specifies the dmabuf device the compositor can use.
            // To determine whether dmabuf is supported, the compositor must send
            // this event at least once before sending done.
            //
            // Only one event is sent.
            //
            public void DmabufDevice(ReadOnlySpan<byte> device)
            {
                        using var argsBuilder = WaylandCallBuilder.Create(this, 2);

                        // The span is sent as a protocol array, so its length goes on the wire
                        // with it.
                        argsBuilder.Arg(device);
                        argsBuilder.Invoke();
            }
            // 
            // Calls dmabuf_format event
            //
            // format - the drm fourcc pixel format
            // modifiers - the set of drm format modifiers which the compositor can import for this format
            //
            // Specifies the dmabuf pixel format supported by this session.
            // This event gets emitted for each supported dmabuf pixel format.
            //
            // Multiple events are sent.
            //
            public void DmabufFormat(uint format, ReadOnlySpan<byte> modifiers)
            {
                        using var argsBuilder = WaylandCallBuilder.Create(this, 3);

                        argsBuilder.Arg(format);
                        // The span is sent as a protocol array, so its length goes on the wire
                        // with it.
                        argsBuilder.Arg(modifiers);
                        argsBuilder.Invoke();
            }
            // 
            // Calls done event
            //
            // Specifies completion of buffer constraints events.
            //
            public void Done()
            {
                        using var argsBuilder = WaylandCallBuilder.Create(this, 4);

                        argsBuilder.Invoke();
            }
            // 
            // Calls stopped event
            //
            // Specifies that this session is no longer useable.
            // The client should destroy the capture frame and the session.
            //
            // This event could happen for two reasons:
            // 1. The underlying capture source has been destroyed.
            // For example, an output gets removed, a toplevel window gets destroyed.
            // 2. Compositor decides to stop the capture.
            // For example, compositor enters some power save mode.
            //
            public void Stopped()
            {
                        using var argsBuilder = WaylandCallBuilder.Create(this, 5);

                        argsBuilder.Invoke();
            }

        }
    }

    #endregion

    #region ext_image_copy_capture_frame_v1

    public sealed partial class ExtImageCopyCaptureFrameV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        // 
        // Bind ext_image_copy_capture_frame_v1 object to wl_registry.
        //
        // name - numeric name of the global object
        // version - same version as version argument of wl_registry.Bind
        // dispatchOnQueue - designates the queue on which to call eventsListener methods.
        /// <exception cref="WlProxyException"></exception>
        public static ExtImageCopyCaptureFrameV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            return registry.Bind<ExtImageCopyCaptureFrameV1>(name, version, eventsListener, dispatchOnQueue);
        }

        /// <exception cref="WlProxyException"></exception>
        public void Destroy()
        {
            // Opcode 0 is destroy, which ProxyType marks as a destructor, so the frame must not be
            // used after the call.
            using var argsBuilder = WaylandCallBuilder.Create(this, 0);

            argsBuilder.Invoke();
        }

        /// <exception cref="WlProxyException"></exception>
        public void AttachBuffer(NWayland.Protocols.Wayland.WlBuffer buffer)
        {
            // Opcode 1 is attach_buffer. The buffer sent here is what capture writes into, and
            // capture without one is answered with error no_buffer.
            using var argsBuilder = WaylandCallBuilder.Create(this, 1);

            argsBuilder.Arg(buffer);
            argsBuilder.Invoke();
        }

        /// <exception cref="WlProxyException"></exception>
        public void DamageBuffer(int x, int y, int width, int height)
        {
            // Opcode 2 is damage_buffer. The rectangle is given in buffer coordinates, and the
            // server can reject it with error invalid_buffer_damage.
            using var argsBuilder = WaylandCallBuilder.Create(this, 2);

            argsBuilder.Arg(x);
            argsBuilder.Arg(y);
            argsBuilder.Arg(width);
            argsBuilder.Arg(height);
            argsBuilder.Invoke();
        }

        /// <exception cref="WlProxyException"></exception>
        public void Capture()
        {
            // Opcode 3 is capture. Sending it again on the same frame is answered with error
            // already_captured.
            using var argsBuilder = WaylandCallBuilder.Create(this, 3);

            argsBuilder.Invoke();
        }

        /// <exception cref="WlProxyException"></exception>
        private ExtImageCopyCaptureFrameV1(in WlProxyCreationContext context) : base(context)
        {
        }

        //
        // Creates strongly typed wrapper around already-existing wl_proxy
        //
        // It is supposed to be used from library internals, not directly.
        //
        // display - existing instance as obtained from WlDisplay.Create or WlServer.Display
        // queue - must not be null. Can be obtained from display.CreateQueue.
        // handle - pointer to existing proxy instance. Cannot be null.
        // ownsHandle - signifies whether to call wl_xxx_destroy wayland API when disposing of this instance.
        //              Presumably true when this object is being sent into wayland API.
        //              False otherwise.
        //              Level of control the programmer needs to exercise this flag is not too high, so please use with care. 
        // listener - events listener.
        //
        /// <exception cref="WlProxyException"></exception>
        public static new ExtImageCopyCaptureFrameV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue queue, nint handle, bool ownsHandle, IWlEventsListener listener)
        {
            // The cast is valid only because ProxyType registers a factory that builds this class.
            return (ExtImageCopyCaptureFrameV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }

        /// <summary>
        /// The order of AddMethod calls fixes the request opcodes (destroy 0, attach_buffer 1,
        /// damage_buffer 2, capture 3), and the order of AddEvent calls fixes the event opcodes
        /// (transform 0 through failed 4). Every WaylandCallBuilder.Create index and every
        /// DispatchEvent case in this region relies on that order, so a reordering here must be
        /// matched in all of them.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new(
                WlInterfaceDescription.Create(
                        "ext_image_copy_capture_frame_v1",
                        version: 1
                )
                .AddMethod(
                        WlMessageDescription.Create("destroy")
                            .IsDestructor().Build()
                )
                .AddMethod(
                        WlMessageDescription.Create("attach_buffer")
                            .Add(
                                    WlMessageArgumentDescription.Object(NWayland.Protocols.Wayland.WlBuffer.ProxyType)
                            ).Build()
                )
                .AddMethod(
                        WlMessageDescription.Create("damage_buffer")
                            .Add(
                                WlMessageArgumentDescription.Int32
                            )
                            .Add(
                                WlMessageArgumentDescription.Int32
                            )
                            .Add(
                                WlMessageArgumentDescription.Int32
                            )
                            .Add(
                                WlMessageArgumentDescription.Int32
                            ).Build()
                )
                .AddMethod(
                        WlMessageDescription.Create("capture").Build()
                )
                .AddEvent(
                        WlMessageDescription.Create("transform")
                            .Add(
                                WlMessageArgumentDescription.UInt32
                            ).Build()
                )
                .AddEvent(
                        WlMessageDescription.Create("damage")
                            .Add(
                                WlMessageArgumentDescription.Int32
                            )
                            .Add(
                                WlMessageArgumentDescription.Int32
                            )
                            .Add(
                                WlMessageArgumentDescription.Int32
                            )
                            .Add(
                                WlMessageArgumentDescription.Int32
                            ).Build()
                )
                .AddEvent(
                        WlMessageDescription.Create("presentation_time")
                            .Add(
                                WlMessageArgumentDescription.UInt32
                            )
                            .Add(
                                WlMessageArgumentDescription.UInt32
                            )
                            .Add(
                                WlMessageArgumentDescription.UInt32
                            ).Build()
                )
                .AddEvent(
                        WlMessageDescription.Create("ready").Build()
                )
                .AddEvent(
                        WlMessageDescription.Create("failed")
                            .Add(
                                WlMessageArgumentDescription.UInt32
                            ).Build()
                )
                .AddError(1, @"no_buffer", @"capture sent without attach_buffer")
                .AddError(2, @"invalid_buffer_damage", @"invalid buffer damage")
                .AddError(3, @"already_captured", @"capture request has been sent").Build()
        , typeof(ExtImageCopyCaptureFrameV1), static (WlProxyCreationContext ctx) => new ExtImageCopyCaptureFrameV1(ctx), false, typeof(Server), static (WlResourceCreationContext ctx) => new Server(ctx));

        public enum ErrorEnum {
            NoBuffer = 1,
            InvalidBufferDamage = 2,
            AlreadyCaptured = 3,
        }
        /// <summary>
        /// Zero is Unknown, so a failed event carrying 0 maps to a named value.
        /// </summary>
        public enum FailureReasonEnum {
            Unknown = 0,
            BufferConstraints = 1,
            Stopped = 2,
        }

        //
        // Server-side listener, that dispatches a single incoming event from client,
        // and, more importantly, figures out the correct overload of the listener method to call.
        //
        // Implement this class and create new instance from it. Important: this instance is single-use,
        // attempting to re-use this instance instead of creating new one will result in ObjectDisposedException. 
        //
        public abstract class ServerListener : IWlEventsListener
        {
            /// <exception cref="WlProxyException"></exception>
            protected abstract void Destroy(Server resource);

            /// <exception cref="WlProxyException"></exception>
            protected abstract void AttachBuffer(Server resource, NWayland.Protocols.Wayland.WlBuffer.Server buffer);

            /// <exception cref="WlProxyException"></exception>
            protected abstract void DamageBuffer(Server resource, int x, int y, int width, int height);

            /// <exception cref="WlProxyException"></exception>
            protected abstract void Capture(Server resource);

            /// <summary>
            /// A request opcode outside 0 to 3 falls through the switch and is ignored. The cases
            /// must follow the AddMethod order in ProxyType.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch(arguments.Opcode) {
                    case 0:
                        Destroy(
                                (Server)arguments.Sender);
                        break;
                    case 1:
                        AttachBuffer(
                                (Server)arguments.Sender,
            arguments.GetServerResource<NWayland.Protocols.Wayland.WlBuffer.Server>(0));
                        break;
                    case 2:
                        DamageBuffer(
                                (Server)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3));
                        break;
                    case 3:
                        Capture(
                                (Server)arguments.Sender);
                        break;
                }
            }
        }

        //
        // Listener, that dispatches a single incoming event,
        // and, more importantly, figures out the correct overload of the listener method to call.
        //
        // Implement this class and create new instance from it, 
        // then supply it when binding or creating the object. Or use the utility class besides this one. 
        //
        public abstract class Listener : IWlEventsListener
        {
            //
            // Utility listener. Relays events it receives to the delegates assigned to its properties.
            //
            public sealed class Relay : Listener
            {
                public delegate void TransformDelegate(ExtImageCopyCaptureFrameV1 eventSender, NWayland.Protocols.Wayland.WlOutput.TransformEnum transform);
                public delegate void DamageDelegate(ExtImageCopyCaptureFrameV1 eventSender, int x, int y, int width, int height);
                /// <summary>
                /// Seconds arrive split into two 32-bit halves. For example, hi 1 and lo 5 give 1 *
                /// 2^32 + 5 = 4294967301 seconds, and tvNsec adds the sub-second part.
                /// </summary>
                public delegate void PresentationTimeDelegate(ExtImageCopyCaptureFrameV1 eventSender, uint tvSecHi, uint tvSecLo, uint tvNsec);
                public delegate void ReadyDelegate(ExtImageCopyCaptureFrameV1 eventSender);
                public delegate void FailedDelegate(ExtImageCopyCaptureFrameV1 eventSender, FailureReasonEnum reason);

                /// <summary>
                /// An unset delegate makes its event a no-op. The init-only setters mean the
                /// handlers are fixed once the Relay is built.
                /// </summary>
                public TransformDelegate? OnTransform { get; init; }
                protected override void Transform(ExtImageCopyCaptureFrameV1 eventSender, NWayland.Protocols.Wayland.WlOutput.TransformEnum transform)
                {
                    OnTransform?.Invoke(eventSender, transform);
                }
                public DamageDelegate? OnDamage { get; init; }
                protected override void Damage(ExtImageCopyCaptureFrameV1 eventSender, int x, int y, int width, int height)
                {
                    OnDamage?.Invoke(eventSender, x, y, width, height);
                }
                public PresentationTimeDelegate? OnPresentationTime { get; init; }
                protected override void PresentationTime(ExtImageCopyCaptureFrameV1 eventSender, uint tvSecHi, uint tvSecLo, uint tvNsec)
                {
                    OnPresentationTime?.Invoke(eventSender, tvSecHi, tvSecLo, tvNsec);
                }
                public ReadyDelegate? OnReady { get; init; }
                protected override void Ready(ExtImageCopyCaptureFrameV1 eventSender)
                {
                    OnReady?.Invoke(eventSender);
                }
                public FailedDelegate? OnFailed { get; init; }
                protected override void Failed(ExtImageCopyCaptureFrameV1 eventSender, FailureReasonEnum reason)
                {
                    OnFailed?.Invoke(eventSender, reason);
                }
            }

            // 
            // Handles transform event
            //
            // transform - frame transform
            //
            // Denotes the transformation that was applied to the frame at capture time.
            //
            // This event is sent before the ready event.
            //
            protected virtual void Transform(ExtImageCopyCaptureFrameV1 eventSender, NWayland.Protocols.Wayland.WlOutput.TransformEnum transform)
            {
            }
            // 
            // Handles damage event
            //
            // This event is in buffer coordinate space.
            // It describes where the new content has been written.
            //
            // This event is sent before the ready event.
            //
            protected virtual void Damage(ExtImageCopyCaptureFrameV1 eventSender, int x, int y, int width, int height)
            {
            }
            // 
            // Handles presentation_time event
            //
            // tv_sec_hi - high 32 bits of the seconds part of the system time
            // tv_sec_lo - low 32 bits of seconds part of the system time
            // tv_nsec - nanoseconds part of the system time
            //
            // This events denotes the presentation time of the captured frame.
            //
            // This event is sent before the ready event.
            //
            protected virtual void PresentationTime(ExtImageCopyCaptureFrameV1 eventSender, uint tvSecHi, uint tvSecLo, uint tvNsec)
            {
            }
            // 
            // Handles ready event
            //
            // Frame is ready to be read/used
            //
            // This event should be sent once per capture,
            // and should happen after `damage` and `presentation_time` events.
            //
            // There is no failure scenario after the first ready, so any buffer
            // submitted should contain valid frame data.
            //
            protected virtual void Ready(ExtImageCopyCaptureFrameV1 eventSender)
            {
            }
            // 
            // Handles failed event
            //
            // reason - reason for the failure
            //
            // Indicates that the frame has failed.
            // This event should be sent once per frame at most.
            //
            // The failure reason may indicate a buffer mismatch.
            // In this case the client can attempt to retry with new constraints.
            //
            protected virtual void Failed(ExtImageCopyCaptureFrameV1 eventSender, FailureReasonEnum reason)
            {
            }

            /// <summary>
            /// An opcode with no matching case is ignored without raising an error. The case
            /// numbers must follow the AddEvent order in ProxyType.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch(arguments.Opcode) {
                    case 0:
                        // The raw uint is cast to the enum without a range check, so a value
                        // outside TransformEnum reaches the handler unchanged.
                        Transform((ExtImageCopyCaptureFrameV1)arguments.Sender, (NWayland.Protocols.Wayland.WlOutput.TransformEnum)arguments.GetUInt32(0));
                        break;
                    case 1:
                        Damage((ExtImageCopyCaptureFrameV1)arguments.Sender, arguments.GetInt32(0), arguments.GetInt32(1), arguments.GetInt32(2), arguments.GetInt32(3));
                        break;
                    case 2:
                        PresentationTime((ExtImageCopyCaptureFrameV1)arguments.Sender, arguments.GetUInt32(0), arguments.GetUInt32(1), arguments.GetUInt32(2));
                        break;
                    case 3:
                        Ready((ExtImageCopyCaptureFrameV1)arguments.Sender);
                        break;
                    case 4:
                        // The raw uint is cast without a range check, so a reason outside
                        // FailureReasonEnum reaches the handler as an unnamed value.
                        Failed((ExtImageCopyCaptureFrameV1)arguments.Sender, (FailureReasonEnum)arguments.GetUInt32(0));
                        break;
                }
            }
        }

        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Server reuses the client descriptor, so both sides share the same opcode and
            /// argument layout.
            /// </summary>
            public static new WlProxyTypeDescriptor ProxyType => ExtImageCopyCaptureFrameV1.ProxyType;

            internal Server(in WlResourceCreationContext context) : base(context)
            {
            }

            /// <exception cref="WlProxyException"></exception>
            public void PostError(ErrorEnum code, string? message = null)
            {
                // The typed code is sent as its numeric value, which must match the AddError
                // registration in ProxyType.
                PostError((uint)code, message);
            }

            // 
            // Calls transform event
            //
            // transform - frame transform
            //
            // Denotes the transformation that was applied to the frame at capture time.
            //
            // This event is sent before the ready event.
            //
            public void Transform(NWayland.Protocols.Wayland.WlOutput.TransformEnum transform)
            {
                        using var argsBuilder = WaylandCallBuilder.Create(this, 0);

                        // The enum is sent as its raw uint value, the same type as the argument
                        // described in ProxyType.
                        argsBuilder.Arg((uint)transform);
                        argsBuilder.Invoke();
            }
            // 
            // Calls damage event
            //
            // This event is in buffer coordinate space.
            // It describes where the new content has been written.
            //
            // This event is sent before the ready event.
            //
            public void Damage(int x, int y, int width, int height)
            {
                        using var argsBuilder = WaylandCallBuilder.Create(this, 1);

                        argsBuilder.Arg(x);
                        argsBuilder.Arg(y);
                        argsBuilder.Arg(width);
                        argsBuilder.Arg(height);
                        argsBuilder.Invoke();
            }
            // 
            // Calls presentation_time event
            //
            // tv_sec_hi - high 32 bits of the seconds part of the system time
            // tv_sec_lo - low 32 bits of seconds part of the system time
            // tv_nsec - nanoseconds part of the system time
            //
            // This events denotes the presentation time of the captured frame.
            //
            // This event is sent before the ready event.
            //
            public void PresentationTime(uint tvSecHi, uint tvSecLo, uint tvNsec)
            {
                        using var argsBuilder = WaylandCallBuilder.Create(this, 2);

                        // Seconds are sent as two 32-bit halves, hi first. For example, 4294967301
                        // s is sent as hi 1 and lo 5.
                        argsBuilder.Arg(tvSecHi);
                        argsBuilder.Arg(tvSecLo);
                        argsBuilder.Arg(tvNsec);
                        argsBuilder.Invoke();
            }
            // 
            // Calls ready event
            //
            // Frame is ready to be read/used
            //
            // This event should be sent once per capture,
            // and should happen after `damage` and `presentation_time` events.
            //
            // There is no failure scenario after the first ready, so any buffer
            // submitted should contain valid frame data.
            //
            public void Ready()
            {
                        using var argsBuilder = WaylandCallBuilder.Create(this, 3);

                        argsBuilder.Invoke();
            }
            // 
            // Calls failed event
            //
            // reason - reason for the failure
            //
            // Indicates that the frame has failed.
            // This event should be sent once per frame at most.
            //
            // The failure reason may indicate a buffer mismatch.
            // In this case the client can attempt to retry with new constraints.
            //
            public void Failed(FailureReasonEnum reason)
            {
                        using var argsBuilder = WaylandCallBuilder.Create(this, 4);

                        // The enum is sent as its raw uint value, the same type as the argument
                        // described in ProxyType.
                        argsBuilder.Arg((uint)reason);
                        argsBuilder.Invoke();
            }
        }
    }

    #endregion

}
