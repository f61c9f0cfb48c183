/*
 * Plain data holders for adjuster settings: LegacyAdjusterSettings groups option flags and factor
 * and threshold values, plus a list of per-comparable LegacyAdjusterCompSettings entries reached
 * through Comps. Nothing here parses or checks values; every number stays a string exactly as set,
 * and the classes only store and return their fields.
 */
using System.Collections.Generic;


namespace eldefen.Appraisal.Legacy.Containers
{
  /// <summary>
  /// Internal container to hold a single set of Adjuster Settings for a given Comparable ID
  /// </summary>
  public class LegacyAdjusterCompSettings
  {
    /// <summary>
    /// Numeric settings are kept as strings with no conversion, so a null or non-numeric value
    /// passes through unchanged until whoever reads it converts it.
    /// </summary>
    private string m_SizeFactor;
    private string m_SqFtThreshold;
    private string m_DollarThreshold;

    /// <summary>
    /// The parameterless constructor leaves all three values null until the setters are used.
    /// </summary>
    public LegacyAdjusterCompSettings(){}

    public LegacyAdjusterCompSettings(string a_SizeFactor, string a_SqFtThreshold, string a_DollarThreshold)
    {
      this.m_SizeFactor = a_SizeFactor;
      this.m_SqFtThreshold = a_SqFtThreshold;
      this.m_DollarThreshold = a_DollarThreshold;

    }

    public string SizeFactor 
    {
      get{ return m_SizeFactor; } set{ m_SizeFactor = value; }
    }

    public string SqFtThreshold 
    { 
      get{ return m_SqFtThreshold; } set{ m_SqFtThreshold = value; }
    }

    public string DollarThreshold 
    { 
      get{ return m_DollarThreshold; } set{ m_DollarThreshold = value; }
    }
  }

  /// <summary>
  /// Container to hold Adjuster Settings (as well as Comp Adjuster Settings within it)
  /// </summary>
  public class LegacyAdjusterSettings
  {
    #region Private Members

    /// <summary>
    /// Created once in the constructor and never replaced; Comps returns this same list, so callers
    /// add or remove comp entries directly on it.
    /// </summary>
    private List<LegacyAdjusterCompSettings> m_CompAdjusterSettings;

    // list of calculation options
    private bool m_bFixedFactor;								// value = 0
    /// <summary>
    /// The number in each trailing comment marks the flag's position within its group; the setters
    /// are independent, so nothing here keeps only one flag of a group true.
    /// </summary>
    private bool m_bManualFactor;							// value = 1
    private bool m_bCalculatedFactor;						// value = 2

    // additional settings 1 - calculate size factor
    private bool m_bCalculatedFromSubject;			// value = 0
    private bool m_bCalculatedFromProperty;			// value = 1

    // list of difference threshold options		
    private bool m_bManualThreshold;						// value = 0
    private bool m_bSqFtThreshold;							// value = 1
    private bool m_bDollarThreshold;						// value = 2

    /// <summary>
    /// Value strings for the factor and threshold options, independent of the flags above; each
    /// stays null until set.
    /// </summary>
    private string m_CalculatedFactorValue;
    private string m_DollarThresholdValue;
    private string m_FixedFactorValue;
    private string m_SqFtThresholdValue;
    #endregion


    public LegacyAdjusterSettings()
    {
      this.m_CompAdjusterSettings = new List<LegacyAdjusterCompSettings>();
    }

    /// <summary>
    /// Get-only, but the list it returns can be changed, so this is how comp settings are added or
    /// removed.
    /// </summary>
    public List<LegacyAdjusterCompSettings> Comps { get { return m_CompAdjusterSettings; } }

    public bool FixedFactor
    {
      get {return m_bFixedFactor;} 
      set {m_bFixedFactor= value;} 
    }

    public bool ManualFactor
    {
      get {return m_bManualFactor;} 
      set {m_bManualFactor= value;} 
    }

    public bool CalculatedFactor
    {
      get {return m_bCalculatedFactor;} 
      set {m_bCalculatedFactor= value;} 
    }

    public bool CalculatedFromSubject
    {
      get {return m_bCalculatedFromSubject;} 
      set {m_bCalculatedFromSubject= value;} 
    }

    public bool CalculatedFromProperty
    {
      get {return m_bCalculatedFromProperty;} 
      set {m_bCalculatedFromProperty= value;} 
    }

    public bool ManualThreshold
    {
      get {return m_bManualThreshold;} 
      set {m_bManualThreshold= value;} 
    }

    public bool SqFtThreshold
    {
      get {return m_bSqFtThreshold;} 
      set {m_bSqFtThreshold= value;} 
    }

    public bool DollarThreshold
    {
      get {return m_bDollarThreshold;} 
      set {m_bDollarThreshold= value;} 
    }

    public string CalculatedFactorValue
    {
      get {return m_CalculatedFactorValue;} 
      set {m_CalculatedFactorValue= value;} 
    }

    public string DollarThresholdValue
    {
      get {return m_DollarThresholdValue;} 
      set {m_DollarThresholdValue= value;} 
    }

    public string FixedFactorValue
    {
      get {return m_FixedFactorValue;} 
      set {m_FixedFactorValue= value;} 
    }

    public string SqFtThresholdValue
    {
      get {return m_SqFtThresholdValue;} 
      set {m_SqFtThresholdValue= value;} 
    }
  }
}
