using System;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NWayland.Protocols.Wayland;

namespace NWayland.Interop
{
    /// <summary>
    /// What a proxy's private constructor hands to <see cref="WlProxy"/>.
    /// </summary>
    public readonly struct WlProxyCreationContext
    {
        internal IntPtr Handle { get; init; }
        internal WlDisplay? Display { get; init; }
        internal uint Version { get; init; }
        internal WlProxyTypeDescriptor Descriptor { get; init; }
        internal bool OwnsHandle { get; init; }
    }

    /// <summary>
    /// A client-side object: a native <c>wl_proxy*</c> of libwayland-client whose events reach its
    /// listener when its queue is dispatched.
    /// </summary>
    public abstract unsafe class WlProxy : IDisposable
    {
        static readonly ConcurrentDictionary<IntPtr, WlProxy> Proxies = new();
        IntPtr _handle;
        readonly bool _ownsHandle;

        protected WlProxy(WlProxyCreationContext context)
        {
            _handle = context.Handle;
            _ownsHandle = context.OwnsHandle;
            Display = context.Display ?? (WlDisplay)this;
            Version = context.Version;
            Descriptor = context.Descriptor;
        }

        /// <summary>The native <c>wl_proxy*</c>; zero once destroyed.</summary>
        public IntPtr Handle => _handle;
        public WlDisplay Display { get; }
        public uint Version { get; }
        public WlProxyTypeDescriptor Descriptor { get; }
        public uint Id => _handle == IntPtr.Zero ? 0 : Native.wl_proxy_get_id(_handle);
        public bool IsDisposed => _handle == IntPtr.Zero;
        internal IWlEventsListener? Listener { get; set; }

        /// <summary>
        /// Wraps a native proxy made elsewhere on the connection of <paramref name="display"/>.
        /// With a listener, its events reach that listener through <paramref name="queue"/>.
        /// </summary>
        public static WlProxy Import(WlProxyTypeDescriptor descriptor, WlDisplay display, IWlTargetQueue queue, IntPtr handle, bool ownsHandle, IWlEventsListener? listener)
        {
            if (queue != null)
                Native.wl_proxy_set_queue(handle, queue.QueueHandle);
            return Wrap(descriptor, handle, display, Native.wl_proxy_get_version(handle), listener, ownsHandle, listener != null);
        }

        internal static WlProxy Wrap(WlProxyTypeDescriptor descriptor, IntPtr handle, WlDisplay? display, uint version, IWlEventsListener? listener, bool ownsHandle, bool dispatch = true)
        {
            var proxy = descriptor.Factory(new WlProxyCreationContext
            {
                Handle = handle, Display = display, Version = version, Descriptor = descriptor, OwnsHandle = ownsHandle
            });
            proxy.Listener = listener;
            Proxies[handle] = proxy;
            if (dispatch && Native.wl_proxy_add_dispatcher(handle, &Dispatcher, IntPtr.Zero, IntPtr.Zero) != 0)
                throw new WlProxyException($"{descriptor.Name}@{proxy.Id} already has a listener");
            return proxy;
        }

        internal static WlProxy? FromHandle(IntPtr handle) =>
            handle != IntPtr.Zero && Proxies.TryGetValue(handle, out var proxy) ? proxy : null;

        /// <summary>Forgets the native proxy after libwayland destroyed it.</summary>
        internal void Forget()
        {
            Proxies.TryRemove(_handle, out _);
            _handle = IntPtr.Zero;
        }

        [UnmanagedCallersOnly]
        static int Dispatcher(IntPtr implementation, IntPtr target, uint opcode, IntPtr message, ulong* args)
        {
            var proxy = FromHandle(target);
            if (proxy == null)
                return 0;
            var description = proxy.Descriptor.Interface.Events[(int)opcode];
            var e = new WlEventArgs(proxy, opcode, args, description);
            try
            {
                proxy.Listener?.DispatchEvent(e);
            }
            catch (Exception ex)
            {
                DispatchErrors.Capture(ex);
            }
            finally
            {
                e.CloseFds();
                // Forgets the proxy; the native one is destroyed only if this object owns it.
                if (description.Destructor)
                    proxy.Dispose();
            }
            return 0;
        }

        /// <summary>
        /// Destroys the native proxy, if this object owns it, without sending a request.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (_handle == IntPtr.Zero)
                return;
            var handle = _handle;
            Forget();
            if (_ownsHandle)
                Native.wl_proxy_destroy(handle);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Exceptions thrown by listeners while libwayland dispatches cannot cross native frames; they
    /// are kept here and thrown again once the dispatch call returns.
    /// </summary>
    internal static class DispatchErrors
    {
        [ThreadStatic] static ExceptionDispatchInfo? _pending;

        public static void Capture(Exception ex) => _pending ??= ExceptionDispatchInfo.Capture(ex);

        public static void Rethrow()
        {
            var pending = _pending;
            _pending = null;
            pending?.Throw();
        }
    }

    /// <summary>
    /// A queue of its own for events: proxies bound or created with it as <c>dispatchOnQueue</c>
    /// get their events only when it is dispatched. Made by <see cref="WlDisplay.CreateQueue"/>.
    /// </summary>
    public sealed class WlEventQueue : IWlTargetQueue, IDisposable
    {
        readonly WlDisplay _display;

        internal WlEventQueue(WlDisplay display)
        {
            _display = display;
            QueueHandle = Native.wl_display_create_queue(display.Handle);
        }

        public IntPtr QueueHandle { get; private set; }

        /// <summary>Blocks until events arrive on this queue, then dispatches them.</summary>
        public int Dispatch() => _display.Check(Native.wl_display_dispatch_queue(_display.Handle, QueueHandle));

        public int DispatchPending() => _display.Check(Native.wl_display_dispatch_queue_pending(_display.Handle, QueueHandle));

        public int Roundtrip() => _display.Check(Native.wl_display_roundtrip_queue(_display.Handle, QueueHandle));

        public void Dispose()
        {
            if (QueueHandle != IntPtr.Zero)
                Native.wl_event_queue_destroy(QueueHandle);
            QueueHandle = IntPtr.Zero;
        }
    }
}
