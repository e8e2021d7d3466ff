/*
 * Acts as a Wayland client or server depending on the arguments. As a client it connects, prints
 * every global the registry announces, binds only the first wl_output and wl_shm at the lower of
 * the advertised and supported versions, and prints their events. As a server it offers one
 * wl_output global and sends its description to each binder until Ctrl+C.
 */
using System;
using System.IO;
using System.Threading;
using NWayland.Protocols.Wayland;
using NWayland.Server;

// Client mode (no arguments): lists the globals of the compositor WAYLAND_DISPLAY names, binds
// wl_output and wl_shm and prints their events.
// Server mode (serve <socket>): serves wl_output at version 4 on <socket> in XDG_RUNTIME_DIR.
if (args.Length == 2 && args[0] == "serve")
    return Serve(args[1]);

WlDisplay display;
try
{
    display = WlDisplay.Connect();
}
catch (IOException e)
{
    Console.Error.WriteLine($"No Wayland compositor: {e.Message}");
    // A failed connection ends the program with exit code 1.
    return 1;
}

using (display)
{
    WlOutput? output = null;
    WlShm? shm = null;
    // Declared before assignment so the OnGlobal lambda can capture it; the lambda only runs
    // during Roundtrip, after registry is set.
    WlRegistry? registry = null;
    registry = display.GetRegistry(new WlRegistry.Listener.Relay
    {
        OnGlobal = (_, name, iface, version) =>
        {
            Console.WriteLine($"global {name}: {iface} version {version}");
            if (iface == "wl_output" && output == null)
                output = WlOutput.Bind(registry!, name, Math.Min(version, WlOutput.ProxyType.Version), new WlOutput.Listener.Relay
                {
                    OnGeometry = (_, x, y, w, h, subpixel, make, model, transform) => Console.WriteLine($"wl_output geometry: {x},{y} {w}x{h} mm, {subpixel}, {make} {model}, {transform}"),
                    OnMode = (_, flags, w, h, refresh) => Console.WriteLine($"wl_output mode: {w}x{h} @ {refresh} mHz ({flags})"),
                    OnScale = (_, factor) => Console.WriteLine($"wl_output scale: {factor}"),
                    OnName = (_, n) => Console.WriteLine($"wl_output name: {n}"),
                    OnDescription = (_, d) => Console.WriteLine($"wl_output description: {d}"),
                    OnDone = _ => Console.WriteLine("wl_output done"),
                });
            if (iface == "wl_shm" && shm == null)
                shm = WlShm.Bind(registry!, name, Math.Min(version, WlShm.ProxyType.Version), new WlShm.Listener.Relay
                {
                    OnFormat = (_, format) => Console.WriteLine($"wl_shm format: {format}"),
                });
        },
    });
    // The first roundtrip delivers the globals and sends the binds; the second delivers the events
    // of the bound objects.
    display.Roundtrip();
    display.Roundtrip();
}
return 0;

static int Serve(string socket)
{
    using var server = new WlServer(socket);
    server.AddGlobal<WlOutput.Server>(4, output =>
    {
        output.Geometry(0, 0, 600, 340, WlOutput.SubpixelEnum.Unknown, "NWayland", "Example", WlOutput.TransformEnum.Normal);
        // A refresh of 60000 mHz is 60 Hz.
        output.Mode(WlOutput.ModeEnum.Current | WlOutput.ModeEnum.Preferred, 1920, 1080, 60000);
        // scale and done exist from wl_output version 2, name and description from version 4.
        if (output.Version >= 2)
            output.Scale(1);
        if (output.Version >= 4)
        {
            output.Name("EXAMPLE-1");
            output.Description("An output served by HelloWayland");
        }
        if (output.Version >= 2)
            output.Done();
        return null;
    });
    Console.WriteLine($"Serving wl_output on {socket}; Ctrl+C stops.");
    var stop = false;
    // Cancelling keeps the process alive, so the loop ends and the server is disposed.
    Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop = true; };
    // The Ctrl+C handler runs on another thread, so the flag is read with Volatile.Read.
    while (!Volatile.Read(ref stop))
        server.Dispatch(100);
    return 0;
}
