using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using NWayland.Interop;
using NWayland.Protocols.Wayland;
using Xunit;

namespace NWayland.Tests
{
    /// <summary>
    /// The server's wl_compositor for the loopback tests. It keeps every wl_surface and wl_region it
    /// creates, in order. All surfaces share the <see cref="Surface"/> listener and all regions share
    /// the <see cref="Region"/> listener, and both record the requests that arrive.
    /// </summary>
    public sealed class TestCompositor : WlCompositor.ServerListener
    {
        public readonly List<WlSurface.Server> Surfaces = new();
        public readonly List<WlRegion.Server> Regions = new();
        public readonly SurfaceListener Surface = new();
        public readonly RegionListener Region = new();

        protected override void CreateSurface(WlCompositor.Server resource, NewId<WlSurface.Server, WlSurface.ServerListener> id) => Surfaces.Add(id.Take(Surface));
        protected override void CreateRegion(WlCompositor.Server resource, NewId<WlRegion.Server, WlRegion.ServerListener> id) => Regions.Add(id.Take(Region));
        protected override void Release(WlCompositor.Server resource) { }

        public sealed class SurfaceListener : WlSurface.ServerListener
        {
            /// <summary>"attach {buffer id or null} {x} {y}" and "commit", in arrival order.</summary>
            public readonly List<string> Calls = new();
            public WlRegion.Server? InputRegion;
            public WlCallback.Server? FrameCallback;
            protected override void Destroy(WlSurface.Server resource) { }
            protected override void Attach(WlSurface.Server resource, WlBuffer.Server? buffer, int x, int y) => Calls.Add($"attach {buffer?.Id.ToString() ?? "null"} {x} {y}");
            protected override void Damage(WlSurface.Server resource, int x, int y, int width, int height) { }
            protected override void Frame(WlSurface.Server resource, NewId<WlCallback.Server, WlCallback.ServerListener> callback) => FrameCallback = callback.Take(null);
            protected override void SetOpaqueRegion(WlSurface.Server resource, WlRegion.Server? region) { }
            protected override void SetInputRegion(WlSurface.Server resource, WlRegion.Server? region) => InputRegion = region;
            protected override void Commit(WlSurface.Server resource) => Calls.Add("commit");
            protected override void SetBufferTransform(WlSurface.Server resource, WlOutput.TransformEnum transform) { }
            protected override void SetBufferScale(WlSurface.Server resource, int scale) { }
            protected override void DamageBuffer(WlSurface.Server resource, int x, int y, int width, int height) { }
            protected override void Offset(WlSurface.Server resource, int x, int y) { }
            protected override void GetRelease(WlSurface.Server resource, NewId<WlCallback.Server, WlCallback.ServerListener> callback) { }
        }

        public sealed class RegionListener : WlRegion.ServerListener
        {
            public readonly List<(int, int, int, int)> Added = new();
            protected override void Destroy(WlRegion.Server resource) { }
            protected override void Add(WlRegion.Server resource, int x, int y, int width, int height) => Added.Add((x, y, width, height));
            protected override void Subtract(WlRegion.Server resource, int x, int y, int width, int height) { }
        }
    }

    /// <summary>
    /// Pipes and file descriptors through libc. Pipes are non-blocking, so a missing write makes a
    /// test fail instead of hang.
    /// </summary>
    public static class Fd
    {
        [DllImport("libc", SetLastError = true)] static extern int pipe2(int[] fds, int flags);
        [DllImport("libc", SetLastError = true)] static extern nint write(int fd, byte[] buffer, nint count);
        [DllImport("libc", SetLastError = true)] static extern nint read(int fd, byte[] buffer, nint count);
        [DllImport("libc")] static extern int close(int fd);

        public static (int Read, int Write) Pipe()
        {
            var fds = new int[2];
            Assert.Equal(0, pipe2(fds, 0x800 /* O_NONBLOCK */ | 0x80000 /* O_CLOEXEC */));
            return (fds[0], fds[1]);
        }

        /// <summary>Writes all of <paramref name="text"/> (UTF-8) in a single write.</summary>
        public static void Write(int fd, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            Assert.Equal(bytes.Length, (int)write(fd, bytes, bytes.Length));
        }

        /// <summary>
        /// Reads everything that is there, as UTF-8. Stops at end of file, or when a non-blocking
        /// descriptor has nothing left to read right now.
        /// </summary>
        public static string ReadAll(int fd)
        {
            var all = new MemoryStream();
            var buffer = new byte[64];
            int n;
            while ((n = (int)read(fd, buffer, buffer.Length)) > 0)
                all.Write(buffer, 0, n);
            return Encoding.UTF8.GetString(all.ToArray());
        }

        public static void Close(params int[] fds)
        {
            foreach (var fd in fds)
                close(fd);
        }
    }
}
