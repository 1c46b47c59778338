using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Agilent.B1500.GuiModels.Composition.Tests
{
  /// <summary>
  /// Shows controls in a real window under Xvfb, and drives the real mouse with xdotool.
  /// </summary>
  static class Host
  {
    public static Form Show(Control control)
    {
      Form form = new Form();
      form.StartPosition = FormStartPosition.Manual;
      form.Location = new Point(0, 0);
      form.ClientSize = new Size(640, 400);
      form.Controls.Add(control);
      form.Show();
      Application.DoEvents();
      return form;
    }

    /// <summary>
    /// Gives the window the events of one xdotool command apart from the next, since successive
    /// moves that wait in the queue together are merged.
    /// </summary>
    public static void Xdotool(string args)
    {
      Process.Start("xdotool", args).WaitForExit();
      PumpUntil(() => false, 200);
    }

    public static void PumpUntil(System.Func<bool> done, int milliseconds = 5000)
    {
      Stopwatch watch = Stopwatch.StartNew();
      while (!done() && watch.ElapsedMilliseconds < milliseconds)
      {
        Application.DoEvents();
        System.Threading.Thread.Sleep(10);
      }
    }
  }
}
