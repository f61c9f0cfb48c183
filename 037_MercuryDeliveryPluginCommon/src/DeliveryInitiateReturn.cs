/*
 * Maps a Process XML element onto objects. Display and GUID are attributes of that element.
 * CanContinue is a child element. Repeated Message and Agree children fill the two arrays, and the
 * items of both types carry all their values as attributes.
 */
namespace Mercury.DeliveryPlugin.Common
{
	using System.Xml.Serialization;

	[XmlRoot("Process")]
	public partial class DeliveryInitiateReturn
	{
		/// <summary>
		/// Starts true, so XML that has no CanContinue element leaves it true.
		/// </summary>
		private bool canContinue = true;

		private int display = 0;

		private string guid = null;

		private DeliveryInitiateMessage[] messages = null;

		private DeliveryInitiateAgree[] agrees = null;

		public bool CanContinue
		{
			get
			{
				return this.canContinue;
			}

			set
			{
				this.canContinue = value;
			}
		}

		[XmlAttribute]
		public int Display
		{
			get
			{
				return this.display;
			}

			set
			{
				this.display = value;
			}
		}

		[XmlAttribute]
		public string GUID
		{
			get
			{
				return this.guid;
			}

			set
			{
				this.guid = value;
			}
		}

		/// <summary>
		/// Each Message child goes into this array with no wrapping element.
		/// </summary>
		[XmlElement("Message")]
		public DeliveryInitiateMessage[] Messages
		{
			get
			{
				return this.messages;
			}

			set
			{
				this.messages = value;
			}
		}

		/// <summary>
		/// Each Agree child goes into this array in the same unwrapped way.
		/// </summary>
		[XmlElement("Agree")]
		public DeliveryInitiateAgree[] Agrees
		{
			get
			{
				return this.agrees;
			}

			set
			{
				this.agrees = value;
			}
		}
	}

	/// <summary>
	/// Type, Button, WindowSize and Text are read from attributes of a Message element.
	/// </summary>
	[XmlType("Message")]
	public class DeliveryInitiateMessage
	{
		private int type;

		private int button;

		private string windowSize;

		private string text;

		[XmlAttribute]
		public int Type
		{
			get
			{
				return this.type;
			}

			set
			{
				this.type = value;
			}
		}

		[XmlAttribute]
		public int Button
		{
			get
			{
				return this.button;
			}

			set
			{
				this.button = value;
			}
		}

		[XmlAttribute]
		public string WindowSize
		{
			get
			{
				return this.windowSize;
			}

			set
			{
				this.windowSize = value;
			}
		}

		[XmlAttribute]
		public string Text
		{
			get
			{
				return this.text;
			}

			set
			{
				this.text = value;
			}
		}
	}

	/// <summary>
	/// Type stays 0 when the Agree element has no Type attribute.
	/// </summary>
	[XmlType("Agree")]
	public class DeliveryInitiateAgree
	{
		private int type = 0;

		private string text;

		[XmlAttribute]
		public int Type
		{
			get
			{
				return this.type;
			}

			set
			{
				this.type = value;
			}
		}

		[XmlAttribute]
		public string Text
		{
			get
			{
				return this.text;
			}

			set
			{
				this.text = value;
			}
		}
	}
}
