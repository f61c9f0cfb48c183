// PagePoint.cs implements the PagePoint class

using ReportLibrary.Engines.Reporting.Commands;


//-----------------------------------------------------------------------------
namespace ReportLibrary.Engines.Reporting
{
  /// <summary lang="en-us">
  /// A description of a particular point on a page
  /// </summary>
  public class PagePoint
  {
    #region -- Data ---------------------------------------------------------------

    /// <summary lang="en-us"> The distance from the left edge of the page </summary>
    private double m_dX;
    /// <summary lang="en-us"> The distance from the bottom edge of the page </summary>
    private double m_dY;

    /// <summary lang="en-us"> The distance from the left edge of the page </summary>
    public double X { get { return m_dX; } set { m_dX = value; } }

    /// <summary lang="en-us"> The distance from the bottom edge of the page </summary>
    public double Y { get { return m_dY; } set { m_dY = value; } }

    #endregion


    #region -- Construction, Initialization, and Destruction ----------------------

    /// <summary lang="en-us">
    /// The default constructor
    /// </summary>
    public PagePoint()
    {
    }

    /// <summary lang="en-us">
    /// The parameterized constructor
    /// </summary>
    /// <param name="a_dX">The initial value of X</param>
    /// <param name="a_dY">The initial value of Y</param>
    public PagePoint(double a_dX, double a_dY)
    {
      // Coordinates are stored as given, with no range check, so negative or off-page values are
      // kept unchanged; Y counts up from the bottom edge, not down from the top.
      m_dX = a_dX;
      // The default constructor leaves both values at zero, which is the bottom-left corner of the
      // page.
      m_dY = a_dY;
    }

    #endregion
  }
}
