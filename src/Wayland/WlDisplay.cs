using System;
using System.IO;
using NWayland;
using NWayland.Interop;
using NWayland.Server;
namespace NWayland.Protocols.Wayland
{
    /// <summary>
    /// core global object
    ///
    /// The core global object. This is a special singleton object. It is used for internal Wayland
    /// protocol features. The client's connection: it connects, dispatches the default queue,
    /// flushes and makes queues of its own; disposing it disconnects.
    /// </summary>
    public sealed unsafe class WlDisplay : WlProxy, IWlProxyTypeDescriptorProvider, IWlTargetQueue
    {
        const int EPROTO = 71;

        /// <summary>
        /// Connects to the compositor's socket <paramref name="name"/>; null means the one
        /// WAYLAND_DISPLAY names (or wayland-0).
        /// </summary>
        public static WlDisplay Connect(string? name = null)
        {
            var handle = Native.wl_display_connect(name);
            if (handle == IntPtr.Zero)
                throw new IOException($"Cannot connect to the Wayland compositor {name ?? Environment.GetEnvironmentVariable("WAYLAND_DISPLAY") ?? "wayland-0"}");
            return (WlDisplay)Wrap(ProxyType, handle, null, 1, null, false, false);
        }

        /// <summary>
        /// Opcode 0. The callback's done event arrives once the compositor has handled every
        /// request sent before it.
        /// </summary>
        public WlCallback Sync(WlCallback.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 0);
            methodBuilder.ArgNewId();
            return methodBuilder.InvokeNewId<WlCallback>(eventsListener, dispatchOnQueue);
        }

        /// <summary>
        /// Opcode 1. The registry announces the globals with its global events.
        /// </summary>
        public WlRegistry GetRegistry(WlRegistry.Listener eventsListener = null, IWlTargetQueue dispatchOnQueue = null)
        {
            using var methodBuilder = WaylandCallBuilder.Create(this, 1);
            methodBuilder.ArgNewId();
            return methodBuilder.InvokeNewId<WlRegistry>(eventsListener, dispatchOnQueue);
        }

        /// <summary>The default queue.</summary>
        IntPtr IWlTargetQueue.QueueHandle => IntPtr.Zero;

        /// <summary>A queue of its own, for <c>dispatchOnQueue</c>.</summary>
        public WlEventQueue CreateQueue() => new(this);

        /// <summary>Blocks until events arrive on the default queue, then dispatches them.</summary>
        public int Dispatch() => Check(Native.wl_display_dispatch(Handle));

        public int DispatchPending() => Check(Native.wl_display_dispatch_pending(Handle));

        /// <summary>Sends the requests and waits until the compositor has handled them all.</summary>
        public int Roundtrip() => Check(Native.wl_display_roundtrip(Handle));

        public void Flush() => Check(Native.wl_display_flush(Handle));

        /// <summary>
        /// Throws what a listener threw during the dispatch, or the connection's error: a
        /// <see cref="WlProtocolException"/> for a protocol error.
        /// </summary>
        internal int Check(int result)
        {
            DispatchErrors.Rethrow();
            if (result >= 0)
                return result;
            var error = Native.wl_display_get_error(Handle);
            // Errors on wl_display itself set EINVAL or ENOMEM, but still name the interface.
            var code = Native.wl_display_get_protocol_error(Handle, out var iface, out var id);
            if (error == EPROTO || iface != null)
            {
                throw new WlProtocolException(iface == null ? null : System.Runtime.InteropServices.Marshal.PtrToStringUTF8(iface->Name), id, code);
            }
            if (error == 11 /* EAGAIN: flush could not write everything yet */)
                return 0;
            throw new IOException($"Wayland connection error {error}");
        }

        protected override void Dispose(bool disposing)
        {
            var handle = Handle;
            base.Dispose(disposing);
            if (handle != IntPtr.Zero)
                Native.wl_display_disconnect(handle);
        }

        public enum ErrorEnum : int
        {
            InvalidObject = 0,
            InvalidMethod = 1,
            NoMemory = 2,
            Implementation = 3,
        }

        WlDisplay(WlProxyCreationContext context)
            : base(context)
        {
        }

        /// <summary>
        /// Requests sync (0) and get_registry (1); events error (0) and delete_id (1).
        /// libwayland-client handles the display's events itself.
        /// </summary>
        public static WlProxyTypeDescriptor ProxyType { get; } =
            new(
                WlInterfaceDescription
                .Create("wl_display", 1)
                .AddMethod(
                    WlMessageDescription
                    .Create("sync")
                    .Add(WlMessageArgumentDescription.NewId(WlCallback.ProxyType))
                    .Build()
                )
                .AddMethod(
                    WlMessageDescription
                    .Create("get_registry")
                    .Add(WlMessageArgumentDescription.NewId(WlRegistry.ProxyType))
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("error")
                    .Add(WlMessageArgumentDescription.Object(null))
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Add(WlMessageArgumentDescription.String)
                    .Build()
                )
                .AddEvent(
                    WlMessageDescription
                    .Create("delete_id")
                    .Add(WlMessageArgumentDescription.UInt32)
                    .Build()
                )
                .AddError(0, "invalid_object", "server couldn't find object")
                .AddError(1, "invalid_method", "method doesn't exist on the specified interface or malformed request")
                .AddError(2, "no_memory", "server is out of memory")
                .AddError(3, "implementation", "implementation error in compositor")
            .Build(), typeof(WlDisplay), (ctx) => new WlDisplay(ctx)
            , false, typeof(Server), (ctx) => new Server(ctx));

        public abstract class Listener : IWlEventsListener
        {
            protected virtual void Error(WlDisplay eventSender, WlProxy objectId, uint code, string message) { }
            protected virtual void DeleteId(WlDisplay eventSender, uint id) { }

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: this.Error((WlDisplay)arguments.Sender, arguments.GetProxy<WlProxy>(0), arguments.GetUInt32(1), arguments.GetString(2)); break;
                    case 1: this.DeleteId((WlDisplay)arguments.Sender, arguments.GetUInt32(0)); break;
                }
            }

            public sealed class Relay : WlDisplay.Listener
            {
                public delegate void ErrorDelegate(WlDisplay eventSender, WlProxy objectId, uint code, string message);
                public ErrorDelegate? OnError { get; init; }
                protected override void Error(WlDisplay eventSender, WlProxy objectId, uint code, string message) => OnError?.Invoke(eventSender, objectId, code, message);
                public delegate void DeleteIdDelegate(WlDisplay eventSender, uint id);
                public DeleteIdDelegate? OnDeleteId { get; init; }
                protected override void DeleteId(WlDisplay eventSender, uint id) => OnDeleteId?.Invoke(eventSender, id);
            }
        }

        /// <summary>
        /// The display resource of a client. libwayland-server makes and serves it itself.
        /// </summary>
        public sealed class Server : WlResource, IWlProxyTypeDescriptorProvider
        {
            public static WlProxyTypeDescriptor ProxyType => WlDisplay.ProxyType;

            internal Server(WlResourceCreationContext context)
                : base(context)
            {
            }

            public void Error(WlResource objectId, uint code, string message)
            {
                using var methodBuilder = WaylandCallBuilder.Create(this, 0);
                methodBuilder.Arg(objectId);
                methodBuilder.Arg(code);
                methodBuilder.Arg(message);
                methodBuilder.Invoke();
            }

            public void DeleteId(uint id)
            {
                using var methodBuilder = WaylandCallBuilder.Create(this, 1);
                methodBuilder.Arg(id);
                methodBuilder.Invoke();
            }

            public void PostError(ErrorEnum code, string? message = null) => base.PostError((uint)code, message);
        }

        public abstract class ServerListener : IWlEventsListener
        {
            protected abstract void Sync(Server resource, NewId<WlCallback.Server, WlCallback.ServerListener> callback);
            protected abstract void GetRegistry(Server resource, NewId<WlRegistry.Server, WlRegistry.ServerListener> registry);

            void IWlEventsListener.DispatchEvent(WlEventArgs arguments)
            {
                switch (arguments.Opcode)
                {
                    case 0: this.Sync((Server)arguments.Sender, arguments.GetServerNewId<WlCallback.Server, WlCallback.ServerListener>(0)); break;
                    case 1: this.GetRegistry((Server)arguments.Sender, arguments.GetServerNewId<WlRegistry.Server, WlRegistry.ServerListener>(0)); break;
                }
            }
        }
    }
}
