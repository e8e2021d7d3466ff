/*
 * Checks that the toplevel tag and description requests carry their toplevel and string arguments
 * to the server. The Manager stores the last values it receives, and these are compared after one
 * Roundtrip.
 */
using NWayland.Protocols.XdgShell;
using NWayland.Protocols.XdgToplevelTagV1;
using Xunit;

namespace NWayland.Tests
{
    public class XdgToplevelTagV1Tests
    {
        [Fact]
        public void TagAndDescriptionReachServer()
        {
            var kit = new ShellKit();
            var manager = new Manager();
            using var loop = new Loopback(server =>
            {
                kit.Register(server);
                server.AddGlobal<XdgToplevelTagManagerV1.Server>(1, _ => manager);
            });
            var toplevel = ShellKit.CreateToplevel(loop, out _);
            var proxy = loop.Bind<XdgToplevelTagManagerV1>(1);
            proxy.SetToplevelTag(toplevel, "main-window");
            // The en dash and accented letters make sure non-ASCII text survives the trip
            // unchanged, not only plain ASCII.
            proxy.SetToplevelDescription(toplevel, "Main window – ünïcode");
            loop.Roundtrip();

            // The Toplevel field is written only by SetToplevelTag, so this checks the tag
            // request's object argument.
            Assert.Equal(toplevel.Id, manager.Toplevel!.Id);
            Assert.Equal("main-window", manager.Tag);
            Assert.Equal("Main window – ünïcode", manager.Description);
        }

        sealed class Manager : XdgToplevelTagManagerV1.ServerListener
        {
            public XdgToplevel.Server? Toplevel;
            public string? Tag, Description;
            protected override void Destroy(XdgToplevelTagManagerV1.Server resource) { }
            /// <summary>
            /// Keeps the toplevel and the tag together. SetToplevelDescription below stores only
            /// the text.
            /// </summary>
            protected override void SetToplevelTag(XdgToplevelTagManagerV1.Server resource, XdgToplevel.Server toplevel, string tag) => (Toplevel, Tag) = (toplevel, tag);
            protected override void SetToplevelDescription(XdgToplevelTagManagerV1.Server resource, XdgToplevel.Server toplevel, string description) => Description = description;
        }
    }
}
