/*
 * Drives xdg-shell between client and server: the client gives a surface the xdg_surface and
 * xdg_toplevel roles and sends title, parent and positioner requests, and the server answers with
 * toplevel and surface configures. ShellKit is the shared server side for the shell tests:
 * Register adds wl_compositor at 6 and xdg_wm_base at 7, and each nested handler holds the kit and
 * writes the resources and values it receives into the kit's public fields. CreateToplevel binds
 * those same versions, so it needs a server set up by Register.
 */
using System;
using System.Runtime.InteropServices;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgShell;
using NWayland.Server;
using Xunit;

namespace NWayland.Tests
{
    public class XdgShellTests
    {
        [Fact]
        public void ToplevelRequestsReachServerAndConfigureReachesClient()
        {
            var kit = new ShellKit();
            using var loop = new Loopback(kit.Register);
            var surface = loop.Bind<WlCompositor>(6).CreateSurface();
            var wmBase = loop.Bind<XdgWmBase>(7);
            uint? serial = null;
            (int W, int H, uint[] States)? configure = null;
            var xdgSurface = wmBase.GetXdgSurface(surface, new XdgSurface.Listener.Relay { OnConfigure = (_, s) => serial = s });
            var toplevel = xdgSurface.GetToplevel(new XdgToplevel.Listener.Relay
            {
                OnConfigure = (_, w, h, states) => configure = (w, h, MemoryMarshal.Cast<byte, uint>(states).ToArray())
            });
            // A non-ASCII character checks that the title string crosses intact.
            toplevel.SetTitle("Hello, wörld");
            // A null parent still calls SetParent, so ParentSet true with Parent null tells this
            // case apart from no call at all.
            toplevel.SetParent(null);
            // The positioner proxy is not kept; the combined flags FlipX | SlideY must arrive as
            // one value.
            wmBase.CreatePositioner().SetConstraintAdjustment(XdgPositioner.ConstraintAdjustmentEnum.FlipX | XdgPositioner.ConstraintAdjustmentEnum.SlideY);
            loop.Roundtrip();

            Assert.Equal(surface.Id, kit.Surface!.Id);
            Assert.Equal(xdgSurface.Id, kit.XdgSurface!.Id);
            Assert.Equal(toplevel.Id, kit.Toplevel!.Id);
            Assert.Equal("Hello, wörld", kit.Title);
            Assert.True(kit.ParentSet);
            Assert.Null(kit.Parent);
            Assert.Equal(XdgPositioner.ConstraintAdjustmentEnum.FlipX | XdgPositioner.ConstraintAdjustmentEnum.SlideY, kit.Adjustment);

            var states = new[] { (uint)XdgToplevel.StateEnum.Activated, (uint)XdgToplevel.StateEnum.Maximized };
            // Activated and Maximized are packed as 32-bit values into the array's bytes and cast
            // back on the client, so the array round-trips exactly.
            kit.Toplevel.Configure(640, 480, MemoryMarshal.AsBytes<uint>(states));
            // The xdg_surface configure with serial 77 follows the toplevel one, as the xdg-shell
            // protocol pairs them.
            kit.XdgSurface.Configure(77);
            loop.Roundtrip();

            Assert.Equal(640, configure!.Value.W);
            Assert.Equal(480, configure.Value.H);
            Assert.Equal(states, configure.Value.States);
            Assert.Equal(77u, serial);
        }
    }

    /// <summary>
    /// The server side of a desktop window for the shell tests: wl_compositor and xdg_wm_base
    /// globals whose handlers record the objects and values that arrive.
    /// </summary>
    public sealed class ShellKit
    {
        /// <summary>
        /// Set by GetXdgSurface to its wl_surface argument; this field and the next two hold the
        /// last objects created, and each new one overwrites them.
        /// </summary>
        public WlSurface.Server? Surface;
        public XdgSurface.Server? XdgSurface;
        public XdgToplevel.Server? Toplevel;
        public string? Title;
        /// <summary>
        /// True once SetParent has arrived, even with a null parent.
        /// </summary>
        public bool ParentSet;
        public XdgToplevel.Server? Parent;
        public XdgPositioner.ConstraintAdjustmentEnum Adjustment;

        public void Register(WlServer server)
        {
            // Each bind gets a fresh TestCompositor, so surfaces made here are not collected in
            // one shared list.
            server.AddGlobal<WlCompositor.Server>(6, _ => new TestCompositor());
            // Each bind gets its own WmBaseHandler, and all of them write into this same kit.
            server.AddGlobal<XdgWmBase.Server>(7, _ => new WmBaseHandler(this));
        }

        /// <summary>A client wl_surface with an xdg_toplevel role; the server's objects land in the kit.</summary>
        public static XdgToplevel CreateToplevel(Loopback loop, out WlSurface surface)
        {
            // Binds new wl_compositor and xdg_wm_base proxies on every call, at the versions
            // Register advertises.
            surface = loop.Bind<WlCompositor>(6).CreateSurface();
            return loop.Bind<XdgWmBase>(7).GetXdgSurface(surface).GetToplevel();
        }

        sealed class WmBaseHandler(ShellKit kit) : XdgWmBase.ServerListener
        {
            protected override void Destroy(XdgWmBase.Server resource) { }
            /// <summary>
            /// The positioner resource is not stored; its handler still reaches the kit for
            /// SetConstraintAdjustment.
            /// </summary>
            protected override void CreatePositioner(XdgWmBase.Server resource, NewId<XdgPositioner.Server, XdgPositioner.ServerListener> id) => id.Take(new PositionerHandler(kit));
            protected override void Pong(XdgWmBase.Server resource, uint serial) { }

            protected override void GetXdgSurface(XdgWmBase.Server resource, NewId<XdgSurface.Server, XdgSurface.ServerListener> id, WlSurface.Server surface)
            {
                kit.Surface = surface;
                // The new xdg_surface gets a handler bound to the same kit, so GetToplevel on it
                // is recorded there too.
                kit.XdgSurface = id.Take(new SurfaceHandler(kit));
            }
        }

        sealed class SurfaceHandler(ShellKit kit) : XdgSurface.ServerListener
        {
            protected override void Destroy(XdgSurface.Server resource) { }
            protected override void GetToplevel(XdgSurface.Server resource, NewId<XdgToplevel.Server, XdgToplevel.ServerListener> id) => kit.Toplevel = id.Take(new ToplevelHandler(kit));
            protected override void GetPopup(XdgSurface.Server resource, NewId<XdgPopup.Server, XdgPopup.ServerListener> id, XdgSurface.Server? parent, XdgPositioner.Server positioner) { }
            protected override void SetWindowGeometry(XdgSurface.Server resource, int x, int y, int width, int height) { }
            protected override void AckConfigure(XdgSurface.Server resource, uint serial) { }
        }

        sealed class ToplevelHandler(ShellKit kit) : XdgToplevel.ServerListener
        {
            protected override void Destroy(XdgToplevel.Server resource) { }
            protected override void SetParent(XdgToplevel.Server resource, XdgToplevel.Server? parent) => (kit.ParentSet, kit.Parent) = (true, parent);
            protected override void SetTitle(XdgToplevel.Server resource, string title) => kit.Title = title;
            protected override void SetAppId(XdgToplevel.Server resource, string appId) { }
            protected override void ShowWindowMenu(XdgToplevel.Server resource, WlSeat.Server seat, uint serial, int x, int y) { }
            protected override void Move(XdgToplevel.Server resource, WlSeat.Server seat, uint serial) { }
            protected override void Resize(XdgToplevel.Server resource, WlSeat.Server seat, uint serial, XdgToplevel.ResizeEdgeEnum edges) { }
            protected override void SetMaxSize(XdgToplevel.Server resource, int width, int height) { }
            protected override void SetMinSize(XdgToplevel.Server resource, int width, int height) { }
            protected override void SetMaximized(XdgToplevel.Server resource) { }
            protected override void UnsetMaximized(XdgToplevel.Server resource) { }
            protected override void SetFullscreen(XdgToplevel.Server resource, WlOutput.Server? output) { }
            protected override void UnsetFullscreen(XdgToplevel.Server resource) { }
            protected override void SetMinimized(XdgToplevel.Server resource) { }
        }

        sealed class PositionerHandler(ShellKit kit) : XdgPositioner.ServerListener
        {
            protected override void Destroy(XdgPositioner.Server resource) { }
            protected override void SetSize(XdgPositioner.Server resource, int width, int height) { }
            protected override void SetAnchorRect(XdgPositioner.Server resource, int x, int y, int width, int height) { }
            protected override void SetAnchor(XdgPositioner.Server resource, XdgPositioner.AnchorEnum anchor) { }
            protected override void SetGravity(XdgPositioner.Server resource, XdgPositioner.GravityEnum gravity) { }
            protected override void SetConstraintAdjustment(XdgPositioner.Server resource, XdgPositioner.ConstraintAdjustmentEnum constraintAdjustment) => kit.Adjustment = constraintAdjustment;
            protected override void SetOffset(XdgPositioner.Server resource, int x, int y) { }
            protected override void SetReactive(XdgPositioner.Server resource) { }
            protected override void SetParentSize(XdgPositioner.Server resource, int parentWidth, int parentHeight) { }
            protected override void SetParentConfigure(XdgPositioner.Server resource, uint serial) { }
        }
    }
}
