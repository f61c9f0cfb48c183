/*
 * Holds one image's file name, position and size for the report preview, serialized by
 * XmlSerializer as an "Image" element whose five properties are all attributes; each property only
 * reads and writes its private field.
 */
using System;
using System.Xml.Serialization;

namespace eldefen.Appraisal.Models {
	[XmlType(TypeName = "Image")]
	[Serializable]
	public class ReportPreviewImage {
		/// <summary>
		/// A null file name leaves the Filename attribute out of the XML, while the doubles are
		/// always written.
		/// </summary>
		private string p_Filename;
		private double p_XPosition;
		private double p_YPosition;
		private double p_Width;
		private double p_Height;
		
		/// <summary>
		/// Placement record written as an "Image" element with these attributes. Unset positions
		/// and sizes serialize as 0.
		/// </summary>
		[XmlAttribute]
		public string Filename {
			get { return p_Filename; }
			set { p_Filename = value; }
		}

		[XmlAttribute]
		public double XPosition {
			get { return p_XPosition; }
			set { p_XPosition = value; }
		}

		[XmlAttribute]
		public double YPosition {
			get { return p_YPosition; }
			set { p_YPosition = value; }
		}

		[XmlAttribute]
		public double Width{
			get { return p_Width; }
			set { p_Width = value; }
		}

		[XmlAttribute]
		public double Height {
			get { return p_Height; }
			set { p_Height = value; }
		}
	}
}
