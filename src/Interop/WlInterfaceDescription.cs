/*
 * Describes Wayland interfaces in managed form and turns them into the native wl_interface tables
 * that libwayland reads. Argument descriptions are combined into messages by a fluent builder, and
 * messages are added to an interface in opcode order. WlProxyTypeDescriptor pairs an interface
 * with the factories for its client proxy class and its server resource class. The first read of
 * NativeInterface allocates and fills the native struct, reading NativeInterface of every
 * interface named by an object argument along the way.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using NWayland.Server;

namespace NWayland.Interop
{
    /// <summary>
    /// One argument of a request or event: its wire type, whether it may be null, and for objects
    /// and new objects the interface it names (null: untyped).
    /// </summary>
    public sealed class WlMessageArgumentDescription
    {
        /// <summary>
        /// The wire letter that Signature emits: i, u, f, s, a, h, o or n.
        /// </summary>
        internal char Type { get; }
        internal bool Nullable { get; }
        /// <summary>
        /// When set, its native table goes into the message's Types slot for this argument. Null
        /// leaves that slot zero.
        /// </summary>
        internal WlProxyTypeDescriptor? Interface { get; }

        WlMessageArgumentDescription(char type, bool nullable = false, WlProxyTypeDescriptor? iface = null)
        {
            Type = type;
            Nullable = nullable;
            Interface = iface;
        }

        /// <summary>
        /// Each access builds a new instance. Instances never change, so AsNullable returns a copy
        /// rather than altering the shared shape.
        /// </summary>
        public static WlMessageArgumentDescription Int32 => new('i');
        public static WlMessageArgumentDescription UInt32 => new('u');
        public static WlMessageArgumentDescription Fixed => new('f');
        public static WlMessageArgumentDescription String => new('s');
        public static WlMessageArgumentDescription Array => new('a');
        public static WlMessageArgumentDescription FileDescriptor => new('h');
        public static WlMessageArgumentDescription Object(WlProxyTypeDescriptor? descriptor) => new('o', false, descriptor);
        public static WlMessageArgumentDescription NewId(WlProxyTypeDescriptor? descriptor) => new('n', false, descriptor);

        public WlMessageArgumentDescription AsNullable() => new(Type, true, Interface);
    }

    /// <summary>
    /// A request or an event: its name, arguments, the version it appeared in, and whether it
    /// destroys the object.
    /// </summary>
    public sealed class WlMessageDescription
    {
        public string Name { get; }
        /// <summary>
        /// The first interface version that has this message. WaylandCallBuilder refuses a request
        /// whose Since exceeds the proxy's version.
        /// </summary>
        public uint Since { get; }
        /// <summary>
        /// After sending, WaylandCallBuilder forgets the proxy or destroys the resource. WlProxy's
        /// dispatcher disposes the proxy after a destructor event.
        /// </summary>
        public bool Destructor { get; }
        internal IReadOnlyList<WlMessageArgumentDescription> Arguments { get; }

        WlMessageDescription(string name, uint since, bool destructor, List<WlMessageArgumentDescription> arguments)
        {
            Name = name;
            Since = since;
            Destructor = destructor;
            Arguments = arguments;
        }

        public static Builder Create(string name) => new(name);

        /// <summary>
        /// The version prefix is written only when it is above 1, and a '?' goes before each
        /// nullable letter. Since 3 with a nullable string and an int gives "3?si". Since 1 with a
        /// new_id and a uint gives "nu".
        /// </summary>
        internal string Signature
        {
            get
            {
                var sb = new StringBuilder();
                if (Since > 1)
                    sb.Append(Since);
                foreach (var arg in Arguments)
                {
                    if (arg.Nullable)
                        sb.Append('?');
                    sb.Append(arg.Type);
                }
                return sb.ToString();
            }
        }

        public sealed class Builder
        {
            readonly string _name;
            readonly List<WlMessageArgumentDescription> _arguments = new();
            /// <summary>
            /// Defaults to 1, so Signature carries no prefix unless SinceVersion raises it.
            /// </summary>
            uint _since = 1;
            bool _destructor;

            internal Builder(string name) => _name = name;

            public Builder Add(WlMessageArgumentDescription argument)
            {
                _arguments.Add(argument);
                return this;
            }

            public Builder IsDestructor()
            {
                _destructor = true;
                return this;
            }

            public Builder SinceVersion(uint version)
            {
                _since = version;
                return this;
            }

            /// <summary>
            /// The built message keeps this builder's list itself, not a copy. Later Add calls on
            /// the same builder also appear in its Arguments.
            /// </summary>
            public WlMessageDescription Build() => new(_name, _since, _destructor, _arguments);
        }
    }

    /// <summary>
    /// A protocol interface: name, version, requests and events in opcode order, and errors.
    /// </summary>
    public sealed class WlInterfaceDescription
    {
        public string Name { get; }
        public uint Version { get; }
        public IReadOnlyList<WlMessageDescription> Methods { get; }
        public IReadOnlyList<WlMessageDescription> Events { get; }
        public IReadOnlyDictionary<uint, (string Name, string? Summary)> Errors { get; }

        WlInterfaceDescription(string name, uint version, List<WlMessageDescription> methods, List<WlMessageDescription> events, Dictionary<uint, (string, string?)> errors)
        {
            Name = name;
            Version = version;
            Methods = methods;
            Events = events;
            Errors = errors;
        }

        /// <summary>
        /// The order of AddMethod and AddEvent calls sets the opcodes, because callers index
        /// Methods and Events by opcode.
        /// </summary>
        public static Builder Create(string name, uint version) => new(name, version);

        public sealed class Builder
        {
            readonly string _name;
            readonly uint _version;
            readonly List<WlMessageDescription> _methods = new();
            readonly List<WlMessageDescription> _events = new();
            readonly Dictionary<uint, (string, string?)> _errors = new();

            internal Builder(string name, uint version)
            {
                _name = name;
                _version = version;
            }

            public Builder AddMethod(WlMessageDescription method)
            {
                _methods.Add(method);
                return this;
            }

            public Builder AddEvent(WlMessageDescription ev)
            {
                _events.Add(ev);
                return this;
            }

            public Builder AddError(uint code, string name, string? summary)
            {
                // A repeated code replaces the earlier entry.
                _errors[code] = (name, summary);
                return this;
            }

            public WlInterfaceDescription Build() => new(_name, _version, _methods, _events, _errors);
        }
    }

    /// <summary>
    /// Ties an interface description to its client proxy class and its server resource class, and
    /// builds the native <c>wl_interface</c> table libwayland reads.
    /// </summary>
    public sealed unsafe class WlProxyTypeDescriptor
    {
        /// <summary>
        /// A single lock is shared by all descriptors. Monitor locks are reentrant, and Fill needs
        /// that: Messages reads NativeInterface of other descriptors on the same thread while the
        /// lock is held.
        /// </summary>
        static readonly object NativeLock = new();
        /// <summary>
        /// Null until NativeInterface is first read.
        /// </summary>
        WlInterfaceNative* _native;

        public WlInterfaceDescription Interface { get; }
        public Type ProxyType { get; }
        /// <summary>
        /// New objects of a frozen interface get version 1 instead of the creating object's
        /// version.
        /// </summary>
        public bool IsFrozen { get; }
        public Type? ServerType { get; }
        /// <summary>
        /// WlProxy.Wrap calls this to construct the proxy class.
        /// </summary>
        internal Func<WlProxyCreationContext, WlProxy> Factory { get; }
        internal Func<WlResourceCreationContext, WlResource>? ServerFactory { get; }

        public WlProxyTypeDescriptor(WlInterfaceDescription interfaceDescription, Type type, Func<WlProxyCreationContext, WlProxy> factory,
            bool isFrozen = false, Type? serverType = null, Func<WlResourceCreationContext, WlResource>? serverFactory = null)
        {
            Interface = interfaceDescription;
            ProxyType = type;
            Factory = factory;
            IsFrozen = isFrozen;
            ServerType = serverType;
            ServerFactory = serverFactory;
        }

        public string Name => Interface.Name;
        public uint Version => Interface.Version;

        /// <summary>
        /// The native <c>wl_interface*</c>, made on first use; it lives as long as the process.
        /// </summary>
        internal IntPtr NativeInterface
        {
            get
            {
                lock (NativeLock)
                {
                    // _native is assigned before Fill runs. A cycle such as A's message naming B
                    // and B's naming A therefore finds it set on re-entry and returns the pointer
                    // instead of recursing again.
                    if (_native == null)
                        Fill(_native = (WlInterfaceNative*)NativeMemory.AllocZeroed((nuint)sizeof(WlInterfaceNative)));
                    return (IntPtr)_native;
                }
            }
        }

        void Fill(WlInterfaceNative* native)
        {
            // The struct is published before its messages are filled, so interfaces that refer to
            // each other end up pointing at the same tables.
            native->Name = Marshal.StringToCoTaskMemUTF8(Interface.Name);
            native->Version = (int)Interface.Version;
            native->MethodCount = Interface.Methods.Count;
            // Tables are written in list order, so libwayland's opcode index lands on the matching
            // message.
            native->Methods = Messages(Interface.Methods);
            native->EventCount = Interface.Events.Count;
            native->Events = Messages(Interface.Events);
        }

        static WlMessageNative* Messages(IReadOnlyList<WlMessageDescription> messages)
        {
            // Math.Max(1, …) keeps the allocation non-empty for an interface with no messages. For
            // example, no events gives one zeroed entry while EventCount stays 0.
            var result = (WlMessageNative*)NativeMemory.AllocZeroed((nuint)(Math.Max(1, messages.Count) * sizeof(WlMessageNative)));
            for (var i = 0; i < messages.Count; i++)
            {
                var message = messages[i];
                result[i].Name = Marshal.StringToCoTaskMemUTF8(message.Name);
                result[i].Signature = Marshal.StringToCoTaskMemUTF8(message.Signature);
                // Allocated zeroed, so a slot stays zero for an argument with no interface. For a
                // message with no arguments, a single zero slot is allocated.
                var types = (IntPtr*)NativeMemory.AllocZeroed((nuint)(Math.Max(1, message.Arguments.Count) * sizeof(IntPtr)));
                result[i].Types = types;
                for (var a = 0; a < message.Arguments.Count; a++)
                    types[a] = message.Arguments[a].Interface?.NativeInterface ?? IntPtr.Zero;
            }
            return result;
        }
    }
}
