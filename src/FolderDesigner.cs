/*
 * Selection rules equal the base rules minus Moveable and the four edge-sizing flags, so the
 * designed control can't be moved or resized by handle on the design surface.
 */
namespace Agilent.B1500.GuiModels.Composition {
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public class FolderDesigner : ScrollableControlDesigner {
        public override SelectionRules SelectionRules {
            get {
                SelectionRules rules = base.SelectionRules;
                rules &= ~(SelectionRules.TopSizeable | SelectionRules.LeftSizeable | SelectionRules.BottomSizeable | SelectionRules.RightSizeable | SelectionRules.Moveable);
                return rules;
            }
        }
    }
}
