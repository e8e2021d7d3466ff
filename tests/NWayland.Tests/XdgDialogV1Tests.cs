/*
 * Checks that xdg_wm_dialog_v1 requests reach the server: the client makes a dialog object for a
 * ShellKit toplevel and sets it modal. WmDialog records the toplevel, the dialog resource and the
 * modal flag, which the Dialog listener sets and clears through its back-reference.
 */
using NWayland.Interop;
using NWayland.Protocols.XdgDialogV1;
using NWayland.Protocols.XdgShell;
using Xunit;

namespace NWayland.Tests
{
    public class XdgDialogV1Tests
    {
        [Fact]
        public void DialogRequestsReachServer()
        {
            var kit = new ShellKit();
            var wm = new WmDialog();
            using var loop = new Loopback(server =>
            {
                kit.Register(server);
                server.AddGlobal<XdgWmDialogV1.Server>(1, _ => wm);
            });
            var toplevel = ShellKit.CreateToplevel(loop, out _);
            var dialog = loop.Bind<XdgWmDialogV1>(1).GetXdgDialog(toplevel);
            // Queued behind GetXdgDialog, so after one roundtrip Modal is true.
            dialog.SetModal();
            loop.Roundtrip();

            Assert.Equal(toplevel.Id, wm.Toplevel!.Id);
            Assert.Equal(dialog.Id, wm.Dialog!.Id);
            Assert.True(wm.Modal);
        }

        sealed class WmDialog : XdgWmDialogV1.ServerListener
        {
            public XdgToplevel.Server? Toplevel;
            public XdgDialogV1.Server? Dialog;
            public bool Modal;

            protected override void Destroy(XdgWmDialogV1.Server resource) { }

            protected override void GetXdgDialog(XdgWmDialogV1.Server resource, NewId<XdgDialogV1.Server, XdgDialogV1.ServerListener> id, XdgToplevel.Server toplevel)
            {
                Toplevel = toplevel;
                Dialog = id.Take(new Dialog(this));
            }
        }

        /// <summary>
        /// Unset clears the same flag that Set raises, so the last request wins.
        /// </summary>
        sealed class Dialog(WmDialog wm) : XdgDialogV1.ServerListener
        {
            protected override void Destroy(XdgDialogV1.Server resource) { }
            protected override void SetModal(XdgDialogV1.Server resource) => wm.Modal = true;
            protected override void UnsetModal(XdgDialogV1.Server resource) => wm.Modal = false;
        }
    }
}
