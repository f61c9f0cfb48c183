using System;
using System.Reflection;
using System.Xml;

using ReportLibrary.Engines.Reporting;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// Supports the command to include another file.
    /// </summary>
    public class IncludeCommand : BaseCommand
    {
        #region "Constructors"

        /// <summary>
        /// Default constructor
        /// </summary>
        public IncludeCommand()
        {
        }
        #endregion

        #region "Simple Member Properties"
        /// <summary>The full file name and path.</summary>
        public string FullFilename
        {
            // Builds the path from the entry assembly's CodeBase. The scheme prefix is stripped,
            // forward slashes become backslashes, everything after the last backslash is dropped
            // and Filename is appended. The property is recomputed on every read.
            get
            {
                // Get the base app directory
                Assembly TestAssembly = Assembly.GetEntryAssembly();
                string strRet = TestAssembly.CodeBase;
                int iIndex;

                if (strRet.Contains("file:") == true)
                {
                    strRet = strRet.Replace("file:///", "");
                }

                if (strRet.Contains("http://") == true)
                {
                    strRet = strRet.Replace("http://", "");
                }

                strRet = strRet.Replace('/', '\\');

                // If no backslash is left, LastIndexOf returns -1 and Substring(0, 0) gives an
                // empty prefix, so only Filename is returned.
                iIndex = strRet.LastIndexOf("\\");
                strRet = strRet.Substring(0, iIndex + 1);

                // Filename is appended exactly as given, so it must be relative to the
                // executable's folder. A null Filename appends nothing and leaves just the folder.
                strRet = strRet + Filename;

                return strRet;
            }
        }

        /// <summary>The file you wish included.</summary>
        /// <remarks>This value is relative to the .EXE path.</remarks>
        private string m_strFilename = null;
        /// <summary>The file you wish included.</summary>
        /// <remarks>This value is relative to the .EXE path.</remarks>
        [RefCmdInfoAttribute(RefCmdInfoAttribute.CmdValTypes.String, RefCmdInfoAttribute.CmdRequired.Required)]
        public string Filename
        {
            get
            {
                return m_strFilename;
            }
            set
            {
                m_strFilename = value;
            }
        }
        #endregion

        #region "Command Helpers"
        /// <summary>
        /// Called to make sure that the XML attribute that pertain to the <b>Include</b> class 
        /// are added to the object.
        /// </summary>
        /// <param name="a_ReportEngine">Called only so it can validate the file name (when applicable).</param>
        /// <param name="a_FutureParentCommand">This command has not been added yet or this command does not have a physical parent yet, but it's value is not nullable.</param>
        /// <param name="a_XmlAttribute">The XML attribute to be added to this class.</param>
        /// <returns>True if the attribute is correct and was added, false otherwise.</returns>
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, BaseCommand a_FutureParentCommand, XmlAttribute a_XmlAttribute)
        {
            // Filename is the only property of this class marked with RefCmdInfoAttribute, and it
            // is marked Required.
            return ProcessReflectedXmlAttribute(this, a_ReportEngine, a_FutureParentCommand, a_XmlAttribute);
        }

        /// <summary>
        /// Called to make sure that the specific command id converted into a valid XML node
        /// to be used when <b>U4BasicReport.ToXML</b> is called.
        /// </summary>
        /// <param name="a_ParentDocument">Created when <b>U4BasicReport.ToXML</b> is called.</param>
        /// <param name="a_FutureParentXmlNode">The future parent of this class or null if this is the root.</param>
        /// <returns>A subcommand that contains properly created XML nodes for this class.</returns>
        internal override XmlNode CommandToXmlNode(XmlDocument a_ParentDocument, XmlNode a_FutureParentXmlNode)
        {
            // The element is written as "Include". The root flag is true only when there is no
            // future parent node.
            XmlElement Node = (XmlElement)ProperCommandToXmlNode(a_ParentDocument, a_FutureParentXmlNode,
                this, "Include", a_FutureParentXmlNode == null, true, true);

            return Node;
        }

        /// <summary>
        /// Called to see if this class has completed creating it's immediate elements, but
        /// prior to building any of it's subcommands.
        /// </summary>
        /// <param name="a_Node">This is the element for this class of the XmlDocument that has been loaded.</param>
        /// <returns>True if this class worked as expected, false otherwise.</returns>
        /// <remarks><para>
        /// Here we want to replace our node with the entire node list found in the include file.
        /// </para><para>
        /// After these nodes are added, they are the ones that will have processing performed on them since the <b>U4BasicReport.LoadXMLDataFromFile</b> 
        /// method uses it's own calling mechanism to process subcommands after our node is replaced by the node list in our file, so 
        /// the nodes we add here will actually be the nodes that get processed.
        ///</para></remarks>
        protected override bool PreAddSubCommands(XmlNode a_Node)
        {
            // LoadXmlFromFile is expected to put the nodes read from Filename in place of this
            // element. Those nodes, not this command, are then processed as subcommands. A false
            // result aborts the load.
            if (LoadXmlFromFile(Filename, a_Node))
            {
                // We should have removed ourself and replaced with the nodes from the above.  Just
                // validate this.
                if (Parent.FindChildElement("Include", false) != null)
                {
                    // The logic in the above routine that is supposed to replace this include element
                    // with the nodes found in that file instance, failed.  Return false for failure.
                    return false;
                }

                // Nodes from the file have been added and they are in current position.  Nothing
                // done so far has done anythign wrong so we return true here.
                return true;
            }

            // A return of false will abort the process.
            return false;
        }
        #endregion
    }
}
