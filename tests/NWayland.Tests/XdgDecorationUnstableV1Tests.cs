/*
 * Checks zxdg_decoration_manager_v1 in both directions: the client gets a decoration object for a
 * toplevel made through ShellKit and asks for server-side mode, and the server answers with a
 * client-side configure. Manager keeps the toplevel and decoration resources, and the Decoration
 * listener writes the requested mode back into it.
 */
using NWayland.Interop;
using NWayland.Protocols.XdgDecorationUnstableV1;
using NWayland.Protocols.XdgShell;
using Xunit;

namespace NWayland.Tests
{
    public class XdgDecorationUnstableV1Tests
    {
        [Fact]
        public void DecorationModeCrossesBothWays()
        {
            var kit = new ShellKit();
            var manager = new Manager();
            using var loop = new Loopback(server =>
            {
                kit.Register(server);
                server.AddGlobal<ZxdgDecorationManagerV1.Server>(2, _ => manager);
            });
            // Only the toplevel is needed; the wl_surface out value is discarded.
            var toplevel = ShellKit.CreateToplevel(loop, out _);
            ZxdgToplevelDecorationV1.ModeEnum? configured = null;
            var decoration = loop.Bind<ZxdgDecorationManagerV1>(2).GetToplevelDecoration(toplevel,
                new ZxdgToplevelDecorationV1.Listener.Relay { OnConfigure = (_, mode) => configured = mode });
            decoration.SetMode(ZxdgToplevelDecorationV1.ModeEnum.ServerSide);
            loop.Roundtrip();

            Assert.Equal(toplevel.Id, manager.Toplevel!.Id);
            Assert.Equal(decoration.Id, manager.Decoration!.Id);
            Assert.Equal(ZxdgToplevelDecorationV1.ModeEnum.ServerSide, manager.Mode);

            // Client-side is the opposite of what was requested, so the client's value can only
            // have come from this configure event.
            manager.Decoration.Configure(ZxdgToplevelDecorationV1.ModeEnum.ClientSide);
            loop.Roundtrip();
            Assert.Equal(ZxdgToplevelDecorationV1.ModeEnum.ClientSide, configured);
        }

        sealed class Manager : ZxdgDecorationManagerV1.ServerListener
        {
            public XdgToplevel.Server? Toplevel;
            public ZxdgToplevelDecorationV1.Server? Decoration;
            public ZxdgToplevelDecorationV1.ModeEnum? Mode;

            protected override void Destroy(ZxdgDecorationManagerV1.Server resource) { }

            /// <summary>
            /// Records the toplevel, which may be null, and takes the new decoration with a
            /// listener that points back at this manager.
            /// </summary>
            protected override void GetToplevelDecoration(ZxdgDecorationManagerV1.Server resource, NewId<ZxdgToplevelDecorationV1.Server, ZxdgToplevelDecorationV1.ServerListener> id, XdgToplevel.Server? toplevel)
            {
                Toplevel = toplevel;
                Decoration = id.Take(new Decoration(this));
            }
        }

        sealed class Decoration(Manager manager) : ZxdgToplevelDecorationV1.ServerListener
        {
            protected override void Destroy(ZxdgToplevelDecorationV1.Server resource) { }
            protected override void SetMode(ZxdgToplevelDecorationV1.Server resource, ZxdgToplevelDecorationV1.ModeEnum mode) => manager.Mode = mode;
            protected override void UnsetMode(ZxdgToplevelDecorationV1.Server resource) { }
        }
    }
}
