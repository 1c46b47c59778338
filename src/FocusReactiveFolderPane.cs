/*
 * Freezes layout of the pane and its inner panel while a control added to the pane reacts, then
 * restores it. It does this by hooking the Reacting and Reacted events of any added
 * IFocusReactiveControl and unhooking them on removal.
 */
namespace Agilent.B1500.GuiModels.Composition {
    using System;
    using System.Windows.Forms;

    public class FocusReactiveFolderPane : FolderPane {
        protected override void OnControlAdded(ControlEventArgs args) {
            base.OnControlAdded(args);

            IFocusReactiveControl reactiveControl = args.Control as IFocusReactiveControl;
            if (reactiveControl != null) {
                // base.OnControlAdded raises ControlAdded. FolderPane's handler for that event
                // moves the control into the inner panel, so these subscriptions are made after
                // that move.
                reactiveControl.Reacting += new EventHandler(control_Reacting);
                reactiveControl.Reacted += new EventHandler(control_Reacted);
            }
        }

        protected override void OnControlRemoved(ControlEventArgs args) {
            base.OnControlRemoved(args);

            IFocusReactiveControl reactiveControl = args.Control as IFocusReactiveControl;
            if (reactiveControl != null) {
                reactiveControl.Reacting -= new EventHandler(control_Reacting);
                reactiveControl.Reacted -= new EventHandler(control_Reacted);
            }
        }

        private void control_Reacting(object sender, EventArgs args) {
            // this.SuspendLayout resolves to FolderPane's hiding version, which also suspends the
            // inner panel. The inner panel is therefore suspended twice here, and control_Reacted
            // must resume it twice to stay balanced.
            this.SuspendLayout();
            this.foldersBase.SuspendLayout();
        }

        private void control_Reacted(object sender, EventArgs args) {
            this.foldersBase.ResumeLayout();
            this.ResumeLayout();
        }
    }
}
