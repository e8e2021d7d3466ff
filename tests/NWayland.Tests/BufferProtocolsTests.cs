/*
 * Runs each buffer and presentation protocol through an in-process loopback between a client and a
 * server. The server registers a global whose listener records every request it handles; the
 * client binds that global and sends requests, and after a roundtrip the test checks the recorded
 * arguments. Where a protocol has events, the test then sends them from resources the recording
 * listeners kept, and after a second roundtrip checks them through Relay delegates. Start sets up
 * the shared part: a compositor global, the global under test and one client surface, so the
 * compositor's surface list has one entry to compare with what the listeners received. File
 * descriptors travel as pipe ends: one side writes a marker string and the other reads it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NWayland.Interop;
using NWayland.Protocols.CommitTimingV1;
using NWayland.Protocols.ContentTypeV1;
using NWayland.Protocols.FifoV1;
using NWayland.Protocols.FractionalScaleV1;
using NWayland.Protocols.LinuxDmabufV1;
using NWayland.Protocols.LinuxDrmSyncobjV1;
using NWayland.Protocols.SecurityContextV1;
using NWayland.Protocols.SinglePixelBufferV1;
using NWayland.Protocols.TearingControlV1;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.ZwpLinuxExplicitSynchronizationUnstableV1;
using NWayland.Server;
using Xunit;

namespace NWayland.Tests
{
    /// <summary>
    /// One loopback test per buffer and presentation protocol folder: requests reach the server's
    /// listeners with their arguments, events reach the client's.
    /// </summary>
    public class BufferProtocolsTests
    {
        /// <summary>A loopback with a compositor and the global under test, and a client surface.</summary>
        static Loopback Start<T>(uint version, IWlEventsListener listener, out TestCompositor compositor, out WlSurface surface)
            where T : WlResource, IWlProxyTypeDescriptorProvider
        {
            // Out parameters cannot be captured by a lambda, so the compositor is copied into a
            // local that the server setup callback can close over.
            var c = compositor = new TestCompositor();
            var loop = new Loopback(server =>
            {
                // Every bind of the compositor global gets the same listener, so every surface
                // created through it lands in this one TestCompositor.
                server.AddGlobal<WlCompositor.Server>(6, _ => c);
                // Each bind of the global under test gets the caller's listener; every test here
                // binds at the same version it passes as the advertised version.
                server.AddGlobal<T>(version, _ => listener);
            });
            // Creating the surface before returning gives each test exactly one server-side
            // surface, which the later Single() assertions depend on.
            surface = loop.Bind<WlCompositor>(6).CreateSurface();
            return loop;
        }

        // linux-dmabuf-v1

        sealed class Dmabuf : ZwpLinuxDmabufV1.ServerListener
        {
            /// <summary>
            /// Created once and handed to every create_params request, so the test reads plane and
            /// create arguments from this single instance.
            /// </summary>
            public readonly BufferParams Params = new();
            /// <summary>
            /// Kept so the test can later send the created event from the server side.
            /// </summary>
            public ZwpLinuxBufferParamsV1.Server? ParamsResource;
            public ZwpLinuxDmabufFeedbackV1.Server? Feedback;
            public WlSurface.Server? FeedbackSurface;
            protected override void Destroy(ZwpLinuxDmabufV1.Server resource) { }
            protected override void CreateParams(ZwpLinuxDmabufV1.Server resource, NewId<ZwpLinuxBufferParamsV1.Server, ZwpLinuxBufferParamsV1.ServerListener> paramsId) => ParamsResource = paramsId.Take(Params);
            protected override void GetDefaultFeedback(ZwpLinuxDmabufV1.Server resource, NewId<ZwpLinuxDmabufFeedbackV1.Server, ZwpLinuxDmabufFeedbackV1.ServerListener> id) { }
            protected override void GetSurfaceFeedback(ZwpLinuxDmabufV1.Server resource, NewId<ZwpLinuxDmabufFeedbackV1.Server, ZwpLinuxDmabufFeedbackV1.ServerListener> id, WlSurface.Server surface)
            {
                // Taken with a null listener; only the resource is kept, to send format_table and
                // main_device events through it.
                Feedback = id.Take(null);
                FeedbackSurface = surface;
            }
        }

        sealed class BufferParams : ZwpLinuxBufferParamsV1.ServerListener
        {
            /// <summary>
            /// Both tuples stay null until the matching request arrives, so comparing them with a
            /// value also proves that the request was dispatched.
            /// </summary>
            public (uint, uint, uint, uint, uint)? Plane;
            public (int, int, uint, ZwpLinuxBufferParamsV1.FlagsEnum)? Created;
            protected override void Destroy(ZwpLinuxBufferParamsV1.Server resource) { }
            protected override void Add(ZwpLinuxBufferParamsV1.Server resource, WaylandFd fd, uint planeIdx, uint offset, uint stride, uint modifierHi, uint modifierLo)
            {
                // Writing a marker through the received descriptor shows it is the pipe end the
                // client sent; the test reads the marker from the other end.
                Fd.Write(fd.Fd, "dmabuf");
                Plane = (planeIdx, offset, stride, modifierHi, modifierLo);
            }
            protected override void Create(ZwpLinuxBufferParamsV1.Server resource, int width, int height, uint format, ZwpLinuxBufferParamsV1.FlagsEnum flags) => Created = (width, height, format, flags);
            protected override void CreateImmed(ZwpLinuxBufferParamsV1.Server resource, NewId<WlBuffer.Server, WlBuffer.ServerListener> bufferId, int width, int height, uint format, ZwpLinuxBufferParamsV1.FlagsEnum flags) { }
        }

        [Fact]
        public void LinuxDmabufV1ParamsAndFeedback()
        {
            var dmabuf = new Dmabuf();
            using var loop = Start<ZwpLinuxDmabufV1.Server>(5, dmabuf, out var compositor, out var surface);
            // Each pipe gives a read end and a write end; the write ends are sent across and the
            // test keeps the read ends to check the markers.
            var (plane, planeOut) = Fd.Pipe();
            var (table, tableOut) = Fd.Pipe();
            var proxy = loop.Bind<ZwpLinuxDmabufV1>(5);
            // Set only by the Relay delegates, so they stay null if the events never reach the
            // client.
            uint? tableSize = null;
            byte[]? device = null;
            proxy.GetSurfaceFeedback(surface, new ZwpLinuxDmabufFeedbackV1.Listener.Relay
            {
                OnFormatTable = (_, fd, size) => { Fd.Write(fd.Fd, "table"); tableSize = size; },
                OnMainDevice = (_, d) => device = d.ToArray(),
            });
            WlBuffer? buffer = null;
            // The created event carries a new buffer id; the delegate takes it with no listener
            // and keeps the client proxy so its id can be compared with the server's.
            var bufferParams = proxy.CreateParams(new ZwpLinuxBufferParamsV1.Listener.Relay { OnCreated = (_, id) => buffer = id.Take(null) });
            // Plane index 1, offset 16, stride 256 and the two modifier halves; the high half has
            // a single bit set and the low half is 2, so swapping them would fail the assertion.
            bufferParams.Add(planeOut, 1, 16, 256, 0x0100_0000, 2);
            // A negative height checks that the signed argument keeps its sign, and the two
            // combined flags check that a flag set arrives as one value.
            bufferParams.Create(64, -32, 0x34325258, ZwpLinuxBufferParamsV1.FlagsEnum.YInvert | ZwpLinuxBufferParamsV1.FlagsEnum.BottomFirst);
            // This roundtrip flushes the requests above and lets the server listeners record them
            // before any event is sent.
            loop.Roundtrip();
            Assert.Same(compositor.Surfaces.Single(), dmabuf.FeedbackSurface);
            Assert.Equal("dmabuf", Fd.ReadAll(plane));
            Assert.Equal((1u, 16u, 256u, 0x0100_0000u, 2u), dmabuf.Params.Plane);
            Assert.Equal((64, -32, 0x34325258u, ZwpLinuxBufferParamsV1.FlagsEnum.YInvert | ZwpLinuxBufferParamsV1.FlagsEnum.BottomFirst), dmabuf.Params.Created);

            // These events are queued on the server and only reach the client delegates after the
            // next roundtrip.
            dmabuf.Feedback!.FormatTable(tableOut, 48);
            dmabuf.Feedback.MainDevice(new byte[] { 3, 0, 0, 0, 226, 0, 0, 0 });
            // Created() returns the server-side buffer whose id the client must receive in the
            // created event.
            var serverBuffer = dmabuf.ParamsResource!.Created();
            loop.Roundtrip();
            Assert.Equal("table", Fd.ReadAll(table));
            Assert.Equal(48u, tableSize);
            Assert.Equal(new byte[] { 3, 0, 0, 0, 226, 0, 0, 0 }, device);
            // Both sides refer to the new buffer by the same object id, so equal ids show that the
            // new_id in the event was bound on the client.
            Assert.Equal(serverBuffer.Id, buffer!.Id);
            Fd.Close(plane, planeOut, table, tableOut);
        }

        // linux-drm-syncobj-v1

        sealed class Syncobj : WpLinuxDrmSyncobjManagerV1.ServerListener
        {
            /// <summary>
            /// One surface listener shared by every get_surface request, so acquire and release
            /// points can be read from it directly.
            /// </summary>
            public readonly SyncobjSurface SyncSurface = new();
            public WpLinuxDrmSyncobjTimelineV1.Server? Timeline;
            public WlSurface.Server? Surface;
            protected override void Destroy(WpLinuxDrmSyncobjManagerV1.Server resource) { }
            protected override void GetSurface(WpLinuxDrmSyncobjManagerV1.Server resource, NewId<WpLinuxDrmSyncobjSurfaceV1.Server, WpLinuxDrmSyncobjSurfaceV1.ServerListener> id, WlSurface.Server surface)
            {
                // The returned resource is not kept; the points are recorded by SyncSurface
                // itself.
                id.Take(SyncSurface);
                Surface = surface;
            }
            protected override void ImportTimeline(WpLinuxDrmSyncobjManagerV1.Server resource, NewId<WpLinuxDrmSyncobjTimelineV1.Server, WpLinuxDrmSyncobjTimelineV1.ServerListener> id, WaylandFd fd)
            {
                Timeline = id.Take(null);
                // The marker write shows the imported timeline descriptor is the write end of the
                // test's pipe.
                Fd.Write(fd.Fd, "timeline");
            }
        }

        sealed class SyncobjSurface : WpLinuxDrmSyncobjSurfaceV1.ServerListener
        {
            /// <summary>
            /// Each point stores the timeline resource with its high and low words; comparing the
            /// resource shows that the object argument resolved to the one created by
            /// import_timeline.
            /// </summary>
            public (WpLinuxDrmSyncobjTimelineV1.Server, uint, uint)? Acquire, Release;
            protected override void Destroy(WpLinuxDrmSyncobjSurfaceV1.Server resource) { }
            protected override void SetAcquirePoint(WpLinuxDrmSyncobjSurfaceV1.Server resource, WpLinuxDrmSyncobjTimelineV1.Server timeline, uint pointHi, uint pointLo) => Acquire = (timeline, pointHi, pointLo);
            protected override void SetReleasePoint(WpLinuxDrmSyncobjSurfaceV1.Server resource, WpLinuxDrmSyncobjTimelineV1.Server timeline, uint pointHi, uint pointLo) => Release = (timeline, pointHi, pointLo);
        }

        [Fact]
        public void LinuxDrmSyncobjV1TimelinePoints()
        {
            var syncobj = new Syncobj();
            using var loop = Start<WpLinuxDrmSyncobjManagerV1.Server>(1, syncobj, out var compositor, out var surface);
            var (read, write) = Fd.Pipe();
            var manager = loop.Bind<WpLinuxDrmSyncobjManagerV1>(1);
            var timeline = manager.ImportTimeline(write);
            var syncSurface = manager.GetSurface(surface);
            // The acquire point is split as high word 1 and low word 5.
            syncSurface.SetAcquirePoint(timeline, 1, 5);
            // A low word of 0xFFFF_FFFF, the largest uint, checks that the unsigned argument is
            // neither truncated nor changed in sign.
            syncSurface.SetReleasePoint(timeline, 0, 0xFFFF_FFFF);
            loop.Roundtrip();
            Assert.Equal("timeline", Fd.ReadAll(read));
            Assert.Same(compositor.Surfaces.Single(), syncobj.Surface);
            Assert.NotNull(syncobj.Timeline);
            // The expected tuple reuses the timeline captured in ImportTimeline, so the assertion
            // also checks that the point names that same resource.
            Assert.Equal((syncobj.Timeline!, 1u, 5u), syncobj.SyncSurface.Acquire);
            Assert.Equal((syncobj.Timeline!, 0u, 0xFFFF_FFFFu), syncobj.SyncSurface.Release);
            Fd.Close(read, write);
        }

        // linux-explicit-synchronization-unstable-v1

        sealed class ExplicitSync : ZwpLinuxExplicitSynchronizationV1.ServerListener
        {
            /// <summary>
            /// The per-surface listener that every get_synchronization request is bound to.
            /// </summary>
            public readonly SurfaceSync Sync = new();
            public WlSurface.Server? Surface;
            protected override void Destroy(ZwpLinuxExplicitSynchronizationV1.Server resource) { }
            protected override void GetSynchronization(ZwpLinuxExplicitSynchronizationV1.Server resource, NewId<ZwpLinuxSurfaceSynchronizationV1.Server, ZwpLinuxSurfaceSynchronizationV1.ServerListener> id, WlSurface.Server surface)
            {
                id.Take(Sync);
                Surface = surface;
            }
        }

        sealed class SurfaceSync : ZwpLinuxSurfaceSynchronizationV1.ServerListener
        {
            public ZwpLinuxBufferReleaseV1.Server? Release;
            protected override void Destroy(ZwpLinuxSurfaceSynchronizationV1.Server resource) { }
            /// <summary>
            /// The write happens inside the handler, since the ServerListener contract closes the
            /// descriptor when the handler returns unless it is taken.
            /// </summary>
            protected override void SetAcquireFence(ZwpLinuxSurfaceSynchronizationV1.Server resource, WaylandFd fd) => Fd.Write(fd.Fd, "fence");
            /// <summary>
            /// Taken without a listener so the test can send fenced_release through it later.
            /// </summary>
            protected override void GetRelease(ZwpLinuxSurfaceSynchronizationV1.Server resource, NewId<ZwpLinuxBufferReleaseV1.Server, ZwpLinuxBufferReleaseV1.ServerListener> release) => Release = release.Take(null);
        }

        [Fact]
        public void ZwpLinuxExplicitSynchronizationUnstableV1Fences()
        {
            var explicitSync = new ExplicitSync();
            using var loop = Start<ZwpLinuxExplicitSynchronizationV1.Server>(2, explicitSync, out var compositor, out var surface);
            var (fence, fenceOut) = Fd.Pipe();
            var (released, releasedOut) = Fd.Pipe();
            var sync = loop.Bind<ZwpLinuxExplicitSynchronizationV1>(2).GetSynchronization(surface);
            sync.SetAcquireFence(fenceOut);
            // The delegate writes to the descriptor it receives, which shows that the fd in the
            // event reached the client.
            var release = sync.GetRelease(new ZwpLinuxBufferReleaseV1.Listener.Relay { OnFencedRelease = (_, fd) => Fd.Write(fd.Fd, "released") });
            loop.Roundtrip();
            Assert.Same(compositor.Surfaces.Single(), explicitSync.Surface);
            Assert.Equal("fence", Fd.ReadAll(fence));

            // Sends the write end of the second pipe in the fenced_release event; the client
            // delegate writes the marker into it.
            explicitSync.Sync.Release!.FencedRelease(releasedOut);
            loop.Roundtrip();
            Assert.Equal("released", Fd.ReadAll(released));
            // The test expects the client proxy to be disposed once fenced_release has been
            // dispatched.
            Assert.True(release.IsDisposed);
            Fd.Close(fence, fenceOut, released, releasedOut);
        }

        // single-pixel-buffer-v1

        sealed class SinglePixel : WpSinglePixelBufferManagerV1.ServerListener
        {
            /// <summary>
            /// Kept so the test can send a release event for this buffer.
            /// </summary>
            public WlBuffer.Server? Buffer;
            public (uint, uint, uint, uint)? Rgba;
            protected override void Destroy(WpSinglePixelBufferManagerV1.Server resource) { }
            protected override void CreateU32RgbaBuffer(WpSinglePixelBufferManagerV1.Server resource, NewId<WlBuffer.Server, WlBuffer.ServerListener> id, uint r, uint g, uint b, uint a)
            {
                Buffer = id.Take(null);
                Rgba = (r, g, b, a);
            }
        }

        [Fact]
        public void SinglePixelBufferV1CreatesABuffer()
        {
            var singlePixel = new SinglePixel();
            using var loop = new Loopback(server => server.AddGlobal<WpSinglePixelBufferManagerV1.Server>(1, _ => singlePixel));
            var released = false;
            // The components cover the range: 1, a value with only the top bit set, the largest
            // uint, and 7; the top-bit value checks that it is not read as negative.
            loop.Bind<WpSinglePixelBufferManagerV1>(1).CreateU32RgbaBuffer(1, 0x8000_0000, 0xFFFF_FFFF, 7, new WlBuffer.Listener.Relay { OnRelease = _ => released = true });
            loop.Roundtrip();
            Assert.Equal((1u, 0x8000_0000u, 0xFFFF_FFFFu, 7u), singlePixel.Rgba);

            // Release is a server-to-client event; the flag only becomes true after the client
            // dispatches it during the next roundtrip.
            singlePixel.Buffer!.Release();
            loop.Roundtrip();
            Assert.True(released);
        }

        // fifo-v1

        sealed class FifoManager : WpFifoManagerV1.ServerListener
        {
            /// <summary>
            /// One barrier listener shared by every get_fifo request, so its call list holds
            /// everything the client sent.
            /// </summary>
            public readonly Fifo Fifo = new();
            public WlSurface.Server? Surface;
            protected override void Destroy(WpFifoManagerV1.Server resource) { }
            protected override void GetFifo(WpFifoManagerV1.Server resource, NewId<WpFifoV1.Server, WpFifoV1.ServerListener> id, WlSurface.Server surface)
            {
                id.Take(Fifo);
                Surface = surface;
            }
        }

        sealed class Fifo : WpFifoV1.ServerListener
        {
            /// <summary>
            /// Names are appended in arrival order, so the assertion checks that requests are
            /// dispatched in the order they were sent.
            /// </summary>
            public readonly List<string> Calls = new();
            protected override void SetBarrier(WpFifoV1.Server resource) => Calls.Add("set_barrier");
            protected override void WaitBarrier(WpFifoV1.Server resource) => Calls.Add("wait_barrier");
            protected override void Destroy(WpFifoV1.Server resource) => Calls.Add("destroy");
        }

        [Fact]
        public void FifoV1Barriers()
        {
            var manager = new FifoManager();
            using var loop = Start<WpFifoManagerV1.Server>(1, manager, out var compositor, out var surface);
            var fifo = loop.Bind<WpFifoManagerV1>(1).GetFifo(surface);
            // wait_barrier is sent before set_barrier, the reverse of the handler order in Fifo,
            // so a matching list shows that dispatch order follows the wire order.
            fifo.WaitBarrier();
            fifo.SetBarrier();
            // Destroying the proxy still sends the destroy request, which the listener records
            // last.
            fifo.Destroy();
            loop.Roundtrip();
            Assert.Same(compositor.Surfaces.Single(), manager.Surface);
            Assert.Equal(new[] { "wait_barrier", "set_barrier", "destroy" }, manager.Fifo.Calls);
        }

        // commit-timing-v1

        sealed class CommitTiming : WpCommitTimingManagerV1.ServerListener
        {
            public readonly CommitTimer Timer = new();
            public WlSurface.Server? Surface;
            protected override void Destroy(WpCommitTimingManagerV1.Server resource) { }
            protected override void GetTimer(WpCommitTimingManagerV1.Server resource, NewId<WpCommitTimerV1.Server, WpCommitTimerV1.ServerListener> id, WlSurface.Server surface)
            {
                id.Take(Timer);
                Surface = surface;
            }
        }

        sealed class CommitTimer : WpCommitTimerV1.ServerListener
        {
            /// <summary>
            /// The high and low seconds words and the nanoseconds, stored as they arrive with no
            /// combining.
            /// </summary>
            public (uint, uint, uint)? Timestamp;
            protected override void SetTimestamp(WpCommitTimerV1.Server resource, uint tvSecHi, uint tvSecLo, uint tvNsec) => Timestamp = (tvSecHi, tvSecLo, tvNsec);
            protected override void Destroy(WpCommitTimerV1.Server resource) { }
        }

        [Fact]
        public void CommitTimingV1Timestamp()
        {
            var timing = new CommitTiming();
            using var loop = Start<WpCommitTimingManagerV1.Server>(1, timing, out var compositor, out var surface);
            // Binding, creating the timer and setting the timestamp are all sent before the
            // roundtrip; the nanosecond value is just under one billion.
            loop.Bind<WpCommitTimingManagerV1>(1).GetTimer(surface).SetTimestamp(1, 705032704, 999_999_999);
            loop.Roundtrip();
            Assert.Same(compositor.Surfaces.Single(), timing.Surface);
            Assert.Equal((1u, 705032704u, 999_999_999u), timing.Timer.Timestamp);
        }

        // tearing-control-v1

        sealed class TearingManager : WpTearingControlManagerV1.ServerListener
        {
            public readonly Tearing Control = new();
            public WlSurface.Server? Surface;
            protected override void Destroy(WpTearingControlManagerV1.Server resource) { }
            protected override void GetTearingControl(WpTearingControlManagerV1.Server resource, NewId<WpTearingControlV1.Server, WpTearingControlV1.ServerListener> id, WlSurface.Server surface)
            {
                id.Take(Control);
                Surface = surface;
            }
        }

        sealed class Tearing : WpTearingControlV1.ServerListener
        {
            /// <summary>
            /// Stays null until set_presentation_hint arrives, so a matching value proves the
            /// request was handled.
            /// </summary>
            public WpTearingControlV1.PresentationHintEnum? Hint;
            protected override void SetPresentationHint(WpTearingControlV1.Server resource, WpTearingControlV1.PresentationHintEnum hint) => Hint = hint;
            protected override void Destroy(WpTearingControlV1.Server resource) { }
        }

        [Fact]
        public void TearingControlV1PresentationHint()
        {
            var manager = new TearingManager();
            using var loop = Start<WpTearingControlManagerV1.Server>(1, manager, out var compositor, out var surface);
            // The enum value travels as its underlying integer and must come back as the same
            // member.
            loop.Bind<WpTearingControlManagerV1>(1).GetTearingControl(surface).SetPresentationHint(WpTearingControlV1.PresentationHintEnum.Async);
            loop.Roundtrip();
            Assert.Same(compositor.Surfaces.Single(), manager.Surface);
            Assert.Equal(WpTearingControlV1.PresentationHintEnum.Async, manager.Control.Hint);
        }

        // content-type-v1

        sealed class ContentTypeManager : WpContentTypeManagerV1.ServerListener
        {
            public readonly ContentType Type = new();
            public WlSurface.Server? Surface;
            protected override void Destroy(WpContentTypeManagerV1.Server resource) { }
            protected override void GetSurfaceContentType(WpContentTypeManagerV1.Server resource, NewId<WpContentTypeV1.Server, WpContentTypeV1.ServerListener> id, WlSurface.Server surface)
            {
                id.Take(Type);
                Surface = surface;
            }
        }

        sealed class ContentType : WpContentTypeV1.ServerListener
        {
            /// <summary>
            /// Stays null until set_content_type arrives.
            /// </summary>
            public WpContentTypeV1.TypeEnum? Value;
            protected override void Destroy(WpContentTypeV1.Server resource) { }
            protected override void SetContentType(WpContentTypeV1.Server resource, WpContentTypeV1.TypeEnum contentType) => Value = contentType;
        }

        [Fact]
        public void ContentTypeV1SetContentType()
        {
            var manager = new ContentTypeManager();
            using var loop = Start<WpContentTypeManagerV1.Server>(1, manager, out var compositor, out var surface);
            loop.Bind<WpContentTypeManagerV1>(1).GetSurfaceContentType(surface).SetContentType(WpContentTypeV1.TypeEnum.Game);
            loop.Roundtrip();
            Assert.Same(compositor.Surfaces.Single(), manager.Surface);
            Assert.Equal(WpContentTypeV1.TypeEnum.Game, manager.Type.Value);
        }

        // fractional-scale-v1

        sealed class FractionalScaleManager : WpFractionalScaleManagerV1.ServerListener
        {
            /// <summary>
            /// Kept so the test can send preferred_scale through it later.
            /// </summary>
            public WpFractionalScaleV1.Server? Scale;
            public WlSurface.Server? Surface;
            protected override void Destroy(WpFractionalScaleManagerV1.Server resource) { }
            protected override void GetFractionalScale(WpFractionalScaleManagerV1.Server resource, NewId<WpFractionalScaleV1.Server, WpFractionalScaleV1.ServerListener> id, WlSurface.Server surface)
            {
                Scale = id.Take(null);
                Surface = surface;
            }
        }

        [Fact]
        public void FractionalScaleV1PreferredScale()
        {
            var manager = new FractionalScaleManager();
            using var loop = Start<WpFractionalScaleManagerV1.Server>(1, manager, out var compositor, out var surface);
            uint? scale = null;
            loop.Bind<WpFractionalScaleManagerV1>(1).GetFractionalScale(surface, new WpFractionalScaleV1.Listener.Relay { OnPreferredScale = (_, s) => scale = s });
            loop.Roundtrip();
            Assert.Same(compositor.Surfaces.Single(), manager.Surface);

            // The scale travels as a raw uint and the delegate stores it unchanged, so 180 must
            // come back exactly.
            manager.Scale!.PreferredScale(180);
            loop.Roundtrip();
            Assert.Equal(180u, scale);
        }

        // security-context-v1

        sealed class SecurityManager : WpSecurityContextManagerV1.ServerListener
        {
            public readonly SecurityContext Context = new();
            /// <summary>
            /// Filled inside the handler by reading the close descriptor the client sent.
            /// </summary>
            public string? CloseFdContent;
            protected override void Destroy(WpSecurityContextManagerV1.Server resource) { }
            protected override void CreateListener(WpSecurityContextManagerV1.Server resource, NewId<WpSecurityContextV1.Server, WpSecurityContextV1.ServerListener> id, WaylandFd listenFd, WaylandFd closeFd)
            {
                id.Take(Context);
                Fd.Write(listenFd.Fd, "listen");
                // Reads the close descriptor inside the handler; the test wrote into that pipe
                // before sending its read end.
                CloseFdContent = Fd.ReadAll(closeFd.Fd);
            }
        }

        sealed class SecurityContext : WpSecurityContextV1.ServerListener
        {
            /// <summary>
            /// Entries keep arrival order and carry each string argument, so one list checks order
            /// and content together.
            /// </summary>
            public readonly List<string?> Calls = new();
            protected override void Destroy(WpSecurityContextV1.Server resource) { }
            protected override void SetSandboxEngine(WpSecurityContextV1.Server resource, string name) => Calls.Add("engine " + name);
            protected override void SetAppId(WpSecurityContextV1.Server resource, string appId) => Calls.Add("app " + appId);
            protected override void SetInstanceId(WpSecurityContextV1.Server resource, string instanceId) => Calls.Add("instance " + instanceId);
            protected override void Commit(WpSecurityContextV1.Server resource) => Calls.Add("commit");
        }

        [Fact]
        public void SecurityContextV1CreateListener()
        {
            var manager = new SecurityManager();
            using var loop = new Loopback(server => server.AddGlobal<WpSecurityContextManagerV1.Server>(1, _ => manager));
            var (listen, listenOut) = Fd.Pipe();
            // Here the read end goes to the server, the reverse of the listen pipe, so the test
            // writes and the server reads.
            var (closeIn, close) = Fd.Pipe();
            // Written before the request is sent, so the data is already in the pipe when the
            // server reads it.
            Fd.Write(close, "close");
            var context = loop.Bind<WpSecurityContextManagerV1>(1).CreateListener(listenOut, closeIn);
            context.SetSandboxEngine("org.flatpak");
            context.SetAppId("org.example.App");
            context.SetInstanceId("42");
            context.Commit();
            loop.Roundtrip();
            Assert.Equal("listen", Fd.ReadAll(listen));
            Assert.Equal("close", manager.CloseFdContent);
            // The expected order matches the order the requests were sent, ending with commit.
            Assert.Equal(new[] { "engine org.flatpak", "app org.example.App", "instance 42", "commit" }, manager.Context.Calls);
            Fd.Close(listen, listenOut, closeIn, close);
        }
    }
}
