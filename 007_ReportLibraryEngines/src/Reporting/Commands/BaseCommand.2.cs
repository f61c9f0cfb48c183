// BaseCommand.cs implements the BaseCommand class

using System.Windows.Forms;
using System.Drawing.Drawing2D;
using eldefen.Common;
using eldefen.Common.XmlObjects;
using ReportLibrary.Engines.Navigation.Defaults;
using ReportLibrary.Engines.Reporting.OperationData;
using ReportLibrary.Engines.Reporting.RenderingHelpers;
using ReportLibrary.PdfWriter;
using ReportLibrary.Engines.Reporting.CommandParameterObjects;
using ReportLibrary.Engines.Reporting.OperationErrors;
using ReportLibrary.Engines.Reporting.ReportData;


// ----------------------------------------------------------------------------
namespace ReportLibrary.Engines.Reporting.Commands
{
  /// <summary lang="en-us">
  /// This class is the basis of all commands in the Report Engine.  It contains
  /// a common set of variables and functions, some of which get specified
  /// elsewhere for specific commands.
  /// </summary>
  public partial class BaseCommand
  {
  }
}
