using System;
using System.Collections.Generic;

using System.Xml;
using System.Drawing.Drawing2D;

using ReportLibrary.Engines.Reporting.XmlConstants;

namespace ReportLibrary.Engines.Reporting.Commands
{
    /// <summary>
    /// The command that stops the calculation
    /// </summary>
    public class StopCalcCommand : BaseCommand
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public StopCalcCommand()
            : base()
        {
        }

        #region Local interface

        //-------------------------------------------------------------
        /// <summary>
        /// Ends the calculation, optionally only when the field data has not changed
        /// </summary>
        /// <param name="a_Navigation"></param>
        /// <returns></returns>
        internal override bool Execute(EngineNavigation a_Navigation)
        {
            // Without the flag this always ends calculation. With it, calculation ends only when
            // the field data is unchanged since the last calc.
            if (OnlyIfFieldDataNotChanged == false)
                a_Navigation.EndCalculation = true;
            else if (a_Navigation.FieldData.ChangedSinceLastCalc == false)
                a_Navigation.EndCalculation = true;

            // Returns false in every case; the stop is signalled only through EndCalculation.
            return false;
        }
        //-------------------------------------------------------------
        #endregion

        #region Local implementation

        //-------------------------------------------------------------
        /// <summary>
        /// No subcommands are allowed
        /// </summary>
        internal override ThreadSafeList<Type> AllowedSubCommandTypes
        {
            // Null here means this command may hold no subcommands.
            get { return null; }
        }
        //-------------------------------------------------------------
        /// <summary>
        /// Warns about every attribute the base does not process
        /// </summary>
        /// <param name="a_ReportEngine"></param>
        /// <param name="a_FutureParentCommand"></param>
        /// <param name="a_XmlAttribute"></param>
        /// <returns></returns>
        internal override bool ProcessXmlAttribute(ReportEngine a_ReportEngine, 
                                                   BaseCommand a_FutureParentCommand,
                                                   XmlAttribute a_XmlAttribute)
        {
            // Return if the attribute was processed already as a local attribute
            if (base.ProcessXmlAttribute(a_ReportEngine, a_FutureParentCommand, a_XmlAttribute) == true) return true;

            // Any attribute the base does not handle is logged and reported as unprocessed.
            LogWarning(string.Format("Attribute No.'{0}' is unknown to command No.'{1}'.",
                    a_XmlAttribute.Name,
                    ToString()));

            return false;
        }
        //-------------------------------------------------------------
        /// <summary>
        /// Gets/Sets whether to stop only if the field data has not changed
        /// </summary>
        public bool OnlyIfFieldDataNotChanged
        {
            get
            {
                // Presence of the attribute alone makes this true, whatever value it holds.
                return Attributes.ContainsKey(XmlString.A_ONLY_WHEN_FIELD_DATAS_NOT_CHANGED);
            }
            set
            {
                // Setting false removes the attribute instead of storing false, so the getter
                // reads false again.
                if (value)
                    Attributes[XmlString.A_ONLY_WHEN_FIELD_DATAS_NOT_CHANGED] = new AttributeValue(XmlString.A_ONLY_WHEN_FIELD_DATAS_NOT_CHANGED, value);
                else if (Attributes.ContainsKey(XmlString.A_ONLY_WHEN_FIELD_DATAS_NOT_CHANGED))
                    Attributes.Remove(XmlString.A_ONLY_WHEN_FIELD_DATAS_NOT_CHANGED);
            }
        }
        //-------------------------------------------------------------
        #endregion
    }
}
