using System.Xml;
using System.Windows.Forms;
using eldefen.Common;
using ReportLibrary.Engines.Reporting.DataValues;


// ----------------------------------------------------------------------------
namespace ReportLibrary.Engines.Reporting.Commands
{
  /// <summary lang="en-us">
  /// This command is basically a placeholder for errors and other nothing functions.
  /// </summary>
  public class DefaultCommand : BaseCommand
  {
    #region Construction, Initialization, Destruction ----------------------------

    /// <summary lang="en-us">
    /// The default constructor
    /// </summary>
    public DefaultCommand() : base()
    {
    }

    #endregion

    #region Methods shared with other commands -----------------------------------


    /// <summary lang="en-us">
    /// Ensures that all XmlAttributes are finite (do not expand) and that they are within
    /// their proper limits.  A message box appears if there is a problem, and the error
    /// is also logged using the log file.
    /// </summary>
    /// <param name="a_ReportEngine">A reference to the master ReportEngine</param>
    /// <param name="a_FutureParentCommand">An I-know-it-exists-but-have-not-seen-it-yet
    /// command that shall be the parent of this command.</param>
    /// <returns>True if an error occurred, false otherwise</returns>
    internal override bool ValidateAttributes(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand)
    {
      // Nothing is checked here, so this command never reports an attribute error and validation
      // of its parent goes on as if the attributes were valid.
      return false;
    }


    /// <summary lang="en-us">
    /// Goes though a list and error checkes and extracts the values of the 
    /// ParameterSourceCommand's attributes
    /// </summary>
    /// <param name="a_ReportEngine">A reference to the master ReportEngine</param>
    /// <param name="a_FutureParentCommand">An I-know-it-exists-but-have-not-seen-it-yet
    /// command that shall be the parent of this command.  Upon first call, it
    /// will be an instance of the LocalCommand class, but after that it will
    /// be the actual reference you seek.</param>
    /// <param name="a_XmlAttribute">The Xml attribute to process</param>
    /// <returns>True if an error occurred, false otherwise</returns>
    internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand,
                                               XmlAttribute a_XmlAttribute)
    {
      // Every attribute is accepted and ignored; returning false means no error, so an unknown or
      // malformed attribute on this command never stops processing.
      return false;
    }


    /// <summary lang="en-us">
    /// There is never a next enabled parameter
    /// </summary>
    /// <param name="a_Navigation">A reference to the class representing directional movement 
    /// through the report engine</param>
    /// <returns>A sibling</returns>
    public override BaseCommand GetNextCommand(EngineNavigation a_Navigation)
    {
      // Callers walking siblings through this command get null and must treat it as the end of the
      // chain rather than as a command to step into.
      return null;
    }

    #endregion
  }
}
