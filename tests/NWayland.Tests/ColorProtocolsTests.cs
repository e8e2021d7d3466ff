/*
 * Tests the ColorManagementV1, ColorRepresentationV1 and ExtBackgroundEffectV1 bindings over a
 * Loopback that pairs an in-process server with a client. WithCompositor registers wl_compositor
 * with TestCompositor before each test's own globals, so the tests can create surfaces. The server
 * listener classes add one string to a shared log for each request they handle, and they attach
 * child listeners to new objects through NewId.Take, so requests on those objects reach the same
 * log. Each test sends requests from the client, roundtrips, and then compares the log and the
 * events gathered by client Relay listeners, order included. Log order therefore follows the order
 * in which the client sent the requests.
 */
using System.Collections.Generic;
using NWayland.Interop;
using NWayland.Protocols.ColorManagementV1;
using NWayland.Protocols.ColorRepresentationV1;
using NWayland.Protocols.ExtBackgroundEffectV1;
using NWayland.Protocols.Wayland;
using Xunit;
using Tf = NWayland.Protocols.ColorManagementV1.WpColorManagerV1.TransferFunctionEnum;

namespace NWayland.Tests
{
    /// <summary>
    /// ColorManagementV1, ColorRepresentationV1 and ExtBackgroundEffectV1 over a <see cref="Loopback"/>:
    /// requests reach the ServerListeners and events reach the client Listeners with their values.
    /// </summary>
    public class ColorProtocolsTests
    {
        /// <summary>
        /// Each test's globals callback runs after wl_compositor version 6 is added; the tests bind
        /// wl_compositor at that same version.
        /// </summary>
        static Loopback WithCompositor(System.Action<NWayland.Server.WlServer> globals) => new(server =>
        {
            server.AddGlobal<WlCompositor.Server>(6, _ => new TestCompositor());
            globals(server);
        });

        // ColorManagementV1

        sealed class ColorManager(List<string> log) : WpColorManagerV1.ServerListener
        {
            /// <summary>
            /// GetSurface and the two creator requests are the only ones that do work; every other
            /// request is accepted and ignored.
            /// </summary>
            protected override void Destroy(WpColorManagerV1.Server resource) { }
            protected override void GetOutput(WpColorManagerV1.Server resource, NewId<WpColorManagementOutputV1.Server, WpColorManagementOutputV1.ServerListener> id, WlOutput.Server output) { }
            protected override void GetSurface(WpColorManagerV1.Server resource, NewId<WpColorManagementSurfaceV1.Server, WpColorManagementSurfaceV1.ServerListener> id, WlSurface.Server surface)
            {
                log.Add($"get_surface {surface.Id}");
                // The surface listener gets the same log, so its set_image_description lands after
                // get_surface in request order.
                id.Take(new ColorSurface(log));
            }
            protected override void GetSurfaceFeedback(WpColorManagerV1.Server resource, NewId<WpColorManagementSurfaceFeedbackV1.Server, WpColorManagementSurfaceFeedbackV1.ServerListener> id, WlSurface.Server surface) { }
            protected override void CreateIccCreator(WpColorManagerV1.Server resource, NewId<WpImageDescriptionCreatorIccV1.Server, WpImageDescriptionCreatorIccV1.ServerListener> obj) => obj.Take(new IccCreator(log));
            protected override void CreateParametricCreator(WpColorManagerV1.Server resource, NewId<WpImageDescriptionCreatorParamsV1.Server, WpImageDescriptionCreatorParamsV1.ServerListener> obj) => obj.Take(new ParamsCreator(log));
            protected override void CreateWindowsScrgb(WpColorManagerV1.Server resource, NewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener> imageDescription) { }
            protected override void GetImageDescription(WpColorManagerV1.Server resource, NewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener> imageDescription, WpImageDescriptionReferenceV1.Server reference) { }
        }

        sealed class ParamsCreator(List<string> log) : WpImageDescriptionCreatorParamsV1.ServerListener
        {
            /// <summary>
            /// Eight zeros and the default transfer function stand until SetPrimaries and
            /// SetTfNamed replace them; Create hands whatever is current to the new description.
            /// </summary>
            int[] _primaries = new int[8];
            Tf _tf;
            protected override void Create(WpImageDescriptionCreatorParamsV1.Server resource, NewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener> imageDescription)
            {
                log.Add("create");
                // Take returns the server object, and Ready sends identity 7 at once, which the
                // client expects in its OnReady.
                imageDescription.Take(new Description(_primaries, _tf)).Ready(7);
            }
            /// <summary>
            /// The assignment inside the interpolation stores the transfer function and logs it in
            /// one step.
            /// </summary>
            protected override void SetTfNamed(WpImageDescriptionCreatorParamsV1.Server resource, Tf tf) => log.Add($"tf_named {_tf = tf}");
            protected override void SetTfPower(WpImageDescriptionCreatorParamsV1.Server resource, uint eexp) { }
            protected override void SetPrimariesNamed(WpImageDescriptionCreatorParamsV1.Server resource, WpColorManagerV1.PrimariesEnum primaries) { }
            /// <summary>
            /// The array is stored in the order r, g, b, white point and logged space-joined in
            /// that order.
            /// </summary>
            protected override void SetPrimaries(WpImageDescriptionCreatorParamsV1.Server resource, int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY) =>
                log.Add($"primaries {string.Join(' ', _primaries = new[] { rX, rY, gX, gY, bX, bY, wX, wY })}");
            protected override void SetLuminances(WpImageDescriptionCreatorParamsV1.Server resource, uint minLum, uint maxLum, uint referenceLum) => log.Add($"luminances {minLum} {maxLum} {referenceLum}");
            protected override void SetMasteringDisplayPrimaries(WpImageDescriptionCreatorParamsV1.Server resource, int rX, int rY, int gX, int gY, int bX, int bY, int wX, int wY) { }
            protected override void SetMasteringLuminance(WpImageDescriptionCreatorParamsV1.Server resource, uint minLum, uint maxLum) { }
            protected override void SetMaxCll(WpImageDescriptionCreatorParamsV1.Server resource, uint maxCll) { }
            protected override void SetMaxFall(WpImageDescriptionCreatorParamsV1.Server resource, uint maxFall) { }
        }

        /// <summary>
        /// Holds the primaries and transfer function from its creator and sends them back on
        /// request, with no request handling of its own besides that.
        /// </summary>
        sealed class Description(int[] p, Tf tf) : WpImageDescriptionV1.ServerListener
        {
            protected override void Destroy(WpImageDescriptionV1.Server resource) { }
            protected override void GetInformation(WpImageDescriptionV1.Server resource, NewId<WpImageDescriptionInfoV1.Server, WpImageDescriptionInfoV1.ServerListener> information)
            {
                // No listener is given because the information object only sends events;
                // Primaries, TfNamed and then Done are sent in that order, and the client list
                // must match it.
                var info = information.Take(null);
                info.Primaries(p[0], p[1], p[2], p[3], p[4], p[5], p[6], p[7]);
                info.TfNamed(tf);
                info.Done();
            }
        }

        sealed class IccCreator(List<string> log) : WpImageDescriptionCreatorIccV1.ServerListener
        {
            /// <summary>
            /// Every ICC creation fails right away with Unsupported and this message, which the
            /// client joins as "Unsupported ICC v4 only".
            /// </summary>
            protected override void Create(WpImageDescriptionCreatorIccV1.Server resource, NewId<WpImageDescriptionV1.Server, WpImageDescriptionV1.ServerListener> imageDescription) =>
                imageDescription.Take(null).Failed(WpImageDescriptionV1.CauseEnum.Unsupported, "ICC v4 only");
            /// <summary>
            /// The contents of the passed descriptor are read and logged with offset and length
            /// exactly as received; the offset and length are not applied to the read.
            /// </summary>
            protected override void SetIccFile(WpImageDescriptionCreatorIccV1.Server resource, WaylandFd iccProfile, uint offset, uint length) =>
                log.Add($"icc_file {Fd.ReadAll(iccProfile.Fd)} {offset} {length}");
        }

        sealed class ColorSurface(List<string> log) : WpColorManagementSurfaceV1.ServerListener
        {
            protected override void Destroy(WpColorManagementSurfaceV1.Server resource) { }
            /// <summary>
            /// The description's server id is logged so the test can match it against the client
            /// proxy's Id.
            /// </summary>
            protected override void SetImageDescription(WpColorManagementSurfaceV1.Server resource, WpImageDescriptionV1.Server imageDescription, WpColorManagerV1.RenderIntentEnum renderIntent) =>
                log.Add($"set_image_description {imageDescription.Id} {renderIntent}");
            protected override void UnsetImageDescription(WpColorManagementSurfaceV1.Server resource) { }
        }

        [Fact]
        public void ColorManagementV1_ParametricDescriptionIsReadyAndReportsItsInformation()
        {
            var log = new List<string>();
            // Version 2 is both the advertised and the bound version.
            using var loop = WithCompositor(server => server.AddGlobal<WpColorManagerV1.Server>(2, _ => new ColorManager(log)));
            var manager = loop.Bind<WpColorManagerV1>(2);
            var surface = loop.Bind<WlCompositor>(6).CreateSurface();
            var colorSurface = manager.GetSurface(surface);

            var creator = manager.CreateParametricCreator();
            creator.SetTfNamed(Tf.St2084Pq);
            creator.SetPrimaries(708000, 292000, 170000, 797000, 131000, 46000, 312700, 329000);
            creator.SetLuminances(50, 10000, 203);
            uint? ready = null;
            // The description proxy exists at once, but ready only arrives during the roundtrip
            // below.
            var description = creator.Create(new WpImageDescriptionV1.Listener.Relay { OnReady = (_, identity) => ready = identity });

            // Closing the write end after the seven bytes of "profile" lets a read to the end of
            // the pipe finish on the server.
            var (read, write) = Fd.Pipe();
            Fd.Write(write, "profile");
            Fd.Close(write);
            var icc = manager.CreateIccCreator();
            icc.SetIccFile(read, 16, 7);
            Fd.Close(read);
            string? failed = null;
            icc.Create(new WpImageDescriptionV1.Listener.Relay { OnFailed = (_, cause, msg) => failed = $"{cause} {msg}" });
            // A single roundtrip carries every request above and brings back ready and failed.
            loop.Roundtrip();

            Assert.Equal(7u, ready);
            Assert.Equal("Unsupported ICC v4 only", failed);

            var info = new List<string>();
            description.GetInformation(new WpImageDescriptionInfoV1.Listener.Relay
            {
                OnPrimaries = (_, rX, rY, gX, gY, bX, bY, wX, wY) => info.Add($"primaries {rX} {rY} {gX} {gY} {bX} {bY} {wX} {wY}"),
                OnTfNamed = (_, tf) => info.Add($"tf_named {tf}"),
                OnDone = _ => info.Add("done"),
            });
            colorSurface.SetImageDescription(description, WpColorManagerV1.RenderIntentEnum.RelativeBpc);
            loop.Roundtrip();

            // Requests from the manager, the parametric creator, the ICC creator and the color
            // surface are all expected in the exact order the client sent them.
            Assert.Equal(new[]
            {
                $"get_surface {surface.Id}",
                "tf_named St2084Pq",
                "primaries 708000 292000 170000 797000 131000 46000 312700 329000",
                "luminances 50 10000 203",
                "create",
                "icc_file profile 16 7",
                $"set_image_description {description.Id} RelativeBpc",
            }, log);
            // Information events arrive in the order Description sent them, not the order the
            // creator's requests were made.
            Assert.Equal(new[] { "primaries 708000 292000 170000 797000 131000 46000 312700 329000", "tf_named St2084Pq", "done" }, info);
        }

        // ColorRepresentationV1

        sealed class RepresentationManager(List<string> log) : WpColorRepresentationManagerV1.ServerListener
        {
            protected override void Destroy(WpColorRepresentationManagerV1.Server resource) { }
            protected override void GetSurface(WpColorRepresentationManagerV1.Server resource, NewId<WpColorRepresentationSurfaceV1.Server, WpColorRepresentationSurfaceV1.ServerListener> id, WlSurface.Server surface)
            {
                log.Add($"get_surface {surface.Id}");
                id.Take(new RepresentationSurface(log));
            }
        }

        sealed class RepresentationSurface(List<string> log) : WpColorRepresentationSurfaceV1.ServerListener
        {
            protected override void Destroy(WpColorRepresentationSurfaceV1.Server resource) { }
            protected override void SetAlphaMode(WpColorRepresentationSurfaceV1.Server resource, WpColorRepresentationSurfaceV1.AlphaModeEnum alphaMode) => log.Add($"alpha_mode {alphaMode}");
            protected override void SetCoefficientsAndRange(WpColorRepresentationSurfaceV1.Server resource, WpColorRepresentationSurfaceV1.CoefficientsEnum coefficients, WpColorRepresentationSurfaceV1.RangeEnum range) =>
                log.Add($"coefficients_and_range {coefficients} {range}");
            protected override void SetChromaLocation(WpColorRepresentationSurfaceV1.Server resource, WpColorRepresentationSurfaceV1.ChromaLocationEnum chromaLocation) => log.Add($"chroma_location {chromaLocation}");
        }

        [Fact]
        public void ColorRepresentationV1_SupportedPairsAndSurfaceSettingsCross()
        {
            var log = new List<string>();
            // The factory sends the supported pair and done to each new manager resource before
            // returning its listener, so a bind receives them with no request.
            using var loop = WithCompositor(server => server.AddGlobal<WpColorRepresentationManagerV1.Server>(1, manager =>
            {
                manager.SupportedCoefficientsAndRanges(WpColorRepresentationSurfaceV1.CoefficientsEnum.Bt2020, WpColorRepresentationSurfaceV1.RangeEnum.Limited);
                manager.Done();
                return new RepresentationManager(log);
            }));
            var events = new List<string>();
            var manager = loop.Bind<WpColorRepresentationManagerV1>(1, new WpColorRepresentationManagerV1.Listener.Relay
            {
                OnSupportedCoefficientsAndRanges = (_, coefficients, range) => events.Add($"{coefficients} {range}"),
                OnDone = _ => events.Add("done"),
            });
            var surface = loop.Bind<WlCompositor>(6).CreateSurface();
            var representation = manager.GetSurface(surface);
            representation.SetCoefficientsAndRange(WpColorRepresentationSurfaceV1.CoefficientsEnum.Bt709, WpColorRepresentationSurfaceV1.RangeEnum.Full);
            representation.SetChromaLocation(WpColorRepresentationSurfaceV1.ChromaLocationEnum.Type2);
            loop.Roundtrip();

            // The advertised pair (Bt2020 Limited) differs from the one the surface sets (Bt709
            // Full), showing that the two directions are recorded separately.
            Assert.Equal(new[] { "Bt2020 Limited", "done" }, events);
            Assert.Equal(new[] { $"get_surface {surface.Id}", "coefficients_and_range Bt709 Full", "chroma_location Type2" }, log);
        }

        // ExtBackgroundEffectV1

        sealed class BackgroundEffectManager(List<string> log) : ExtBackgroundEffectManagerV1.ServerListener
        {
            protected override void Destroy(ExtBackgroundEffectManagerV1.Server resource) { }
            protected override void GetBackgroundEffect(ExtBackgroundEffectManagerV1.Server resource, NewId<ExtBackgroundEffectSurfaceV1.Server, ExtBackgroundEffectSurfaceV1.ServerListener> id, WlSurface.Server surface)
            {
                log.Add($"get_background_effect {surface.Id}");
                id.Take(new BackgroundEffect(log));
            }
        }

        sealed class BackgroundEffect(List<string> log) : ExtBackgroundEffectSurfaceV1.ServerListener
        {
            protected override void Destroy(ExtBackgroundEffectSurfaceV1.Server resource) { }
            /// <summary>
            /// A null region is logged as "null" rather than an id.
            /// </summary>
            protected override void SetBlurRegion(ExtBackgroundEffectSurfaceV1.Server resource, WlRegion.Server? region) => log.Add($"set_blur_region {region?.Id.ToString() ?? "null"}");
        }

        [Fact]
        public void ExtBackgroundEffectV1_CapabilitiesAndBlurRegionCross()
        {
            var log = new List<string>();
            using var loop = WithCompositor(server => server.AddGlobal<ExtBackgroundEffectManagerV1.Server>(1, manager =>
            {
                // Capabilities are sent as soon as the manager is bound, and the client's
                // OnCapabilities stores them.
                manager.Capabilities(ExtBackgroundEffectManagerV1.CapabilityEnum.Blur);
                return new BackgroundEffectManager(log);
            }));
            ExtBackgroundEffectManagerV1.CapabilityEnum? capabilities = null;
            var manager = loop.Bind<ExtBackgroundEffectManagerV1>(1, new ExtBackgroundEffectManagerV1.Listener.Relay { OnCapabilities = (_, flags) => capabilities = flags });
            var compositor = loop.Bind<WlCompositor>(6);
            var surface = compositor.CreateSurface();
            var region = compositor.CreateRegion();
            var effect = manager.GetBackgroundEffect(surface);
            // Setting and then clearing the blur region must log both requests, the second with
            // "null".
            effect.SetBlurRegion(region);
            effect.SetBlurRegion(null);
            loop.Roundtrip();

            Assert.Equal(ExtBackgroundEffectManagerV1.CapabilityEnum.Blur, capabilities);
            Assert.Equal(new[] { $"get_background_effect {surface.Id}", $"set_blur_region {region.Id}", "set_blur_region null" }, log);
        }
    }
}
