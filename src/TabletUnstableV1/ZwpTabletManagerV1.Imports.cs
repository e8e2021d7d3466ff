namespace NWayland.Protocols.TabletUnstableV1;

using global::NWayland.Interop;
using global::NWayland.Protocols.Wayland;

public sealed partial class ZwpTabletManagerV1
{
    /// <summary>
    ///     Binds this interface with the provided registry
    /// </summary>
    /// <param name="registry">Parent WlRegistry</param>
    /// <param name="name">Identifier as provided by a global event</param>
    /// <param name="version">Interface version as provided by a global event</param>
    /// <param name="eventsListener">Optional events listener to use with the newly-bound interface</param>
    /// <param name="dispatchOnQueue">Optional queue that new interface will be dispatched on</param>
    /// <returns>New bound interface</returns>
    public static ZwpTabletManagerV1 Bind(
        WlRegistry registry,
        uint name,
        uint version,
        Listener? eventsListener = default,
        IWlTargetQueue? dispatchOnQueue = default
        ) => registry.Bind<ZwpTabletManagerV1>(name, version, eventsListener, dispatchOnQueue);

    /// <summary>
    ///     Wraps an existing native proxy handle as this interface
    /// </summary>
    /// <param name="display">Display the proxy belongs to</param>
    /// <param name="queue">Queue the proxy is dispatched on</param>
    /// <param name="handle">Native proxy handle</param>
    /// <param name="ownsHandle">Whether the new object owns the handle</param>
    /// <param name="listener">Events listener to use with the imported interface</param>
    /// <returns>Imported interface</returns>
    public static ZwpTabletManagerV1 Import(
        WlDisplay display,
        IWlTargetQueue queue,
        nint handle,
        bool ownsHandle,
        IWlEventsListener listener
        ) => (ZwpTabletManagerV1)WlProxy.Import(ProxyType, display, queue, handle, ownsHandle, listener);
}
