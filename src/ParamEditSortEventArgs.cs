using System;

namespace Agilent.B1500.GuiModels.Composition
{
  /// <summary>
  /// Event data for reordering; Direction holds one of Stay, Up or Down.
  /// </summary>
  public class ParamEditSortEventArgs : ParamEditEventArgs
  {
    #region constant
    public const int Stay = 0;
    public const int Up = 1;
    public const int Down = 2;
    #endregion

    #region members
    protected int direction;
    #endregion

    #region Properties
    public int Direction
    {
      get
      {
        return this.direction;
      }
      set
      {
        // Only 0 to 2, matching Stay, Up and Down, are accepted.
        if (value < 0 || value > 2)
        {
          throw new System.ArgumentOutOfRangeException();
        }
        this.direction = value;
      }
    }
    #endregion

    #region Constructor
    public ParamEditSortEventArgs() : base() { }
    #endregion




  }
}
