using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Server;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace NWayland.Tests
{
    /// <summary>
    /// The private XDG_RUNTIME_DIR (mode 0700) that every socket of this test run lives in.
    /// </summary>
    public static class RuntimeDir
    {
        static readonly Lazy<string> Dir = new(() =>
        {
            var dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"nwayland-tests-{Environment.ProcessId}");
            Directory.CreateDirectory(dir);
            File.SetUnixFileMode(dir, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            // libwayland reads the native environment, which Environment.SetEnvironmentVariable leaves alone.
            setenv("XDG_RUNTIME_DIR", dir, 1);
            return dir;
        });

        [System.Runtime.InteropServices.DllImport("libc")]
        static extern int setenv(string name, string value, int overwrite);

        public static string Path => Dir.Value;
    }

    /// <summary>
    /// A <see cref="WlServer"/> and a client connected to it over a real socket, in one process.
    /// The server is dispatched on the test's thread while the client waits for a roundtrip on
    /// another, so listeners of each side run one at a time.
    /// </summary>
    public sealed class Loopback : IDisposable
    {
        static int _counter;

        public WlServer Server { get; }
        public WlDisplay Display { get; }
        public WlRegistry Registry { get; }
        public Dictionary<string, (uint Name, uint Version)> Globals { get; } = new();

        /// <param name="setup">Registers the server's globals before the client connects.</param>
        public Loopback(Action<WlServer> setup)
        {
            _ = RuntimeDir.Path;
            var socket = $"nwayland-{Environment.ProcessId}-{Interlocked.Increment(ref _counter)}";
            Server = new WlServer(socket);
            setup(Server);
            Display = WlDisplay.Connect(socket);
            Registry = Display.GetRegistry(new WlRegistry.Listener.Relay { OnGlobal = (_, name, iface, version) => Globals[iface] = (name, version) });
            Roundtrip();
        }

        /// <summary>
        /// The client's roundtrip: every request sent so far reaches the server's listeners, and
        /// every event sent so far reaches the client's.
        /// </summary>
        public void Roundtrip()
        {
            var client = Task.Run(() => Display.Roundtrip());
            while (!client.IsCompleted)
                Server.Dispatch(5);
            client.GetAwaiter().GetResult();
        }

        /// <summary>Binds the server's global of T at <paramref name="version"/>.</summary>
        public T Bind<T>(uint version, IWlEventsListener? listener = null) where T : WlProxy, IWlProxyTypeDescriptorProvider =>
            Registry.Bind<T>(Globals[T.ProxyType.Name].Name, version, listener);

        public void Dispose()
        {
            Display.Dispose();
            Server.Dispose();
        }
    }
}
