using System;

namespace eldefen.Appraisal.Report.GDT
{
    /// <summary>
    /// Appraisal Report Geodetic Enumerations
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://eldefen.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    public enum ADDRESSMATCHTYPES {
        
        AMATCH_NOATTEMPT,
        
        AMATCH_EXACT,
        
        AMATCH_BADSTREET,
        
        AMATCH_BADCITY,
        
        AMATCH_BADSTATE,
        
        AMATCH_MISS,
        
        AMATCH_MULTIPLE,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://eldefen.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    public enum GEOMATCHTYPES {
        
        MATCH_EXACT,
        
        MATCH_ZIPFALLBACK,
        
        MATCH_MISS,
        
        MATCH_CHOOSE,
        
        MATCH_CLOSE,
        
        MATCH_NOATTEMPT,
        
        MATCH_MULTIPLE,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://eldefen.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    public enum IDCFLAGS {
        
        IDC_GEOCODE,
        
        IDC_FLOOD,
        
        IDC_PLACEONMAP,
        
        IDC_SCRUB,
        
        IDC_FLOODMAP,
        
        IDC_ATTRIB,
        
        IDC_ALL,
    }
    
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://eldefen.com/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18058")]
    public enum IDCSOURCE {
        
        IDC_WINTOTAL,
        
        IDC_FLOODWEB,
        
        IDC_MAPWEB,
        
        IDC_GEOWEB,
        
        IDC_TEST,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void AddressObjectVersionCompletedEventHandler(object sender, AddressObjectVersionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void FloodLatLonCompletedEventHandler(object sender, FloodLatLonCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GeoCodeBatchCompletedEventHandler(object sender, GeoCodeBatchCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GeocodeFloodCompletedEventHandler(object sender, GeocodeFloodCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GeocodeScrubCompletedEventHandler(object sender, GeocodeScrubCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GeocodeScrubExCompletedEventHandler(object sender, GeocodeScrubExCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetFloodByLatLonCompletedEventHandler(object sender, GetFloodByLatLonCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void GetFloodByLatLonExCompletedEventHandler(object sender, GetFloodByLatLonExCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void IDC_get_batchCompletedEventHandler(object sender, IDC_get_batchCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void ScrubCompletedEventHandler(object sender, ScrubCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void floodCompletedEventHandler(object sender, floodCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void flood_riptideCompletedEventHandler(object sender, flood_riptideCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void flood_taCompletedEventHandler(object sender, flood_taCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void geocodeCompletedEventHandler(object sender, geocodeCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void geocode_oldCompletedEventHandler(object sender, geocode_oldCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void geocode_statusCompletedEventHandler(object sender, geocode_statusCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.17929")]
    public delegate void get_countyCompletedEventHandler(object sender, get_countyCompletedEventArgs e);
}
