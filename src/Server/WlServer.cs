using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NWayland.Interop;

namespace NWayland.Server
{
    /// <summary>
    /// A compositor's display on libwayland-server: listens on a socket in
    /// <c>XDG_RUNTIME_DIR</c>, hosts globals and dispatches client requests.
    /// </summary>
    public sealed unsafe class WlServer : IDisposable
    {
        readonly List<GCHandle> _globals = new();

        /// <summary>Creates a display listening on <paramref name="socketName"/>.</summary>
        public WlServer(string socketName)
        {
            Display = Native.wl_display_create();
            if (Display == IntPtr.Zero)
                throw new InvalidOperationException("wl_display_create failed");
            if (Native.wl_display_add_socket(Display, socketName) != 0)
            {
                Native.wl_display_destroy(Display);
                throw new InvalidOperationException($"Cannot listen on {socketName} in XDG_RUNTIME_DIR ({Environment.GetEnvironmentVariable("XDG_RUNTIME_DIR") ?? "unset"})");
            }
        }

        /// <summary>The native server <c>wl_display*</c>.</summary>
        public IntPtr Display { get; private set; }

        /// <summary>
        /// Announces a global of <typeparamref name="T"/> (an <c>X.Server</c> class) at
        /// <paramref name="version"/>. Each client that binds it gets a resource at the version it
        /// asked for; <paramref name="bind"/> receives it and returns its ServerListener.
        /// </summary>
        public void AddGlobal<T>(uint version, Func<T, IWlEventsListener?> bind) where T : WlResource, IWlProxyTypeDescriptorProvider
        {
            var global = new Global(T.ProxyType, resource => bind((T)resource));
            var handle = GCHandle.Alloc(global);
            _globals.Add(handle);
            if (Native.wl_global_create(Display, T.ProxyType.NativeInterface, (int)version, GCHandle.ToIntPtr(handle), &OnBind) == IntPtr.Zero)
                throw new ArgumentOutOfRangeException(nameof(version), $"{T.ProxyType.Name} supports version {T.ProxyType.Version} at most");
        }

        /// <summary>
        /// Waits up to <paramref name="timeoutMilliseconds"/> for client requests, dispatches them
        /// and flushes the events to the clients.
        /// </summary>
        public void Dispatch(int timeoutMilliseconds)
        {
            var result = Native.wl_event_loop_dispatch(Native.wl_display_get_event_loop(Display), timeoutMilliseconds);
            Native.wl_display_flush_clients(Display);
            DispatchErrors.Rethrow();
            if (result < 0 && Marshal.GetLastPInvokeError() != 4 /* EINTR */)
                throw new InvalidOperationException("wl_event_loop_dispatch failed");
        }

        /// <summary>Destroys the display with its clients, their resources and the globals.</summary>
        public void Dispose()
        {
            if (Display == IntPtr.Zero)
                return;
            Native.wl_display_destroy(Display);
            Display = IntPtr.Zero;
            foreach (var handle in _globals)
                handle.Free();
            _globals.Clear();
        }

        sealed record Global(WlProxyTypeDescriptor Descriptor, Func<WlResource, IWlEventsListener?> Bind);

        [UnmanagedCallersOnly]
        static void OnBind(IntPtr client, IntPtr data, uint version, uint id)
        {
            try
            {
                var global = (Global)GCHandle.FromIntPtr(data).Target!;
                var resource = WlResource.Create(global.Descriptor, client, version, id, null);
                resource.Listener = global.Bind(resource);
            }
            catch (Exception ex)
            {
                DispatchErrors.Capture(ex);
            }
        }
    }
}
