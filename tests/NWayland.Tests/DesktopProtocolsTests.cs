/*
 * Runs one client and server exchange for each desktop protocol over a Loopback. Each test
 * registers globals whose factories hand back small ServerListener subclasses, and those
 * subclasses record the requests they receive in public fields. The client side binds those
 * globals and collects the events it receives into lists through Listener.Relay callbacks. Every
 * test follows the same order: it sends requests, calls Roundtrip, then checks the recorded fields
 * or the collected event strings. In some tests the server then sends events back and a second
 * Roundtrip delivers them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NWayland.Interop;
using NWayland.Protocols.ExtDataControlV1;
using NWayland.Protocols.ExtForeignToplevelListV1;
using NWayland.Protocols.ExtImageCaptureSourceV1;
using NWayland.Protocols.ExtImageCopyCaptureV1;
using NWayland.Protocols.ExtWorkspaceV1;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgShell;
using NWayland.Protocols.XxZonesV1;
using Xunit;

namespace NWayland.Tests
{
    /// <summary>
    /// One client+server roundtrip per desktop protocol folder: ext-data-control, ext-foreign-toplevel-list,
    /// ext-image-capture-source, ext-image-copy-capture, ext-workspace and xx-zones.
    /// </summary>
    public class DesktopProtocolsTests
    {
        /// <summary>
        /// Server side of the data-control manager. It keeps the device resource and the seat from
        /// get_data_device so the test can later push offers and selections through that device.
        /// </summary>
        sealed class DataManager : ExtDataControlManagerV1.ServerListener
        {
            public ExtDataControlDeviceV1.Server? Device;
            public WlSeat.Server? Seat;
            protected override void CreateDataSource(ExtDataControlManagerV1.Server resource, NewId<ExtDataControlSourceV1.Server, ExtDataControlSourceV1.ServerListener> id) { }
            protected override void GetDataDevice(ExtDataControlManagerV1.Server resource, NewId<ExtDataControlDeviceV1.Server, ExtDataControlDeviceV1.ServerListener> id, WlSeat.Server seat)
            {
                // Take(null) keeps the new device resource without giving it a listener. The test
                // only sends events on it and expects no device requests.
                Device = id.Take(null);
                Seat = seat;
            }
            protected override void Destroy(ExtDataControlManagerV1.Server resource) { }
        }

        sealed class DataOffer : ExtDataControlOfferV1.ServerListener
        {
            public string? MimeType;
            /// <summary>
            /// Handles the client's receive request. It records the requested MIME type and writes
            /// a fixed string into the descriptor the client sent, which is the write end of the
            /// test's pipe.
            /// </summary>
            protected override void Receive(ExtDataControlOfferV1.Server resource, string? mimeType, WaylandFd fd)
            {
                MimeType = mimeType;
                Fd.Write(fd.Fd, "clipboard text");
            }
            protected override void Destroy(ExtDataControlOfferV1.Server resource) { }
        }

        [Fact]
        public void DataControlSelectionIsReadThroughAPipe()
        {
            var manager = new DataManager();
            var seats = new List<WlSeat.Server>();
            // The seat factory returns null, not a listener, and only records each bound seat
            // resource. The manager factory returns the one shared DataManager instance.
            using var loop = new Loopback(server =>
            {
                server.AddGlobal<WlSeat.Server>(7, s => { seats.Add(s); return null; });
                server.AddGlobal<ExtDataControlManagerV1.Server>(1, _ => manager);
            });
            var seat = loop.Bind<WlSeat>(7);
            ExtDataControlOfferV1? offer = null, selection = null;
            string? offered = null;
            // The data_offer callback takes the new offer with a relay that records the advertised
            // MIME type. The selection callback keeps whichever proxy the server names as the
            // selection.
            loop.Bind<ExtDataControlManagerV1>(1).GetDataDevice(seat, new ExtDataControlDeviceV1.Listener.Relay
            {
                OnDataOffer = (_, id) => offer = id.Take(new ExtDataControlOfferV1.Listener.Relay { OnOffer = (_, m) => offered = m }),
                OnSelection = (_, o) => selection = o,
            });
            loop.Roundtrip();
            // The seat that reached GetDataDevice must be the same server object that the seat
            // global created, so object references resolve back to their resources.
            Assert.Same(seats.Single(), manager.Seat);

            var serverOffer = new DataOffer();
            // The server creates the offer through the device. It then advertises one MIME type
            // and makes that offer the selection, in that order, before the client reads anything.
            var offerResource = manager.Device!.DataOffer(serverOffer)!;
            offerResource.Offer("text/plain;charset=utf-8");
            manager.Device.Selection(offerResource);
            loop.Roundtrip();
            Assert.Equal("text/plain;charset=utf-8", offered);
            Assert.NotNull(offer);
            // The selection event names the same object that the data_offer event created, so the
            // client resolves the id to its existing proxy and does not create a new one.
            Assert.Same(offer, selection);

            // The write end travels to the server with the receive request. The read end stays
            // with the test so it can read what the server's DataOffer.Receive wrote.
            var (read, write) = Fd.Pipe();
            offer!.Receive("text/plain;charset=utf-8", write);
            // The client closes its own write end once it has been sent. That leaves only the copy
            // passed to the server for writing into the pipe.
            Fd.Close(write);
            loop.Roundtrip();
            Assert.Equal("text/plain;charset=utf-8", serverOffer.MimeType);
            Assert.Equal("clipboard text", Fd.ReadAll(read));
            Fd.Close(read);
        }

        /// <summary>
        /// Counts stop requests so the test can check that exactly one reached the server.
        /// </summary>
        sealed class ToplevelList : ExtForeignToplevelListV1.ServerListener
        {
            public int Stops;
            protected override void Stop(ExtForeignToplevelListV1.Server resource) => Stops++;
            protected override void Destroy(ExtForeignToplevelListV1.Server resource) { }
        }

        sealed class ToplevelHandle : ExtForeignToplevelHandleV1.ServerListener
        {
            public int Destroys;
            protected override void Destroy(ExtForeignToplevelHandleV1.Server resource) => Destroys++;
        }

        [Fact]
        public void ForeignToplevelHandleAnnouncedByTheListCarriesItsProperties()
        {
            var list = new ToplevelList();
            ExtForeignToplevelListV1.Server? listResource = null;
            // The factory keeps the list resource, which the test later uses to announce a
            // toplevel from the server side.
            using var loop = new Loopback(server => server.AddGlobal<ExtForeignToplevelListV1.Server>(1, r => { listResource = r; return list; }));
            var events = new List<string>();
            ExtForeignToplevelHandleV1? handle = null;
            // Each toplevel event takes its handle with a relay that turns every property event
            // into a string, so the assertion can check both the values and their arrival order.
            var clientList = loop.Bind<ExtForeignToplevelListV1>(1, new ExtForeignToplevelListV1.Listener.Relay
            {
                OnToplevel = (_, id) => handle = id.Take(new ExtForeignToplevelHandleV1.Listener.Relay
                {
                    OnTitle = (_, t) => events.Add("title " + t),
                    OnAppId = (_, a) => events.Add("app_id " + a),
                    OnIdentifier = (_, i) => events.Add("identifier " + i),
                    OnDone = _ => events.Add("done"),
                }),
            });
            loop.Roundtrip();

            var serverHandle = new ToplevelHandle();
            // Announces a new handle bound to serverHandle. It then sends title, app_id and
            // identifier, with done last so the client sees a complete set.
            var toplevel = listResource!.Toplevel(serverHandle);
            toplevel.Title("Inbox - Mail");
            toplevel.AppId("org.example.mail");
            toplevel.Identifier("a1b2c3");
            toplevel.Done();
            loop.Roundtrip();
            Assert.Equal(new[] { "title Inbox - Mail", "app_id org.example.mail", "identifier a1b2c3", "done" }, events);

            // The client destroys the handle and then stops the list. After the roundtrip each
            // server listener must have counted exactly one request, and the server handle must
            // report itself destroyed.
            handle!.Destroy();
            clientList.Stop();
            loop.Roundtrip();
            Assert.Equal(1, serverHandle.Destroys);
            Assert.Equal(1, list.Stops);
            Assert.True(toplevel.IsDestroyed);
        }

        /// <summary>
        /// Creates image capture sources for outputs. Every source it creates shares the one
        /// CaptureSource listener, so the destroy count covers all of them.
        /// </summary>
        sealed class OutputSourceManager : ExtOutputImageCaptureSourceManagerV1.ServerListener
        {
            public readonly CaptureSource Source = new();
            public ExtImageCaptureSourceV1.Server? Created;
            public WlOutput.Server? Output;
            protected override void CreateSource(ExtOutputImageCaptureSourceManagerV1.Server resource, NewId<ExtImageCaptureSourceV1.Server, ExtImageCaptureSourceV1.ServerListener> source, WlOutput.Server output)
            {
                Created = source.Take(Source);
                Output = output;
            }
            protected override void Destroy(ExtOutputImageCaptureSourceManagerV1.Server resource) { }
        }

        sealed class CaptureSource : ExtImageCaptureSourceV1.ServerListener
        {
            public int Destroys;
            protected override void Destroy(ExtImageCaptureSourceV1.Server resource) => Destroys++;
        }

        /// <summary>
        /// Builds a Loopback with a version 4 output global and the output capture source manager.
        /// Each bound output resource is added to the outputs list. The optional more callback lets
        /// a test register further globals on the same server.
        /// </summary>
        static Loopback WithOutputSources(OutputSourceManager sources, List<WlOutput.Server> outputs, Action<NWayland.Server.WlServer>? more = null) => new(server =>
        {
            server.AddGlobal<WlOutput.Server>(4, o => { outputs.Add(o); return null; });
            server.AddGlobal<ExtOutputImageCaptureSourceManagerV1.Server>(1, _ => sources);
            more?.Invoke(server);
        });

        [Fact]
        public void OutputImageCaptureSourceIsCreatedForTheGivenOutput()
        {
            var sources = new OutputSourceManager();
            var outputs = new List<WlOutput.Server>();
            using var loop = WithOutputSources(sources, outputs);
            // The output proxy is bound and passed straight into create_source. Both requests are
            // sent before the single roundtrip, so the server receives the output before it sees
            // the source request.
            var source = loop.Bind<ExtOutputImageCaptureSourceManagerV1>(1).CreateSource(loop.Bind<WlOutput>(4));
            loop.Roundtrip();
            Assert.Same(outputs.Single(), sources.Output);
            Assert.NotNull(sources.Created);

            source.Destroy();
            loop.Roundtrip();
            // Destroying the client source must arrive as exactly one destroy on the shared
            // listener.
            Assert.Equal(1, sources.Source.Destroys);
        }

        /// <summary>
        /// Copy capture manager that keeps the session resource, the source it was created for and
        /// the options flags, so the test can compare all three with what the client sent.
        /// </summary>
        sealed class CopyCaptureManager : ExtImageCopyCaptureManagerV1.ServerListener
        {
            public readonly CaptureSession Session = new();
            public ExtImageCopyCaptureSessionV1.Server? Created;
            public ExtImageCaptureSourceV1.Server? Source;
            public ExtImageCopyCaptureManagerV1.OptionsEnum Options;
            protected override void CreateSession(ExtImageCopyCaptureManagerV1.Server resource, NewId<ExtImageCopyCaptureSessionV1.Server, ExtImageCopyCaptureSessionV1.ServerListener> session, ExtImageCaptureSourceV1.Server source, ExtImageCopyCaptureManagerV1.OptionsEnum options)
            {
                Created = session.Take(Session);
                Source = source;
                Options = options;
            }
            protected override void CreatePointerCursorSession(ExtImageCopyCaptureManagerV1.Server resource, NewId<ExtImageCopyCaptureCursorSessionV1.Server, ExtImageCopyCaptureCursorSessionV1.ServerListener> session, ExtImageCaptureSourceV1.Server source, WlPointer.Server pointer) { }
            protected override void Destroy(ExtImageCopyCaptureManagerV1.Server resource) { }
        }

        sealed class CaptureSession : ExtImageCopyCaptureSessionV1.ServerListener
        {
            public readonly CaptureFrame Frame = new();
            public ExtImageCopyCaptureFrameV1.Server? Created;
            protected override void CreateFrame(ExtImageCopyCaptureSessionV1.Server resource, NewId<ExtImageCopyCaptureFrameV1.Server, ExtImageCopyCaptureFrameV1.ServerListener> frame) => Created = frame.Take(Frame);
            protected override void Destroy(ExtImageCopyCaptureSessionV1.Server resource) { }
        }

        /// <summary>
        /// Records the last damage_buffer rectangle and ignores the other frame requests.
        /// </summary>
        sealed class CaptureFrame : ExtImageCopyCaptureFrameV1.ServerListener
        {
            public (int, int, int, int)? Damage;
            protected override void Destroy(ExtImageCopyCaptureFrameV1.Server resource) { }
            protected override void AttachBuffer(ExtImageCopyCaptureFrameV1.Server resource, WlBuffer.Server buffer) { }
            protected override void DamageBuffer(ExtImageCopyCaptureFrameV1.Server resource, int x, int y, int width, int height) => Damage = (x, y, width, height);
            protected override void Capture(ExtImageCopyCaptureFrameV1.Server resource) { }
        }

        [Fact]
        public void ImageCopyCaptureSessionAndFrameExchangeTheirValues()
        {
            var sources = new OutputSourceManager();
            var capture = new CopyCaptureManager();
            // The copy capture manager is added through the more hook, so it sits beside the
            // output and source globals in one server.
            using var loop = WithOutputSources(sources, new List<WlOutput.Server>(), server => server.AddGlobal<ExtImageCopyCaptureManagerV1.Server>(1, _ => capture));
            var source = loop.Bind<ExtOutputImageCaptureSourceManagerV1>(1).CreateSource(loop.Bind<WlOutput>(4));
            var events = new List<string>();
            // The session relay formats each event as a string. The dmabuf format is printed in
            // hex and its modifiers as a comma-joined byte list, so the expected text shows both
            // values exactly.
            var session = loop.Bind<ExtImageCopyCaptureManagerV1>(1).CreateSession(source, ExtImageCopyCaptureManagerV1.OptionsEnum.PaintCursors, new ExtImageCopyCaptureSessionV1.Listener.Relay
            {
                OnBufferSize = (_, w, h) => events.Add($"buffer_size {w}x{h}"),
                OnShmFormat = (_, f) => events.Add($"shm_format {f}"),
                OnDmabufFormat = (_, f, m) => events.Add($"dmabuf_format {f:x} {string.Join(",", m.ToArray())}"),
                OnDone = _ => events.Add("done"),
            });
            loop.Roundtrip();
            // The source passed to create_session must resolve to the same server resource that
            // the output source manager created, which shows objects cross between the two
            // globals.
            Assert.Same(sources.Created, capture.Source);
            Assert.Equal(ExtImageCopyCaptureManagerV1.OptionsEnum.PaintCursors, capture.Options);

            // Session events are queued on the server before the client creates a frame. They
            // therefore come before the frame events in the collected list.
            capture.Created!.BufferSize(1920, 1080);
            capture.Created.ShmFormat(WlShm.FormatEnum.Xrgb8888);
            capture.Created.DmabufFormat(0x34325258, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
            capture.Created.Done();
            var frame = session.CreateFrame(new ExtImageCopyCaptureFrameV1.Listener.Relay
            {
                OnTransform = (_, t) => events.Add($"transform {t}"),
                OnDamage = (_, x, y, w, h) => events.Add($"damage {x} {y} {w} {h}"),
                OnFailed = (_, r) => events.Add($"failed {r}"),
            });
            // The negative x checks that signed integers keep their sign on the way to the server.
            // The expected tuple is (-1, 2, 300, 400).
            frame.DamageBuffer(-1, 2, 300, 400);
            loop.Roundtrip();
            Assert.Equal((-1, 2, 300, 400), capture.Session.Frame.Damage);

            // The frame resource comes from CaptureSession.CreateFrame, which ran during the
            // previous roundtrip.
            var serverFrame = capture.Session.Created!;
            serverFrame.Transform(WlOutput.TransformEnum.Flipped90);
            serverFrame.Damage(5, -6, 70, 80);
            serverFrame.Failed(ExtImageCopyCaptureFrameV1.FailureReasonEnum.BufferConstraints);
            loop.Roundtrip();
            // The expected list shows session events first and then frame events, in the order
            // each group was sent. Enum values appear by their names.
            Assert.Equal(new[]
            {
                "buffer_size 1920x1080", "shm_format Xrgb8888", "dmabuf_format 34325258 1,2,3,4,5,6,7,8", "done",
                "transform Flipped90", "damage 5 -6 70 80", "failed BufferConstraints",
            }, events);
        }

        /// <summary>
        /// Counts commit requests. The test sends exactly one commit after its batch of workspace
        /// requests.
        /// </summary>
        sealed class WorkspaceManager : ExtWorkspaceManagerV1.ServerListener
        {
            public int Commits;
            protected override void Commit(ExtWorkspaceManagerV1.Server resource) => Commits++;
            protected override void Stop(ExtWorkspaceManagerV1.Server resource) { }
        }

        /// <summary>
        /// Records the name passed to create_workspace.
        /// </summary>
        sealed class WorkspaceGroup : ExtWorkspaceGroupHandleV1.ServerListener
        {
            public string? Created;
            protected override void CreateWorkspace(ExtWorkspaceGroupHandleV1.Server resource, string workspace) => Created = workspace;
            protected override void Destroy(ExtWorkspaceGroupHandleV1.Server resource) { }
        }

        /// <summary>
        /// Records the group a workspace is assigned to, so the test can check that the group
        /// argument resolves to the server's own group resource.
        /// </summary>
        sealed class Workspace : ExtWorkspaceHandleV1.ServerListener
        {
            public ExtWorkspaceGroupHandleV1.Server? AssignedTo;
            protected override void Destroy(ExtWorkspaceHandleV1.Server resource) { }
            protected override void Activate(ExtWorkspaceHandleV1.Server resource) { }
            protected override void Deactivate(ExtWorkspaceHandleV1.Server resource) { }
            protected override void Assign(ExtWorkspaceHandleV1.Server resource, ExtWorkspaceGroupHandleV1.Server workspaceGroup) => AssignedTo = workspaceGroup;
            protected override void Remove(ExtWorkspaceHandleV1.Server resource) { }
        }

        [Fact]
        public void WorkspaceAndGroupAnnouncedByTheManagerCarryTheirState()
        {
            var manager = new WorkspaceManager();
            ExtWorkspaceManagerV1.Server? managerResource = null;
            // The factory keeps the manager resource, which the test uses to announce the group
            // and the workspace.
            using var loop = new Loopback(server => server.AddGlobal<ExtWorkspaceManagerV1.Server>(1, r => { managerResource = r; return manager; }));
            var events = new List<string>();
            ExtWorkspaceGroupHandleV1? group = null;
            ExtWorkspaceHandleV1? workspace = null, entered = null;
            var clientManager = loop.Bind<ExtWorkspaceManagerV1>(1, new ExtWorkspaceManagerV1.Listener.Relay
            {
                OnWorkspaceGroup = (_, id) => group = id.Take(new ExtWorkspaceGroupHandleV1.Listener.Relay
                {
                    OnCapabilities = (_, c) => events.Add($"group capabilities {c}"),
                    OnWorkspaceEnter = (_, w) => entered = w,
                }),
                OnWorkspace = (_, id) => workspace = id.Take(new ExtWorkspaceHandleV1.Listener.Relay
                {
                    OnId = (_, i) => events.Add("id " + i),
                    OnName = (_, n) => events.Add("name " + n),
                    OnCoordinates = (_, c) => events.Add("coordinates " + string.Join(",", MemoryMarshal.Cast<byte, uint>(c).ToArray())),
                    OnState = (_, s) => events.Add($"state {s}"),
                }),
                OnDone = _ => events.Add("done"),
            });
            loop.Roundtrip();

            var serverGroup = new WorkspaceGroup();
            var serverWorkspace = new Workspace();
            var groupResource = managerResource!.WorkspaceGroup(serverGroup);
            var workspaceResource = managerResource.Workspace(serverWorkspace);
            workspaceResource.Id("ws-1");
            workspaceResource.Name("Mail");
            // The coordinates are sent as the raw bytes of a uint array and turned back into uints
            // on the client. For example, { 2, 3 } becomes 8 bytes and is printed as "2,3".
            workspaceResource.Coordinates(MemoryMarshal.AsBytes(new uint[] { 2, 3 }.AsSpan()));
            // Two state flags are combined. The expected text "Active, Urgent" relies on the enum
            // formatting both flag names.
            workspaceResource.State(ExtWorkspaceHandleV1.StateEnum.Active | ExtWorkspaceHandleV1.StateEnum.Urgent);
            groupResource.Capabilities(ExtWorkspaceGroupHandleV1.GroupCapabilitiesEnum.CreateWorkspace);
            groupResource.WorkspaceEnter(workspaceResource);
            managerResource.Done();
            loop.Roundtrip();
            Assert.Equal(new[] { "id ws-1", "name Mail", "coordinates 2,3", "state Active, Urgent", "group capabilities CreateWorkspace", "done" }, events);
            Assert.NotNull(workspace);
            // The workspace in workspace_enter must be the same proxy that the workspace event
            // created.
            Assert.Same(workspace, entered);

            // Both requests are sent ahead of commit, and all three arrive in one roundtrip. The
            // server should see the new name, the assignment to its own group resource and exactly
            // one commit.
            group!.CreateWorkspace("Music");
            workspace!.Assign(group);
            clientManager.Commit();
            loop.Roundtrip();
            Assert.Equal("Music", serverGroup.Created);
            Assert.Same(groupResource, serverWorkspace.AssignedTo);
            Assert.Equal(1, manager.Commits);
        }
        /// <summary>
        /// Zone manager that keeps the zone and item resources it creates, plus the toplevel and
        /// output arguments it receives. The test uses the resources later to send events back.
        /// </summary>
        sealed class ZoneManager : XxZoneManagerV1.ServerListener
        {
            public readonly Zone Zone = new();
            public readonly ZoneItem Item = new();
            public XxZoneV1.Server? ZoneResource;
            public XxZoneItemV1.Server? ItemResource;
            public XdgToplevel.Server? Toplevel;
            public WlOutput.Server? Output;
            protected override void Destroy(XxZoneManagerV1.Server resource) { }
            protected override void GetZoneItem(XxZoneManagerV1.Server resource, NewId<XxZoneItemV1.Server, XxZoneItemV1.ServerListener> id, XdgToplevel.Server toplevel)
            {
                ItemResource = id.Take(Item);
                Toplevel = toplevel;
            }
            protected override void GetZone(XxZoneManagerV1.Server resource, NewId<XxZoneV1.Server, XxZoneV1.ServerListener> id, WlOutput.Server output)
            {
                ZoneResource = id.Take(Zone);
                Output = output;
            }
            protected override void GetZoneFromHandle(XxZoneManagerV1.Server resource, NewId<XxZoneV1.Server, XxZoneV1.ServerListener> id, string handle) { }
        }

        sealed class Zone : XxZoneV1.ServerListener
        {
            public XxZoneItemV1.Server? Added;
            protected override void Destroy(XxZoneV1.Server resource) { }
            protected override void AddItem(XxZoneV1.Server resource, XxZoneItemV1.Server item) => Added = item;
            protected override void RemoveItem(XxZoneV1.Server resource, XxZoneItemV1.Server item) { }
        }

        sealed class ZoneItem : XxZoneItemV1.ServerListener
        {
            public (int, int)? Position;
            protected override void Destroy(XxZoneItemV1.Server resource) { }
            protected override void SetPosition(XxZoneItemV1.Server resource, int x, int y) => Position = (x, y);
        }

        [Fact]
        public void ZoneItemOfAToplevelIsPlacedInAZone()
        {
            // The kit registers the shell globals the toplevel needs. The test then expects
            // kit.Toplevel to be the same server object that GetZoneItem receives.
            var kit = new ShellKit();
            var zones = new ZoneManager();
            using var loop = new Loopback(server =>
            {
                kit.Register(server);
                server.AddGlobal<XxZoneManagerV1.Server>(1, _ => zones);
            });
            var toplevel = ShellKit.CreateToplevel(loop, out _);
            var manager = loop.Bind<XxZoneManagerV1>(1);
            var events = new List<string>();
            XxZoneItemV1? entered = null;
            var zone = manager.GetZone(null!, new XxZoneV1.Listener.Relay
            {
                OnSize = (_, w, h) => events.Add($"size {w}x{h}"),
                OnHandle = (_, h) => events.Add("handle " + h),
                OnItemEntered = (_, i) => entered = i,
                OnDone = _ => events.Add("done"),
            });
            var item = manager.GetZoneItem(toplevel, new XxZoneItemV1.Listener.Relay
            {
                OnFrameExtents = (_, t, b, l, r) => events.Add($"frame_extents {t} {b} {l} {r}"),
                OnPosition = (_, x, y) => events.Add($"position {x} {y}"),
            });
            // add_item and set_position are sent before any roundtrip. The item id is therefore
            // resolved on the server from the GetZoneItem request queued just before them.
            zone.AddItem(item);
            item.SetPosition(-20, 35);
            loop.Roundtrip();
            Assert.Same(kit.Toplevel, zones.Toplevel);
            Assert.NotNull(zones.ZoneResource);
            Assert.Null(zones.Output);
            Assert.Same(zones.ItemResource, zones.Zone.Added);
            Assert.Equal((-20, 35), zones.Item.Position);

            zones.ZoneResource!.Size(1920, 1050);
            zones.ZoneResource.Handle("zone-a");
            zones.ItemResource!.FrameExtents(30, 2, 3, 4);
            zones.ItemResource.Position(-20, 35);
            zones.ZoneResource.ItemEntered(zones.ItemResource);
            zones.ZoneResource.Done();
            loop.Roundtrip();
            Assert.Equal(new[] { "size 1920x1050", "handle zone-a", "frame_extents 30 2 3 4", "position -20 35", "done" }, events);
            Assert.Same(item, entered);
        }
    }
}
