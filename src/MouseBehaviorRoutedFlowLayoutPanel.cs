namespace Agilent.B1500.GuiModels.Composition {
    using System.Windows.Forms;

    /// <summary>
    /// A flow panel that hands its mouse events up to the nearest IMouseBehaviorRouter.
    /// </summary>
    public class MouseBehaviorRoutedFlowLayoutPanel : FlowLayoutPanel {
        public MouseBehaviorRoutedFlowLayoutPanel() {
            MouseBehaviorRouting.Attach(this);
        }
    }
}
