using System;

using System.Xml;
using System.IO;

using eldefen.Common.Library;
using static eldefen.Common.Library.Logging;

using eldefen.Appraisal.Legacy.Containers;

namespace eldefen.Appraisal.Legacy
{
	/// <summary>
	/// Converts sketches between the desktop and the Android format.
	/// </summary>
	public static partial class AndroidSketchConverter
	{

		//-----------------------------------------------------------------------------
		//	Empty Sketch Information Checking
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Check the given XML tag "CanvasNode" for emptiness
		/// </summary>
		/// <remarks>
		/// The sketchDocument should be passed in as a 'Canvas' element or it will cause an exception
		/// </remarks>
		/// <param name="sketchDocument">An XML element named 'Canvas'</param>
		/// <returns>true if the document is identified as an empty sketch</returns>
		static private bool IsEmptySketch(XmlElement sketchDocument)
		{
			// Same Canvas precondition as the iPhone check. Anything else throws
			// ArgumentException.
			if (sketchDocument.Name != "Canvas") {
				throw new ArgumentException("Wrong XML passed in - Test: Empty Sketch");
			}

			// Now, another special case; an empty Sketch.
			//
			// There are two possible types of an empty sketch: 
			// 1) There is no Label Nodes anywhere within the XML, or 
			// 2) There is one, but it is empty.
			
			XmlNodeList nodes = sketchDocument.SelectNodes("./CanvasNode/LabelNode/LabelText");
			if (nodes != null) {
				for(int child = (nodes.Count - 1); child >= 0; child--) {
					XmlElement element = (XmlElement)nodes.Item(child);
					if (element.HasChildNodes == true) {
						// Unlike the iPhone check, a label whose first or last text is exactly
						// Environment.NewLine counts as empty. Other whitespace, such as a single
						// space, still counts as text.
						if ((element.FirstChild != null && element.FirstChild.Value != "" && element.FirstChild.Value != System.Environment.NewLine)
							|| (element.LastChild != null  &&  element.LastChild.Value != "" && element.LastChild.Value != System.Environment.NewLine)) {
							return false;
						}
					}
				}
			}
			// OTHERWISE -- We didn't find anything, 
			//   the sketch has no text.
			return true;
		}

		//-----------------------------------------------------------------------------
		//	Convert Android Sketch to Desk  Sketch
		//-----------------------------------------------------------------------------
		/// <summary>
		/// Convert android sketch file into desktop sketch file.
		/// </summary>
		
    public static int ConvertAndroidSketchToDesk(string strMobileSketchFile,
                                                                          string strDeskSketchFile)
    {
      // verify file exists
      if (File.Exists(strMobileSketchFile) == false) {
        // A missing Android file returns 0, the success code, and writes nothing.
        return 0;
      }

      // load android sketch into xml doc
      XmlDocument mobileDoc = null;
      mobileDoc = Eldefen.Common.IO.SuperXDataReader.ConvertFiletoXmlDocument(strMobileSketchFile);
      // Load, conversion and save failures all return 1.
      if (mobileDoc == null) {
        return 1;  // failure
      }

      // Convert from Android Sketch to Desk Sketch
      XmlDocument deskDoc = ConvertAndroidSketchToDesk(mobileDoc);
      if (deskDoc == null) {
        return 1;   // failure
      }

      // Save result to file
      try {
        deskDoc.Save(strDeskSketchFile);
      }
      catch (Exception) {
        return 1;   // failure
      }

      return 0; // success
    }

    /// <summary>
    /// Returns 0 on success or a missing source, 1 when the load fails, 2 when conversion fails,
    /// and 3 for an empty sketch. No DerestrictFile step is done on this path.
    /// </summary>
    public static int ConvertDeskSketchToAndroid(string strDeskSketchFile,
 																					 string strMobileSketchFile)
    {

      // verify file exist
      if (File.Exists(strDeskSketchFile) == false) {
        return 0;
      }

      // load deskop sketch into xml doc
      XmlDocument deskDoc = Eldefen.Common.IO.SuperXDataReader.ConvertFiletoXmlDocument(strDeskSketchFile);
      if (deskDoc == null) {
        return 1;  // failure
      }

      // Convert from Desk  Sketch to Android Sketch
      XmlDocument mobileDoc = ConvertDeskSketchToAndroid(deskDoc);
      if (mobileDoc == null) {
        return 2;   // failure
      }

      // An empty sketch is not saved, so any existing target file is left in place.
      if (IsEmptySketch(mobileDoc.DocumentElement)) {
        return 3;   // failure
      }

      // Save is not wrapped, so a save failure reaches the caller as an exception rather than a
      // return code.
      mobileDoc.Save(strMobileSketchFile);
      return 0; // success
    }

  }
}
