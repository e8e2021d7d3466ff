/*
 * Runs the core Wayland objects between client proxies and server listeners in one process,
 * through the Loopback harness, which is built from a callback that registers globals on the
 * server. Each test queues client requests or server events, calls Roundtrip, and only then
 * asserts, because the recording listeners see nothing until the other side has dispatched. The
 * nested listeners and TestCompositor record what they are handed in public fields, so a test can
 * later send events on those resources or inspect what arrived.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Win32.SafeHandles;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using Xunit;

namespace NWayland.Tests
{
    /// <summary>
    /// A client and a <see cref="NWayland.Server.WlServer"/> in one process, with the core classes.
    /// </summary>
    public class ServerTests
    {
        /// <summary>
        /// Seat listener that keeps the pointer and keyboard resources it creates, so a test can
        /// send input events through them; touch and release requests are accepted and ignored.
        /// </summary>
        sealed class Seat : WlSeat.ServerListener
        {
            public WlPointer.Server? Pointer;
            public WlKeyboard.Server? Keyboard;
            protected override void GetPointer(WlSeat.Server resource, NewId<WlPointer.Server, WlPointer.ServerListener> id) => Pointer = id.Take(null);
            protected override void GetKeyboard(WlSeat.Server resource, NewId<WlKeyboard.Server, WlKeyboard.ServerListener> id) => Keyboard = id.Take(null);
            protected override void GetTouch(WlSeat.Server resource, NewId<WlTouch.Server, WlTouch.ServerListener> id) { }
            protected override void Release(WlSeat.Server resource) { }
        }

        /// <summary>
        /// Builds a loopback whose server has a wl_compositor global at version 6 and returns the
        /// shared TestCompositor with it, so tests can read what the server recorded. Every bind of
        /// that global gets the same listener instance, and the optional callback adds further
        /// globals after the compositor.
        /// </summary>
        static (Loopback, TestCompositor) WithCompositor(Action<NWayland.Server.WlServer>? more = null)
        {
            var compositor = new TestCompositor();
            var loop = new Loopback(server =>
            {
                server.AddGlobal<WlCompositor.Server>(6, _ => compositor);
                more?.Invoke(server);
            });
            return (loop, compositor);
        }

        [Fact]
        public void BoundGlobalReachesTheBindCallbackAtTheAskedVersion()
        {
            var versions = new List<uint>();
            // The global is advertised at version 4 but bound at 2 below; the bind callback
            // records the version the new resource carries and returns no listener.
            using var loop = new Loopback(server => server.AddGlobal<WlOutput.Server>(4, output => { versions.Add(output.Version); return null; }));
            Assert.Equal(4u, loop.Globals["wl_output"].Version);
            var output = loop.Bind<WlOutput>(2);
            loop.Roundtrip();
            // The server-side resource carries the asked version 2, not the advertised 4, and the
            // client proxy reports the same.
            Assert.Equal(new[] { 2u }, versions);
            Assert.Equal(2u, output.Version);
        }

        [Fact]
        public void RequestsReachTheNewResourcesListenersWithTheirValues()
        {
            var (loop, compositor) = WithCompositor();
            using var _ = loop;
            var wlCompositor = loop.Bind<WlCompositor>(6);
            var surface = wlCompositor.CreateSurface();
            var region = wlCompositor.CreateRegion();
            // A negative y checks that signed integers cross unchanged; the values come back as
            // the single tuple (1, -2, 30, 40).
            region.Add(1, -2, 30, 40);
            surface.Attach(null, 5, 6);
            surface.SetInputRegion(region);
            surface.Commit();
            loop.Roundtrip();

            Assert.Single(compositor.Surfaces);
            Assert.Equal(6u, compositor.Surfaces[0].Version);
            Assert.Equal(new[] { (1, -2, 30, 40) }, compositor.Region.Added);
            Assert.Equal(new[] { "attach null 5 6", "commit" }, compositor.Surface.Calls);
            // Same instance: the region passed to SetInputRegion resolves on the server to the
            // very resource that CreateRegion produced.
            Assert.Same(compositor.Regions.Single(), compositor.Surface.InputRegion);
        }

        [Fact]
        public void EventsCarryEachArgumentKindToTheClient()
        {
            var seat = new Seat();
            var seats = new List<WlSeat.Server>();
            // Adds a seat global at version 7 whose bind callback keeps each seat resource, so the
            // test can send Name on it, and hands back the shared Seat listener.
            var (loop, compositor) = WithCompositor(server => server.AddGlobal<WlSeat.Server>(7, s => { seats.Add(s); return seat; }));
            using var _ = loop;
            string? name = null;
            var clientSeat = loop.Bind<WlSeat>(7, new WlSeat.Listener.Relay { OnName = (_, n) => name = n });
            var surface = loop.Bind<WlCompositor>(6).CreateSurface();
            byte[]? keys = null, keymap = null;
            var keyboard = clientSeat.GetKeyboard(new WlKeyboard.Listener.Relay
            {
                OnEnter = (_, _, _, k) => keys = k.ToArray(),
                OnKeymap = (_, _, fd, size) =>
                {
                    // The received descriptor is taken out of its wrapper and given to a
                    // SafeFileHandle that owns it, so disposing the stream closes it; then exactly
                    // size bytes are read.
                    using var stream = new FileStream(new SafeFileHandle(fd.Take(), true), FileAccess.Read);
                    keymap = new byte[size];
                    stream.ReadExactly(keymap);
                },
            });
            WlSurface? entered = null;
            (double, double)? motion = null;
            clientSeat.GetPointer(new WlPointer.Listener.Relay
            {
                OnEnter = (_, _, s, _, _) => entered = s,
                OnMotion = (_, _, x, y) => motion = (x.ToDouble(), y.ToDouble()),
            });
            loop.Roundtrip();

            var text = Encoding.ASCII.GetBytes("xkb_keymap { };");
            // The keymap is a real file in the test's runtime directory, and its raw descriptor
            // number is passed to Keymap with the text length as size.
            var file = Path.Combine(RuntimeDir.Path, "keymap");
            File.WriteAllBytes(file, text);
            using (var keymapFile = File.OpenHandle(file))
                seat.Keyboard!.Keymap(WlKeyboard.KeymapFormatEnum.XkbV1, (int)keymapFile.DangerousGetHandle(), (uint)text.Length);
            seats.Single().Name("seat-one");
            // The key array goes over as raw bytes and is compared byte for byte on the client.
            seat.Keyboard.Enter(1, compositor.Surfaces.Single(), new byte[] { 30, 0, 0, 0, 31, 0, 0, 0 });
            seat.Pointer!.Enter(2, compositor.Surfaces.Single(), 1.5, 2);
            // Coordinates travel as Wayland fixed-point values with 8 fraction bits, so 10.25
            // (2624/256) and -4.5 (-1152/256) arrive exactly and can be compared with Equal.
            seat.Pointer.Motion(3, 10.25, -4.5);
            loop.Roundtrip();

            Assert.Equal("seat-one", name);
            Assert.Equal(new byte[] { 30, 0, 0, 0, 31, 0, 0, 0 }, keys);
            Assert.Equal(text, keymap);
            // The surface argument of the pointer enter event resolves back to the client's own
            // surface proxy object.
            Assert.Same(surface, entered);
            Assert.Equal((10.25, -4.5), motion);
        }

        /// <summary>
        /// Data device manager listener that keeps the data device it creates, so the test can send
        /// a new data offer through it.
        /// </summary>
        sealed class DataDeviceManager : WlDataDeviceManager.ServerListener
        {
            public WlDataDevice.Server? Device;
            protected override void CreateDataSource(WlDataDeviceManager.Server resource, NewId<WlDataSource.Server, WlDataSource.ServerListener> id) { }
            protected override void GetDataDevice(WlDataDeviceManager.Server resource, NewId<WlDataDevice.Server, WlDataDevice.ServerListener> id, WlSeat.Server seat) => Device = id.Take(null);
            protected override void Release(WlDataDeviceManager.Server resource) { }
        }

        /// <summary>
        /// Data offer listener whose Receive writes "&lt;mime type&gt;: hello" into the descriptor
        /// the client sent and records the mime type.
        /// </summary>
        sealed class DataOffer : WlDataOffer.ServerListener
        {
            public string? Received;
            protected override void Accept(WlDataOffer.Server resource, uint serial, string? mimeType) { }
            protected override void Receive(WlDataOffer.Server resource, string mimeType, WaylandFd fd)
            {
                Fd.Write(fd.Fd, $"{mimeType}: hello");
                Received = mimeType;
            }
            protected override void Destroy(WlDataOffer.Server resource) { }
            protected override void Finish(WlDataOffer.Server resource) { }
            protected override void SetActions(WlDataOffer.Server resource, WlDataDeviceManager.DndActionEnum dndActions, WlDataDeviceManager.DndActionEnum preferredAction) { }
        }

        [Fact]
        public void AnEventThatCreatesAnObjectGivesTheClientItsProxy()
        {
            var manager = new DataDeviceManager();
            using var loop = new Loopback(server =>
            {
                server.AddGlobal<WlDataDeviceManager.Server>(3, _ => manager);
                server.AddGlobal<WlSeat.Server>(1, _ => new Seat());
            });
            var mimeTypes = new List<string?>();
            WlDataOffer? offer = null;
            // The seat is bound inline only to serve as the GetDataDevice argument; the device
            // listener turns each new data offer into a proxy whose listener collects the offered
            // mime types.
            loop.Bind<WlDataDeviceManager>(3).GetDataDevice(loop.Bind<WlSeat>(1), new WlDataDevice.Listener.Relay
            {
                OnDataOffer = (_, id) => offer = id.Take(new WlDataOffer.Listener.Relay { OnOffer = (_, m) => mimeTypes.Add(m) }),
            });
            loop.Roundtrip();

            var serverOffer = new DataOffer();
            // DataOffer creates the server-side offer with serverOffer as its listener, and Offer
            // on the returned resource announces one mime type.
            manager.Device!.DataOffer(serverOffer).Offer("text/plain");
            loop.Roundtrip();
            Assert.NotNull(offer);
            Assert.Equal(new[] { "text/plain" }, mimeTypes);

            // Fd.Pipe makes both ends non-blocking: the write end goes to the server and the
            // client's copy is then closed, and ReadAll returns what the server wrote instead of
            // waiting for end of file.
            var (read, write) = Fd.Pipe();
            offer!.Receive("text/plain", write);
            Fd.Close(write);
            loop.Roundtrip();
            Assert.Equal("text/plain", serverOffer.Received);
            Assert.Equal("text/plain: hello", Fd.ReadAll(read));
            Fd.Close(read);
        }

        [Fact]
        public void ADestructorEventEndsTheClientsCallback()
        {
            var (loop, compositor) = WithCompositor();
            using var _ = loop;
            var surface = loop.Bind<WlCompositor>(6).CreateSurface();
            uint? done = null;
            var callback = surface.Frame(new WlCallback.Listener.Relay { OnDone = (_, data) => done = data });
            loop.Roundtrip();
            Assert.Equal(1u, compositor.Surface.FrameCallback!.Version);

            compositor.Surface.FrameCallback.Done(1234);
            // Done is a destructor event: the server resource is already destroyed when it
            // returns, before any roundtrip, while the client proxy is disposed only after it has
            // dispatched the event.
            Assert.True(compositor.Surface.FrameCallback.IsDestroyed);
            loop.Roundtrip();
            Assert.Equal(1234u, done);
            Assert.True(callback.IsDisposed);
        }

        [Fact]
        public void PostErrorMakesTheClientsRoundtripThrow()
        {
            var (loop, compositor) = WithCompositor();
            using var _ = loop;
            var surface = loop.Bind<WlCompositor>(6).CreateSurface();
            loop.Roundtrip();

            // Posts an error on the surface resource; the next client roundtrip throws with its
            // code, the wl_surface interface and the client's id for that surface.
            compositor.Surfaces.Single().PostError(WlSurface.ErrorEnum.InvalidScale, "scale 0 %s");
            var error = Assert.Throws<WlProtocolException>(loop.Roundtrip);
            Assert.Equal((uint)WlSurface.ErrorEnum.InvalidScale, error.Code);
            Assert.Equal("wl_surface", error.Interface);
            Assert.Equal(surface.Id, error.ObjectId);
        }

        [Fact]
        public void ARequestOnAnObjectTheCompositorDestroyedIsAnInvalidObjectError()
        {
            var (loop, compositor) = WithCompositor();
            using var _ = loop;
            var region = loop.Bind<WlCompositor>(6).CreateRegion();
            loop.Roundtrip();

            // The server destroys the region while the client proxy still exists, so the following
            // Add names an object the server no longer has; the error arrives on wl_display,
            // object 1, with code InvalidObject, not on the region.
            compositor.Regions.Single().Destroy();
            region.Add(0, 0, 1, 1);
            var error = Assert.Throws<WlProtocolException>(loop.Roundtrip);
            Assert.Equal(("wl_display", 1u, (uint)WlDisplay.ErrorEnum.InvalidObject), (error.Interface, error.ObjectId, error.Code));
        }

        /// <summary>
        /// Fixes listener that keeps the registry passed to DestroyRegistry and destroys it at
        /// once.
        /// </summary>
        sealed class Fixes : WlFixes.ServerListener
        {
            public WlRegistry.Server? Registry;
            protected override void Destroy(WlFixes.Server resource) { }
            protected override void DestroyRegistry(WlFixes.Server resource, WlRegistry.Server registry)
            {
                Registry = registry;
                registry.Destroy();
            }
        }

        [Fact]
        public void DestroyRegistryReachesTheRegistryLibwaylandMadeAndDestroysIt()
        {
            var fixes = new Fixes();
            using var loop = new Loopback(server => server.AddGlobal<WlFixes.Server>(1, _ => fixes));
            loop.Bind<WlFixes>(1).DestroyRegistry(loop.Registry);
            loop.Roundtrip();
            Assert.True(fixes.Registry!.IsDestroyed);

            // With that registry destroyed on the server, a global added now is never announced to
            // the client, so wl_output does not appear in Globals.
            loop.Server.AddGlobal<WlOutput.Server>(4, _ => null);
            loop.Roundtrip();
            Assert.DoesNotContain("wl_output", loop.Globals.Keys);
        }

        [Fact]
        public void AnExceptionFromAListenerComesOutOfTheDispatchingCall()
        {
            // Name is sent from inside the bind callback, so it reaches the client during the
            // roundtrip, where the listener throws with the seat name as message.
            using var loop = new Loopback(server => server.AddGlobal<WlSeat.Server>(2, seat => { seat.Name("seat0"); return new Seat(); }));
            loop.Bind<WlSeat>(2, new WlSeat.Listener.Relay { OnName = (_, name) => throw new InvalidOperationException(name) });
            Assert.Equal("seat0", Assert.Throws<InvalidOperationException>(loop.Roundtrip).Message);
        }

        [Fact]
        public void AClientThatDisconnectsHasItsResourcesDestroyed()
        {
            var (loop, compositor) = WithCompositor();
            using var _ = loop;
            loop.Bind<WlCompositor>(6).CreateSurface();
            loop.Roundtrip();
            var surface = compositor.Surfaces.Single();
            Assert.False(surface.IsDestroyed);

            // Disposing the client display disconnects it; the server then dispatches up to 20
            // times with argument 10 until the surface resource reports destroyed, so a missing
            // cleanup fails the test instead of hanging.
            loop.Display.Dispose();
            for (var i = 0; i < 20 && !surface.IsDestroyed; i++)
                loop.Server.Dispatch(10);
            Assert.True(surface.IsDestroyed);
        }
    }
}
