// TotalXmlData is 038's report data class (eldefen.Appraisal.XmlData.TOTAL); 037's files name it without that namespace.
global using TotalXmlData = eldefen.Appraisal.XmlData.TOTAL.TotalXmlData;
