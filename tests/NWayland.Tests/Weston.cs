/*
 * Starts a headless weston compositor on its own socket under the test run's runtime directory,
 * waits for that socket to exist, and lets tests connect to it by name; disposing kills it. The
 * constructor throws if the socket never appears, so a test using the fixture runs only against a
 * compositor that is listening.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using NWayland.Protocols.Wayland;

namespace NWayland.Tests
{
    /// <summary>
    /// Debian's weston, started headless on a socket of its own in the test run's private
    /// XDG_RUNTIME_DIR, for the tests that talk to a real compositor.
    /// </summary>
    public sealed class WestonFixture : IDisposable
    {
        readonly Process _weston;

        /// <summary>
        /// The process id in the name keeps concurrent test processes from sharing a socket.
        /// </summary>
        public string Socket { get; } = $"weston-{Environment.ProcessId}";

        public WestonFixture()
        {
            var start = new ProcessStartInfo("weston", $"--backend=headless-backend.so --socket={Socket} --idle-time=0")
            {
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            start.Environment["XDG_RUNTIME_DIR"] = RuntimeDir.Path;
            _weston = Process.Start(start)!;
            // Both redirected streams are read asynchronously and discarded, so the child never
            // stalls on a full output pipe.
            _weston.OutputDataReceived += (_, _) => { };
            _weston.ErrorDataReceived += (_, _) => { };
            _weston.BeginOutputReadLine();
            _weston.BeginErrorReadLine();
            // Polls every 50 ms, at most 200 times, which is about 10 seconds.
            for (var i = 0; i < 200 && !File.Exists(Path.Combine(RuntimeDir.Path, Socket)); i++)
                Thread.Sleep(50);
            if (!File.Exists(Path.Combine(RuntimeDir.Path, Socket)))
                throw new InvalidOperationException("weston did not open its socket");
        }

        public WlDisplay Connect() => WlDisplay.Connect(Socket);

        public void Dispose()
        {
            _weston.Kill(true);
            _weston.WaitForExit();
        }
    }
}
