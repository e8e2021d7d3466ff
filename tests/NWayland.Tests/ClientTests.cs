/*
 * Exercises the generated client bindings against a headless weston that WestonFixture starts once
 * and shares across this class. Each test opens its own connection, creates a registry whose
 * Globals listener records announced globals by interface name, and roundtrips so the map is
 * filled before anything is bound. Tests then bind globals at versions no higher than announced,
 * send requests, and roundtrip again to wait for the replies and events. Two tests step outside
 * the bindings: one wraps proxies made by calling libwayland-client directly, and one backs a shm
 * buffer with a memfd from libc.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgShell;
using Xunit;

namespace NWayland.Tests
{
    /// <summary>
    /// The client side against a real compositor: weston, headless.
    /// </summary>
    public class ClientTests : IClassFixture<WestonFixture>
    {
        /// <summary>
        /// Shared by every test here through IClassFixture; tests get separate connections from it,
        /// so state on one display does not carry into another test.
        /// </summary>
        readonly WestonFixture _weston;

        public ClientTests(WestonFixture weston) => _weston = weston;

        sealed class Globals : WlRegistry.Listener
        {
            /// <summary>
            /// Keyed by interface name, so a second announcement of the same interface replaces the
            /// first and only the last name and version are kept.
            /// </summary>
            public readonly Dictionary<string, (uint Name, uint Version)> All = new();
            protected override void Global(WlRegistry eventSender, uint name, string @interface, uint version) => All[@interface] = (name, version);
        }

        (WlDisplay, WlRegistry, Globals) Connect()
        {
            var display = _weston.Connect();
            var globals = new Globals();
            var registry = display.GetRegistry(globals);
            // Without this roundtrip the global events would not yet be dispatched and All would
            // be empty when callers look up names to bind.
            display.Roundtrip();
            return (display, registry, globals);
        }

        [Fact]
        public void RegistryAnnouncesTheCoreGlobalsAndTheirEventsArrive()
        {
            var (display, registry, globals) = Connect();
            using var _ = display;
            Assert.Contains("wl_compositor", globals.All.Keys);
            Assert.Contains("wl_shm", globals.All.Keys);
            Assert.Contains("wl_output", globals.All.Keys);

            var events = new List<string>();
            // The version is capped at 4 and never exceeds what the compositor announced: an
            // announced 3 binds 3, an announced 5 binds 4.
            WlOutput.Bind(registry, globals.All["wl_output"].Name, Math.Min(globals.All["wl_output"].Version, 4), new WlOutput.Listener.Relay
            {
                OnGeometry = (_, x, y, w, h, _, make, model, _) => events.Add("geometry"),
                OnMode = (_, flags, width, height, _) => events.Add(width > 0 && height > 0 ? "mode" : "empty mode"),
                OnDone = _ => events.Add("done"),
            });
            var formats = new List<WlShm.FormatEnum>();
            WlShm.Bind(registry, globals.All["wl_shm"].Name, 1, new WlShm.Listener.Relay { OnFormat = (_, f) => formats.Add(f) });
            // One roundtrip delivers the initial events for both binds; done is expected after
            // geometry and mode, which is why it must be the last entry.
            display.Roundtrip();

            Assert.Contains("geometry", events);
            Assert.Contains("mode", events);
            Assert.Equal("done", events[^1]);
            Assert.Contains(WlShm.FormatEnum.Argb8888, formats);
            Assert.Contains(WlShm.FormatEnum.Xrgb8888, formats);
        }

        [Fact]
        public void SurfaceAndRegionAreUsedAndCommittedWithoutProtocolError()
        {
            var (display, registry, globals) = Connect();
            using var _ = display;
            var compositor = WlCompositor.Bind(registry, globals.All["wl_compositor"].Name, 4);
            var surface = compositor.CreateSurface();
            var region = compositor.CreateRegion();
            region.Add(0, 0, 64, 64);
            region.Subtract(10, 10, 5, 5);
            surface.SetOpaqueRegion(region);
            // Passing null sends a null object argument, which is how a surface's input region is
            // reset.
            surface.SetInputRegion(null);
            surface.Damage(0, 0, 64, 64);
            surface.Commit();
            region.Destroy();
            surface.Destroy();
            // The roundtrip makes the server process every request above before the test finishes;
            // Destroy alone is enough to mark the proxy disposed.
            display.Roundtrip();
            Assert.True(surface.IsDisposed);
        }

        [Fact]
        public void SyncGivesItsCallbacksDone()
        {
            var (display, _, _) = Connect();
            using var __ = display;
            var done = false;
            var callback = display.Sync(new WlCallback.Listener.Relay { OnDone = (_, _) => done = true });
            display.Roundtrip();
            Assert.True(done);
            // The callback proxy ends disposed without the test destroying it, because receiving
            // done finishes it.
            Assert.True(callback.IsDisposed);
        }

        [Fact]
        public void AProxyOnAnEventQueueGetsNothingUntilThatQueueIsDispatched()
        {
            using var display = _weston.Connect();
            using var queue = display.CreateQueue();
            var globals = new Globals();
            // The registry goes on its own queue, so display.Roundtrip below dispatches only the
            // default queue and the Globals map stays empty.
            display.GetRegistry(globals, queue);
            display.Roundtrip();
            Assert.Empty(globals.All);

            // Dispatching that queue delivers the held global events.
            queue.Roundtrip();
            Assert.Contains("wl_compositor", globals.All.Keys);
        }

        [Fact]
        public void VersionsAboveWhatIsSupportedAreRefused()
        {
            var (display, registry, globals) = Connect();
            using var _ = display;
            var name = globals.All["wl_output"].Name;
            // One above ProxyType.Version is rejected locally with ArgumentOutOfRangeException
            // before anything is sent.
            Assert.Throws<ArgumentOutOfRangeException>(() => WlOutput.Bind(registry, name, WlOutput.ProxyType.Version + 1));

            var output = WlOutput.Bind(registry, name, 2);
            // At version 2 the release request is unavailable, so calling it throws
            // WlProxyException instead of sending it.
            Assert.False(output.IsReleaseAvailable);
            Assert.Throws<WlProxyException>(output.Release);
            display.Roundtrip();
        }

        [Fact]
        public unsafe void ImportWrapsANativeProxyAndItsEventsArrive()
        {
            using var display = _weston.Connect();
            // A registry made by native code on the same connection, as a C toolkit would.
            var lib = NativeLibrary.Load("libwayland-client.so.0");
            var iface = NativeLibrary.GetExport(lib, "wl_registry_interface");
            var args = stackalloc ulong[1];
            // Opcode 1 on wl_display is get_registry; the single zero argument slot is filled with
            // the new id by libwayland.
            var handle = wl_proxy_marshal_array_flags(display.Handle, 1, iface, 1, 0, args);
            var globals = new Globals();
            // Here the wrapper owns the imported proxy, so the test's Dispose is what ends it.
            var registry = WlRegistry.Import(display, display, handle, true, globals);
            display.Roundtrip();
            Assert.Contains("wl_shm", globals.All.Keys);
            registry.Dispose();
            Assert.True(registry.IsDisposed);

            // A wl_callback its native owner keeps: after done the owner destroys it, once.
            var native = wl_proxy_marshal_array_flags(display.Handle, 0, NativeLibrary.GetExport(lib, "wl_callback_interface"), 1, 0, args);
            var done = false;
            // With false passed, the wrapper is still marked disposed on done, but the native
            // wl_proxy_destroy below does the actual destruction.
            var callback = WlCallback.Import(display, display, native, false, new WlCallback.Listener.Relay { OnDone = (_, _) => done = true });
            display.Roundtrip();
            Assert.True(done && callback.IsDisposed);
            wl_proxy_destroy(native);
            display.Roundtrip();
        }

        [Fact]
        public void AWindowOpensAsAToolkitOpensIt()
        {
            var (display, registry, globals) = Connect();
            using var _ = display;
            XdgWmBase wmBase = null!;
            // wmBase is declared first so the ping handler can capture it and answer each ping
            // with its own serial.
            wmBase = XdgWmBase.Bind(registry, globals.All["xdg_wm_base"].Name, 1, new XdgWmBase.Listener.Relay { OnPing = (_, serial) => wmBase.Pong(serial) });
            var compositor = WlCompositor.Bind(registry, globals.All["wl_compositor"].Name, 4);
            var shm = WlShm.Bind(registry, globals.All["wl_shm"].Name, 1);
            var surface = compositor.CreateSurface();
            uint? configured = null;
            var xdgSurface = wmBase.GetXdgSurface(surface, new XdgSurface.Listener.Relay { OnConfigure = (_, serial) => configured = serial });
            var toplevel = xdgSurface.GetToplevel();
            toplevel.SetTitle("NWayland window");
            // The first commit without a buffer asks the compositor for an initial configure,
            // which the roundtrip then receives.
            surface.Commit();
            display.Roundtrip();
            Assert.NotNull(configured);

            // The configure must be acknowledged before a buffer is attached.
            xdgSurface.AckConfigure(configured!.Value);
            display.Roundtrip();

            // Four bytes per Xrgb8888 pixel: stride 64 × 4 = 256 and the pool is 256 × 48 = 12288
            // bytes.
            const int width = 64, height = 48, stride = width * 4;
            var fd = memfd_create("nwayland-buffer", 0);
            Assert.True(fd >= 0);
            Assert.Equal(0, ftruncate(fd, stride * height));
            var pool = shm.CreatePool(fd, stride * height);
            Fd.Close(fd);
            var buffer = pool.CreateBuffer(0, width, height, stride, WlShm.FormatEnum.Xrgb8888);
            surface.Attach(buffer, 0, 0);
            surface.Damage(0, 0, width, height);
            surface.Commit();
            display.Roundtrip();

            // Role objects go first: the toplevel before its xdg_surface, and the xdg_surface
            // before its wl_surface, as xdg-shell requires.
            toplevel.Destroy();
            xdgSurface.Destroy();
            surface.Destroy();
            buffer.Destroy();
            pool.Destroy();
            display.Roundtrip();
        }

        /// <summary>
        /// libc and libwayland-client entry points used directly by the tests above.
        /// </summary>
        [DllImport("libc")]
        static extern int memfd_create(string name, uint flags);

        [DllImport("libc")]
        static extern int ftruncate(int fd, long length);

        [DllImport("libwayland-client.so.0")]
        static extern void wl_proxy_destroy(IntPtr proxy);

        [DllImport("libwayland-client.so.0")]
        static extern unsafe IntPtr wl_proxy_marshal_array_flags(IntPtr proxy, uint opcode, IntPtr iface, uint version, uint flags, ulong* args);
    }
}
