/*
 * Event arguments for a sort request that extend ParamEditEventArgs with a direction code; the
 * setter accepts only 0 to 2 (Stay, Up, Down) and throws ArgumentOutOfRangeException for anything
 * else.
 */
using System;

namespace Agilent.B1500.GuiModels.Composition
{
  public class ParamEditSortEventArgs : ParamEditEventArgs
  {
    #region constant
    public const int Stay = 0;
    public const int Up = 1;
    public const int Down = 2;
    #endregion

    #region members
    /// <summary>
    /// Holds 0, which is Stay, until Direction is set.
    /// </summary>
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
        // Only Stay, Up and Down are accepted.
        if (value < Stay || value > Down)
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
