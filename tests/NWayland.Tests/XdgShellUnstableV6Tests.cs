/*
 * Checks the unstable v6 xdg-shell binding in both directions over a Loopback connection. The
 * client creates a surface, an xdg surface, a toplevel and a positioner, and sends title, parent
 * and anchor requests. The server-side listener classes write what they receive into one shared
 * Shell instance. The test then uses the server resources stored there to send configure events
 * back, and checks what the client relays captured. Requests are checked only after the first
 * Roundtrip, and events only after the second, so each assertion follows the roundtrip that
 * carries its messages.
 */
using System.Runtime.InteropServices;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgShellUnstableV6;
using Xunit;

namespace NWayland.Tests
{
    public class XdgShellUnstableV6Tests
    {
        [Fact]
        public void ToplevelRequestsReachServerAndConfigureReachesClient()
        {
            // Created outside the server setup so the test body can read the fields that the
            // server-side listeners fill in.
            var shell = new Shell();
            // The setup registers the ShellKit globals and then a version 1 shell global whose
            // factory returns the same Shell for every bind.
            using var loop = new Loopback(server =>
            {
                new ShellKit().Register(server);
                server.AddGlobal<ZxdgShellV6.Server>(1, _ => shell);
            });
            var surface = loop.Bind<WlCompositor>(6).CreateSurface();
            var proxy = loop.Bind<ZxdgShellV6>(1);
            uint? serial = null;
            (int W, int H, uint[] States)? configure = null;
            // The xdg surface relay keeps only the serial of its configure event, so the test can
            // compare it with the 9 sent later.
            var xdgSurface = proxy.GetXdgSurface(surface, new ZxdgSurfaceV6.Listener.Relay { OnConfigure = (_, s) => serial = s });
            // The states array arrives as raw bytes; MemoryMarshal.Cast reinterprets them as uint
            // values and ToArray copies them, because the span may not outlive the callback.
            var toplevel = xdgSurface.GetToplevel(new ZxdgToplevelV6.Listener.Relay
            {
                OnConfigure = (_, w, h, states) => configure = (w, h, MemoryMarshal.Cast<byte, uint>(states).ToArray())
            });
            toplevel.SetTitle("v6 window");
            // Passing null tests the nullable object argument. The server records ParentSet
            // alongside Parent, so a null that arrived can be told apart from a request that never
            // came.
            toplevel.SetParent(null);
            // The positioner proxy is not kept. The anchor is two flags joined with OR, and the
            // server must receive the combined value unchanged.
            proxy.CreatePositioner().SetAnchor(ZxdgPositionerV6.AnchorEnum.Top | ZxdgPositionerV6.AnchorEnum.Left);
            loop.Roundtrip();

            // Ids are compared because the client proxies and the server resources are different
            // objects with different types.
            Assert.Equal(surface.Id, shell.Surface!.Id);
            Assert.Equal(xdgSurface.Id, shell.XdgSurface!.Id);
            Assert.Equal(toplevel.Id, shell.Toplevel!.Id);
            Assert.Equal("v6 window", shell.Title);
            Assert.True(shell.ParentSet);
            Assert.Null(shell.Parent);
            Assert.Equal(ZxdgPositionerV6.AnchorEnum.Top | ZxdgPositionerV6.AnchorEnum.Left, shell.Anchor);

            // The enum values are written as uint so the array can be sent as bytes. Two states
            // become an 8-byte array that the client casts back to two uints.
            var states = new[] { (uint)ZxdgToplevelV6.StateEnum.Resizing, (uint)ZxdgToplevelV6.StateEnum.Fullscreen };
            // The toplevel configure is sent before the xdg surface configure with serial 9. The
            // test expects both to have arrived by the next Roundtrip.
            shell.Toplevel.Configure(1024, 768, MemoryMarshal.AsBytes<uint>(states));
            shell.XdgSurface.Configure(9);
            loop.Roundtrip();

            Assert.Equal((1024, 768), (configure!.Value.W, configure.Value.H));
            Assert.Equal(states, configure.Value.States);
            Assert.Equal(9u, serial);
        }

        /// <summary>
        /// Shell is the listener for the shell global and also the shared record of the test. The
        /// Surface, Toplevel and Positioner listeners hold a reference to it and write into its
        /// fields.
        /// </summary>
        sealed class Shell : ZxdgShellV6.ServerListener
        {
            public WlSurface.Server? Surface;
            public ZxdgSurfaceV6.Server? XdgSurface;
            public ZxdgToplevelV6.Server? Toplevel, Parent;
            public string? Title;
            /// <summary>
            /// Set to true by SetParent even when the parent is null, which Parent alone cannot
            /// show.
            /// </summary>
            public bool ParentSet;
            public ZxdgPositionerV6.AnchorEnum Anchor;

            protected override void Destroy(ZxdgShellV6.Server resource) { }
            /// <summary>
            /// Take attaches a Positioner listener to the new resource. That resource is not
            /// stored, because only the anchor it receives is recorded.
            /// </summary>
            protected override void CreatePositioner(ZxdgShellV6.Server resource, NewId<ZxdgPositionerV6.Server, ZxdgPositionerV6.ServerListener> id) => id.Take(new Positioner(this));
            protected override void Pong(ZxdgShellV6.Server resource, uint serial) { }

            protected override void GetXdgSurface(ZxdgShellV6.Server resource, NewId<ZxdgSurfaceV6.Server, ZxdgSurfaceV6.ServerListener> id, WlSurface.Server surface)
            {
                Surface = surface;
                // Take returns the server resource for the new xdg surface. It is stored so the
                // test can send Configure on it later.
                XdgSurface = id.Take(new Surface(this));
            }
        }

        sealed class Surface(Shell shell) : ZxdgSurfaceV6.ServerListener
        {
            protected override void Destroy(ZxdgSurfaceV6.Server resource) { }
            /// <summary>
            /// Stores the toplevel resource on the shared Shell so the test can send the toplevel
            /// Configure event through it.
            /// </summary>
            protected override void GetToplevel(ZxdgSurfaceV6.Server resource, NewId<ZxdgToplevelV6.Server, ZxdgToplevelV6.ServerListener> id) => shell.Toplevel = id.Take(new Toplevel(shell));
            protected override void GetPopup(ZxdgSurfaceV6.Server resource, NewId<ZxdgPopupV6.Server, ZxdgPopupV6.ServerListener> id, ZxdgSurfaceV6.Server parent, ZxdgPositionerV6.Server positioner) { }
            protected override void SetWindowGeometry(ZxdgSurfaceV6.Server resource, int x, int y, int width, int height) { }
            protected override void AckConfigure(ZxdgSurfaceV6.Server resource, uint serial) { }
        }

        sealed class Toplevel(Shell shell) : ZxdgToplevelV6.ServerListener
        {
            protected override void Destroy(ZxdgToplevelV6.Server resource) { }
            /// <summary>
            /// Both fields are assigned in one tuple, so ParentSet becomes true exactly when Parent
            /// is written.
            /// </summary>
            protected override void SetParent(ZxdgToplevelV6.Server resource, ZxdgToplevelV6.Server? parent) => (shell.ParentSet, shell.Parent) = (true, parent);
            protected override void SetTitle(ZxdgToplevelV6.Server resource, string title) => shell.Title = title;
            protected override void SetAppId(ZxdgToplevelV6.Server resource, string appId) { }
            protected override void ShowWindowMenu(ZxdgToplevelV6.Server resource, WlSeat.Server seat, uint serial, int x, int y) { }
            protected override void Move(ZxdgToplevelV6.Server resource, WlSeat.Server seat, uint serial) { }
            protected override void Resize(ZxdgToplevelV6.Server resource, WlSeat.Server seat, uint serial, uint edges) { }
            protected override void SetMaxSize(ZxdgToplevelV6.Server resource, int width, int height) { }
            protected override void SetMinSize(ZxdgToplevelV6.Server resource, int width, int height) { }
            protected override void SetMaximized(ZxdgToplevelV6.Server resource) { }
            protected override void UnsetMaximized(ZxdgToplevelV6.Server resource) { }
            protected override void SetFullscreen(ZxdgToplevelV6.Server resource, WlOutput.Server output) { }
            protected override void UnsetFullscreen(ZxdgToplevelV6.Server resource) { }
            protected override void SetMinimized(ZxdgToplevelV6.Server resource) { }
        }

        sealed class Positioner(Shell shell) : ZxdgPositionerV6.ServerListener
        {
            protected override void Destroy(ZxdgPositionerV6.Server resource) { }
            protected override void SetSize(ZxdgPositionerV6.Server resource, int width, int height) { }
            protected override void SetAnchorRect(ZxdgPositionerV6.Server resource, int x, int y, int width, int height) { }
            /// <summary>
            /// The anchor flags are recorded as received; all other positioner requests are
            /// ignored.
            /// </summary>
            protected override void SetAnchor(ZxdgPositionerV6.Server resource, ZxdgPositionerV6.AnchorEnum anchor) => shell.Anchor = anchor;
            protected override void SetGravity(ZxdgPositionerV6.Server resource, ZxdgPositionerV6.GravityEnum gravity) { }
            protected override void SetConstraintAdjustment(ZxdgPositionerV6.Server resource, uint constraintAdjustment) { }
            protected override void SetOffset(ZxdgPositionerV6.Server resource, int x, int y) { }
        }
    }
}
