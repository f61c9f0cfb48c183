/*
 * Converts review results to and from XML text. Reading loads a document without resolving
 * external resources, turns each top-level RESULT element into a ReviewError and wraps the list in
 * ReviewResults. Writing builds a REVIEWERRESULTS document holding tracking data, the four totals,
 * one RESULT per finding with its type, optional category and notify flag, and order details, then
 * serialises it indented. Types are written as enum names and read back case-insensitively, so
 * they survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using eldefen.Appraisal.Reviewer;

using Mercury.Library;


namespace Mercury.Review
{
	public static class ReviewXmlParser
	{
		#region State Enumerations
		private enum ParseTypeState
		{
			ResultElement, 
			TypeAttribute,
		}
		#endregion State Enumerations
		
		#region XML Parse Methods
		//=========================================
		private static ReviewErrorType ParseReviewErrorType(string strTypeValue)
		//=========================================
		{
			// Matching uses the lower-cased value, so "Warning", "WARNING" and "warning" all give
			// WARNING, and "BLIND_ERROR" written by WriteDocument reads back as BLIND_ERROR. Any
			// other name throws and ends the whole read.
			string lowerCase = strTypeValue.ToLowerInvariant();
			switch (lowerCase)
			{
				case "information": return ReviewErrorType.INFORMATION;
				case "warning"    : return ReviewErrorType.WARNING;
				case "error"      : return ReviewErrorType.ERROR;
				case "fatal"      : return ReviewErrorType.FATAL;
				case "blind_error": return ReviewErrorType.BLIND_ERROR;
				case "document"   : return ReviewErrorType.DOCUMENT;
				default           : throw new Exception("Unhandled School Error Message Type: '" + strTypeValue + "'.");
			}
		}

		//=========================================
		private static ReviewResults ReadDocument(XmlDocument document)
		//=========================================
		{
			// Create return variables
			var listReviewErrors = new List<ReviewError>();

			// Get the root element
			XmlElement xmlRoot = document.DocumentElement;
			String strType = null;

			// parse the xml data and build the review error list
			foreach (XmlNode xmlNode in xmlRoot.ChildNodes)
			{
				// Only direct children of the root are visited, so RESULT elements nested deeper
				// are not read.
				if (xmlNode.NodeType == XmlNodeType.Element)
				{
					// Ignore non-RESULT nodes (i.e. GROUP elements, etc.)
					if (xmlNode.LocalName != "RESULT")
					{
						continue;
					}

					// Pick out the <type> attribute of the <RESULT> element
					XmlNode typeNode = xmlNode.Attributes.GetNamedItem("type");
					// A RESULT without a type attribute is read as information.
					strType = (typeNode != null) ? typeNode.Value : "Information";

				    var reviewError = new ReviewError();
				    reviewError.ErrorType          = ParseReviewErrorType(strType);
				    reviewError.RuleID			   = xmlNode.SelectSingleNodeText("ruleid"     );
				    reviewError.Result             = xmlNode.SelectSingleNodeText("result"     );
				    reviewError.Section            = xmlNode.SelectSingleNodeText("section"    );
				    reviewError.Description        = xmlNode.SelectSingleNodeText("description");
				    reviewError.Comments           = xmlNode.SelectSingleNodeText("comments"   );

				    // Line breaks in comments become spaces; CRLF is replaced before a lone LF so
				    // "a\r\nb" gives "a b" rather than two spaces.
				    reviewError.Comments = reviewError.Comments.Replace("\r\n", " ");
				    reviewError.Comments = reviewError.Comments.Replace("\n",   " ");

				    listReviewErrors.Add(reviewError);
				}
			}

			// Return return variables
			return new ReviewResults(listReviewErrors, document);
		}

		//=========================================
		private static XmlDocument WriteDocument(ReviewResults reviewResults, string strFileNum, string strDescription, string strMajorForm)
		//=========================================
		{

			// Create the xml document
			XmlDocument document = new XmlDocument();
			// Only the version is given; encoding and standalone are left out of the declaration.
			XmlDeclaration declaration = document.CreateXmlDeclaration("1.0", null, null);
			document.AppendChild(declaration);

			// Create The Root Node
			XmlElement nodeRoot = document.CreateElement("REVIEWERRESULTS");

		    // Write Tracking Data
		    XmlElement nodeTracking = document.CreateElement("TRACKINGDATA");
			// The root's children end up in the order TRACKINGDATA, TOTALS, the RESULT elements,
			// then ORDERINFO, because each is appended to the root in that sequence.
			nodeRoot.AppendChild(nodeTracking);

		    XmlElement nodeTrackingClientID = document.CreateElement("CLIENTID");
		    nodeTrackingClientID.InnerText = reviewResults.Tracking.ClientId;
		    nodeTracking.AppendChild(nodeTrackingClientID);

		    XmlElement nodeTrackingVendorID = document.CreateElement("VENDORID");
		    nodeTrackingVendorID.InnerText = reviewResults.Tracking.VendorId;
		    nodeTracking.AppendChild(nodeTrackingVendorID);

		    XmlElement nodeTrackingTrackingNumber = document.CreateElement("TRACKINGNUMBER");
		    nodeTrackingTrackingNumber.InnerText = reviewResults.Tracking.TrackingNumber;
		    nodeTracking.AppendChild(nodeTrackingTrackingNumber);

			XmlElement nodeTrackingProductCode = document.CreateElement("PRODUCTCODE");
		    nodeTrackingProductCode.InnerText = reviewResults.Tracking.ProductCode;
		    nodeTracking.AppendChild(nodeTrackingProductCode);

			// Write Summary Data
			XmlElement nodeTotals = document.CreateElement("TOTALS");
			nodeRoot.AppendChild(nodeTotals);

			XmlElement nodeTotalsErrors = document.CreateElement("TotalErrors");
			nodeTotalsErrors.SetAttribute("type", "Error");
			// The totals are the counts ReviewResults computed when its list was assigned.
			nodeTotalsErrors.InnerXml = reviewResults.ErrorCount.ToString();
			nodeTotals.AppendChild(nodeTotalsErrors);

			XmlElement nodeTotalsWarnings = document.CreateElement("TotalWarnings");
			nodeTotalsWarnings.SetAttribute("type", "Warning");
			nodeTotalsWarnings.InnerXml = reviewResults.WarningCount.ToString();
			nodeTotals.AppendChild(nodeTotalsWarnings);

			XmlElement nodeTotalsInformation = document.CreateElement("TotalInformation");
			nodeTotalsInformation.SetAttribute("type", "Information");
			nodeTotalsInformation.InnerXml = reviewResults.InformationCount.ToString();
			nodeTotals.AppendChild(nodeTotalsInformation);

			XmlElement nodeTotalsBlind = document.CreateElement("TotalBlind");
			nodeTotalsBlind.SetAttribute("type", "Blind");
			nodeTotalsBlind.InnerXml = reviewResults.BlindCount.ToString();
			nodeTotals.AppendChild(nodeTotalsBlind);

			// Write The Root Node
			document.AppendChild(nodeRoot);

			// Write Each Review Result
            foreach (ReviewError reviewError in reviewResults.ReviewErrors)
            {
                XmlNode nodeReviewError = document.CreateElement("RESULT");
                nodeRoot.AppendChild(nodeReviewError);

                XmlAttribute xmlAttribType = document.CreateAttribute("type");

                // The enum name is written, e.g. BLIND_ERROR, which ParseReviewErrorType accepts
                // when reading.
                xmlAttribType.Value = reviewError.ErrorType.ToString();
                nodeReviewError.Attributes.Append(xmlAttribType);

                // A category of 0 produces no category attribute; any other value is written as
                // its ToString text.
                string strErrorCategory = reviewError.ErrorCategory == 0 ? null : reviewError.ErrorCategory.ToString(); // 0: no category
                if (!strErrorCategory.IsNullOrEmpty())
                {
                    XmlAttribute xmlAttribCategory = document.CreateAttribute("category");

                    xmlAttribCategory.Value = strErrorCategory;
                    nodeReviewError.Attributes.Append(xmlAttribCategory);
                }

                XmlAttribute xmlAttribNotify = document.CreateAttribute("notify");
                // The notify flag is written as Y or N.
                xmlAttribNotify.Value = (reviewError.NotifyRule ? "Y" : "N");
                nodeReviewError.Attributes.Append(xmlAttribNotify);

                XmlNode childNode = nodeReviewError.AppendChild(document.CreateElement("ruleid"));
                childNode.InnerText = reviewError.RuleID;

                childNode = nodeReviewError.AppendChild(document.CreateElement("result"));
                childNode.InnerText = reviewError.Result;

                childNode = nodeReviewError.AppendChild(document.CreateElement("section"));
                childNode.InnerText = reviewError.Section;

                childNode = nodeReviewError.AppendChild(document.CreateElement("description"));
                childNode.InnerText = reviewError.Description;

                childNode = nodeReviewError.AppendChild(document.CreateElement("comments"));
                // Only CRLF is replaced here, so a lone LF stays in the written text; ReadDocument
                // turns both into spaces.
                childNode.InnerText = reviewError.Comments.Replace("\r\n", " ");
            }

		    // Write Order Details
		    XmlElement nodeOrder = document.CreateElement("ORDERINFO");
			nodeRoot.AppendChild(nodeOrder);

		    XmlElement nodeFileNum = document.CreateElement("FILENUMBER");
		    // Order details come straight from the arguments; the ReviewResults constructor that
		    // writes its own XML passes null, null and an empty string.
		    nodeFileNum.InnerText = strFileNum;
		    nodeOrder.AppendChild(nodeFileNum);

		    XmlElement nodeDescription = document.CreateElement("DESCRIPTION");
		    nodeDescription.InnerText = strDescription;
		    nodeOrder.AppendChild(nodeDescription);

		    XmlElement nodeMajorForm = document.CreateElement("MAJORFORM");
		    nodeMajorForm.InnerText = strMajorForm;
		    nodeOrder.AppendChild(nodeMajorForm);

		    // Return
			return document;
		}
		#endregion XML Parse Methods

		#region XML Read/Write Methods
		//=========================================
		public static ReviewResults ReadXml(string strReviewXml)
		//=========================================
		{
		    XmlDocument document = new XmlDocument();
			// With no resolver the parser does not fetch external DTDs or entities that the text
			// refers to.
			document.XmlResolver = null;
			document.LoadXml(strReviewXml);
			return ReviewXmlParser.ReadDocument(document);
		}

		//=========================================
		public static ReviewResults ReadFile(string strReviewXmlPath)
		//=========================================
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.Load(strReviewXmlPath);
			return ReviewXmlParser.ReadDocument(document);
		}

		//=========================================
		public static string WriteXml(ReviewResults reviewResults, string strFileNum, string strDescription, string strMajorForm)
		//=========================================
		{
		    string strReviewXml = null;
			using (StringWriter writer = new StringWriter())
			{
				// WriteDocument builds the document in memory; WriteTo then serialises it through
				// an indenting XmlTextWriter into the StringWriter.
				XmlNode document = ReviewXmlParser.WriteDocument(reviewResults, strFileNum, strDescription, strMajorForm);
				document.WriteTo(new XmlTextWriter(writer) {Formatting = Formatting.Indented});

				strReviewXml  = writer.ToString();
				// A CRLF is appended, so the returned string ends in a line break.
				strReviewXml += "\r\n";
			}
			return strReviewXml;
		}

		//=========================================
		public static void WriteFile(ReviewResults reviewResults, string strFilePath, string strFileNum, string strDescription, string strMajorForm)
		//=========================================
		{
            // File.CreateText creates or overwrites the file and writes UTF-8 text.
            using (StreamWriter writer = File.CreateText(strFilePath))
            {
                String strReviewXml = ReviewXmlParser.WriteXml(reviewResults, strFileNum, strDescription, strMajorForm);
                // WriteLine adds one more line break after the one WriteXml already appended.
                writer.WriteLine(strReviewXml);
            }
		}
		#endregion XML Read/Write
	}
}
