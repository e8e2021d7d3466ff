using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NWayland.Server;

namespace NWayland.Interop
{
    /// <summary>
    /// An event (client side) or a request (server side) as a dispatcher hands it to a listener:
    /// the opcode, the object it came to, and its arguments by index. Valid for the call only.
    /// </summary>
    public sealed unsafe class WlEventArgs
    {
        readonly ulong* _args;
        readonly WlMessageDescription _message;
        readonly object?[] _newObjects;
        List<WaylandFd>? _fds;

        internal WlEventArgs(object sender, uint opcode, ulong* args, WlMessageDescription message)
        {
            Sender = sender;
            Opcode = opcode;
            _args = args;
            _message = message;
            _newObjects = new object?[message.Arguments.Count];
        }

        public uint Opcode { get; }

        /// <summary>The proxy (client side) or the <c>X.Server</c> resource (server side).</summary>
        public object Sender { get; }

        public int GetInt32(int index) => *(int*)&_args[index];

        public uint GetUInt32(int index) => *(uint*)&_args[index];

        public WlFixed GetWlFixed(int index) => new(*(int*)&_args[index]);

        public string? GetString(int index) => Marshal.PtrToStringUTF8((IntPtr)_args[index]);

        /// <summary>A received descriptor; closed when the call returns unless taken.</summary>
        public WaylandFd GetFd(int index)
        {
            var fd = new WaylandFd(GetInt32(index));
            (_fds ??= new()).Add(fd);
            _args[index] = unchecked((uint)-1);
            return fd;
        }

        public ReadOnlySpan<T> GetArray<T>(int index) where T : unmanaged
        {
            var array = (WlArray*)_args[index];
            return array == null ? ReadOnlySpan<T>.Empty : new ReadOnlySpan<T>(array->Data, (int)(array->Size / (nuint)sizeof(T)));
        }

        public T? GetProxy<T>(int index) where T : WlProxy => WlProxy.FromHandle((IntPtr)_args[index]) as T;

        public NewId<T, TListener> GetNewId<T, TListener>(int index)
            where T : WlProxy, IWlProxyTypeDescriptorProvider where TListener : class, IWlEventsListener
        {
            var proxy = (T)(_newObjects[index] ??= WlProxy.FromHandle((IntPtr)_args[index]) ?? CreateProxy<T>((IntPtr)_args[index]));
            return new NewId<T, TListener>(proxy, listener => proxy.Listener = listener);
        }

        WlProxy CreateProxy<T>(IntPtr handle) where T : WlProxy, IWlProxyTypeDescriptorProvider
        {
            var parent = (WlProxy)Sender;
            return WlProxy.Wrap(T.ProxyType, handle, parent.Display, T.ProxyType.IsFrozen ? 1 : Native.wl_proxy_get_version(handle), null, true);
        }

        /// <summary>The resource of an object argument, wrapped as it is if libwayland-server made it (a wl_registry).</summary>
        public T? GetServerResource<T>(int index) where T : WlResource =>
            (WlResource.FromHandle((IntPtr)_args[index]) ?? WlResource.Wrap(_message.Arguments[index].Interface, (IntPtr)_args[index])) as T;

        public NewId<T, TListener> GetServerNewId<T, TListener>(int index)
            where T : WlResource, IWlProxyTypeDescriptorProvider where TListener : class, IWlEventsListener
        {
            var parent = (WlResource)Sender;
            var resource = (T)(_newObjects[index] ??= WlResource.Create(T.ProxyType, parent.Client, T.ProxyType.IsFrozen ? 1 : parent.Version, GetUInt32(index), null));
            return new NewId<T, TListener>(resource, listener => resource.Listener = listener);
        }

        /// <summary>Closes the descriptors the handler did not take.</summary>
        internal void CloseFds()
        {
            if (_fds != null)
                foreach (var fd in _fds)
                    fd.Dispose();
            for (var i = 0; i < _message.Arguments.Count; i++)
                if (_message.Arguments[i].Type == 'h' && GetInt32(i) >= 0)
                    Native.close(GetInt32(i));
        }
    }
}
