/*
 * Builds a demonstration window from the composition controls. A white folder pane is docked left
 * with two folders, each swapping a short collapsed content for a taller expanded one. A parameter
 * list is edited through a titled collection pane and a naming button. The pane's Add, Delete and
 * Up/Down events act on two parallel lists, proxies and editors, which stay aligned by index,
 * while current holds the index the next delete or move acts on. Named parameters come from a
 * dialog given the names already in use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Agilent.B1500.GuiModels.Composition;

namespace Example
{
  /// <summary>
  /// A named parameter: ParamProxy's constructors are protected, so a caller subclasses it.
  /// </summary>
  public class NamedProxy : ParamProxy
  {
    public readonly string Name;

    public NamedProxy(string name)
      : base(name)
    {
      Name = name;
    }
  }

  /// <summary>
  /// AddEditor is meant to be overridden: one titled edit pane for each parameter.
  /// </summary>
  public class EditorList : ParamEditorCollection
  {
    public override int AddEditor(ParamProxy param)
    {
      TitledParamEditPane editor = new TitledParamEditPane();
      // Precondition: every parameter reaching this list is a NamedProxy and the pane has a
      // control keyed label_Caption; otherwise the cast throws or the lookup yields null.
      editor.Controls["label_Caption"].Text = ((NamedProxy)param).Name;
      Controls.Add(editor);
      // The editor's position among the list's controls is returned as its index, which
      // ExampleForm treats as the same position in proxies.
      return Controls.IndexOf(editor);
    }
  }

  class ExampleForm : Form
  {
    private readonly ParamProxyCollection proxies = new ParamProxyCollection();
    private readonly EditorList editors = new EditorList();
    /// <summary>
    /// -1 while nothing is selected; otherwise an index valid in both proxies and editors.
    /// </summary>
    private int current = -1;
    /// <summary>
    /// Only ever counts up, so default names keep numbering after deletions: adding, deleting and
    /// adding again gives Param 1 and then Param 2.
    /// </summary>
    private int added = 0;

    public ExampleForm()
    {
      Text = "Folders and parameter editors";
      ClientSize = new Size(900, 560);

      FolderPane pane = new FolderPane();
      pane.Dock = DockStyle.Left;
      pane.Width = 240;
      pane.BackColor = Color.White;
      pane.Folders.AddRange(new[] { NewFolder("First folder"), NewFolder("Second folder") });

      TitledParamCollectionEditPane commands = new TitledParamCollectionEditPane();
      commands.Dock = DockStyle.Top;
      commands.Height = 70;
      commands.Controls["label_Caption"].Text = "Parameters";
      commands.AddItem += (s, e) => AddParameter("Param " + (++added));
      commands.DeleteItem += (s, e) => DeleteParameter();
      // Up becomes a step of -1; any other direction becomes +1.
      commands.SortItem += (s, e) => MoveParameter(e.Direction == ParamEditSortEventArgs.Up ? -1 : 1);

      Button nameButton = new Button();
      nameButton.Text = "Add a named parameter...";
      nameButton.Dock = DockStyle.Bottom;
      nameButton.Click += (s, e) => AskForName();

      // Fill is added first because WinForms docks the last added control first: the pane takes
      // the full left edge, the button and the commands take the bottom and top of what remains,
      // and the editors fill the rest.
      editors.Dock = DockStyle.Fill;
      Controls.Add(editors);
      Controls.Add(commands);
      Controls.Add(nameButton);
      Controls.Add(pane);
    }

    private static Folder NewFolder(string title)
    {
      Folder folder = new Folder();
      folder.Title = title;
      folder.HeaderSize = new Size(200, 24);
      folder.CollapsedContent = NewContent("Collapsed: click the header", 40, Color.Honeydew);
      folder.ExpandedContent = NewContent("Expanded: click again to collapse", 160, Color.AliceBlue);
      return folder;
    }

    private static FolderContent NewContent(string text, int height, Color color)
    {
      FolderContent content = new FolderContent();
      content.Size = new Size(200, height);
      content.BackColor = color;
      Label label = new Label();
      label.Text = text;
      label.Dock = DockStyle.Fill;
      content.Controls.Add(label);
      return content;
    }

    private void AddParameter(string name)
    {
      NamedProxy proxy = new NamedProxy(name);
      proxies.Add(proxy);
      // The new parameter becomes current, so a delete or move right after an add acts on it.
      current = editors.Add(proxy);
    }

    private void DeleteParameter()
    {
      if (current >= 0 && current < editors.Count)
      {
        editors.RemoveAt(current);
        // Removing at the same index from both lists keeps proxies aligned with editors.
        proxies.RemoveAt(current);
        // Keeping the same index makes the following item current, or the new last one. For
        // example, deleting index 2 of 3 leaves Count 2 and current min(2, 1) = 1, and deleting
        // the only item gives -1.
        current = Math.Min(current, editors.Count - 1);
      }
    }

    private void MoveParameter(int step)
    {
      // The target index must lie inside the list; from current 0 a step of -1 gives -1, so
      // nothing moves.
      if (current + step >= 0 && current + step < editors.Count)
      {
        editors.MoveTo(current, current + step);
        proxies.MoveTo(current, current + step);
        // current follows the moved item, so repeated Up clicks keep moving the same parameter.
        current += step;
      }
    }

    private void AskForName()
    {
      // Maps each existing name to its proxy; indexer assignment lets a repeated name overwrite
      // instead of throwing.
      Dictionary<string, NamedProxy> named = new Dictionary<string, NamedProxy>();
      foreach (NamedProxy proxy in proxies)
      {
        named[proxy.Name] = proxy;
      }
      using (UniqueNamingDialog<NamedProxy> dialog = new UniqueNamingDialog<NamedProxy>("New parameter", "Name of the new parameter:", named))
      {
        // Setting DialogResult on a modal dialog closes it, so accepting ends ShowDialog with OK.
        dialog.Accepted += (s, e) => dialog.DialogResult = DialogResult.OK;
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          // Leading and trailing spaces are dropped before the name is used.
          AddParameter(dialog.NamingField.Text.Trim());
        }
      }
    }

    /// <summary>
    /// Windows Forms needs a single-threaded apartment for its dialogs and clipboard.
    /// </summary>
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      Application.Run(new ExampleForm());
    }
  }
}
