/*
 * Checks an xdg_activation_v1 exchange both ways over the loopback: the client asks for a token,
 * sets its app id and surface and commits, the server answers with Done, and the client activates
 * its surface with the issued string. Activation records the server-side values, and Token writes
 * into it through a back-reference, so the test reads everything from one object.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgActivationV1;
using Xunit;

namespace NWayland.Tests
{
    public class XdgActivationV1Tests
    {
        [Fact]
        public void TokenIsRequestedIssuedAndUsed()
        {
            var activation = new Activation();
            using var loop = new Loopback(server =>
            {
                // ShellKit registers wl_compositor at version 6, which the surface below is bound
                // from.
                new ShellKit().Register(server);
                server.AddGlobal<XdgActivationV1.Server>(1, _ => activation);
            });
            var surface = loop.Bind<WlCompositor>(6).CreateSurface();
            var proxy = loop.Bind<XdgActivationV1>(1);
            string? issued = null;
            var token = proxy.GetActivationToken(new XdgActivationTokenV1.Listener.Relay { OnDone = (_, t) => issued = t });
            token.SetAppId("org.example.App");
            token.SetSurface(surface);
            token.Commit();
            loop.Roundtrip();

            // Ids match across the connection, showing that the server token is the resource for
            // the client's token.
            Assert.Equal(token.Id, activation.Token!.Id);
            Assert.Equal("org.example.App", activation.AppId);
            Assert.Equal(surface.Id, activation.TokenSurface!.Id);
            Assert.True(activation.Committed);

            // The token string reaches the client only after this second roundtrip.
            activation.Token.Done("token-xyz");
            loop.Roundtrip();
            Assert.Equal("token-xyz", issued);

            proxy.Activate(issued!, surface);
            loop.Roundtrip();
            Assert.Equal("token-xyz", activation.Activated);
            Assert.Equal(surface.Id, activation.ActivatedSurface!.Id);
        }

        sealed class Activation : XdgActivationV1.ServerListener
        {
            public XdgActivationTokenV1.Server? Token;
            public string? AppId, Activated;
            public WlSurface.Server? TokenSurface, ActivatedSurface;
            public bool Committed;

            protected override void Destroy(XdgActivationV1.Server resource) { }
            protected override void GetActivationToken(XdgActivationV1.Server resource, NewId<XdgActivationTokenV1.Server, XdgActivationTokenV1.ServerListener> id) => Token = id.Take(new Token(this));
            protected override void Activate(XdgActivationV1.Server resource, string token, WlSurface.Server surface) => (Activated, ActivatedSurface) = (token, surface);
        }

        /// <summary>
        /// Per-token listener that forwards app id, surface and commit into the shared Activation;
        /// the serial request is ignored.
        /// </summary>
        sealed class Token(Activation activation) : XdgActivationTokenV1.ServerListener
        {
            protected override void SetSerial(XdgActivationTokenV1.Server resource, uint serial, WlSeat.Server seat) { }
            protected override void SetAppId(XdgActivationTokenV1.Server resource, string appId) => activation.AppId = appId;
            protected override void SetSurface(XdgActivationTokenV1.Server resource, WlSurface.Server surface) => activation.TokenSurface = surface;
            protected override void Commit(XdgActivationTokenV1.Server resource) => activation.Committed = true;
            protected override void Destroy(XdgActivationTokenV1.Server resource) { }
        }
    }
}
