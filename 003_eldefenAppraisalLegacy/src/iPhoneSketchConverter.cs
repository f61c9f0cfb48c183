using System;
using System.Xml;
using System.IO;

using eldefen.Common.Library;

namespace eldefen.Appraisal.Legacy
{
    /// <summary>
    /// Contains the methods that convert Desk Sketch to iPhone Sketch and Format
    /// </summary>
    public static partial class iPhoneSketchConverter
    {


        //------------------------------------------------------------------------
		//		          Empty	Sketch	iPhoneInformation	  Checking
        //
        //  The sketchDocument should be passed in as a <Canvas> element or do an exception
        //------------------------------------------------------------------------
        static private bool IsEmptySketch(XmlElement sketchDocument)
        {
            XmlNodeList nodes = default(XmlNodeList);
            XmlElement element = default(XmlElement);
            Int32 child = Int32.MinValue;

            // Any element other than Canvas throws ArgumentException, so callers pass the
            // DocumentElement of a converted sketch. No return code covers this.
            if (sketchDocument.Name != "Canvas")
            {
                throw new ArgumentException("Wrong XML passed in, Test: Empty Sketch");
            }

            // Now, another special case; an empty Sketch.
            //
            // There are two possible types of an empty sketch: 1) There is no Label Nodes anywhere within
            // the XML, or 2) There is one, but it is empty.
            nodes = sketchDocument.SelectNodes("./CanvasNode/LabelNode/LabelText");
            // Only LabelText elements at Canvas/CanvasNode/LabelNode/LabelText are examined.
            // Labels nested deeper are never seen. A Canvas with no such path counts as empty.
            if (nodes != null)
            {
                // The scan order does not change the result. It stops at the first label that has
                // text.
                for (child = (nodes.Count - 1); child >= 0; child += -1)
                {
                    element = (XmlElement)nodes.Item(child);
                    if (element.HasChildNodes == true)
                    {
                        // For a text child, Value is its text. For a child element, Value is null,
                        // which is not "", so a label holding only an element counts as text. For
                        // example, <LabelText>Den</LabelText> makes the sketch non-empty, while
                        // <LabelText></LabelText> has no child nodes and is skipped.
                        if (((element.FirstChild != null) && (element.FirstChild.Value != ""))
                            || ((element.LastChild != null) && (element.LastChild.Value != "")))
                        {
                            return false;
                        }
                    }
                }
            }
            // OTHERWISE -- We didn't find anything, the sketch has no text.
            return true;
        }

        //-----------------------------------------------------------------------------
		//	                    Convert Desk  Sketch to iPhone  Sketch
		//-----------------------------------------------------------------------------

        //***************************************************************************
        /// convert desktop sketch file into mobile sketch file.
        /// <param name="strDeskSketchFile">sketch file path from desktop version</param>
        /// <param name="strMobileSketchFile">sketch file path for iphone version</param>
        /// <returns>
        /// 0 - success
        /// 1 - failure - cannot load the file of desktop sketch 
        /// 2 - failure - cannot convert the desktop sketch
        /// 3 - failure - mobile sketch is empty
        /// 4 - failure - save error for iPhone version
        /// </returns>
        public static Int32 ConvertDeskSketchToiPhone(String strDeskSketchFile,
                                                                              String strMobileSketchFile, 
                                                                              SettingsManager oSettingsManager)
        {
            XmlDocument deskXDoc = default(XmlDocument);
            XmlDocument mobileXDoc = null;
            Int32 result = 0;

            //--------------------------------------------------------------------------------------------------------
			//
			//	Verify file exist
            //
			//--------------------------------------------------------------------------------------------------------
            if (System.IO.File.Exists(strDeskSketchFile) == false)
            {
                // A missing desktop file returns 0, the same code as success, and no mobile file
                // is written.
                return 0;
            }
       
            //--------------------------------------------------------------------------------------------------------
			//
			//	Derestrict the file in case it comes from a secure web server
            //
			//--------------------------------------------------------------------------------------------------------
            result = oSettingsManager.DerestrictFile(strDeskSketchFile);

            //--------------------------------------------------------------------------------------------------------
			//
			//	load deskop sketch into xml doc
            //
			//--------------------------------------------------------------------------------------------------------
            deskXDoc = Eldefen.Common.IO.SuperXDataReader.ConvertFiletoXmlDocument(strDeskSketchFile);
            // A null document from the reader becomes code 1. The caller sees no detail about why
            // the load failed.
            if (deskXDoc == null) return 1;  // failure

            //--------------------------------------------------------------------------------------------------------
			//
			//	Convert from Desk  Sketch to iPhone Sketch
            //
			//--------------------------------------------------------------------------------------------------------
            mobileXDoc = ConvertDeskSketchToiPhone_XMLDoc(deskXDoc);

            // Code 2 is kept separate from 1 so callers can tell a file that did not load from one
            // that loaded but did not convert.
            if (mobileXDoc == null)
                return 2;   // failure
           
            // An empty converted sketch is not saved. Any file already at strMobileSketchFile
            // stays as it was.
            if (IsEmptySketch(mobileXDoc.DocumentElement))
                return 3;   // failure

            // Only the save is wrapped. Any save exception becomes code 4 and its detail is
            // dropped.
            try
            {
                mobileXDoc.Save(strMobileSketchFile);
            }
            catch (Exception)
            {
                return 4;   // failure
            }
            
            return 0; // success
            
        }

        //-----------------------------------------------------------------------------
		//	                    Convert iPhone Sketch to Desk  Sketch
		//-----------------------------------------------------------------------------

        //***************************************************************************
        /// convert mobile sketch file into desktop sketch file.
        /// <param name="strMobileSketchFile">sketch file path from iphone version</param>
        /// <param name="strDeskSketchFile">sketch file path for desktop version</param>
        /// <returns>
        /// 0 - success
        /// 1 - failure - cannot load, convert or save the sketch
        /// </returns>
        public static Int32 ConvertiPhoneSketchDesk(String strMobileSketchFile, 
                                          String strDeskSketchFile, 
                                          SettingsManager oSettingsManager)
        {
            XmlDocument deskXDoc = default(XmlDocument);
            XmlDocument mobileXDoc = default(XmlDocument);
            Int32 result = 0;

            //--------------------------------------------------------------------------------------------------------
            //	Verify file exist
            //--------------------------------------------------------------------------------------------------------
            if (System.IO.File.Exists(strMobileSketchFile) == false)
            {
                // A missing mobile file returns 0, the same code as success, and nothing is
                // written.
                return 0;
            }
       
            //--------------------------------------------------------------------------------------------------------
			//
			//	Derestrict the file in case it comes from a secure web server
            //
			//--------------------------------------------------------------------------------------------------------
            result = oSettingsManager.DerestrictFile(strMobileSketchFile);

            //--------------------------------------------------------------------------------------------------------
			//
			//	load mobile sketch into xml doc
            //
			//--------------------------------------------------------------------------------------------------------
            mobileXDoc = Eldefen.Common.IO.SuperXDataReader.ConvertFiletoXmlDocument(strMobileSketchFile);

            // In this direction every failure collapses to code 1, unlike the 1 to 4 range going
            // the other way.
            if (mobileXDoc == null)
                return 1;  // failure

            //--------------------------------------------------------------------------------------------------------
			//
			//	Convert from mobile Sketch to Desk Sketch
            //
			//--------------------------------------------------------------------------------------------------------
            deskXDoc = ConvertiPhoneSketchToDesk_XMLDoc(mobileXDoc);

            // There is no emptiness check here, so a mobile sketch with no label text is still
            // written as a desktop file.
            if (deskXDoc == null)
                return 1;   // failure

            //--------------------------------------------------------------------------------------------------------
			//
			//	Save result to file
            //
			//--------------------------------------------------------------------------------------------------------
            try
            {
                deskXDoc.Save(strDeskSketchFile);
            }
            catch (Exception)
            {
                return 1;   // failure
            }

            return 0; // success

        }
    }
}
