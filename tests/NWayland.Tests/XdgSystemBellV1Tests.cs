/*
 * Checks that the system bell Ring request carries its optional surface argument. The client rings
 * once with a surface and once with null, and the Bell listener appends each argument in arrival
 * order.
 */
using System.Collections.Generic;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgSystemBellV1;
using Xunit;

namespace NWayland.Tests
{
    public class XdgSystemBellV1Tests
    {
        [Fact]
        public void RingCarriesSurfaceOrNull()
        {
            var bell = new Bell();
            using var loop = new Loopback(server =>
            {
                new ShellKit().Register(server);
                server.AddGlobal<XdgSystemBellV1.Server>(1, _ => bell);
            });
            var surface = loop.Bind<WlCompositor>(6).CreateSurface();
            var proxy = loop.Bind<XdgSystemBellV1>(1);
            proxy.Ring(surface);
            proxy.Ring(null);
            loop.Roundtrip();

            // Two entries show that the null ring was recorded and not dropped, so index 1 belongs
            // to the second ring.
            Assert.Equal(2, bell.Rings.Count);
            Assert.Equal(surface.Id, bell.Rings[0]!.Id);
            Assert.Null(bell.Rings[1]);
        }

        sealed class Bell : XdgSystemBellV1.ServerListener
        {
            /// <summary>
            /// Null entries are kept so that each list index matches one Ring call.
            /// </summary>
            public readonly List<WlSurface.Server?> Rings = new();
            protected override void Destroy(XdgSystemBellV1.Server resource) { }
            protected override void Ring(XdgSystemBellV1.Server resource, WlSurface.Server? surface) => Rings.Add(surface);
        }
    }
}
