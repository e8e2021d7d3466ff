/*
 * Checks xdg_session_manager_v1 in both directions over the loopback. The client asks for a
 * session with a reason and an id, adds a toplevel to it under a name and renames that entry, all
 * before one roundtrip; the server then sends created and restored events back. Manager is the
 * single sink for every value: the Session and ToplevelSession listeners receive it by constructor
 * and write into its fields, so the assertions read only one object.
 */
using NWayland.Interop;
using NWayland.Protocols.XdgSessionManagementV1;
using NWayland.Protocols.XdgShell;
using Xunit;

namespace NWayland.Tests
{
    public class XdgSessionManagementV1Tests
    {
        [Fact]
        public void SessionAndToplevelSessionCrossBothWays()
        {
            var kit = new ShellKit();
            var manager = new Manager();
            using var loop = new Loopback(server =>
            {
                kit.Register(server);
                server.AddGlobal<XdgSessionManagerV1.Server>(1, _ => manager);
            });
            var toplevel = ShellKit.CreateToplevel(loop, out _);
            string? created = null;
            var restored = false;
            // Asks for the session with reason SessionRestore and id "session-42"; the created
            // listener records the id the server sends back.
            var session = loop.Bind<XdgSessionManagerV1>(1).GetSession(XdgSessionManagerV1.ReasonEnum.SessionRestore, "session-42",
                new XdgSessionV1.Listener.Relay { OnCreated = (_, id) => created = id });
            var toplevelSession = session.AddToplevel(toplevel, "main",
                new XdgToplevelSessionV1.Listener.Relay { OnRestored = _ => restored = true });
            // Rename reaches the server's toplevel session listener, so Renamed becomes "editor"
            // while Name keeps "main".
            toplevelSession.Rename("editor");
            loop.Roundtrip();

            Assert.Equal(session.Id, manager.Session!.Id);
            Assert.Equal(XdgSessionManagerV1.ReasonEnum.SessionRestore, manager.Reason);
            Assert.Equal("session-42", manager.SessionId);
            Assert.Equal(toplevelSession.Id, manager.ToplevelSession!.Id);
            Assert.Equal(toplevel.Id, manager.Toplevel!.Id);
            Assert.Equal("main", manager.Name);
            Assert.Equal("editor", manager.Renamed);

            // The server replies with a different id, "session-43", so the assertion shows the
            // value came from this event and not from the request.
            manager.Session.Created("session-43");
            manager.ToplevelSession.Restored();
            loop.Roundtrip();
            Assert.Equal("session-43", created);
            Assert.True(restored);
        }

        sealed class Manager : XdgSessionManagerV1.ServerListener
        {
            public XdgSessionV1.Server? Session;
            public XdgSessionManagerV1.ReasonEnum Reason;
            public string? SessionId, Name, Renamed;
            public XdgToplevelSessionV1.Server? ToplevelSession;
            public XdgToplevel.Server? Toplevel;

            protected override void Destroy(XdgSessionManagerV1.Server resource) { }

            protected override void GetSession(XdgSessionManagerV1.Server resource, NewId<XdgSessionV1.Server, XdgSessionV1.ServerListener> id, XdgSessionManagerV1.ReasonEnum reason, string sessionId)
            {
                (Reason, SessionId) = (reason, sessionId);
                Session = id.Take(new Session(this));
            }
        }

        sealed class Session(Manager manager) : XdgSessionV1.ServerListener
        {
            protected override void Destroy(XdgSessionV1.Server resource) { }
            protected override void Remove(XdgSessionV1.Server resource) { }
            protected override void RemoveToplevel(XdgSessionV1.Server resource, string name) { }

            /// <summary>
            /// Stores the toplevel, which may be null, and the name, then takes the new toplevel
            /// session with a listener sharing the same Manager.
            /// </summary>
            protected override void AddToplevel(XdgSessionV1.Server resource, NewId<XdgToplevelSessionV1.Server, XdgToplevelSessionV1.ServerListener> id, XdgToplevel.Server? toplevel, string name)
            {
                (manager.Toplevel, manager.Name) = (toplevel, name);
                manager.ToplevelSession = id.Take(new ToplevelSession(manager));
            }

            /// <summary>
            /// Restore requests are accepted and ignored.
            /// </summary>
            protected override void RestoreToplevel(XdgSessionV1.Server resource, NewId<XdgToplevelSessionV1.Server, XdgToplevelSessionV1.ServerListener> id, XdgToplevel.Server? toplevel, string name) { }
        }

        sealed class ToplevelSession(Manager manager) : XdgToplevelSessionV1.ServerListener
        {
            protected override void Destroy(XdgToplevelSessionV1.Server resource) { }
            protected override void Rename(XdgToplevelSessionV1.Server resource, string name) => manager.Renamed = name;
        }
    }
}
