/*
 * Checks the toplevel drag protocol. The client makes a drag from a wl_data_source and attaches a
 * toplevel at an offset. The Manager listener records the data source and the drag resource. The
 * Drag listener it attaches writes the attached toplevel and offset back into the Manager for the
 * assertions.
 */
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using NWayland.Protocols.XdgShell;
using NWayland.Protocols.XdgToplevelDragV1;
using Xunit;

namespace NWayland.Tests
{
    public class XdgToplevelDragV1Tests
    {
        [Fact]
        public void DragIsMadeFromDataSourceAndAttachesToplevel()
        {
            var kit = new ShellKit();
            var manager = new Manager();
            using var loop = new Loopback(server =>
            {
                kit.Register(server);
                // Version 3 data device manager whose handlers do nothing. It only needs to exist
                // so the client can create a data source to pass to the drag manager.
                server.AddGlobal<WlDataDeviceManager.Server>(3, _ => new DataDeviceManager());
                server.AddGlobal<XdgToplevelDragManagerV1.Server>(1, _ => manager);
            });
            // The toplevel comes from the ShellKit helper; the second value it returns through out
            // is not needed here.
            var toplevel = ShellKit.CreateToplevel(loop, out _);
            var source = loop.Bind<WlDataDeviceManager>(3).CreateDataSource();
            var drag = loop.Bind<XdgToplevelDragManagerV1>(1).GetXdgToplevelDrag(source);
            // A negative y offset checks that the signed integer arguments keep their sign: the
            // server must see (12, -7).
            drag.Attach(toplevel, 12, -7);
            loop.Roundtrip();

            // Even though CreateDataSource records nothing, the source proxy must arrive at
            // GetXdgToplevelDrag with a matching Id.
            Assert.Equal(source.Id, manager.Source!.Id);
            Assert.Equal(drag.Id, manager.Drag!.Id);
            Assert.Equal(toplevel.Id, manager.Attached!.Id);
            Assert.Equal((12, -7), manager.Offset);
        }

        sealed class DataDeviceManager : WlDataDeviceManager.ServerListener
        {
            protected override void CreateDataSource(WlDataDeviceManager.Server resource, NewId<WlDataSource.Server, WlDataSource.ServerListener> id) { }
            protected override void GetDataDevice(WlDataDeviceManager.Server resource, NewId<WlDataDevice.Server, WlDataDevice.ServerListener> id, WlSeat.Server seat) { }
            protected override void Release(WlDataDeviceManager.Server resource) { }
        }

        sealed class Manager : XdgToplevelDragManagerV1.ServerListener
        {
            public WlDataSource.Server? Source;
            public XdgToplevelDragV1.Server? Drag;
            public XdgToplevel.Server? Attached;
            /// <summary>
            /// The x and y offsets from the latest Attach, stored as one pair so the test can
            /// compare them together.
            /// </summary>
            public (int, int) Offset;

            protected override void Destroy(XdgToplevelDragManagerV1.Server resource) { }

            protected override void GetXdgToplevelDrag(XdgToplevelDragManagerV1.Server resource, NewId<XdgToplevelDragV1.Server, XdgToplevelDragV1.ServerListener> id, WlDataSource.Server? dataSource)
            {
                Source = dataSource;
                Drag = id.Take(new Drag(this));
            }
        }

        /// <summary>
        /// Holds the Manager so Attach can record its arguments where the test reads them.
        /// </summary>
        sealed class Drag(Manager manager) : XdgToplevelDragV1.ServerListener
        {
            protected override void Destroy(XdgToplevelDragV1.Server resource) { }

            /// <summary>
            /// Attach overwrites the toplevel and offset together in a single tuple assignment.
            /// </summary>
            protected override void Attach(XdgToplevelDragV1.Server resource, XdgToplevel.Server? toplevel, int xOffset, int yOffset) =>
                (manager.Attached, manager.Offset) = (toplevel, (xOffset, yOffset));
        }
    }
}
