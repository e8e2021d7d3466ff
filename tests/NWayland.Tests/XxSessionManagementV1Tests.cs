/*
 * Checks the session management protocol. The client asks for a session with reason Recover and a
 * null name, then restores a toplevel under the name "main". Manager and Session record these
 * requests. The test then answers through the stored server resources with Created and Restored,
 * and checks that the client relays receive the generated id and the same toplevel proxy.
 */
using NWayland.Interop;
using NWayland.Protocols.XdgShell;
using NWayland.Protocols.XxSessionManagementV1;
using Xunit;

namespace NWayland.Tests
{
    public class XxSessionManagementV1Tests
    {
        [Fact]
        public void SessionWithNullNameAndRestoredToplevelCrossBothWays()
        {
            var kit = new ShellKit();
            var manager = new Manager();
            using var loop = new Loopback(server =>
            {
                kit.Register(server);
                server.AddGlobal<XxSessionManagerV1.Server>(1, _ => manager);
            });
            var toplevel = ShellKit.CreateToplevel(loop, out _);
            string? created = null;
            XdgToplevel? restored = null;
            // A null name checks the nullable string argument of GetSession; the server must
            // receive null.
            var session = loop.Bind<XxSessionManagerV1>(1).GetSession(XxSessionManagerV1.ReasonEnum.Recover, null,
                new XxSessionV1.Listener.Relay { OnCreated = (_, id) => created = id });
            var toplevelSession = session.RestoreToplevel(toplevel, "main",
                new XxToplevelSessionV1.Listener.Relay { OnRestored = (_, surface) => restored = surface });
            loop.Roundtrip();

            Assert.Equal(session.Id, manager.Session!.Id);
            Assert.Equal(XxSessionManagerV1.ReasonEnum.Recover, manager.Reason);
            // GotSession shows the handler ran, and Name starts as "unset". Together they prove
            // that the null below was actually received, not left at a default.
            Assert.True(manager.GotSession);
            Assert.Null(manager.Name);
            Assert.Equal(toplevelSession.Id, manager.ToplevelSession!.Id);
            Assert.Equal(toplevel.Id, manager.Toplevel!.Id);
            Assert.Equal("main", manager.ToplevelName);

            // Both events are sent on server resources that the listeners stored while handling
            // the client's requests.
            manager.Session.Created("generated-1");
            manager.ToplevelSession.Restored(manager.Toplevel);
            loop.Roundtrip();
            Assert.Equal("generated-1", created);
            // Assert.Same requires Restored to resolve to the very proxy instance the client
            // already holds for the toplevel, not a new object with an equal Id.
            Assert.Same(toplevel, restored);
        }

        sealed class Manager : XxSessionManagerV1.ServerListener
        {
            public XxSessionV1.Server? Session;
            public XxSessionManagerV1.ReasonEnum Reason;
            public bool GotSession;
            /// <summary>
            /// Name starts at a non-null value so that a null session name can be told apart from
            /// no call at all.
            /// </summary>
            public string? Name = "unset", ToplevelName;
            public XxToplevelSessionV1.Server? ToplevelSession;
            public XdgToplevel.Server? Toplevel;

            protected override void Destroy(XxSessionManagerV1.Server resource) { }

            protected override void GetSession(XxSessionManagerV1.Server resource, NewId<XxSessionV1.Server, XxSessionV1.ServerListener> id, XxSessionManagerV1.ReasonEnum reason, string? session)
            {
                (GotSession, Reason, Name) = (true, reason, session);
                Session = id.Take(new Session(this));
            }
        }

        sealed class Session(Manager manager) : XxSessionV1.ServerListener
        {
            protected override void Destroy(XxSessionV1.Server resource) { }
            protected override void Remove(XxSessionV1.Server resource) { }
            protected override void AddToplevel(XxSessionV1.Server resource, NewId<XxToplevelSessionV1.Server, XxToplevelSessionV1.ServerListener> id, XdgToplevel.Server toplevel, string name) { }

            protected override void RestoreToplevel(XxSessionV1.Server resource, NewId<XxToplevelSessionV1.Server, XxToplevelSessionV1.ServerListener> id, XdgToplevel.Server toplevel, string name)
            {
                (manager.Toplevel, manager.ToplevelName) = (toplevel, name);
                // ToplevelSession takes no Manager because it records nothing. The stored resource
                // is what the test uses to send Restored.
                manager.ToplevelSession = id.Take(new ToplevelSession());
            }
        }

        sealed class ToplevelSession : XxToplevelSessionV1.ServerListener
        {
            protected override void Destroy(XxToplevelSessionV1.Server resource) { }
            protected override void Remove(XxToplevelSessionV1.Server resource) { }
        }
    }
}
