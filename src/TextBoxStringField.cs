using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
  /// <summary>
  /// Text box that edits a string field, such as the name in UniqueNamingDialog.
  /// </summary>
  public class TextBoxStringField : TextBox
  {
  }
}
