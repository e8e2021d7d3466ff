using System;
using NWayland.Interop;
using NWayland.Server;

namespace NWayland.Protocols.LinuxDmabufV1
{
    /// <summary>
    /// Information about a dmabuf surface feedback
    /// </summary>
    public sealed class ZwpLinuxDmabufFeedbackV1 : WlProxy, IWlProxyTypeDescriptorProvider
    {
        /// <summary>
        /// Binds to the global proxy instance.
        /// </summary>
        public static ZwpLinuxDmabufFeedbackV1 Bind(NWayland.Protocols.Wayland.WlRegistry registry, uint name, uint version, Listener? eventsListener = null, IWlTargetQueue? dispatchOnQueue = null)
        {
            // The name and version come from the registry's global announcement. The proxy itself
            // is built by the client factory in ProxyType.
            return registry.Bind<ZwpLinuxDmabufFeedbackV1>(name, version, eventsListener, dispatchOnQueue);
        }
        /// <summary>
        /// Destroy the feedback object. This makes the feedback object stop
        /// sending events and makes the object ID available for re-use.
        /// </summary>
        public void Destroy()
        {
            // Opcode 0 is the position of "destroy" in the AddMethod chain of ProxyType. Requests
            // and events are numbered separately, each starting at 0. If the descriptor is
            // reordered, this number must change with it, or a different request is sent.
            using var call = WaylandCallBuilder.Create(this, 0);

            // The descriptor marks destroy with IsDestructor, so this proxy must not be used after
            // this call. The server may then hand its object id to a new object.
            call.Invoke();
        }
        /// <summary>
        /// The constructor is private because instances come only from the factory in ProxyType,
        /// which Bind, Import and new_id requests go through.
        /// </summary>
        private ZwpLinuxDmabufFeedbackV1(WlProxyCreationContext context) : base(context)
        {
        }

        /// <summary>
        /// Import an existing wayland object into NWayland infrastructure.
        /// </summary>
        /// <param name="display">The display connection the handle belongs to.</param>
        /// <param name="queue">The queue to set the new proxy to. If null, default queue is used.</param>
        /// <param name="handle">The native handle (wl_proxy) pointer representing the object.</param>
        /// <param name="ownsHandle">Whether the import should release the native proxy associated to the handle upon <see cref="WlProxy.Dispose(bool)"/> call.</param>
        /// <param name="listener">Event listeners to set on the proxy.</param>
        /// <returns>The proxy object.</returns>
        public static ZwpLinuxDmabufFeedbackV1 Import(NWayland.Protocols.Wayland.WlDisplay display, IWlTargetQueue? queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        {
           // The cast holds because ProxyType's client factory only ever builds this class.
           return (ZwpLinuxDmabufFeedbackV1)Import(ProxyType, display, queue, handle, ownsHandle, listener);
        }
        /// <summary>
        /// The <c>IWlProxyTypeDescriptor</c> for the proxy type.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } = new WlProxyTypeDescriptor(WlInterfaceDescription.Create("zwp_linux_dmabuf_feedback_v1", 5)
            .AddMethod(WlMessageDescription.Create("destroy")
                .IsDestructor()
                .Build()
            ).AddEvent(WlMessageDescription.Create("done")
                .Build()
            ).AddEvent(WlMessageDescription.Create("format_table")
                .Add(WlMessageArgumentDescription.FileDescriptor)
                .Add(WlMessageArgumentDescription.UInt32)
                .Build()
            ).AddEvent(WlMessageDescription.Create("main_device")
                .Add(WlMessageArgumentDescription.Array)
                .Build()
            ).AddEvent(WlMessageDescription.Create("tranche_done")
                .Build()
            ).AddEvent(WlMessageDescription.Create("tranche_target_device")
                .Add(WlMessageArgumentDescription.Array)
                .Build()
            ).AddEvent(WlMessageDescription.Create("tranche_formats")
                .Add(WlMessageArgumentDescription.Array)
                .Build()
            ).AddEvent(WlMessageDescription.Create("tranche_flags")
                .Add(WlMessageArgumentDescription.UInt32)
                .Build()
            ).Build()
        , typeof(ZwpLinuxDmabufFeedbackV1), ctx =>
        {
            // This is the client side factory. The private constructor is reachable only through
            // here.
            return new ZwpLinuxDmabufFeedbackV1(ctx);
        }, false, typeof(Server), ctx =>
        {
            // This is the server side factory. It is the only place where the internal Server
            // constructor is called.
            return new Server(ctx);
        });

        /// <summary>
        /// Events listener for global proxy instance.
        /// </summary>
        public abstract class Listener : IWlEventsListener
        {
            /// <summary>
            /// All <c>tranche_done</c>, <c>tranche_target_device</c>, <c>tranche_formats</c> and <c>tranche_flags</c> events
            /// before this event apply to the feedback.
            /// 
            /// This event is sent after feedback objects have been created. The
            /// compositor must send this event to initialize the state of the
            /// feedback object.
            /// </summary>
            protected virtual void Done(ZwpLinuxDmabufFeedbackV1 eventSender)
            {
            }

            /// <summary>
            /// Advertise a new table of pairs format/modifier the compositor
            /// supports. This table is a file descriptor that should be
            /// mmap'ed as readonly in the client.
            /// 
            /// Each pair is 16 bytes with an unpadded format (native endianness)
            /// followed with 4 bytes of padding and a modifier (native endianness).
            /// </summary>
            protected virtual void FormatTable(ZwpLinuxDmabufFeedbackV1 eventSender, WaylandFd fd, uint size)
            {
            }

            /// <summary>
            /// Advertise the main device that the server prefers to use when
            /// direct scan-out to a target device isn't possible.
            /// 
            /// If the buffer doesn't match the constraints defined, then the server is
            /// required to perform an internal copy, which may cause performance issues
            /// and/or excessive energy usage.
            /// 
            /// The main device is determined based on the major/minor components of the
            /// provided dev_t.
            /// </summary>
            protected virtual void MainDevice(ZwpLinuxDmabufFeedbackV1 eventSender, ReadOnlySpan<byte> device)
            {
            }

            /// <summary>
            /// A new preference tranche has just ended.
            /// 
            /// A tranche represents a collection of related dmabuf formats, modifiers
            /// and flags. The structure of the data transported about a tranche is described
            /// through the tranche_target_device, tranche_flags, and tranche_formats
            /// events. The tranche_done event indicates that all of this data has been
            /// sent.
            /// 
            /// After a tranche has ended, the compositor can send multiple
            /// different preference tranches, forming a list of tranches sorted
            /// in descending preference. Each tranche will have its flags,
            /// formats and target_device.
            /// 
            /// If the flags member has the "scanout" bit set, then this tranche
            /// represents a set of format-and-modifier pairs suitable for direct
            /// scanout when displayed on the indicated target_device.
            /// 
            /// Otherwise, this tranche represents a set of formats and modifier
            /// pairs suitable for buffers used during primary GPU rendering.
            /// 
            /// Tranches may have an overlapping set of formats and modifiers. It's
            /// up to the client to select appropriately.
            /// </summary>
            protected virtual void TrancheDone(ZwpLinuxDmabufFeedbackV1 eventSender)
            {
            }

            /// <summary>
            /// Advertise the target device of a preference tranche. It is
            /// expected that the client performs scanout checks and buffer
            /// allocation on that device.
            /// 
            /// The target device is determined based on the major/minor
            /// components of the provided dev_t.
            /// </summary>
            protected virtual void TrancheTargetDevice(ZwpLinuxDmabufFeedbackV1 eventSender, ReadOnlySpan<byte> device)
            {
            }

            /// <summary>
            /// Advertise the supported format/modifier pairs for this preference
            /// tranche.
            /// 
            /// The indices refer back to the format/modifier pairs
            /// advertised in the last sent format table.
            /// </summary>
            protected virtual void TrancheFormats(ZwpLinuxDmabufFeedbackV1 eventSender, ReadOnlySpan<byte> indices)
            {
            }

            /// <summary>
            /// Advertise the flags of the preference tranche, represented by a
            /// logical or combination of flags.
            /// </summary>
            protected virtual void TrancheFlags(ZwpLinuxDmabufFeedbackV1 eventSender, TrancheFlagsEnum flags)
            {
            }

            /// <summary>
            /// The opcode is the event's position in the AddEvent chain of ProxyType: done 0,
            /// format_table 1, main_device 2, tranche_done 3, tranche_target_device 4,
            /// tranche_formats 5, tranche_flags 6. Adding or reordering an event means changing
            /// both places together.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                // There is no default branch. An opcode outside 0 to 6 is dropped silently, with
                // no handler called and nothing thrown.
                switch (arguments.Opcode)
                {
                case 0:
                    // The cast assumes this listener is attached only to ZwpLinuxDmabufFeedbackV1
                    // proxies. On any other sender it throws InvalidCastException.
                    Done((ZwpLinuxDmabufFeedbackV1)arguments.Sender);
                    break;
                case 1:
                    // The argument indices follow the descriptor: the fd is argument 0 and the
                    // size is argument 1. Size is in bytes, and each pair takes 16 bytes. For
                    // example, a size of 64 holds 4 pairs, indexed 0 to 3.
                    FormatTable((ZwpLinuxDmabufFeedbackV1)arguments.Sender, arguments.GetFd(0), arguments.GetUInt32(1));
                    break;
                case 2:
                    // The device arrives as raw bytes in a span. A ReadOnlySpan is a ref struct,
                    // so it cannot be stored in a field. A handler that needs the device after
                    // returning must copy it, for example with ToArray.
                    MainDevice((ZwpLinuxDmabufFeedbackV1)arguments.Sender, arguments.GetArray<byte>(0));
                    break;
                case 3:
                    TrancheDone((ZwpLinuxDmabufFeedbackV1)arguments.Sender);
                    break;
                case 4:
                    TrancheTargetDevice((ZwpLinuxDmabufFeedbackV1)arguments.Sender, arguments.GetArray<byte>(0));
                    break;
                case 5:
                    // The indices arrive as raw bytes. The handler must reinterpret them itself
                    // before looking up pairs in the most recently received format table.
                    TrancheFormats((ZwpLinuxDmabufFeedbackV1)arguments.Sender, arguments.GetArray<byte>(0));
                    break;
                case 6:
                    // The wire value is cast straight to the enum without any check, so bits other
                    // than Scanout pass through. Test the flags with a bitwise and, not with
                    // equality. For example, a value of 3 has Scanout set but is not equal to
                    // Scanout.
                    TrancheFlags((ZwpLinuxDmabufFeedbackV1)arguments.Sender, (TrancheFlagsEnum)arguments.GetUInt32(0));
                    break;
                }
            }
            /// <summary>
            /// Creates new empty listener supporting all protocol event slots.
            /// </summary>
            protected Listener()
            {
            }

            /// <summary>
            /// Listener that forwards each event to a delegate.
            /// </summary>
            public sealed class Relay : Listener
            {
                /// <summary>
                /// All <c>tranche_done</c>, <c>tranche_target_device</c>, <c>tranche_formats</c> and <c>tranche_flags</c> events
                /// before this event apply to the feedback.
                /// 
                /// This event is sent after feedback objects have been created. The
                /// compositor must send this event to initialize the state of the
                /// feedback object.
                /// </summary>
                public DoneDelegate OnDone
                {
                    get;
                    // These properties are init-only, so handlers are fixed in the object
                    // initializer and cannot be swapped on a live Relay.
                    init;
                }
                protected override void Done(ZwpLinuxDmabufFeedbackV1 eventSender)
                {
                    // A handler left null turns the event into a no-op instead of throwing.
                    OnDone?.Invoke(eventSender);
                }

                /// <summary>
                /// Advertise a new table of pairs format/modifier the compositor
                /// supports. This table is a file descriptor that should be
                /// mmap'ed as readonly in the client.
                /// 
                /// Each pair is 16 bytes with an unpadded format (native endianness)
                /// followed with 4 bytes of padding and a modifier (native endianness).
                /// </summary>
                public FormatTableDelegate OnFormatTable
                {
                    get;
                    init;
                }
                protected override void FormatTable(ZwpLinuxDmabufFeedbackV1 eventSender, WaylandFd fd, uint size)
                {
                    // The fd is passed through as received; this relay does nothing else with it.
                    OnFormatTable?.Invoke(eventSender, fd,
                    size);
                }

                /// <summary>
                /// Advertise the main device that the server prefers to use when
                /// direct scan-out to a target device isn't possible.
                /// 
                /// If the buffer doesn't match the constraints defined, then the server is
                /// required to perform an internal copy, which may cause performance issues
                /// and/or excessive energy usage.
                /// 
                /// The main device is determined based on the major/minor components of the
                /// provided dev_t.
                /// </summary>
                public MainDeviceDelegate OnMainDevice
                {
                    get;
                    init;
                }
                protected override void MainDevice(ZwpLinuxDmabufFeedbackV1 eventSender, ReadOnlySpan<byte> device)
                {
                    // The span is readable only for the duration of this call, in the delegate as
                    // well.
                    OnMainDevice?.Invoke(eventSender, device);
                }

                /// <summary>
                /// A new preference tranche has just ended.
                /// 
                /// A tranche represents a collection of related dmabuf formats, modifiers
                /// and flags. The structure of the data transported about a tranche is described
                /// through the tranche_target_device, tranche_flags, and tranche_formats
                /// events. The tranche_done event indicates that all of this data has been
                /// sent.
                /// 
                /// After a tranche has ended, the compositor can send multiple
                /// different preference tranches, forming a list of tranches sorted
                /// in descending preference. Each tranche will have its flags,
                /// formats and target_device.
                /// 
                /// If the flags member has the "scanout" bit set, then this tranche
                /// represents a set of format-and-modifier pairs suitable for direct
                /// scanout when displayed on the indicated target_device.
                /// 
                /// Otherwise, this tranche represents a set of formats and modifier
                /// pairs suitable for buffers used during primary GPU rendering.
                /// 
                /// Tranches may have an overlapping set of formats and modifiers. It's
                /// up to the client to select appropriately.
                /// </summary>
                public TrancheDoneDelegate OnTrancheDone
                {
                    get;
                    init;
                }
                protected override void TrancheDone(ZwpLinuxDmabufFeedbackV1 eventSender)
                {
                    OnTrancheDone?.Invoke(eventSender);
                }

                /// <summary>
                /// Advertise the target device of a preference tranche. It is
                /// expected that the client performs scanout checks and buffer
                /// allocation on that device.
                /// 
                /// The target device is determined based on the major/minor
                /// components of the provided dev_t.
                /// </summary>
                public TrancheTargetDeviceDelegate OnTrancheTargetDevice
                {
                    get;
                    init;
                }
                protected override void TrancheTargetDevice(ZwpLinuxDmabufFeedbackV1 eventSender, ReadOnlySpan<byte> device)
                {
                    OnTrancheTargetDevice?.Invoke(eventSender, device);
                }

                /// <summary>
                /// Advertise the supported format/modifier pairs for this preference
                /// tranche.
                /// 
                /// The indices refer back to the format/modifier pairs
                /// advertised in the last sent format table.
                /// </summary>
                public TrancheFormatsDelegate OnTrancheFormats
                {
                    get;
                    init;
                }
                protected override void TrancheFormats(ZwpLinuxDmabufFeedbackV1 eventSender, ReadOnlySpan<byte> indices)
                {
                    OnTrancheFormats?.Invoke(eventSender, indices);
                }

                /// <summary>
                /// Advertise the flags of the preference tranche, represented by a
                /// logical or combination of flags.
                /// </summary>
                public TrancheFlagsDelegate OnTrancheFlags
                {
                    get;
                    init;
                }
                protected override void TrancheFlags(ZwpLinuxDmabufFeedbackV1 eventSender, TrancheFlagsEnum flags)
                {
                    OnTrancheFlags?.Invoke(eventSender, flags);
                }
                /// <summary>Delegate defining the event arguments and return type</summary>
                public delegate void DoneDelegate(ZwpLinuxDmabufFeedbackV1 eventSender);
                /// <summary>Delegate defining the event arguments and return type</summary>
                public delegate void FormatTableDelegate(ZwpLinuxDmabufFeedbackV1 eventSender, WaylandFd fd, uint size);
                /// <summary>Delegate defining the event arguments and return type</summary>
                public delegate void MainDeviceDelegate(ZwpLinuxDmabufFeedbackV1 eventSender, ReadOnlySpan<byte> device);
                /// <summary>Delegate defining the event arguments and return type</summary>
                public delegate void TrancheDoneDelegate(ZwpLinuxDmabufFeedbackV1 eventSender);
                /// <summary>Delegate defining the event arguments and return type</summary>
                public delegate void TrancheTargetDeviceDelegate(ZwpLinuxDmabufFeedbackV1 eventSender, ReadOnlySpan<byte> device);
                /// <summary>Delegate defining the event arguments and return type</summary>
                public delegate void TrancheFormatsDelegate(ZwpLinuxDmabufFeedbackV1 eventSender, ReadOnlySpan<byte> indices);
                /// <summary>Delegate defining the event arguments and return type</summary>
                public delegate void TrancheFlagsDelegate(ZwpLinuxDmabufFeedbackV1 eventSender, TrancheFlagsEnum flags);
            }
        }

        /// <summary>
        /// Server side Wayland object for dispatching requests from a <see cref="NWayland.Server.WlClient"/>.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            /// <summary>
            /// Proxy type descriptor.
            /// </summary>
            public static WlProxyTypeDescriptor ProxyType => ZwpLinuxDmabufFeedbackV1.ProxyType;
            /// <summary>
            /// The constructor is internal because server resources are created only through
            /// serverResourceFactory in ProxyType.
            /// </summary>
            internal Server(WlResourceCreationContext context) : base(context) { }
            /// <summary>
            /// All <c>tranche_done</c>, <c>tranche_target_device</c>, <c>tranche_formats</c> and <c>tranche_flags</c> events
            /// before this event apply to the feedback.
            /// 
            /// This event is sent after feedback objects have been created. The
            /// compositor must send this event to initialize the state of the
            /// feedback object.
            /// </summary>
            public void Done()
            {
                // Server events use their own opcode sequence. Here 0 means "done" from the
                // AddEvent list, not the destroy request, which is also 0.
                using var call = WaylandCallBuilder.Create(this, 0);

                call.Invoke();
            }
            /// <summary>
            /// Advertise a new table of pairs format/modifier the compositor
            /// supports. This table is a file descriptor that should be
            /// mmap'ed as readonly in the client.
            /// 
            /// Each pair is 16 bytes with an unpadded format (native endianness)
            /// followed with 4 bytes of padding and a modifier (native endianness).
            /// </summary>
            public void FormatTable(int fd, uint size)
            {
                // Opcode 1 is format_table.
                using var call = WaylandCallBuilder.Create(this, 1);

                // Arguments must be added in descriptor order, fd before size. The size is the
                // table length in bytes, so 3 pairs give 48.
                call.Arg(fd);
                call.Arg(size);
                call.Invoke();
            }
            /// <summary>
            /// Advertise the main device that the server prefers to use when
            /// direct scan-out to a target device isn't possible.
            /// 
            /// If the buffer doesn't match the constraints defined, then the server is
            /// required to perform an internal copy, which may cause performance issues
            /// and/or excessive energy usage.
            /// 
            /// The main device is determined based on the major/minor components of the
            /// provided dev_t.
            /// </summary>
            public void MainDevice(ReadOnlySpan<byte> device)
            {
                using var call = WaylandCallBuilder.Create(this, 2);

                // The span is written as a Wayland array argument, which carries its byte length
                // with it.
                call.Arg(device);
                call.Invoke();
            }
            /// <summary>
            /// A new preference tranche has just ended.
            /// 
            /// A tranche represents a collection of related dmabuf formats, modifiers
            /// and flags. The structure of the data transported about a tranche is described
            /// through the tranche_target_device, tranche_flags, and tranche_formats
            /// events. The tranche_done event indicates that all of this data has been
            /// sent.
            /// 
            /// After a tranche has ended, the compositor can send multiple
            /// different preference tranches, forming a list of tranches sorted
            /// in descending preference. Each tranche will have its flags,
            /// formats and target_device.
            /// 
            /// If the flags member has the "scanout" bit set, then this tranche
            /// represents a set of format-and-modifier pairs suitable for direct
            /// scanout when displayed on the indicated target_device.
            /// 
            /// Otherwise, this tranche represents a set of formats and modifier
            /// pairs suitable for buffers used during primary GPU rendering.
            /// 
            /// Tranches may have an overlapping set of formats and modifiers. It's
            /// up to the client to select appropriately.
            /// </summary>
            public void TrancheDone()
            {
                // By the rule in the summary, this tranche's target device, flags and formats
                // events go out before this call. The next tranche's events follow it, and Done
                // closes the whole set.
                using var call = WaylandCallBuilder.Create(this, 3);

                call.Invoke();
            }
            /// <summary>
            /// Advertise the target device of a preference tranche. It is
            /// expected that the client performs scanout checks and buffer
            /// allocation on that device.
            /// 
            /// The target device is determined based on the major/minor
            /// components of the provided dev_t.
            /// </summary>
            public void TrancheTargetDevice(ReadOnlySpan<byte> device)
            {
                using var call = WaylandCallBuilder.Create(this, 4);

                call.Arg(device);
                call.Invoke();
            }
            /// <summary>
            /// Advertise the supported format/modifier pairs for this preference
            /// tranche.
            /// 
            /// The indices refer back to the format/modifier pairs
            /// advertised in the last sent format table.
            /// </summary>
            public void TrancheFormats(ReadOnlySpan<byte> indices)
            {
                using var call = WaylandCallBuilder.Create(this, 5);

                // The indices must refer to the format table most recently sent on this resource
                // with FormatTable.
                call.Arg(indices);
                call.Invoke();
            }
            /// <summary>
            /// Advertise the flags of the preference tranche, represented by a
            /// logical or combination of flags.
            /// </summary>
            public void TrancheFlags(TrancheFlagsEnum flags)
            {
                using var call = WaylandCallBuilder.Create(this, 6);

                // The flags are cast to uint because the descriptor declares this argument as
                // UInt32.
                call.Arg((uint)flags);
                call.Invoke();
            }
        }
        /// <summary>
        /// Events listener for creating server side Wayland objects to dispatch requests from <see cref="NWayland.Server.WlClient"/>.
        /// </summary>
        public abstract class ServerListener : IWlEventsListener
        {
            /// <summary>
            /// Destroy the feedback object. This makes the feedback object stop
            /// sending events and makes the object ID available for re-use.
            /// </summary>
            protected abstract void Destroy(Server resource);
            /// <summary>
            /// The only request is destroy, at opcode 0. Any other opcode is dropped without a
            /// call.
            /// </summary>
            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                case 0:
                    // Destroy is abstract, so every server listener has to handle it.
                    Destroy((Server)arguments.Sender);
                    break;
                }
            }
            /// <summary>
            /// Creates new empty listener supporting all protocol event slots.
            /// </summary>
            protected ServerListener()
            {
            }
        }

        /// <summary>
        /// Flags of a preference tranche.
        /// </summary>
        [Flags]
        public enum TrancheFlagsEnum : int
        {
            /// <summary>
            /// The tranche's format/modifier pairs are suitable for direct scanout.
            /// </summary>
            Scanout = 1,
        }
    }
}
