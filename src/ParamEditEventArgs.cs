using System;

namespace Agilent.B1500.GuiModels.Composition
{
  /// <summary>
  /// Event data naming the editor the event is about; null when no single editor is meant.
  /// </summary>
  public class ParamEditEventArgs : EventArgs
  {
    #region members
    protected IParamEditorUI target;
    #endregion

    #region Properties
    public IParamEditorUI Target
    {
      get
      {
        return this.target;
      }
    }
    #endregion

    #region Constructor
    public ParamEditEventArgs() : base() { }

    public ParamEditEventArgs(IParamEditorUI target)
      : base()
    {
      this.target = target;
    }
    #endregion
  }
}
