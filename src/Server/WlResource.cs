using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using NWayland.Interop;

namespace NWayland.Server
{
    /// <summary>
    /// What a resource's constructor hands to <see cref="WlResource"/>.
    /// </summary>
    public readonly struct WlResourceCreationContext
    {
        internal IntPtr Handle { get; init; }
        internal WlProxyTypeDescriptor Descriptor { get; init; }
    }

    /// <summary>
    /// A compositor-side object: a native <c>wl_resource*</c> of libwayland-server. Requests reach
    /// its ServerListener; its <c>X.Server</c> class sends events.
    /// </summary>
    public abstract unsafe class WlResource
    {
        static readonly ConcurrentDictionary<IntPtr, WlResource> Resources = new();
        IntPtr _handle;

        protected WlResource(WlResourceCreationContext context)
        {
            _handle = context.Handle;
            Descriptor = context.Descriptor;
            Id = Native.wl_resource_get_id(_handle);
            Version = (uint)Native.wl_resource_get_version(_handle);
            Client = Native.wl_resource_get_client(_handle);
        }

        /// <summary>The native <c>wl_resource*</c>; zero once destroyed.</summary>
        public IntPtr Handle => _handle;
        public uint Id { get; }
        public uint Version { get; }
        public WlProxyTypeDescriptor Descriptor { get; }
        /// <summary>The native <c>wl_client*</c> this resource belongs to.</summary>
        public IntPtr Client { get; }
        public bool IsDestroyed => _handle == IntPtr.Zero;
        internal IWlEventsListener? Listener { get; set; }

        /// <summary>Sends a protocol error to the client, which is then disconnected.</summary>
        public void PostError(uint code, string? message)
        {
            if (!IsDestroyed)
                Native.wl_resource_post_error(_handle, code, (message ?? "").Replace("%", "%%"));
        }

        /// <summary>Destroys the resource; its client is told the id is free.</summary>
        public void Destroy()
        {
            if (!IsDestroyed)
                Native.wl_resource_destroy(_handle);
        }

        internal static WlResource Create(WlProxyTypeDescriptor descriptor, IntPtr client, uint version, uint id, IWlEventsListener? listener)
        {
            if (descriptor.ServerFactory == null)
                throw new InvalidOperationException($"{descriptor.Name} has no server resource class");
            var handle = Native.wl_resource_create(client, descriptor.NativeInterface, (int)version, id);
            if (handle == IntPtr.Zero)
                throw new OutOfMemoryException($"wl_resource_create failed for {descriptor.Name}");
            var resource = descriptor.ServerFactory(new WlResourceCreationContext { Handle = handle, Descriptor = descriptor });
            resource.Listener = listener;
            Resources[handle] = resource;
            Native.wl_resource_set_dispatcher(handle, &Dispatcher, IntPtr.Zero, IntPtr.Zero, &OnDestroy);
            return resource;
        }

        internal static WlResource? FromHandle(IntPtr handle) =>
            handle != IntPtr.Zero && Resources.TryGetValue(handle, out var resource) ? resource : null;

        /// <summary>
        /// Wraps a resource libwayland-server made itself, leaving its native implementation in
        /// place; a destroy listener forgets it when it is gone.
        /// </summary>
        internal static WlResource? Wrap(WlProxyTypeDescriptor? descriptor, IntPtr handle)
        {
            if (handle == IntPtr.Zero || descriptor?.ServerFactory == null)
                return null;
            var resource = descriptor.ServerFactory(new WlResourceCreationContext { Handle = handle, Descriptor = descriptor });
            Resources[handle] = resource;
            // struct wl_listener { struct wl_list link; wl_notify_func_t notify; }
            var listener = (IntPtr*)NativeMemory.AllocZeroed((nuint)(3 * sizeof(IntPtr)));
            listener[2] = (IntPtr)(delegate* unmanaged<IntPtr, IntPtr, void>)&OnWrappedDestroy;
            Native.wl_resource_add_destroy_listener(handle, (IntPtr)listener);
            return resource;
        }

        [UnmanagedCallersOnly]
        static void OnWrappedDestroy(IntPtr listener, IntPtr handle)
        {
            NativeMemory.Free((void*)listener);
            Forget(handle);
        }

        [UnmanagedCallersOnly]
        static void OnDestroy(IntPtr handle) => Forget(handle);

        static void Forget(IntPtr handle)
        {
            if (Resources.TryRemove(handle, out var resource))
                resource._handle = IntPtr.Zero;
        }

        [UnmanagedCallersOnly]
        static int Dispatcher(IntPtr implementation, IntPtr target, uint opcode, IntPtr message, ulong* args)
        {
            var resource = FromHandle(target);
            if (resource == null)
                return 0;
            var description = resource.Descriptor.Interface.Methods[(int)opcode];
            var e = new WlEventArgs(resource, opcode, args, description);
            try
            {
                resource.Listener?.DispatchEvent(e);
            }
            catch (Exception ex)
            {
                DispatchErrors.Capture(ex);
            }
            finally
            {
                e.CloseFds();
                // A destructor request destroys the resource once its handler ran.
                if (description.Destructor)
                    resource.Destroy();
            }
            return 0;
        }
    }
}
