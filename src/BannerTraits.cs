using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
  /// <summary>
  /// The banner look of a caption bar: plain colours and a bold font.
  /// </summary>
  public class BannerTraits
  {
    public void ApplyTo(Label label)
    {
      label.BackColor = Color.SteelBlue;
      label.ForeColor = Color.White;
      label.Font = new Font(label.Font, FontStyle.Bold);
    }
  }
}
