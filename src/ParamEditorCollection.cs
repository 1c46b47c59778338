/*
 * A vertically scrolling UserControl that stacks editor controls top to bottom in child order and
 * lets callers add, remove and reorder them by index. Add, RemoveAt and MoveTo call through
 * delegate fields. Until a window handle exists, these fields point straight at the virtual
 * AddEditor, RemoveEditor and MoveEditor; while the handle exists, they point at wrappers that
 * marshal through Control.Invoke. The ControlAdded handler places a new child under the previous
 * last one and raises EditorAdded. The ControlRemoved handler disposes the removed child and
 * restacks the rest.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.B1500.GuiModels.Composition
{
  public class ParamEditorCollection : UserControl, IParamEditorCollectionUI

  {
    /// <summary>
    /// Signatures of the three dispatch targets; each field below holds either the direct method or
    /// its Invoke wrapper.
    /// </summary>
    private delegate int AddEditorMethod(ParamProxy param);
    private delegate void MoveEditorMethod(int srcIndex, int dstIndex);
    private delegate void RemoveEditorMethod(int index);

    protected static readonly int marginOfScrollBar = 42;


    #region Fields
    private AddEditorMethod addEditor;
    private RemoveEditorMethod removeEditor;
    private MoveEditorMethod moveEditor;
    #endregion

    #region IParamEditorCollectionUI members
    /// <summary>
    /// Casts the child at index to IParamEditorUI; the ControlAdded handler throws for children of
    /// any other type.
    /// </summary>
    IParamEditorUI IParamEditorCollectionUI.this[int index]
    {
      get
      {
        return (IParamEditorUI)Controls[index];
      }
    }

    public int Add(ParamProxy param)
    {
      return addEditor(param);
    }

    /// <summary>
    /// Returns -1 here without adding anything, so Add yields -1 unless a derived class overrides
    /// this.
    /// </summary>
    public virtual int AddEditor(ParamProxy param)
    {
      return -1;
    }

    /// <summary>
    /// Control.Invoke runs AddEditor on the thread that owns the handle, blocks until it finishes
    /// and returns the result as object, hence the int cast.
    /// </summary>
    private int InvokeAddEditor(ParamProxy param)
    {
      object[] ps = new object[1]{param};
      return (int)Invoke(new AddEditorMethod(AddEditor), ps);
    }

    public virtual void Remove(IParamEditorUI argUIManip)
    {
      if (argUIManip == null)
      {
        throw new ArgumentNullException("argUIManip");
      }

      // IndexOf yields -1 for an editor not in Controls, so RemoveAt then throws
      // ArgumentOutOfRangeException.
      RemoveAt(IndexOf(argUIManip));
    }

    public void RemoveAt(int argIndex)
    {
      if (argIndex < 0 || argIndex >= Count)
      {
        throw new ArgumentOutOfRangeException("argIndex");
      }

      removeEditor(argIndex);
    }

    public virtual void RemoveEditor(int index)
    {
      Controls.RemoveAt(index);
    }

    private void InvokeRemoveEditor(int index)
    {
      object[] ps = new object[1]{index};
      Invoke(new RemoveEditorMethod(RemoveEditor), ps);
    }

    public void MoveTo(int argSrcIndex, int argDstIndex)
    {
      if (argSrcIndex < 0 || argSrcIndex >= Count ||
        argDstIndex < 0 || argDstIndex >= Count)
      {
        // Unlike RemoveAt, an out-of-range index is silently ignored.
        return;
      }

      moveEditor(argSrcIndex, argDstIndex);
    }

    public virtual void MoveEditor(int argSrcIndex, int argDstIndex)
    {
      // SetChildIndex shifts the children in between, so Controls[argDstIndex] is afterwards the
      // moved control.
      Controls.SetChildIndex(Controls[argSrcIndex], argDstIndex);
      Control ctrl = Controls[argDstIndex];

      // move all edit pane
      Controls[0].Top = AutoScrollPosition.Y;
      // Each child goes directly below the previous one; with AutoScrollPosition.Y at -100 and
      // heights of 40, the tops become -100, -60 and -20.
      for (int i = 1; i < Controls.Count; i++)
      {
        Controls[i].Top = Controls[i - 1].Top +
                          Controls[i - 1].Height;
      }

      // scroll the view if "ctrl" location is invalid
      int ctrlPos = ctrl.Location.Y;
      // Scrolls only when the moved control starts above the view or its bottom edge reaches this
      // control's height.
      if (ctrlPos < 0 || ctrlPos + ctrl.Height >= Bounds.Height)
      {
        // AutoScrollPosition reads negative but is set positive, and ctrlPos is view-relative.
        Point p = AutoScrollPosition;
        p.X = -p.X;
        // Example: scrolled down 100 (AutoScrollPosition.Y is -100) with ctrl at view y 300, Y
        // becomes 400, bringing ctrl to the top of the view.
        p.Y = ctrlPos - p.Y;
        AutoScrollPosition = p;
      }

      // update TabOrder
      for (int i = 0; i < Controls.Count; i++)
      {
        // Renumbers TabIndex in child order so tabbing follows the new visual order.
        IParamEditorUI editor = ((IParamEditorCollectionUI)this)[i];
        if (editor != null)
        {
          editor.Control.TabIndex = i;
        }
      }

      // set the focus
      ctrl.Focus();
    }

    private void InvokeMoveEditor(int argSrcIndex, int argDstIndex)
    {
      object[] ps = new object[2] { argSrcIndex, argDstIndex };
      Invoke(new MoveEditorMethod(MoveEditor), ps);
    }

    public int Count
    {
      get { return Controls.Count; }
    }

    public virtual int IndexOf(IParamEditorUI argUIManip)
    {
      return Controls.IndexOf(argUIManip.Control);
    }

    public virtual bool Contains(IParamEditorUI argUIManip)
    {
      return Controls.Contains(argUIManip.Control);
    }

    /// <summary>
    /// Indices come out ascending; the array is empty when no editor is selected.
    /// </summary>
    public int[] SelectedIndices
    {
      get
      {
        ArrayList a = new ArrayList();
        for (int i = 0; i < Controls.Count; i++)
        {
          IParamEditorUI param = ((IParamEditorCollectionUI)this)[i];
          if (param != null && param.Selected)
          {
            a.Add(i);
          }
        }
        return (int[])a.ToArray(typeof(int));
      }
    }

    public IEnumerator GetEnumerator()
    {
      return Controls.GetEnumerator();
    }
    #endregion

    #region ParamEditEventHandler(s) combination
    private event ParamEditEventHandler editorAdded;
    /// <summary>
    /// The constructor seeds editorAdded with this, so the event is never null and OnEditorAdded
    /// raises it without a check.
    /// </summary>
    private static void Fallback(object sender, ParamEditEventArgs target)
    {
      // do nothing
    }
    #endregion /* <- #region ParamEditEventHandler combination */

    #region Constructor
    public ParamEditorCollection()
    {
      InitializeComponent();

      this.ControlAdded += new ControlEventHandler(Editors_ControlAdded);
      this.ControlRemoved += new ControlEventHandler(Editors_ControlRemoved);

      // Direct calls until a handle exists, because Control.Invoke needs a created handle.
      addEditor = new AddEditorMethod(AddEditor);
      removeEditor = new RemoveEditorMethod(RemoveEditor);
      moveEditor = new MoveEditorMethod(MoveEditor);

      editorAdded = new ParamEditEventHandler(Fallback);
    }
    #endregion

    #region Properties
    public static int MarginOfScrollBar
    {
      get
      {
        return marginOfScrollBar;
      }
    }
    #endregion

    #region Event handlers on handle changed

    protected virtual void Editors_ControlAdded(object sender, ControlEventArgs e)
    {
      if (!(e.Control is IParamEditorUI))
      {
        throw new ArgumentException("Invalid type of the component to be added.");
      }

      // The new child is already last in Controls, so Controls[i - 2] is the previous last one;
      // with Count 3 and Controls[1] at Top 40 with Height 40, the new child lands at y 80.
      int i = Controls.Count;
      if (i == 1)
      {
        e.Control.Location = new Point(0, 0);
      }
      else
      {
        e.Control.Location = new Point(0, Controls[i - 2].Top +
                                     Controls[i - 2].Height);
      }

      OnEditorAdded(e.Control as IParamEditorUI);
    }


    protected virtual void Editors_ControlRemoved(object sender, ControlEventArgs e)
    {
      // Every removed child is disposed; the collection owns its editors.
      e.Control.Dispose();

      // update
      if (Controls.Count > 0)
      {
        Controls[0].Top = AutoScrollPosition.Y;
        for (int i = 1; i < Controls.Count; i++)
        {
          Controls[i].Top = Controls[i - 1].Top +
                            Controls[i - 1].Height;
        }
      }
    }



    public event ParamEditEventHandler EditorAdded
    {
      add { editorAdded += value; }
      remove { editorAdded -= value; }
    }
    protected void OnEditorAdded(IParamEditorUI target)
    {
      editorAdded(this, new ParamEditEventArgs(target));
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);

      // From here on, Add, RemoveAt and MoveTo marshal through Invoke onto the handle's thread.
      addEditor = new AddEditorMethod(InvokeAddEditor);
      removeEditor = new RemoveEditorMethod(InvokeRemoveEditor);
      moveEditor = new MoveEditorMethod(InvokeMoveEditor);
    }

    protected override void OnHandleDestroyed(EventArgs e)
    {
      base.OnHandleDestroyed(e);
      // Without a handle Invoke cannot run, so dispatch falls back to direct calls.
      addEditor = new AddEditorMethod(AddEditor);
      removeEditor = new RemoveEditorMethod(RemoveEditor);
      moveEditor = new MoveEditorMethod(MoveEditor);
    }
    #endregion 

    #region Designer

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();

      // 
      // ParamEditorCollection
      // 
      this.AutoScroll = true;
      this.Name = "ParamEditorCollection";
      this.Size = new System.Drawing.Size(832, 240);
      this.ResumeLayout(false);

    }
    #endregion

    #endregion /* <- Designer */

    System.Windows.Forms.Control.ControlCollection IParamEditorCollectionUI.Controls
    {
      get { return this.Controls; }
    }
  }
}
