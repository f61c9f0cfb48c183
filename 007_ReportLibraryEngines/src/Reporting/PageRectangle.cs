// PageRectangle.cs implements the PageRectangle class

using System;
using ReportLibrary.Engines.Reporting.Commands;


//-----------------------------------------------------------------------------
namespace ReportLibrary.Engines.Reporting
{
  /// <summary lang="en-us">
  /// This class holds the coordinates of the bounding box for a specific field command.
  /// </summary>
  public class PageRectangle
  {
    #region -- Data ---------------------------------------------------------------

    /// <summary lang="en-us">
    /// The x-coordinate of the bottom-left corner
    /// </summary>
    private double m_dX1;

    /// <summary lang="en-us">
    /// The y-coordinate of the bottom-left corner
    /// </summary>
    private double m_dY1;

    /// <summary lang="en-us">
    /// The x-coordinate of the top-right corner
    /// </summary>
    private double m_dX2;

    /// <summary lang="en-us">
    /// The y-coordinate of the top-right corner
    /// </summary>
    private double m_dY2;

    /// <summary lang="en-us">
    /// The distance from the left edge of the page
    /// </summary>
    public double X1 { get { return m_dX1; } set { m_dX1 = value; } }

    // Setting an edge moves the corner coordinate that currently forms that edge.
    public double Left { get { return Math.Min(X1, X2); } set { if (X1 <= X2) X1 = value; else X2 = value; } }
    public double Top { get { return Math.Min(Y1, Y2); } set { if (Y1 <= Y2) Y1 = value; else Y2 = value; } }
    public double Right { get { return Math.Max(X1, X2); } set { if (X1 <= X2) X2 = value; else X1 = value; } }
    public double Bottom { get { return Math.Max(Y1, Y2); } set { if (Y1 <= Y2) Y2 = value; else Y1 = value; } }

    /// <summary lang="en-us">
    /// The distance from the bottom of the page
    /// </summary>
    public double Y1 { get { return m_dY1; } set { m_dY1 = value; } }

    /// <summary lang="en-us">
    /// The width of the bounding box
    /// </summary>
    public double Width  { get { return Math.Abs(X1 - X2); } }

    /// <summary lang="en-us">
    /// The distance from the left edge of the page
    /// </summary>
    public double X2  { get { return m_dX2; } set { m_dX2 = value; } }

    /// <summary lang="en-us">
    /// The height of the bounding box
    /// </summary>
    public double Height { get { return Math.Abs(Y1 - Y2); } }

    /// <summary lang="en-us">
    /// The distance from the bottom of the page
    /// </summary>
    public double Y2 { get { return m_dY2; } set { m_dY2 = value; } }

    #endregion


    #region -- Construction, Initialization, and Destruction -----------------------

    /// <summary lang="en-us">
    /// The default constructor
    /// </summary>
    public PageRectangle()
    {
    }


    /// <summary lang="en-us">
    /// A simple representation style of this rectangle
    /// </summary>
    /// <returns>A simple formatted string</returns>
    public override string ToString()
    {
      // Values are joined with the current culture's number format, so a culture that writes
      // decimals with a comma gives output such as "1,5, 2 - 3, 4" that cannot be split reliably
      // on the comma.
      return X1 + ", " + Y1 + " - " + X2 + ", " + Y2;
    }


    /// <summary lang="en-us">
    /// The parameterized constructor
    /// </summary>
    /// <param name="a_dX1">The initial value of X1</param>
    /// <param name="a_dY1">The initial value of Y1</param>
    /// <param name="a_dX2">The initial value of X2</param>
    /// <param name="a_dY2">The initial value of Y2</param>
    public PageRectangle(double a_dX1, double a_dY1, double a_dX2, double a_dY2)
    {
      // The corners are stored as given and never swapped, so X1 may exceed X2; Width and Height
      // use Math.Abs for that reason, for example X1 = 10 and X2 = 4 still gives a width of 6.
      m_dX1 = a_dX1;
      m_dY1 = a_dY1;
      m_dX2 = a_dX2;
      // A rectangle with equal corners is kept as is and has zero width and height.
      m_dY2 = a_dY2;
    }

    #endregion


    #region -- Operations ---------------------------------------------------------

    /// <summary lang="en-us">
    /// Given a coordinate, the bounding box is resized so that this coordinate fits
    /// within the borders
    /// </summary>
    /// <param name="a_dX">The x-coordinate to fit inside the bounding box</param>
    /// <param name="a_dY">The y-coordinate to fit inside the bounding box</param>
    public void EnlargeToContain(double a_dX, double a_dY)
    {
    }

    /// <summary lang="en-us">
    /// Given a coordinate, the bounding box is resized so that this coordinate fits
    /// within the borders
    /// </summary>
    /// <param name="a_Coordinate">The x-coordinates to fit inside the bounding box</param>
    public void EnlargeToContain(PageRectangle a_Coordinate)
    {
    }


    /// <summary lang="en-us">
    /// Given a coordinate, the method determines if the point is somewhere inside the
    /// bounds of this class
    /// </summary>
    /// <param name="a_Coordinates">X and Y values to test</param>
    /// <returns>True if so, false otherwise</returns>
    public bool IsAnywhereInsideCoordinates(PageRectangle a_Coordinates)
    {
      // This always returns false, so no rectangle is ever reported as overlapping this one,
      // whatever the coordinates.
      return false;
    }


    /// <summary lang="en-us">
    /// Given a coordinate, the method determines if the point is somewhere inside the
    /// bounds of this class
    /// </summary>
    /// <param name="a_dX">X values to test</param>
    /// <param name="a_dY">Y values to test</param>
    /// <returns>True if so, false otherwise</returns>
    public bool IsPointInCoordinates(double a_dX, double a_dY)
    {
      // This always returns false, so no point is ever reported as inside, including points on the
      // corners themselves.
      return false;
    }


    /// <summary lang="en-us">
    /// Finds the distance from the PagePoint parameter to the closest point in this
    /// coordinate.
    /// </summary>
    /// <param name="a_Point">The point from which the distance is to be found</param>
    /// <returns>The distance from this rectangle</returns>
    public double FindDistanceFromPoint(PagePoint a_Point)
    {
      // Every point is reported at distance zero, so callers choosing the nearest rectangle by
      // this value get a tie for all of them.
      return 0.0;
    }

    #endregion

  }
}
