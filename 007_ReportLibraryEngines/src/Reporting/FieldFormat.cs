/*
 * Describes one field format setting as a format type, an enabled flag and a value of any type,
 * with equality over all three. Hashing uses only the format type, so equal objects share a hash
 * while settings of one type with different flags or values collide. SetValues replaces the flag
 * and value but keeps the type.
 */
using System;
using System.Diagnostics;



namespace ReportLibrary.Engines.Reporting
{
    public class FieldFormat
    {
        /// <summary>
        /// Values are grouped by range: 20 to 40 for painting, 2000 to 2040 for on/off bits, 2200
        /// to 2280 for parameter values. RoundA and CommasOn reuse the values of RoundNumber and
        /// Commas, so ToString on such a value may print either name.
        /// </summary>
        public enum FormatTypes
        {
            Null = 0,

            // paint related formatting commands:
            BackgroundColor = 20,
            ForegroundColor = 30,
            FontStyle = 40,

            // bit values:
            ReadOnly = 2000,
            Locked = 2010,
            HideOnScreen = 2020,
            HideOnPrinter = 2030,
            NoCalc = 2040,

            // parm values:
            HorzAlign = 2200,
            DisplayDecimalDigits = 2210,
            RoundNumber = 2220,
            RoundByFive = 2230,
            ForceNumberSign = 2240,
            EnterSkip = 2250,
            Number = 2260,
            Commas = 2270,
            RoundWhole = 2280,
            RoundA = RoundNumber,
            CommasOn = Commas
        }

        private FormatTypes m_FormatType = FormatTypes.Null;
        private Boolean m_bEnabled = false;
        private Object m_Value = null;

        public FieldFormat.FormatTypes FormatType
        {
            get { return m_FormatType; }
            set { m_FormatType = value; }
        }

        public Boolean Enabled
        {
            get { return m_bEnabled; }
            set { m_bEnabled = value; }
        }

        public Object Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public FieldFormat()
        {
            Trace.WriteLine("Empty constructor", this.GetType().Name);
        }

        public FieldFormat(FieldFormat.FormatTypes a_Type,
                           Boolean a_bEnabled,
                           Object a_Value)
        {
            Trace.WriteLine("constructor" + a_Type.ToString(), this.GetType().Name);

            m_FormatType = a_Type;
            m_bEnabled = a_bEnabled;
            m_Value = a_Value;
        }

        public void SetValues(Boolean a_bEnabled, Object a_Value)
        {
            Trace.WriteLine("SetValues", this.GetType().Name);

            this.Enabled = a_bEnabled;
            this.Value = a_Value;
        }

        public override Boolean Equals(Object obj)
        {
            Trace.WriteLine("Equals", this.GetType().Name);

            if(ReferenceEquals(obj, null) == true) return false;
            if(ReferenceEquals(obj, this)) return true;
            FieldFormat target = obj as FieldFormat;
            if(ReferenceEquals(target, null) == true) return false;

            // Value uses Object.Equals, so two null values match, and boxed numbers match only
            // when their types agree as well: a boxed Int32 2 and a Double 2.0 are not equal.
            return (this.FormatType == target.FormatType 
                && this.Enabled == target.Enabled
                && Object.Equals(this.Value, target.Value));
        }

        public override Int32 GetHashCode()
        {
            Trace.WriteLine("GetHashCode", this.GetType().Name);

            // Hashing the Int32 cast gives NoCalc the hash 2040, for example; leaving Enabled and
            // Value out keeps the hash the same for any two objects Equals treats as equal.
            return ((Int32)this.FormatType).GetHashCode();
        }

        public override String ToString()
        {
            Trace.WriteLine("ToString", this.GetType().Name);

            return String.Format("FieldFormat:{0} {1} {2}", this.FormatType, this.Enabled, this.Value);
        }
    }
}
