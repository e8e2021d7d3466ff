/*
 * Drives each input protocol end to end through a Loopback, a client and a WlServer in one process
 * joined by a real socket. Start registers a compositor and a seat global ahead of the protocol's
 * own globals and binds both on the client, so tests can create surfaces, pointers and keyboards.
 * The nested ServerListener classes record the arguments of the requests they get into public
 * fields. Each test sends client requests, calls Roundtrip so the server's listeners have run, and
 * asserts on those fields. Where events are covered, the server object then sends them, and a
 * second roundtrip lets the client's Relay callbacks fill local variables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NWayland.Interop;
using NWayland.Protocols.CursorShapeV1;
using NWayland.Protocols.ExtIdleNotifyV1;
using NWayland.Protocols.ExtTransientSeatV1;
using NWayland.Protocols.IdleInhibitUnstableV1;
using NWayland.Protocols.InputMethodExperimentalV2;
using NWayland.Protocols.KeyboardFilterExperimentalV1;
using NWayland.Protocols.PointerConstraintsUnstableV1;
using NWayland.Protocols.PointerGesturesUnstableV1;
using NWayland.Protocols.PointerWarpV1;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XwaylandKeyboardGrabUnstableV1;
using NWayland.Server;
using Xunit;
using T1 = NWayland.Protocols.TabletUnstableV1;
using T2 = NWayland.Protocols.TabletV2;

namespace NWayland.Tests
{
    /// <summary>
    /// One client+server roundtrip per input protocol folder: tablet-unstable-v1, tablet-v2,
    /// cursor-shape-v1, pointer-constraints, pointer-gestures, pointer-warp, xwayland-keyboard-grab,
    /// idle-inhibit, ext-idle-notify, ext-transient-seat and the experimental keyboard filter.
    /// </summary>
    public class InputProtocolsTests
    {
        /// <summary>The server's compositor and seat: the surfaces, pointer and keyboard clients made.</summary>
        sealed class Core
        {
            /// <summary>
            /// Every bind of the compositor global returns this same listener, so Surfaces holds
            /// the server side of each surface the client creates. Tests that create one surface
            /// compare against Surfaces.Single().
            /// </summary>
            public readonly TestCompositor Compositor = new();
            /// <summary>
            /// The seat global's factory in Start appends each bound seat resource here. Single()
            /// in the tests also checks that exactly one seat was bound.
            /// </summary>
            public readonly List<WlSeat.Server> Seats = new();
            /// <summary>
            /// Set by Seat.GetPointer and overwritten by each later get_pointer, so it holds the
            /// most recent pointer. It stays null until the first one arrives.
            /// </summary>
            public WlPointer.Server? Pointer;
            /// <summary>
            /// Set by Seat.GetKeyboard in the same way, holding the most recent keyboard.
            /// </summary>
            public WlKeyboard.Server? Keyboard;
        }

        /// <summary>
        /// Handles the requests of each seat resource and writes into the one Core passed in, which
        /// is how tests reach the pointer and keyboard the client created. Touch and release
        /// requests are ignored.
        /// </summary>
        sealed class Seat(Core core) : WlSeat.ServerListener
        {
            /// <summary>
            /// Take(null) creates the server resource without a request listener and keeps only the
            /// resource. Tests compare it with the pointer argument other protocols receive.
            /// </summary>
            protected override void GetPointer(WlSeat.Server resource, NewId<WlPointer.Server, WlPointer.ServerListener> id) => core.Pointer = id.Take(null);
            protected override void GetKeyboard(WlSeat.Server resource, NewId<WlKeyboard.Server, WlKeyboard.ServerListener> id) => core.Keyboard = id.Take(null);
            protected override void GetTouch(WlSeat.Server resource, NewId<WlTouch.Server, WlTouch.ServerListener> id) { }
            protected override void Release(WlSeat.Server resource) { }
        }

        /// <summary>A loopback with a compositor and a seat besides <paramref name="globals"/>; the client has bound both.</summary>
        static Loopback Start(Core core, Action<WlServer> globals, out WlCompositor compositor, out WlSeat seat)
        {
            // Loopback runs this setup callback before the client connects, so every global,
            // including those added by globals, is in the registry that Bind looks up.
            var loop = new Loopback(server =>
            {
                // Advertised at version 6, the same version the client binds below.
                server.AddGlobal<WlCompositor.Server>(6, _ => core.Compositor);
                // The factory receives the new seat resource, records it in core.Seats and returns
                // a fresh Seat listener for it.
                server.AddGlobal<WlSeat.Server>(7, s => { core.Seats.Add(s); return new Seat(core); });
                // Protocol globals are registered after the compositor and seat. Bind finds
                // globals by interface name, so this order does not affect it.
                globals(server);
            });
            // Binding both here lets every test call compositor.CreateSurface() and
            // seat.GetPointer() or GetKeyboard() without touching the registry.
            compositor = loop.Bind<WlCompositor>(6);
            seat = loop.Bind<WlSeat>(7);
            return loop;
        }

        // ---- tablet-unstable-v1 ----

        sealed class TabletManagerV1 : T1.ZwpTabletManagerV1.ServerListener
        {
            /// <summary>
            /// Stored from Take(null). The test uses it to send tablet_added and tool_added events,
            /// not to receive requests.
            /// </summary>
            public T1.ZwpTabletSeatV1.Server? TabletSeat;
            public WlSeat.Server? Seat;
            protected override void GetTabletSeat(T1.ZwpTabletManagerV1.Server resource, NewId<T1.ZwpTabletSeatV1.Server, T1.ZwpTabletSeatV1.ServerListener> tabletSeat, WlSeat.Server seat)
            {
                TabletSeat = tabletSeat.Take(null);
                // Kept so the test can check that the seat argument resolves to the very resource
                // the seat global created.
                Seat = seat;
            }
            protected override void Destroy(T1.ZwpTabletManagerV1.Server resource) { }
        }

        sealed class TabletToolV1 : T1.ZwpTabletToolV1.ServerListener
        {
            /// <summary>
            /// The last set_cursor request. It stays null until one arrives, so the test can tell
            /// no request apart from a request with a null surface.
            /// </summary>
            public (uint Serial, WlSurface.Server? Surface, int X, int Y)? Cursor;
            protected override void SetCursor(T1.ZwpTabletToolV1.Server resource, uint serial, WlSurface.Server surface, int hotspotX, int hotspotY) => Cursor = (serial, surface, hotspotX, hotspotY);
            protected override void Destroy(T1.ZwpTabletToolV1.Server resource) { }
        }

        [Fact]
        public void TabletUnstableV1ToolEventsReachTheToolTheSeatAnnounced()
        {
            var core = new Core();
            var manager = new TabletManagerV1();
            using var loop = Start(core, server => server.AddGlobal<T1.ZwpTabletManagerV1.Server>(1, _ => manager), out var compositor, out var seat);
            var surface = compositor.CreateSurface();
            T1.ZwpTabletV1? tablet = null;
            T1.ZwpTabletToolV1? tool = null;
            string? name = null;
            var events = new List<string>();
            WlSurface? proximitySurface = null;
            T1.ZwpTabletV1? proximityTablet = null;
            // The relay takes each new tablet and tool the server announces. Tool events go into
            // one list in arrival order, and proximity_in also keeps its tablet and surface
            // arguments.
            loop.Bind<T1.ZwpTabletManagerV1>(1).GetTabletSeat(seat, new T1.ZwpTabletSeatV1.Listener.Relay
            {
                OnTabletAdded = (_, id) => tablet = id.Take(new T1.ZwpTabletV1.Listener.Relay { OnName = (_, n) => name = n }),
                OnToolAdded = (_, id) => tool = id.Take(new T1.ZwpTabletToolV1.Listener.Relay
                {
                    OnType = (_, t) => events.Add($"type {t}"),
                    OnProximityIn = (_, serial, t, s) => { events.Add($"proximity_in {serial}"); proximityTablet = t; proximitySurface = s; },
                    OnMotion = (_, x, y) => events.Add($"motion {x.ToDouble()} {y.ToDouble()}"),
                }),
            });
            // This roundtrip delivers the bind and get_tablet_seat, so manager.TabletSeat is set
            // before the server sends anything on it.
            loop.Roundtrip();
            Assert.Same(core.Seats.Single(), manager.Seat);

            // The server announces the tablet and the tool before sending any of their events.
            // Because events arrive in send order, the client has taken each new id before events
            // for that object reach it.
            var serverTablet = manager.TabletSeat!.TabletAdded();
            var toolListener = new TabletToolV1();
            // toolListener receives the client's requests on this tool, which the set_cursor step
            // at the end checks.
            var serverTool = manager.TabletSeat.ToolAdded(toolListener);
            serverTablet.Name("Pen Tablet");
            serverTool.Type(T1.ZwpTabletToolV1.TypeEnum.Airbrush);
            // The server passes its own tablet and surface resources. The client maps them back to
            // its own proxies, which the Assert.Same checks below verify.
            serverTool.ProximityIn(42, serverTablet, core.Compositor.Surfaces.Single());
            // wl_fixed is 24.8 fixed point, so 12.5 and -3.25, both multiples of 1/256, arrive
            // exactly and print as "12.5 -3.25".
            serverTool.Motion(12.5, -3.25);
            loop.Roundtrip();
            Assert.Equal("Pen Tablet", name);
            Assert.Same(tablet, proximityTablet);
            Assert.Same(surface, proximitySurface);
            Assert.Equal(new[] { "type Airbrush", "proximity_in 42", "motion 12.5 -3.25" }, events);

            // This request goes the other way: tool is the proxy the client took in OnToolAdded,
            // and the server's toolListener records it.
            tool!.SetCursor(42, null, -4, 7);
            loop.Roundtrip();
            // The cast types the null as WlSurface.Server? so the tuple literal matches the
            // nullable tuple field, and 42u matches its uint element.
            Assert.Equal((42u, (WlSurface.Server?)null, -4, 7), toolListener.Cursor);
        }

        // ---- tablet-v2 ----

        sealed class TabletManagerV2 : T2.ZwpTabletManagerV2.ServerListener
        {
            public T2.ZwpTabletSeatV2.Server? TabletSeat;
            public WlSeat.Server? Seat;
            protected override void GetTabletSeat(T2.ZwpTabletManagerV2.Server resource, NewId<T2.ZwpTabletSeatV2.Server, T2.ZwpTabletSeatV2.ServerListener> tabletSeat, WlSeat.Server seat)
            {
                TabletSeat = tabletSeat.Take(null);
                Seat = seat;
            }
            protected override void Destroy(T2.ZwpTabletManagerV2.Server resource) { }
        }

        sealed class TabletToolV2 : T2.ZwpTabletToolV2.ServerListener
        {
            public (uint Serial, WlSurface.Server? Surface, int X, int Y)? Cursor;
            protected override void SetCursor(T2.ZwpTabletToolV2.Server resource, uint serial, WlSurface.Server? surface, int hotspotX, int hotspotY) => Cursor = (serial, surface, hotspotX, hotspotY);
            protected override void Destroy(T2.ZwpTabletToolV2.Server resource) { }
        }

        [Fact]
        public void TabletV2ToolAndPadEventsReachTheObjectsTheSeatAnnounced()
        {
            var core = new Core();
            var manager = new TabletManagerV2();
            // Advertised and bound at version 2 on both sides.
            using var loop = Start(core, server => server.AddGlobal<T2.ZwpTabletManagerV2.Server>(2, _ => manager), out var compositor, out var seat);
            var surface = compositor.CreateSurface();
            T2.ZwpTabletV2? tablet = null;
            T2.ZwpTabletToolV2? tool = null;
            var events = new List<string>();
            WlSurface? proximitySurface = null;
            T2.ZwpTabletV2? proximityTablet = null;
            byte[]? buttons = null;
            // Unlike the v1 test, the tablet's name goes into the shared events list, so the
            // assert also checks ordering across the tablet and tool objects. The pad is taken
            // only so that its group's new id can be taken in turn.
            loop.Bind<T2.ZwpTabletManagerV2>(2).GetTabletSeat(seat, new T2.ZwpTabletSeatV2.Listener.Relay
            {
                OnTabletAdded = (_, id) => tablet = id.Take(new T2.ZwpTabletV2.Listener.Relay { OnName = (_, n) => events.Add($"name {n}") }),
                OnToolAdded = (_, id) => tool = id.Take(new T2.ZwpTabletToolV2.Listener.Relay
                {
                    OnCapability = (_, c) => events.Add($"capability {c}"),
                    OnProximityIn = (_, serial, t, s) => { events.Add($"proximity_in {serial}"); proximityTablet = t; proximitySurface = s; },
                    OnMotion = (_, x, y) => events.Add($"motion {x.ToDouble()} {y.ToDouble()}"),
                    OnWheel = (_, degrees, clicks) => events.Add($"wheel {degrees.ToDouble()} {clicks}"),
                }),
                OnPadAdded = (_, id) => id.Take(new T2.ZwpTabletPadV2.Listener.Relay
                {
                    OnGroup = (_, group) => group.Take(new T2.ZwpTabletPadGroupV2.Listener.Relay { OnButtons = (_, b) => buttons = b.ToArray() }),
                }),
            });
            loop.Roundtrip();
            Assert.Same(core.Seats.Single(), manager.Seat);

            var serverTablet = manager.TabletSeat!.TabletAdded();
            var toolListener = new TabletToolV2();
            var serverTool = manager.TabletSeat.ToolAdded(toolListener);
            // PadAdded creates a pad and Group at once creates a group on it, so the group's
            // new-id event comes before its buttons event.
            var serverGroup = manager.TabletSeat.PadAdded().Group();
            serverTablet.Name("Pen Tablet");
            serverTool.Capability(T2.ZwpTabletToolV2.CapabilityEnum.Wheel);
            serverTool.ProximityIn(42, serverTablet, core.Compositor.Surfaces.Single());
            serverTool.Motion(12.5, -3.25);
            serverTool.Wheel(-15.0, -1);
            // Buttons is a wl_array. AsBytes turns { 0, 3 } into 8 bytes in native byte order, and
            // the assert after the roundtrip casts the received bytes back to ints.
            serverGroup.Buttons(MemoryMarshal.AsBytes<int>(new[] { 0, 3 }));
            loop.Roundtrip();
            Assert.Same(tablet, proximityTablet);
            Assert.Same(surface, proximitySurface);
            Assert.Equal(new[] { "name Pen Tablet", "capability Wheel", "proximity_in 42", "motion 12.5 -3.25", "wheel -15 -1" }, events);
            Assert.Equal(new[] { 0, 3 }, MemoryMarshal.Cast<byte, int>(buttons).ToArray());

            // The client passes its own surface. The server's listener sees the matching server
            // resource, hence the comparison with Surfaces.Single().
            tool!.SetCursor(42, surface, -4, 7);
            loop.Roundtrip();
            Assert.Equal((42u, (WlSurface.Server?)core.Compositor.Surfaces.Single(), -4, 7), toolListener.Cursor);
        }

        // ---- cursor-shape-v1 ----

        sealed class CursorShapeManager : WpCursorShapeManagerV1.ServerListener
        {
            /// <summary>
            /// One device listener is handed to every get_pointer device, so Shape reflects the
            /// last set_shape from any of them.
            /// </summary>
            public readonly CursorShapeDevice Device = new();
            public WlPointer.Server? Pointer;
            protected override void Destroy(WpCursorShapeManagerV1.Server resource) { }
            protected override void GetPointer(WpCursorShapeManagerV1.Server resource, NewId<WpCursorShapeDeviceV1.Server, WpCursorShapeDeviceV1.ServerListener> cursorShapeDevice, WlPointer.Server pointer)
            {
                cursorShapeDevice.Take(Device);
                Pointer = pointer;
            }
            protected override void GetTabletToolV2(WpCursorShapeManagerV1.Server resource, NewId<WpCursorShapeDeviceV1.Server, WpCursorShapeDeviceV1.ServerListener> cursorShapeDevice, T2.ZwpTabletToolV2.Server tabletTool) { }
        }

        sealed class CursorShapeDevice : WpCursorShapeDeviceV1.ServerListener
        {
            /// <summary>
            /// Serial and shape of the last set_shape, or null until one arrives.
            /// </summary>
            public (uint, WpCursorShapeDeviceV1.ShapeEnum)? Shape;
            protected override void Destroy(WpCursorShapeDeviceV1.Server resource) { }
            protected override void SetShape(WpCursorShapeDeviceV1.Server resource, uint serial, WpCursorShapeDeviceV1.ShapeEnum shape) => Shape = (serial, shape);
        }

        [Fact]
        public void CursorShapeOfAPointerReachesTheServer()
        {
            var core = new Core();
            var manager = new CursorShapeManager();
            // Only the seat is needed, for its pointer, so the compositor is discarded.
            using var loop = Start(core, server => server.AddGlobal<WpCursorShapeManagerV1.Server>(2, _ => manager), out _, out var seat);
            // seat.GetPointer() creates the wl_pointer that the shape manager then wraps. All
            // three requests go out before one roundtrip and are handled in order, so core.Pointer
            // is set before the manager's get_pointer names it.
            var device = loop.Bind<WpCursorShapeManagerV1>(2).GetPointer(seat.GetPointer());
            device.SetShape(9, WpCursorShapeDeviceV1.ShapeEnum.NwseResize);
            loop.Roundtrip();
            Assert.Same(core.Pointer, manager.Pointer);
            Assert.Equal((9u, WpCursorShapeDeviceV1.ShapeEnum.NwseResize), manager.Device.Shape);
        }

        // ---- pointer-constraints-unstable-v1 ----

        sealed class PointerConstraints : ZwpPointerConstraintsV1.ServerListener
        {
            /// <summary>
            /// Arguments of lock_pointer in request order: surface, pointer, region (null when the
            /// client sent none), and lifetime.
            /// </summary>
            public readonly List<object?> Lock = new();
            /// <summary>
            /// The locked-pointer resource, kept so the test can send the locked event.
            /// </summary>
            public ZwpLockedPointerV1.Server? Locked;
            public readonly LockedPointer LockedListener = new();
            protected override void Destroy(ZwpPointerConstraintsV1.Server resource) { }
            protected override void LockPointer(ZwpPointerConstraintsV1.Server resource, NewId<ZwpLockedPointerV1.Server, ZwpLockedPointerV1.ServerListener> id, WlSurface.Server surface, WlPointer.Server pointer, WlRegion.Server? region, ZwpPointerConstraintsV1.LifetimeEnum lifetime)
            {
                Locked = id.Take(LockedListener);
                Lock.AddRange(new object?[] { surface, pointer, region, lifetime });
            }
            protected override void ConfinePointer(ZwpPointerConstraintsV1.Server resource, NewId<ZwpConfinedPointerV1.Server, ZwpConfinedPointerV1.ServerListener> id, WlSurface.Server surface, WlPointer.Server pointer, WlRegion.Server? region, ZwpPointerConstraintsV1.LifetimeEnum lifetime) { }
        }

        sealed class LockedPointer : ZwpLockedPointerV1.ServerListener
        {
            /// <summary>
            /// The cursor position hint, converted from wl_fixed to doubles.
            /// </summary>
            public (double, double)? Hint;
            protected override void Destroy(ZwpLockedPointerV1.Server resource) { }
            protected override void SetCursorPositionHint(ZwpLockedPointerV1.Server resource, WlFixed surfaceX, WlFixed surfaceY) => Hint = (surfaceX.ToDouble(), surfaceY.ToDouble());
            protected override void SetRegion(ZwpLockedPointerV1.Server resource, WlRegion.Server region) { }
        }

        [Fact]
        public void PointerLockIsRequestedAndReported()
        {
            var core = new Core();
            var constraints = new PointerConstraints();
            using var loop = Start(core, server => server.AddGlobal<ZwpPointerConstraintsV1.Server>(1, _ => constraints), out var compositor, out var seat);
            var locked = 0;
            // No region is passed, so the server sees null in that slot. locked counts the locked
            // events delivered to the relay.
            var lockedPointer = loop.Bind<ZwpPointerConstraintsV1>(1).LockPointer(compositor.CreateSurface(), seat.GetPointer(), null, ZwpPointerConstraintsV1.LifetimeEnum.Persistent,
                new ZwpLockedPointerV1.Listener.Relay { OnLocked = _ => locked++ });
            // Sent before any roundtrip, it still reaches LockedListener because lock_pointer is
            // handled first and attaches that listener to the new resource.
            lockedPointer.SetCursorPositionHint(10.5, -0.25);
            loop.Roundtrip();
            Assert.Equal(new object?[] { core.Compositor.Surfaces.Single(), core.Pointer, null, ZwpPointerConstraintsV1.LifetimeEnum.Persistent }, constraints.Lock);
            Assert.Equal((10.5, -0.25), constraints.LockedListener.Hint);

            // Locked() is a server event. One roundtrip later the relay has counted exactly one.
            constraints.Locked!.Locked();
            loop.Roundtrip();
            Assert.Equal(1, locked);
        }

        // ---- pointer-gestures-unstable-v1 ----

        sealed class PointerGestures : ZwpPointerGesturesV1.ServerListener
        {
            /// <summary>
            /// The pinch resource, taken without a request listener and used to send begin, update
            /// and end.
            /// </summary>
            public ZwpPointerGesturePinchV1.Server? Pinch;
            public WlPointer.Server? Pointer;
            protected override void GetSwipeGesture(ZwpPointerGesturesV1.Server resource, NewId<ZwpPointerGestureSwipeV1.Server, ZwpPointerGestureSwipeV1.ServerListener> id, WlPointer.Server pointer) { }
            protected override void GetPinchGesture(ZwpPointerGesturesV1.Server resource, NewId<ZwpPointerGesturePinchV1.Server, ZwpPointerGesturePinchV1.ServerListener> id, WlPointer.Server pointer)
            {
                Pinch = id.Take(null);
                Pointer = pointer;
            }
            protected override void Release(ZwpPointerGesturesV1.Server resource) { }
            protected override void GetHoldGesture(ZwpPointerGesturesV1.Server resource, NewId<ZwpPointerGestureHoldV1.Server, ZwpPointerGestureHoldV1.ServerListener> id, WlPointer.Server pointer) { }
        }

        [Fact]
        public void PinchGestureEventsReachTheClient()
        {
            var core = new Core();
            var gestures = new PointerGestures();
            // Bound at version 3 on both sides.
            using var loop = Start(core, server => server.AddGlobal<ZwpPointerGesturesV1.Server>(3, _ => gestures), out var compositor, out var seat);
            var surface = compositor.CreateSurface();
            var events = new List<string>();
            WlSurface? began = null;
            loop.Bind<ZwpPointerGesturesV1>(3).GetPinchGesture(seat.GetPointer(), new ZwpPointerGesturePinchV1.Listener.Relay
            {
                OnBegin = (_, serial, time, s, fingers) => { began = s; events.Add($"begin {serial} {time} {fingers}"); },
                OnUpdate = (_, time, dx, dy, scale, rotation) => events.Add($"update {time} {dx.ToDouble()} {dy.ToDouble()} {scale.ToDouble()} {rotation.ToDouble()}"),
                OnEnd = (_, serial, time, cancelled) => events.Add($"end {serial} {time} {cancelled}"),
            });
            // Delivers get_pointer and get_pinch_gesture, so gestures.Pinch and gestures.Pointer
            // are set before the server sends anything.
            loop.Roundtrip();
            Assert.Same(core.Pointer, gestures.Pointer);

            // Begin names the server surface. The client resolves it to the surface proxy it
            // created, which Assert.Same checks.
            gestures.Pinch!.Begin(5, 1000, core.Compositor.Surfaces.Single(), 3);
            // dx 1.5, dy -2.75, scale 0.5 and rotation 90 are all exact in 24.8 fixed point, so
            // they print as given.
            gestures.Pinch.Update(1010, 1.5, -2.75, 0.5, 90);
            // The last argument is the cancelled flag, an integer here, so it prints as 1.
            gestures.Pinch.End(6, 1020, 1);
            loop.Roundtrip();
            Assert.Same(surface, began);
            Assert.Equal(new[] { "begin 5 1000 3", "update 1010 1.5 -2.75 0.5 90", "end 6 1020 1" }, events);
        }

        // ---- pointer-warp-v1 ----

        sealed class PointerWarp : WpPointerWarpV1.ServerListener
        {
            /// <summary>
            /// Arguments of warp_pointer in order, with x and y converted to doubles.
            /// </summary>
            public readonly List<object?> Warp = new();
            protected override void Destroy(WpPointerWarpV1.Server resource) { }
            protected override void WarpPointer(WpPointerWarpV1.Server resource, WlSurface.Server surface, WlPointer.Server pointer, WlFixed x, WlFixed y, uint serial) =>
                Warp.AddRange(new object?[] { surface, pointer, x.ToDouble(), y.ToDouble(), serial });
        }

        [Fact]
        public void PointerWarpReachesTheServer()
        {
            var core = new Core();
            var warp = new PointerWarp();
            using var loop = Start(core, server => server.AddGlobal<WpPointerWarpV1.Server>(1, _ => warp), out var compositor, out var seat);
            loop.Bind<WpPointerWarpV1>(1).WarpPointer(compositor.CreateSurface(), seat.GetPointer(), 100.25, -7.5, 77);
            loop.Roundtrip();
            // 77u matches the uint type of the recorded serial in the object array.
            Assert.Equal(new object?[] { core.Compositor.Surfaces.Single(), core.Pointer, 100.25, -7.5, 77u }, warp.Warp);
        }

        // ---- xwayland-keyboard-grab-unstable-v1 ----

        sealed class KeyboardGrabManager : ZwpXwaylandKeyboardGrabManagerV1.ServerListener
        {
            /// <summary>
            /// Records the new grab's interface name, then the surface and seat arguments.
            /// </summary>
            public readonly List<object?> Grab = new();
            protected override void Destroy(ZwpXwaylandKeyboardGrabManagerV1.Server resource) { }
            /// <summary>
            /// Descriptor.Name of the taken resource is the protocol interface name, so the assert
            /// confirms which object type was created.
            /// </summary>
            protected override void GrabKeyboard(ZwpXwaylandKeyboardGrabManagerV1.Server resource, NewId<ZwpXwaylandKeyboardGrabV1.Server, ZwpXwaylandKeyboardGrabV1.ServerListener> id, WlSurface.Server surface, WlSeat.Server seat) =>
                Grab.AddRange(new object?[] { id.Take(null).Descriptor.Name, surface, seat });
        }

        [Fact]
        public void XwaylandKeyboardGrabReachesTheServer()
        {
            var core = new Core();
            var manager = new KeyboardGrabManager();
            using var loop = Start(core, server => server.AddGlobal<ZwpXwaylandKeyboardGrabManagerV1.Server>(1, _ => manager), out var compositor, out var seat);
            loop.Bind<ZwpXwaylandKeyboardGrabManagerV1>(1).GrabKeyboard(compositor.CreateSurface(), seat);
            loop.Roundtrip();
            Assert.Equal(new object?[] { "zwp_xwayland_keyboard_grab_v1", core.Compositor.Surfaces.Single(), core.Seats.Single() }, manager.Grab);
        }

        // ---- idle-inhibit-unstable-v1 ----

        sealed class IdleInhibitManager : ZwpIdleInhibitManagerV1.ServerListener
        {
            /// <summary>
            /// One inhibitor listener is shared by every create_inhibitor, so Destroyed counts
            /// destroy requests across all inhibitors.
            /// </summary>
            public readonly IdleInhibitor Inhibitor = new();
            public WlSurface.Server? Surface;
            protected override void Destroy(ZwpIdleInhibitManagerV1.Server resource) { }
            protected override void CreateInhibitor(ZwpIdleInhibitManagerV1.Server resource, NewId<ZwpIdleInhibitorV1.Server, ZwpIdleInhibitorV1.ServerListener> id, WlSurface.Server surface)
            {
                id.Take(Inhibitor);
                Surface = surface;
            }
        }

        sealed class IdleInhibitor : ZwpIdleInhibitorV1.ServerListener
        {
            public int Destroyed;
            /// <summary>
            /// Incremented by each destroy request.
            /// </summary>
            protected override void Destroy(ZwpIdleInhibitorV1.Server resource) => Destroyed++;
        }

        [Fact]
        public void IdleInhibitorIsCreatedForASurfaceAndDestroyed()
        {
            var core = new Core();
            var manager = new IdleInhibitManager();
            // The seat is bound but unused here; only the compositor is needed, for the surface.
            using var loop = Start(core, server => server.AddGlobal<ZwpIdleInhibitManagerV1.Server>(1, _ => manager), out var compositor, out _);
            var inhibitor = loop.Bind<ZwpIdleInhibitManagerV1>(1).CreateInhibitor(compositor.CreateSurface());
            loop.Roundtrip();
            Assert.Same(core.Compositor.Surfaces.Single(), manager.Surface);

            // The client's Destroy sends the destroy request. After the roundtrip the server
            // listener has counted it exactly once.
            inhibitor.Destroy();
            loop.Roundtrip();
            Assert.Equal(1, manager.Inhibitor.Destroyed);
        }

        // ---- ext-idle-notify-v1 ----

        sealed class IdleNotifier : ExtIdleNotifierV1.ServerListener
        {
            public ExtIdleNotificationV1.Server? Notification;
            /// <summary>
            /// Timeout and seat of the last get_input_idle_notification. Plain
            /// get_idle_notification requests are ignored.
            /// </summary>
            public (uint, WlSeat.Server)? Request;
            protected override void Destroy(ExtIdleNotifierV1.Server resource) { }
            protected override void GetIdleNotification(ExtIdleNotifierV1.Server resource, NewId<ExtIdleNotificationV1.Server, ExtIdleNotificationV1.ServerListener> id, uint timeout, WlSeat.Server seat) { }
            protected override void GetInputIdleNotification(ExtIdleNotifierV1.Server resource, NewId<ExtIdleNotificationV1.Server, ExtIdleNotificationV1.ServerListener> id, uint timeout, WlSeat.Server seat)
            {
                Notification = id.Take(null);
                Request = (timeout, seat);
            }
        }

        [Fact]
        public void InputIdleNotificationIsRequestedAndIdled()
        {
            var core = new Core();
            var notifier = new IdleNotifier();
            using var loop = Start(core, server => server.AddGlobal<ExtIdleNotifierV1.Server>(2, _ => notifier), out _, out var seat);
            var events = new List<string>();
            // The timeout is sent as given, and the server records it together with the seat
            // resource.
            loop.Bind<ExtIdleNotifierV1>(2).GetInputIdleNotification(30000, seat, new ExtIdleNotificationV1.Listener.Relay
            {
                OnIdled = _ => events.Add("idled"),
                OnResumed = _ => events.Add("resumed"),
            });
            loop.Roundtrip();
            Assert.Equal((30000u, core.Seats.Single()), notifier.Request);

            // Only idled is sent, so events must hold it alone, with no resumed.
            notifier.Notification!.Idled();
            loop.Roundtrip();
            Assert.Equal(new[] { "idled" }, events);
        }

        // ---- ext-transient-seat-v1 ----

        sealed class TransientSeatManager : ExtTransientSeatManagerV1.ServerListener
        {
            public ExtTransientSeatV1.Server? Seat;
            protected override void Create(ExtTransientSeatManagerV1.Server resource, NewId<ExtTransientSeatV1.Server, ExtTransientSeatV1.ServerListener> seat) => Seat = seat.Take(null);
            protected override void Destroy(ExtTransientSeatManagerV1.Server resource) { }
        }

        [Fact]
        public void TransientSeatIsCreatedAndReady()
        {
            var manager = new TransientSeatManager();
            // No compositor or seat is needed, so the Loopback is built directly instead of
            // through Start.
            using var loop = new Loopback(server => server.AddGlobal<ExtTransientSeatManagerV1.Server>(1, _ => manager));
            uint? ready = null;
            loop.Bind<ExtTransientSeatManagerV1>(1).Create(new ExtTransientSeatV1.Listener.Relay { OnReady = (_, name) => ready = name });
            loop.Roundtrip();
            // The client relay stores the uint that Ready carries, and the assert compares it with
            // the value sent here.
            manager.Seat!.Ready(0xC0FFEE);
            loop.Roundtrip();
            // The u suffix makes the expected value a uint, matching the nullable uint ready.
            Assert.Equal(0xC0FFEEu, ready);
        }

        // ---- keyboard-filter-experimental-v1 ----

        sealed class InputMethodManager : XxInputMethodManagerV2.ServerListener
        {
            /// <summary>
            /// The input method resource, taken without a listener. It is kept so the test can
            /// compare it with the one bind_to_input_method receives.
            /// </summary>
            public XxInputMethodV1.Server? InputMethod;
            protected override void GetInputMethod(XxInputMethodManagerV2.Server resource, WlSeat.Server seat, NewId<XxInputMethodV1.Server, XxInputMethodV1.ServerListener> inputMethod) => InputMethod = inputMethod.Take(null);
            protected override void GetPositioner(XxInputMethodManagerV2.Server resource, NewId<XxInputPopupPositionerV1.Server, XxInputPopupPositionerV1.ServerListener> id) { }
            protected override void Destroy(XxInputMethodManagerV2.Server resource) { }
        }

        sealed class KeyboardFilterManager : XxKeyboardFilterManagerV1.ServerListener
        {
            /// <summary>
            /// The keyboard, input method and surface arguments of bind_to_input_method, in that
            /// order.
            /// </summary>
            public readonly List<object?> Bound = new();
            public readonly KeyboardFilter Filter = new();
            protected override void BindToInputMethod(XxKeyboardFilterManagerV1.Server resource, WlKeyboard.Server keyboard, XxInputMethodV1.Server inputMethod, WlSurface.Server surface, NewId<XxKeyboardFilterV1.Server, XxKeyboardFilterV1.ServerListener> extensions)
            {
                extensions.Take(Filter);
                Bound.AddRange(new object?[] { keyboard, inputMethod, surface });
            }
            protected override void Destroy(XxKeyboardFilterManagerV1.Server resource) { }
        }

        sealed class KeyboardFilter : XxKeyboardFilterV1.ServerListener
        {
            /// <summary>
            /// Serial and action of the last filter request.
            /// </summary>
            public (uint, XxKeyboardFilterV1.FilterActionEnum)? Filtered;
            protected override void Unbind(XxKeyboardFilterV1.Server resource) { }
            protected override void Filter(XxKeyboardFilterV1.Server resource, uint serial, XxKeyboardFilterV1.FilterActionEnum action) => Filtered = (serial, action);
            protected override void Destroy(XxKeyboardFilterV1.Server resource) { }
        }

        [Fact]
        public void KeyboardFilterIsBoundToAnInputMethodAndFilters()
        {
            var core = new Core();
            var inputMethods = new InputMethodManager();
            var filters = new KeyboardFilterManager();
            using var loop = Start(core, server =>
            {
                // Advertised at the client proxy's own version and bound at the same value below,
                // so the two always agree.
                server.AddGlobal<XxInputMethodManagerV2.Server>(XxInputMethodManagerV2.ProxyType.Version, _ => inputMethods);
                server.AddGlobal<XxKeyboardFilterManagerV1.Server>(1, _ => filters);
            }, out var compositor, out var seat);
            var inputMethod = loop.Bind<XxInputMethodManagerV2>(XxInputMethodManagerV2.ProxyType.Version).GetInputMethod(seat);
            // The keyboard, input method and surface are all created in this same batch. Requests
            // are handled in order, so each exists on the server before bind_to_input_method
            // refers to it.
            var filter = loop.Bind<XxKeyboardFilterManagerV1>(1).BindToInputMethod(seat.GetKeyboard(), inputMethod, compositor.CreateSurface());
            // Sent on the new filter object before any roundtrip; the one roundtrip delivers every
            // request of this test.
            filter.Filter(31, XxKeyboardFilterV1.FilterActionEnum.Passthrough);
            loop.Roundtrip();
            Assert.Equal(new object?[] { core.Keyboard, inputMethods.InputMethod, core.Compositor.Surfaces.Single() }, filters.Bound);
            Assert.Equal((31u, XxKeyboardFilterV1.FilterActionEnum.Passthrough), filters.Filter.Filtered);
        }
    }
}
