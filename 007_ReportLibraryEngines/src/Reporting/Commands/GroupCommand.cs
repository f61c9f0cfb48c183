using System;
using System.Collections.Generic;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The group command class defines all the parameters needed for a group within a form of a report.
    /// Groups can be contained either within a form, or a report object.
    /// </summary>
    public class GroupCommand : BaseCommand
    {
        /// <summary>
        /// A private Tag field so we can keep track of this particular group.
        /// </summary>
        private object m_Tag;
        /// <summary>
        /// The parent report engine to this object.
        /// </summary>
        private ReportEngine m_ParentReportEngine ;
        /// <summary>
        /// FormCommand object = the parent form to this object.
        /// </summary>
        private FormCommand m_ParentForm;
        /// <summary>
        /// A private string to hold the groupname.
        /// </summary>
        private string m_GroupName;
        /// <summary>
        /// A private guid field to identify this group.
        /// </summary>
        private Guid m_GroupID;
        /// <summary>
        /// A list of BaseFieldCommand objects.
        /// </summary>
        private List<BaseFieldCommand> m_lstFields;
        /// <summary>
        /// A list of BaseGraphicCommand objects.
        /// </summary>
        private List<BaseGraphicCommand> m_lstStatics;
        /// <summary>
        /// private property GroupType  to hold the type of group
        /// </summary>
        private GroupType m_GroupType;

        /// <summary>
        /// Public constructor for this object to be used in the group.
        /// </summary>
        /// <summary>
        /// The offset a group adds to its children's positions: a group has no position of its
        /// own, so it passes on only the offset of the group it sits in.
        /// </summary>
        internal double Nav_GetChildOffsetX(EngineNavigation a_Navigation)
        {
            // A group with no enclosing group returns 0.0 and ends the recursion. Each further
            // level of nesting adds one more call, one per enclosing group.
            GroupCommand gcParent = GetParentGroup();
            return (gcParent == null) ? 0.0 : gcParent.Nav_GetChildOffsetX(a_Navigation);
        }

        /// <summary>
        /// This mirrors Nav_GetChildOffsetX for the vertical axis. Keep the two in step so that
        /// children are placed by the same rule on both axes.
        /// </summary>
        internal double Nav_GetChildOffsetY(EngineNavigation a_Navigation)
        {
            // The parent is looked up again on each call rather than stored, so a group moved
            // under a new parent takes its new offset straight away.
            GroupCommand gcParent = GetParentGroup();
            return (gcParent == null) ? 0.0 : gcParent.Nav_GetChildOffsetY(a_Navigation);
        }

        private GroupCommand GetParentGroup()
        {
            // Walks up through any non-group commands, such as a form, to reach the nearest
            // enclosing group, so a group nested inside other command types still inherits that
            // group's offset. The walk ends when ParentCommand is null. A parent chain that loops
            // back on itself would never end.
            for (BaseCommand c = ParentCommand; c != null; c = c.ParentCommand)
                if (c is GroupCommand)
                    return (GroupCommand)c;
            // Null here means this group is outermost, and callers treat that as a zero offset.
            return null;
        }

        public GroupCommand()
        {
        }

        /// <summary>
        /// This function should clear out all the assigned fields and statics.
        /// </summary>
        public void Clear()
        {
        }

        /// <summary>
        /// This function returns the string list of fields contained in this group.
        /// </summary>
        public string[] GetFieldNames()
        {

            return null;
        }


        /// <summary>
        /// a public parameter to hold the type of this group.
        /// </summary>
        public GroupType GroupType
        {
            get
            {
                return ReportLibrary.Engines.Reporting.Commands.GroupType.UADGroup;
            }
            set
            {
            }
        }

        public string GroupName
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// A public property to set/get the parent form.
        /// </summary>
        public FormCommand ParentForm
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// A public property to set/get the parent report engine.
        /// </summary>
        public ReportEngine ParentReportEngine
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// A property to get/set the List of Fields contained in this command.
        /// </summary>
        public List<BaseFieldCommand> Fields
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// A property to set/get the List of Statics contained in this command.
        /// </summary>
        public List<BaseGraphicCommand> Statics
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// A property to set/get the Tag object.
        /// </summary>
        public object Tag
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
    }
}
