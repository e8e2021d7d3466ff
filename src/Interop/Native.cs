/*
 * Declares the native struct layouts and the P/Invoke entry points through which the managed layer
 * calls libwayland-client, libwayland-server and libc. WlArray, WlMessageNative and
 * WlInterfaceNative use sequential layout, so their field order has to follow the C structs they
 * are passed as. The client functions cover connecting, dispatching, event queues and proxies. The
 * server functions cover the display, its event loop, globals and resources.
 */
using System;
using System.Runtime.InteropServices;

namespace NWayland.Interop
{
    /// <summary>
    /// The native <c>wl_array</c>: size in bytes, allocated bytes and a pointer to the data.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct WlArray
    {
        /// <summary>
        /// Size is the byte count in use. WlEventArgs.GetArray divides it by the element size, so
        /// 12 bytes read as int give 3 elements.
        /// </summary>
        public nuint Size;
        public nuint Alloc;
        /// <summary>
        /// WaylandCallBuilder points Data at the bytes placed right after this struct in the same
        /// allocation.
        /// </summary>
        public void* Data;
    }

    /// <summary>
    /// One entry per request or event. WlProxyTypeDescriptor.Messages fills it from a
    /// WlMessageDescription.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct WlMessageNative
    {
        public IntPtr Name;
        /// <summary>
        /// Holds the string from WlMessageDescription.Signature. For example, "2?si" is a version-2
        /// message with a nullable string and an int.
        /// </summary>
        public IntPtr Signature;
        /// <summary>
        /// One slot per argument, holding that argument's wl_interface pointer, or zero when the
        /// argument names no interface.
        /// </summary>
        public IntPtr* Types;
    }

    /// <summary>
    /// libwayland indexes Methods and Events by opcode, so each count must match the length of its
    /// table.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct WlInterfaceNative
    {
        public IntPtr Name;
        public int Version;
        public int MethodCount;
        public WlMessageNative* Methods;
        public int EventCount;
        public WlMessageNative* Events;
    }

    /// <summary>
    /// P/Invoke declarations of libwayland-client and libwayland-server.
    /// </summary>
    internal static unsafe class Native
    {
        const string Client = "libwayland-client.so.0";
        const string ServerLib = "libwayland-server.so.0";
        /// <summary>
        /// Passed to wl_proxy_marshal_array_flags for destructor messages so libwayland destroys
        /// the proxy after sending. The managed side then only calls Forget.
        /// </summary>
        public const uint MarshalFlagDestroy = 1;

        // libwayland-client
        [DllImport(Client)] public static extern IntPtr wl_display_connect(string? name);
        [DllImport(Client)] public static extern void wl_display_disconnect(IntPtr display);
        [DllImport(Client)] public static extern int wl_display_dispatch(IntPtr display);
        [DllImport(Client)] public static extern int wl_display_dispatch_pending(IntPtr display);
        [DllImport(Client)] public static extern int wl_display_dispatch_queue(IntPtr display, IntPtr queue);
        [DllImport(Client)] public static extern int wl_display_dispatch_queue_pending(IntPtr display, IntPtr queue);
        [DllImport(Client)] public static extern int wl_display_roundtrip(IntPtr display);
        [DllImport(Client)] public static extern int wl_display_roundtrip_queue(IntPtr display, IntPtr queue);
        [DllImport(Client)] public static extern int wl_display_flush(IntPtr display);
        [DllImport(Client)] public static extern int wl_display_get_error(IntPtr display);
        /// <summary>
        /// The out parameters report the interface and object id that raised the protocol error.
        /// </summary>
        [DllImport(Client)] public static extern uint wl_display_get_protocol_error(IntPtr display, out WlInterfaceNative* iface, out uint id);
        [DllImport(Client)] public static extern IntPtr wl_display_create_queue(IntPtr display);
        [DllImport(Client)] public static extern void wl_event_queue_destroy(IntPtr queue);
        /// <summary>
        /// args holds one 64-bit slot per argument in wire order. When iface is non-zero, the call
        /// returns the proxy it creates.
        /// </summary>
        [DllImport(Client)] public static extern IntPtr wl_proxy_marshal_array_flags(IntPtr proxy, uint opcode, IntPtr iface, uint version, uint flags, ulong* args);
        /// <summary>
        /// Returns nonzero when the proxy already has a dispatcher or listener. WlProxy.Wrap turns
        /// that into an exception.
        /// </summary>
        [DllImport(Client)] public static extern int wl_proxy_add_dispatcher(IntPtr proxy, delegate* unmanaged<IntPtr, IntPtr, uint, IntPtr, ulong*, int> dispatcher, IntPtr implementation, IntPtr data);
        [DllImport(Client)] public static extern void wl_proxy_destroy(IntPtr proxy);
        [DllImport(Client)] public static extern uint wl_proxy_get_version(IntPtr proxy);
        [DllImport(Client)] public static extern uint wl_proxy_get_id(IntPtr proxy);
        [DllImport(Client)] public static extern void wl_proxy_set_queue(IntPtr proxy, IntPtr queue);
        [DllImport(Client)] public static extern IntPtr wl_proxy_create_wrapper(IntPtr proxy);
        [DllImport(Client)] public static extern void wl_proxy_wrapper_destroy(IntPtr wrapper);

        // libwayland-server
        [DllImport(ServerLib)] public static extern IntPtr wl_display_create();
        [DllImport(ServerLib)] public static extern void wl_display_destroy(IntPtr display);
        [DllImport(ServerLib)] public static extern int wl_display_add_socket(IntPtr display, string name);
        [DllImport(ServerLib)] public static extern IntPtr wl_display_get_event_loop(IntPtr display);
        [DllImport(ServerLib)] public static extern void wl_display_flush_clients(IntPtr display);
        /// <summary>
        /// SetLastError keeps errno from a failed dispatch readable through
        /// Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport(ServerLib, SetLastError = true)] public static extern int wl_event_loop_dispatch(IntPtr loop, int timeout);
        /// <summary>
        /// bind is called with the client, the data pointer, the version the client asked for and
        /// the new object id.
        /// </summary>
        [DllImport(ServerLib)] public static extern IntPtr wl_global_create(IntPtr display, IntPtr iface, int version, IntPtr data, delegate* unmanaged<IntPtr, IntPtr, uint, uint, void> bind);
        [DllImport(ServerLib)] public static extern IntPtr wl_resource_create(IntPtr client, IntPtr iface, int version, uint id);
        /// <summary>
        /// destroy is called with the resource when it is destroyed.
        /// </summary>
        [DllImport(ServerLib)] public static extern void wl_resource_set_dispatcher(IntPtr resource, delegate* unmanaged<IntPtr, IntPtr, uint, IntPtr, ulong*, int> dispatcher, IntPtr implementation, IntPtr data, delegate* unmanaged<IntPtr, void> destroy);
        [DllImport(ServerLib)] public static extern void wl_resource_destroy(IntPtr resource);
        [DllImport(ServerLib)] public static extern void wl_resource_add_destroy_listener(IntPtr resource, IntPtr listener);
        [DllImport(ServerLib)] public static extern uint wl_resource_get_id(IntPtr resource);
        [DllImport(ServerLib)] public static extern int wl_resource_get_version(IntPtr resource);
        [DllImport(ServerLib)] public static extern IntPtr wl_resource_get_client(IntPtr resource);
        [DllImport(ServerLib)] public static extern void wl_resource_post_event_array(IntPtr resource, uint opcode, ulong* args);
        [DllImport(ServerLib)] public static extern void wl_resource_post_error(IntPtr resource, uint code, string format);

        /// <summary>
        /// WlEventArgs.CloseFds uses this to close received descriptors the handler did not take.
        /// </summary>
        [DllImport("libc", SetLastError = true)] public static extern int close(int fd);
    }
}
