/*
 * Translates FolderExpandDirection into the matching WinForms FlowDirection one to one. FolderPane
 * assigns the result to its inner flow panel.
 */
namespace Agilent.B1500.GuiModels.Composition {
    using System.Windows.Forms;
    using System;

    public class FolderExpandDirectionConverter {
        public static FlowDirection GetFlowDirection(FolderExpandDirection direction) {
            switch (direction) {
                case FolderExpandDirection.LeftToRight:
                    return FlowDirection.LeftToRight;
                case FolderExpandDirection.TopDown:
                    return FlowDirection.TopDown;
                case FolderExpandDirection.RightToLeft:
                    return FlowDirection.RightToLeft;
                case FolderExpandDirection.BottomUp:
                    return FlowDirection.BottomUp;
                // Any value outside the four named members, such as a cast integer, throws
                // InvalidOperationException.
                default:
                    throw new System.InvalidOperationException();

            }
       }
    }
}
