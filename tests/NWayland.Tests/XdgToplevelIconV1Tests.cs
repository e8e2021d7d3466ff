/*
 * Checks the toplevel icon protocol in both directions. The client creates an icon, names it, then
 * sets it on a toplevel and clears it again. The Manager records each request in order. The global
 * factory also keeps the bound manager resource, and the test sends two icon sizes and a done
 * event through it. The client relay collects these, and they are checked after a second
 * Roundtrip.
 */
using System.Collections.Generic;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgShell;
using NWayland.Protocols.XdgToplevelIconV1;
using Xunit;

namespace NWayland.Tests
{
    public class XdgToplevelIconV1Tests
    {
        [Fact]
        public void IconIsMadeNamedAndSetWhileSizesReachClient()
        {
            var kit = new ShellKit();
            var manager = new Manager();
            using var loop = new Loopback(server =>
            {
                kit.Register(server);
                // Bound stores the server resource that was created for this bind and returns the
                // same Manager as its listener. Without it, Resource would stay null and the
                // events sent later would have no target.
                server.AddGlobal<XdgToplevelIconManagerV1.Server>(1, resource => manager.Bound(resource));
            });
            var toplevel = ShellKit.CreateToplevel(loop, out _);
            var sizes = new List<int>();
            var done = false;
            // The relay appends each icon size in arrival order and flips done when the done event
            // comes.
            var proxy = loop.Bind<XdgToplevelIconManagerV1>(1, new XdgToplevelIconManagerV1.Listener.Relay
            {
                OnIconSize = (_, size) => sizes.Add(size),
                OnDone = _ => done = true,
            });
            var icon = proxy.CreateIcon();
            icon.SetName("text-editor");
            proxy.SetIcon(toplevel, icon);
            // A null icon is sent as the second call. The Set list must keep it as an entry with a
            // null Icon, not skip it.
            proxy.SetIcon(toplevel, null);
            loop.Roundtrip();

            Assert.Equal(icon.Id, manager.Icon!.Id);
            Assert.Equal("text-editor", manager.Name);
            Assert.Equal(2, manager.Set.Count);
            Assert.Equal(toplevel.Id, manager.Set[0].Toplevel.Id);
            Assert.Equal(icon.Id, manager.Set[0].Icon!.Id);
            Assert.Null(manager.Set[1].Icon);

            // The two sizes are sent before Done, so the client should see [48, 96] and then done
            // set to true.
            manager.Resource!.IconSize(48);
            manager.Resource.IconSize(96);
            manager.Resource.Done();
            loop.Roundtrip();
            Assert.Equal(new[] { 48, 96 }, sizes);
            Assert.True(done);
        }

        sealed class Manager : XdgToplevelIconManagerV1.ServerListener
        {
            public XdgToplevelIconManagerV1.Server? Resource;
            public XdgToplevelIconV1.Server? Icon;
            public string? Name;
            /// <summary>
            /// One entry per SetIcon call, in order. Icon may be null when a request clears the
            /// icon.
            /// </summary>
            public readonly List<(XdgToplevel.Server Toplevel, XdgToplevelIconV1.Server? Icon)> Set = new();

            /// <summary>
            /// Used as the global's factory, so it both records the resource and supplies the
            /// listener for it.
            /// </summary>
            public Manager Bound(XdgToplevelIconManagerV1.Server resource)
            {
                Resource = resource;
                return this;
            }

            protected override void Destroy(XdgToplevelIconManagerV1.Server resource) { }
            protected override void CreateIcon(XdgToplevelIconManagerV1.Server resource, NewId<XdgToplevelIconV1.Server, XdgToplevelIconV1.ServerListener> id) => Icon = id.Take(new Icon(this));
            protected override void SetIcon(XdgToplevelIconManagerV1.Server resource, XdgToplevel.Server toplevel, XdgToplevelIconV1.Server? icon) => Set.Add((toplevel, icon));
        }

        sealed class Icon(Manager manager) : XdgToplevelIconV1.ServerListener
        {
            protected override void Destroy(XdgToplevelIconV1.Server resource) { }
            /// <summary>
            /// Only the name is recorded. AddBuffer is ignored because no buffer is sent in the
            /// test.
            /// </summary>
            protected override void SetName(XdgToplevelIconV1.Server resource, string iconName) => manager.Name = iconName;
            protected override void AddBuffer(XdgToplevelIconV1.Server resource, WlBuffer.Server buffer, int scale) { }
        }
    }
}
