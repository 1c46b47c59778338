// Stand-in for MultiAutoRefHolder of the InterOpModels library, which is not to be had here.
// It has only the two constructors that ParamProxy calls, and keeps the objects it is given.
namespace Agilent.B1500.InterOpModels
{
  public class MultiAutoRefHolder
  {
    private object[] objs;

    protected MultiAutoRefHolder()
      : this(new object[0])
    {}

    protected MultiAutoRefHolder(params object[] objs)
    {
      this.objs = objs;
    }
  }
}
