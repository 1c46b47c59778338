/*
 * Flow panel that FolderPane uses to host its folders. On top of the mouse-routing base it only
 * adds a components container, which it disposes together with itself.
 */
namespace Agilent.B1500.GuiModels.Composition {
    using System.Windows.Forms;

    public class FolderFlowLayoutPanel : MouseBehaviorRoutedFlowLayoutPanel {
        public FolderFlowLayoutPanel() {
            this.InitializeComponent();
        }

        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
    }
}
