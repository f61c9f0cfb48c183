/*
 * Radio button field command whose only behaviour of its own is its data value: each
 * CreateFieldDataValue call makes a new BooleanDataValue of eleven entries, all false.
 */
#region ".NET Port Crap"
using ReportLibrary.Engines.Reporting;
#endregion

using ReportLibrary.Engines.Reporting.DataValues;

namespace ReportLibrary.Engines.Reporting.Commands
{
    public class RadioButtonCommand : CheckBoxRadioButtonBaseCommand
    {
        #region CONSTRUCTORS and DESTRUCTORS

        public RadioButtonCommand()
        {
        }

        #endregion

        #region METHODS

        public override FieldDataValue CreateFieldDataValue()
        {
            return new BooleanDataValue(new bool[]{false, false, false, false, false, false, false, false, false, false, false});
        }

        #endregion
    }
}
