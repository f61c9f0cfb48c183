/*
 * Contract for converting an input file path into an Image or an output file.
 */
using System.Drawing;

namespace eldefen.Common.Library.Interfaces
{
  public interface IPDFSupport
  {
    Image ConvertToImage(string strInputFile);

    string ConvertToFile(string strInputFile, string strOutputFile);
  }
}
