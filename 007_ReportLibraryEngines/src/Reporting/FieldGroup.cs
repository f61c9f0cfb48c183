using System.Linq;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.XPath;
using ReportLibrary.Utilities;
using System.Collections;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// FieldGroup Command class.
    /// This is just a restructure of code that creates
    /// the SubTotals fields and is then added
    /// to an Appraisal Report's Shared Dictionary.
    /// </summary>
    public class FieldGroup : Commands.CheckBoxRadioButtonBaseCommand
    {
        #region Local Private Members

        /// <summary>
        /// Keyed by field TagName, so two fields with the same TagName can never both be tracked.
        /// </summary>
        private Dictionary<string, Commands.BaseFieldCommand> m_dcFieldsToTrack;
        /// <summary>
        /// Created lazily by FieldsToTrackAsTyped, so read it through that property rather than
        /// this field.
        /// </summary>
        private List<string> m_lsFieldsToTrackAsTyped;
        private Guid m_guidGroupID;
        private string m_strGroupName;
        private bool m_bGroupReadOnly;

        #endregion // Local Private Members.

        #region Constructors...

        /// <summary>
        /// Creates the <see cref="FieldGroup"/> class.
        /// </summary>
        public FieldGroup()
        {
            m_dcFieldsToTrack = new Dictionary<string, Commands.BaseFieldCommand>();
            // new Guid() is Guid.Empty, the value the GroupID setter rejects, so a group keeps it
            // only until an ID is assigned.
            m_guidGroupID = new Guid();
            // A single space stands in for "no name", so GroupName never hands back null or an
            // empty string.
            m_strGroupName = " ";
        }

        #endregion // Constructors...

        #region Public Member Functions.

        /// <summary>
        /// Adds a <see cref="Commands.BaseFieldCommand"/>
        /// to our list of Fields to Track.
        /// </summary>
        /// <param name="a_objFieldToTrack">The Field to Track.</param>
        /// <returns>The true if the Field was added.  
        /// The false if the Field wasn't added.  False Will be
        /// returned if this Field is already in the list.</returns>
        public bool AddTrackedField(Commands.BaseFieldCommand a_objFieldToTrack)
        {
            // A TagName that is already tracked, either as a field or as typed text, is refused,
            // so GetFieldsToTrack never has to merge two entries for one tag.
            if ((m_dcFieldsToTrack.ContainsKey(a_objFieldToTrack.TagName)) ||
                (this.FieldsToTrackAsTyped.Contains(a_objFieldToTrack.TagName)))
            {
                return (false);
            }

            m_dcFieldsToTrack.Add(a_objFieldToTrack.TagName,
                a_objFieldToTrack);
            return (true);
        }

        /// <summary>
        /// Removes a tracked field.
        /// </summary>
        /// <param name="a_objFieldToTrack">The Field we are to remove.
        /// We allow BaseFieldCommand, String or BaseEditFieldCommand.
        /// The Programmer needs to be smart.</param>
        /// <returns>true if the Field was removed.  false if it wasn't.</returns>
        public bool RemoveTrackedField(Object a_objFieldToTrack)
        {
            // Null is rejected before any type checks run.
            if (ReferenceEquals(a_objFieldToTrack, null))
            {
                return(false);
            }

            // This is the fast path, used when the exact instance is stored under its own TagName.
            if ((a_objFieldToTrack is Commands.BaseFieldCommand) &&
                m_dcFieldsToTrack.ContainsValue(
                (Commands.BaseFieldCommand)a_objFieldToTrack))
            {
                m_dcFieldsToTrack.Remove(
                    ((Commands.BaseFieldCommand)a_objFieldToTrack).TagName);
                return (true);
            }

            Commands.BaseFieldCommand fields =
                a_objFieldToTrack as Commands.BaseFieldCommand;

            // This fallback searches by reference across every key, then by TagName, for an
            // instance stored under a different key.
            if (!ReferenceEquals(fields, null))
            {
                List<string> fieldsToRemove = new List<string>();
                foreach (KeyValuePair<string, Commands.BaseFieldCommand> kvp in m_dcFieldsToTrack)
                {
                    if (ReferenceEquals(kvp.Value, fields))
                    {
                        fieldsToRemove.Add(kvp.Key);
                    }
                }

                // Returns after the first key it removes, so if one instance sits under several
                // keys only one entry is removed per call.
                foreach (string key in fieldsToRemove)
                {
                    m_dcFieldsToTrack.Remove(key);
                    return (true);
                }

                // The list is reused for the second pass, which matches stored fields on TagName
                // rather than on reference.
                fieldsToRemove.Clear();
                foreach (KeyValuePair<string, Commands.BaseFieldCommand> kvp in m_dcFieldsToTrack)
                {
                    if (kvp.Value.TagName == fields.TagName)
                    {
                        fieldsToRemove.Add(kvp.Key);
                    }
                }

                foreach (string key in fieldsToRemove)
                {
                    m_dcFieldsToTrack.Remove(key);
                    return (true);
                }
            }

            // Check for a String which would indicate a field's tag-name.
            if ((a_objFieldToTrack is string) &&
                m_dcFieldsToTrack.ContainsKey((string)a_objFieldToTrack))
            {
                m_dcFieldsToTrack.Remove((string)a_objFieldToTrack);
                return (true);
            }

            return (false);
        }

        /// <summary>
        /// Gets an array of the Field's TagName (the key)
        /// for the Fields we're to track, including ones
        /// loaded via an XML Tag TrackField and ones
        /// programatically added to our Dictionary
        /// of fields to track.
        /// </summary>
        /// <returns>A <see cref="string"/> array
        /// of the Field's TagName (the key)
        /// for the Fields we're to track.  
        /// We return a null (<c>Nothing</c>
        /// Visual Basic reference) if no fields
        /// are being tracked.</returns>
        public string[] GetFieldsToTrack()
        {
            List<string> fieldsToTrack = new List<string>();

            // Typed names go first, so they keep their order ahead of the dictionary fields.
            foreach (string fieldAsTyped in FieldsToTrackAsTyped)
            {
                if (fieldsToTrack.Contains(fieldAsTyped))
                {
                    continue;
                }

                fieldsToTrack.Add(fieldAsTyped);
            }

            // The values are copied into an array so the loop below walks a fixed snapshot.
            Commands.BaseFieldCommand[] fields=
                new Commands.BaseFieldCommand[m_dcFieldsToTrack.Count];
            m_dcFieldsToTrack.Values.CopyTo(fields, 0);

            foreach (Commands.BaseFieldCommand field in fields)
            {
                if (fieldsToTrack.Contains(field.TagName))
                {
                    continue;
                }

                fieldsToTrack.Add(field.TagName);
            }

            // Callers get null, not an empty array, when nothing is tracked.
            if (fieldsToTrack.Count == 0)
                return(null);

            return (fieldsToTrack.ToArray());
        }

        #endregion // Public Member Functions.

        #region Protected, Internal or Local Member Functions.
        #region Properties.

        /// <summary>
        /// Gets or sets a <see cref="List&lt;string&gt;"/>
        /// of the TagNames of all the fields we're
        /// keeping track of, but were originally
        /// typed in as text into the <see cref="FieldGroup"/>
        /// XML without the need to create new
        /// references for just these fields.  If the Programmer mixes
        /// and matches like this, the the engine will try
        /// to match the String to a Field TagNames.  
        /// Using text field names makes it
        /// difficult to automatically update the Field
        /// names, so the Programmer is encouraged
        /// to do this sparingly as they would be required
        /// to manually maintain their code.
        /// </summary>
        protected List<string> FieldsToTrackAsTyped
        {
            get
            {
                // The list is created on first read, so this getter never returns null.
                if (ReferenceEquals(this.m_lsFieldsToTrackAsTyped, null))
                    this.m_lsFieldsToTrackAsTyped = new List<string>();

                return (this.m_lsFieldsToTrackAsTyped);
            }
            
            set
            {
                // The supplied list is stored as it is, so the caller and this group share the
                // same list object.
                this.m_lsFieldsToTrackAsTyped = value;
            }
        }

        /// <summary>
        /// Gets us a Copy of this <see cref="FieldGroup"/>.
        /// </summary>
        public FieldGroup GetFieldGroup
        {
            get
            {
                // The dictionary is a fresh copy, but the typed-name list and the field objects
                // themselves are shared with this group.
                FieldGroup objFieldGroup = new FieldGroup();
                objFieldGroup.GroupID = this.GroupID;
                objFieldGroup.GroupName = this.GroupName;
                objFieldGroup.GroupReadOnly = this.GroupReadOnly;
                objFieldGroup.FieldsToTrack = this.FieldsToTrack;
                objFieldGroup.FieldsToTrackAsTyped = this.FieldsToTrackAsTyped;
                return (objFieldGroup);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Dictionary&lt;TKey, TValue&gt;"/>
        /// of the fields we're keeping track of.  
        /// The key is the TagName "F30.Name" and 
        /// the TValue is the <see cref="Commands. BaseFieldCommand"/>.
        /// We figure that the Owner of this Report will want to restore
        /// the Report back to the original settings, so we
        /// copy our Dictionary for him/her.
        /// </summary>
        public Dictionary<string, Commands.BaseFieldCommand> FieldsToTrack
        {
            get
            {
                // A new dictionary is returned each time, so adding or removing entries on the
                // result leaves the group unchanged, while the field objects are still shared.
                Dictionary<string, Commands.BaseFieldCommand> dcFieldsToTrack 
                    = new Dictionary<string, Commands.BaseFieldCommand>();
                foreach (KeyValuePair<string, Commands.BaseFieldCommand> kvPair
                    in m_dcFieldsToTrack)
                {
                    dcFieldsToTrack.Add(kvPair.Key, kvPair.Value);
                }

                return (dcFieldsToTrack);
            }
            
            set
            {
                // The setter keeps the caller's dictionary itself, not a copy, and a null value
                // would make later calls fail.
                m_dcFieldsToTrack = value;
            }
        }

        /// <summary>
        /// Gets or sets the ID of this <see cref="Guid"/>.
        /// </summary>
        public Guid GroupID
        {
            get
            {
                return (m_guidGroupID);
            }
            
            set
            {
                // Guid.Empty is refused with an EngineException, so the default from the
                // constructor can be read but never assigned back.
                if (value.Equals(new Guid()))
                {
                    throw (new EngineException("FieldGroupID Is Null.", EngineException.Reasons.GroupIDIsNull));
                }

                m_guidGroupID = value;
            }
        }

        /// <summary>
        /// Gets or sets our Group Name.  This is a name 
        /// that can be shared between <see cref="FieldGroup"/>s.
        /// </summary>
        public string GroupName
        {
            get
            {
                // The getter also replaces a null or empty name with a single space.
                if (String.IsNullOrEmpty(m_strGroupName))
                {
                    m_strGroupName = " ";
                }

                return (m_strGroupName);
            }
            
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    m_strGroupName = " ";
                }
                else
                {
                    m_strGroupName = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets our whather our <see cref="FieldGroup"/>
        /// is Read Only.
        /// </summary>
        public bool GroupReadOnly
        {
            get
            {
                return (m_bGroupReadOnly);
            }
            
            set
            {
                m_bGroupReadOnly = value;
            }
        }
        #endregion // Properties.

        /// <summary>
        /// Refreshes all the fields to track.
        /// </summary>
        public void RefreshFieldGroup()
        {
            RefreshFieldGroup(null);
        }

        /// <summary>
        /// Refreshes all the fields to track.
        /// </summary>
        /// <param name="a_strOptionalFieldFilter">An optional field name
        /// used to limit which grid row fields are refreshed.</param>
        public void RefreshFieldGroup(string a_strOptionalFieldFilter)
        {
            // The filter is trimmed and lower-cased once, so the per-field check below is
            // case-insensitive; null means no filter.
            a_strOptionalFieldFilter = ((ReferenceEquals(a_strOptionalFieldFilter, null)) ? null : a_strOptionalFieldFilter.Trim().ToLower());
            // FieldsToTrack returns a copy, so a refresh may change the tracked set without
            // breaking this enumeration.
            foreach (Commands.BaseFieldCommand field in this.FieldsToTrack.Values)
            {
                if (a_strOptionalFieldFilter != null && (field.FieldName ?? "").ToLower() != a_strOptionalFieldFilter)
                    continue;
                field.CommitLiveContent(true);
            }
        }

        #endregion // Protected, Internal or Local Member Functions.
    }
}
