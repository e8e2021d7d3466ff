using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NWayland.Server;

namespace NWayland.Interop
{
    /// <summary>
    /// Gathers the arguments of one request (to a client proxy) or one event (from a server
    /// resource) in wire order and sends it. Dispose frees what the arguments allocated.
    /// </summary>
    public sealed unsafe class WaylandCallBuilder : IDisposable
    {
        readonly WlProxy? _proxy;
        readonly WlResource? _resource;
        readonly uint _opcode;
        readonly WlMessageDescription _message;
        readonly ulong* _args;
        readonly List<IntPtr> _allocations = new();
        int _count;
        int _newIdIndex = -1;

        WaylandCallBuilder(WlProxy? proxy, WlResource? resource, WlProxyTypeDescriptor descriptor, uint opcode, bool isEvent)
        {
            _proxy = proxy;
            _resource = resource;
            _opcode = opcode;
            var messages = isEvent ? descriptor.Interface.Events : descriptor.Interface.Methods;
            if (opcode >= messages.Count)
                throw new ArgumentOutOfRangeException(nameof(opcode), $"{descriptor.Name} has no {(isEvent ? "event" : "request")} {opcode}");
            _message = messages[(int)opcode];
            _args = (ulong*)NativeMemory.AllocZeroed((nuint)(Math.Max(1, _message.Arguments.Count) * sizeof(ulong)));
        }

        /// <summary>A request to <paramref name="target"/>.</summary>
        public static WaylandCallBuilder Create(WlProxy target, uint opcode) => new(target, null, target.Descriptor, opcode, false);

        /// <summary>An event from <paramref name="target"/> to its client.</summary>
        public static WaylandCallBuilder Create(WlResource target, uint opcode) => new(null, target, target.Descriptor, opcode, true);

        void Push(ulong value)
        {
            if (_count >= _message.Arguments.Count)
                throw new ArgumentException($"{_message.Name} takes {_message.Arguments.Count} arguments");
            _args[_count++] = value;
        }

        /// <summary>An int, or a file descriptor (libwayland sends a duplicate of it).</summary>
        public void Arg(int value) => Push(unchecked((uint)value));

        public void Arg(uint value) => Push(value);

        public void Arg(WlFixed value) => Push(unchecked((uint)value.RawValue));

        public void Arg(string? value)
        {
            var ptr = value == null ? IntPtr.Zero : Marshal.StringToCoTaskMemUTF8(value);
            if (ptr != IntPtr.Zero)
                _allocations.Add(ptr);
            Push((ulong)ptr);
        }

        public void Arg(WlProxy? value) => Push((ulong)(value?.Handle ?? IntPtr.Zero));

        public void Arg(WlResource? value) => Push((ulong)(value?.Handle ?? IntPtr.Zero));

        public void Arg<T>(ReadOnlySpan<T> value) where T : unmanaged
        {
            var bytes = value.Length * sizeof(T);
            var array = (WlArray*)Marshal.AllocCoTaskMem(sizeof(WlArray) + bytes);
            _allocations.Add((IntPtr)array);
            array->Size = array->Alloc = (nuint)bytes;
            array->Data = array + 1;
            value.CopyTo(new Span<T>(array->Data, value.Length));
            Push((ulong)array);
        }

        /// <summary>The slot of the object the call creates; <see cref="InvokeNewId{T}"/> fills it.</summary>
        public void ArgNewId()
        {
            _newIdIndex = _count;
            Push(0);
        }

        public void Invoke()
        {
            if (_proxy != null)
                Send(IntPtr.Zero, 0, null);
            else
                Post();
        }

        /// <summary>
        /// Sends a call that creates an object and returns it: a proxy of class T for a request,
        /// or a resource of class <c>X.Server</c> for an event. The object gets
        /// <paramref name="listener"/>, <paramref name="queue"/> (requests only) and
        /// <paramref name="version"/> (by default the creating object's; 1 for a frozen interface).
        /// </summary>
        public T InvokeNewId<T>(IWlEventsListener? listener, IWlTargetQueue? queue = null, uint? version = null) where T : IWlProxyTypeDescriptorProvider
        {
            var descriptor = T.ProxyType;
            if (_newIdIndex < 0)
                throw new InvalidOperationException($"{_message.Name} has no new_id argument");
            if (_proxy != null)
            {
                var v = descriptor.IsFrozen ? 1 : version ?? _proxy.Version;
                var handle = Send(descriptor.NativeInterface, v, queue);
                return (T)(object)WlProxy.Wrap(descriptor, handle, _proxy.Display, v, listener, true);
            }
            var resource = WlResource.Create(descriptor, _resource!.Client, descriptor.IsFrozen ? 1 : version ?? _resource.Version, 0, listener);
            _args[_newIdIndex] = (ulong)resource.Handle;
            Post();
            return (T)(object)resource;
        }

        IntPtr Send(IntPtr iface, uint version, IWlTargetQueue? queue)
        {
            var proxy = _proxy!;
            if (proxy.IsDisposed)
                throw new WlProxyException($"{proxy.Descriptor.Name}.{_message.Name}: the proxy is destroyed");
            if (_message.Since > proxy.Version)
                throw new WlProxyException($"{proxy.Descriptor.Name}.{_message.Name} needs version {_message.Since}, the proxy has version {proxy.Version}");
            var target = proxy.Handle;
            if (queue != null)
            {
                // A wrapper on the other queue makes the new proxy there before any event can arrive.
                target = Native.wl_proxy_create_wrapper(proxy.Handle);
                Native.wl_proxy_set_queue(target, queue.QueueHandle);
            }
            var handle = Native.wl_proxy_marshal_array_flags(target, _opcode, iface, version, _message.Destructor ? Native.MarshalFlagDestroy : 0, _args);
            if (queue != null)
                Native.wl_proxy_wrapper_destroy(target);
            if (_message.Destructor)
                proxy.Forget();
            if (iface != IntPtr.Zero && handle == IntPtr.Zero)
                throw new WlProxyException($"{proxy.Descriptor.Name}.{_message.Name} failed");
            return handle;
        }

        void Post()
        {
            var resource = _resource!;
            if (resource.IsDestroyed)
                throw new InvalidOperationException($"{resource.Descriptor.Name}.{_message.Name}: the resource is destroyed");
            Native.wl_resource_post_event_array(resource.Handle, _opcode, _args);
            if (_message.Destructor)
                resource.Destroy();
        }

        public void Dispose()
        {
            foreach (var ptr in _allocations)
                Marshal.FreeCoTaskMem(ptr);
            _allocations.Clear();
            NativeMemory.Free(_args);
        }
    }
}
