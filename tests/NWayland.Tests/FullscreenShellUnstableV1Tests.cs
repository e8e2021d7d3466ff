/*
 * Tests the fullscreen shell protocol. A Shell listener records the arguments of present_surface
 * and present_surface_for_mode, including null surface and output values. The client then gets a
 * capability event and a mode_failed event on the feedback object. The factory registers the shell
 * through Bound, so the test holds both the resource and its listener.
 */
using System.Collections.Generic;
using NWayland.Interop;
using NWayland.Protocols.FullscreenShellUnstableV1;
using NWayland.Protocols.Wayland;
using Xunit;

namespace NWayland.Tests
{
    public class FullscreenShellUnstableV1Tests
    {
        [Fact]
        public void PresentRequestsReachServerAndFeedbackReachesClient()
        {
            var shell = new Shell();
            using var loop = new Loopback(server =>
            {
                new ShellKit().Register(server);
                server.AddGlobal<WlOutput.Server>(4, _ => new Output());
                // Bound stores the server resource and returns the same Shell, so that one object
                // acts as the global's listener and as the test's record.
                server.AddGlobal<ZwpFullscreenShellV1.Server>(1, resource => shell.Bound(resource));
            });
            var surface = loop.Bind<WlCompositor>(6).CreateSurface();
            var output = loop.Bind<WlOutput>(4);
            var capabilities = new List<ZwpFullscreenShellV1.CapabilityEnum>();
            var proxy = loop.Bind<ZwpFullscreenShellV1>(1, new ZwpFullscreenShellV1.Listener.Relay { OnCapability = (_, c) => capabilities.Add(c) });
            var outcome = "";
            proxy.PresentSurface(null, ZwpFullscreenShellV1.PresentMethodEnum.ZoomCrop, null);
            // The framerate and the feedback object go with the request. The feedback relay
            // appends to outcome so the test can tell which of the two events arrived.
            var feedback = proxy.PresentSurfaceForMode(surface, output, 59940, new ZwpFullscreenShellModeFeedbackV1.Listener.Relay
            {
                OnModeSuccessful = _ => outcome += "successful",
                OnModeFailed = _ => outcome += "failed",
            });
            loop.Roundtrip();

            Assert.True(shell.Presented);
            Assert.Null(shell.PresentedSurface);
            Assert.Equal(ZwpFullscreenShellV1.PresentMethodEnum.ZoomCrop, shell.Method);
            Assert.Null(shell.PresentedOutput);
            // Server and client objects are different types, so identity is checked through
            // matching Ids.
            Assert.Equal(surface.Id, shell.ModeSurface!.Id);
            Assert.Equal(output.Id, shell.ModeOutput!.Id);
            Assert.Equal(59940, shell.Framerate);
            Assert.Equal(feedback.Id, shell.Feedback!.Id);

            shell.Resource!.Capability(ZwpFullscreenShellV1.CapabilityEnum.CursorPlane);
            shell.Feedback.ModeFailed();
            loop.Roundtrip();
            Assert.Equal(new[] { ZwpFullscreenShellV1.CapabilityEnum.CursorPlane }, capabilities);
            Assert.Equal("failed", outcome);
            // After mode_failed the client feedback proxy is expected to report itself disposed.
            Assert.True(feedback.IsDisposed);
        }

        sealed class Output : WlOutput.ServerListener
        {
            protected override void Release(WlOutput.Server resource) { }
        }

        sealed class Feedback : ZwpFullscreenShellModeFeedbackV1.ServerListener
        {
        }

        sealed class Shell : ZwpFullscreenShellV1.ServerListener
        {
            public ZwpFullscreenShellV1.Server? Resource;
            public bool Presented;
            public WlSurface.Server? PresentedSurface, ModeSurface;
            public WlOutput.Server? PresentedOutput, ModeOutput;
            public ZwpFullscreenShellV1.PresentMethodEnum Method;
            public int Framerate;
            public ZwpFullscreenShellModeFeedbackV1.Server? Feedback;

            public Shell Bound(ZwpFullscreenShellV1.Server resource)
            {
                Resource = resource;
                return this;
            }

            protected override void Release(ZwpFullscreenShellV1.Server resource) { }

            protected override void PresentSurface(ZwpFullscreenShellV1.Server resource, WlSurface.Server? surface, ZwpFullscreenShellV1.PresentMethodEnum method, WlOutput.Server? output) =>
                (Presented, PresentedSurface, Method, PresentedOutput) = (true, surface, method, output);

            protected override void PresentSurfaceForMode(ZwpFullscreenShellV1.Server resource, WlSurface.Server surface, WlOutput.Server output, int framerate, NewId<ZwpFullscreenShellModeFeedbackV1.Server, ZwpFullscreenShellModeFeedbackV1.ServerListener> feedback)
            {
                (ModeSurface, ModeOutput, Framerate) = (surface, output, framerate);
                // Takes the feedback id with an empty listener and keeps the resource, so the test
                // can send mode_failed from the server.
                Feedback = feedback.Take(new Feedback());
            }
        }
    }
}
