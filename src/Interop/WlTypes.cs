using System;

namespace NWayland.Interop
{
    /// <summary>
    /// Implemented by every Listener (events of a client proxy) and every ServerListener (requests
    /// to a server resource).
    /// </summary>
    public interface IWlEventsListener
    {
        void DispatchEvent(WlEventArgs arguments);
    }

    /// <summary>
    /// A proxy or server class that knows its descriptor.
    /// </summary>
    public interface IWlProxyTypeDescriptorProvider
    {
        static abstract WlProxyTypeDescriptor ProxyType { get; }
    }

    /// <summary>
    /// Where a proxy's events are queued: the display (its default queue) or a <see cref="WlEventQueue"/>.
    /// </summary>
    public interface IWlTargetQueue
    {
        /// <summary>The native <c>wl_event_queue*</c>; zero for the display's default queue.</summary>
        IntPtr QueueHandle { get; }
    }

    /// <summary>
    /// A wire 24.8 fixed point number.
    /// </summary>
    public readonly struct WlFixed : IEquatable<WlFixed>
    {
        public int RawValue { get; }

        public WlFixed(int rawValue) => RawValue = rawValue;

        public static WlFixed FromDouble(double value) => new((int)Math.Round(value * 256.0));

        public double ToDouble() => RawValue / 256.0;

        public static implicit operator WlFixed(int value) => new(value * 256);
        public static implicit operator WlFixed(double value) => FromDouble(value);
        public static explicit operator double(WlFixed value) => value.ToDouble();
        public static explicit operator int(WlFixed value) => value.RawValue / 256;

        public bool Equals(WlFixed other) => RawValue == other.RawValue;
        public override bool Equals(object? obj) => obj is WlFixed other && Equals(other);
        public override int GetHashCode() => RawValue;
        public static bool operator ==(WlFixed left, WlFixed right) => left.Equals(right);
        public static bool operator !=(WlFixed left, WlFixed right) => !left.Equals(right);
        public override string ToString() => ToDouble().ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A file descriptor received in an event or request. The handler owns it for the length of the
    /// call: <see cref="Take"/> keeps it open afterwards, otherwise it is closed when the call returns.
    /// </summary>
    public sealed class WaylandFd : IDisposable
    {
        int _fd;

        internal WaylandFd(int fd) => _fd = fd;

        /// <summary>The descriptor, or -1 once taken or closed.</summary>
        public int Fd => _fd;

        /// <summary>Takes the descriptor over; the caller closes it.</summary>
        public int Take()
        {
            var fd = _fd;
            _fd = -1;
            return fd;
        }

        public void Dispose()
        {
            if (_fd >= 0)
                Native.close(_fd);
            _fd = -1;
        }
    }

    /// <summary>
    /// A new object that arrived in an event (a client proxy) or a request (a server resource). The
    /// handler takes it and gives it its listener; until then its messages are dropped.
    /// </summary>
    public readonly struct NewId<T, TListener> where T : class where TListener : class, IWlEventsListener
    {
        readonly T _object;
        readonly Action<IWlEventsListener?> _setListener;

        internal NewId(T obj, Action<IWlEventsListener?> setListener)
        {
            _object = obj;
            _setListener = setListener;
        }

        /// <summary>The new object, with <paramref name="listener"/> as its listener.</summary>
        public T Take(TListener? listener)
        {
            _setListener(listener);
            return _object;
        }
    }

    /// <summary>
    /// A request refused before it was sent: the proxy is gone, or the request is newer than the
    /// proxy's version.
    /// </summary>
    public class WlProxyException : Exception
    {
        public WlProxyException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// The compositor reported a protocol error and closed the connection.
    /// </summary>
    public sealed class WlProtocolException : Exception
    {
        public string? Interface { get; }
        public uint ObjectId { get; }
        public uint Code { get; }

        public WlProtocolException(string? iface, uint objectId, uint code)
            : base($"Protocol error {code} on {iface ?? "unknown interface"}@{objectId}")
        {
            Interface = iface;
            ObjectId = objectId;
            Code = code;
        }
    }

    /// <summary>Names the wire interface a class stands for.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ProtocolNameAttribute : Attribute
    {
        public ProtocolNameAttribute(string name) => Name = name;
        public string Name { get; }
    }

    /// <summary>The protocol version a member appeared in.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class SinceAttribute : Attribute
    {
        public SinceAttribute(uint version) => Version = version;
        public uint Version { get; }
    }

    /// <summary>Marks a member that returns a resource it has just created.</summary>
    [AttributeUsage(AttributeTargets.ReturnValue)]
    public sealed class NewResourceAttribute : Attribute
    {
    }
}

namespace NWayland.Numerics
{
    /// <summary>The C type a member stands for in the protocol's C binding.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NativeTypeNameAttribute : System.Attribute
    {
        public NativeTypeNameAttribute(string name) => Name = name;
        public string Name { get; }
    }
}
