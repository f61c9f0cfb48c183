/*
 * Check box field value that adds nothing of its own; all of its behavior comes from its base
 * class.
 */
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting.DataValues
{
    public class CheckBoxFieldDataValue : BaseCheckBoxRadioButtonFieldDataValue
    {
        #region Constructors/Destructor

        public CheckBoxFieldDataValue() 
        {

        }

        #endregion
    }
}
