/*
 * Typed chat-plugin settings stored as strings in the shared XSDSettings object. Every property
 * except AWSPages reads and writes one key under XSDSettings.XML_NODE_CHATSETTINGS, passing null
 * as the middle argument. A getter converts the stored string to int or bool and falls back to a
 * fixed default when GetValue returns null. A setter converts with ToString, so written values
 * parse back the same way. Nothing is cached, so each get re-reads the store, and a value set
 * anywhere is seen by every clsSettings built on the same XSDSettings.
 */
using System;
using System.Data;
using Coversant.SoapBox;

using eldefen.XSitesDesktop.Common;

namespace eldefen.XSitesDesktop.Plugins.Chat
{
	/// <summary>
	/// Summary description for clsSettings.
	/// </summary>
	internal partial class clsSettings
	{
		private const string XML_NODE_CHAT						= "CHAT";		
		/// <summary>
		/// Key names passed to GetValue and SetValue; changing a string here leaves values already
		/// saved under the old key unread, and the getter falls back to its default.
		/// </summary>
		private const string XML_VALUE_STATUS_MESSAGE			= "StatusMessage";
		private const string XML_VALUE_IDLETIMEOUT				= "IdleTimeout";
		private const string XML_VALUE_ONLINESTATUS				= "OnlineStatus";
		private const string XML_VALUE_FILEVIEWMODE				= "FileViewMode";

        /// <summary>
        /// Sound keys come in pairs: one holds a string value for the event, and the matching "Use"
        /// key holds a True/False flag for it.
        /// </summary>
        private const string XML_VALUE_SOUND_NEW_WEBSITE_VISITOR		= "SoundNewWebsiteVisitor";
        private const string XML_VALUE_SOUND_USE_NEW_WEBSITE_VISITOR	= "SoundUseNewWebsiteVisitor";
        private const string XML_VALUE_SOUND_VISITOR_ONLOANAPP			= "SoundVisitorOnLoanApp";
        private const string XML_VALUE_SOUND_USE_VISITOR_ONLOANAPP		= "SoundUseVisitorOnLoanApp";
        private const string XML_VALUE_SOUND_VISTOR_ONLISTINGS			= "SoundVisitorOnListings";
        private const string XML_VALUE_SOUND_USE_VISITOR_ONLISTINGS		= "SoundUseVisitorOnListings";
        private const string XML_VALUE_SOUND_VISTOR_ONORDERS			= "SoundVisitorOnOrders";
        private const string XML_VALUE_SOUND_USE_VISITOR_ONORDERS		= "SoundUseVisitorOnOrders";
        private const string XML_VALUE_SOUND_FIRST_MESSAGE				= "SoundFirstMessage";
        private const string XML_VALUE_SOUND_USE_FIRST_MESSAGE			= "SoundUseFirstMessage";
        private const string XML_VALUE_SOUND_EXISTING_MESSAGE			= "SoundExistingMessage";
        private const string XML_VALUE_SOUND_USE_EXISTING_MESSAGE		= "SoundUseExistingMessage";
        private const string XML_VALUE_SOUND_MESSAGE_REMINDER			= "SoundMessageReminder";
        private const string XML_VALUE_SOUND_USE_MESSAGE_REMINDER		= "SoundUseMessageReminder";

		/// <summary>
		/// Held only in memory and never written through m_oXSDSettings; it is null until the
		/// AWSPages setter is called.
		/// </summary>
		private System.Collections.Generic.List<AWSPage>			m_oAWSPages;		
		/// <summary>
		/// Backing store for every persisted property; it must be non-null, or the first property
		/// access throws NullReferenceException.
		/// </summary>
		private XSDSettings								m_oXSDSettings;

		//========================================================================
		// clsSettings
		//
		// This method handles the constructor.
		//
		// Parameters:
		//		
		// Return Value:
		//		
		// Member Variables:
		//
		internal clsSettings(XSDSettings oXSDSettings)
		{
			// Only the store reference is kept, so settings changed through other holders of the
			// same XSDSettings show up on the next get.
			m_oXSDSettings						= oXSDSettings;
		}

		//========================================================================
		// AWSPages
		//
		// This property gets and sets the AWSPages list for use outside of this class.
		//
		// Parameters:
		//		
		// Return Value:
		//		List<AWSPage>		The page info list.
		// Member Variables:
		//
		public System.Collections.Generic.List<AWSPage> AWSPages
		{
			// Returns the same list instance, so items a caller adds or removes are seen by every
			// later reader.
			get { return m_oAWSPages; }
			set {	m_oAWSPages = value; }
		}

		//========================================================================
		// StatusMessage
		//
		// This property gets and sets the status messag from the XSDSettings object.
		//
		// Parameters:
		//		
		// Return Value:
		//		A string value representing the status message.
		//		
		// Member Variables:
		//
		public string StatusMessage
		{
			get
			{
				// A null result means the key was never saved; that is the only case that falls
				// back to the default.
				string strValue = m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_STATUS_MESSAGE); 
				
				// An empty string stored earlier is not null, so it comes back as an empty message
				// rather than the default.
				if(strValue == null)
					return "I'm available to chat";
				else
					return strValue;
			}
			set
			{
				//Provide for an empty status message.
				if(value == null)
					value = "I'm available to chat";
				// An empty string passes through unchanged; only null is replaced, so setting ""
				// later reads back "".
				m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_STATUS_MESSAGE, value); 
			}
		}

		//========================================================================
		// IdleTimeout
		//
		// This property gets and sets the idle timeout from the XSDSettings object.
		//
		// Parameters:
		//		
		// Return Value:
		//		An integer value representing the idle timeout in minutes.
		//		
		// Member Variables:
		//
		public int IdleTimeout
		{
			get 
			{
				// Stored as decimal text, for example SetValue writes "10" and this reads it back
				// as 10.
				string strValue = m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_IDLETIMEOUT); 
				
				// With no key saved the timeout is 5; a stored "abc" makes Int32.Parse throw
				// FormatException, and "3000000000" makes it throw OverflowException.
				if(strValue == null)
					return 5;
				else
					return Int32.Parse(strValue);
			}
			set 
			{
				m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_IDLETIMEOUT, value.ToString()); 
			}
		}

		//========================================================================
		// OnlineStatus
		//
		// This property gets and sets the status from the XSDSettings object.
		//
		// Parameters:
		//		
		// Return Value:
		//		An integer value representing the online status.
		//		
		// Member Variables:
		//
		public int OnlineStatus		
		{
			get
			{
				string strValue = m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_ONLINESTATUS); 
				// When unsaved, the status is User.ONLINE cast to int; a saved value is returned
				// as parsed, without checking that it names a defined status.
				if(strValue == null)
					return (int)User.ONLINE;
				else
					return Int32.Parse(strValue);
			}
			set
			{
				m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_ONLINESTATUS, value.ToString()); 
			}
		}

		public int FileViewMode		
		{
			get
			{
				string strValue = m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_FILEVIEWMODE); 
				// When unsaved, the mode is the List member of the FileView control's enum cast to
				// int; callers cast the int back to that enum.
				if(strValue == null)
					return (int)SkySoftware.FileViewControl.FileViewMode.List;
				else
					return Int32.Parse(strValue);
			}
			set
			{
				m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_FILEVIEWMODE, value.ToString()); 
			}
		}

        //====================================================================================
        //Sound Settings

        public string SoundNewWebsiteVisitor
        {
            get
            {
                // No default here: the getter returns null when the key was never saved, so
                // callers must handle null.
                return m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_NEW_WEBSITE_VISITOR);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_NEW_WEBSITE_VISITOR, value.ToString());
            }
        }

        public bool SoundUseNewWebsiteVisitor
        {
            get
            {
                // Boolean.Parse accepts "True" or "False" in any case, with surrounding white
                // space; any other text throws FormatException.
                string strValue = m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_NEW_WEBSITE_VISITOR);
                // Unsaved flags read as false, so a sound is off until its flag is explicitly
                // stored.
                if (strValue == null)
                    return false;
                else
                    return Boolean.Parse(strValue);
            }
            set
            {
                // bool.ToString writes "True" or "False", which Boolean.Parse reads back.
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_NEW_WEBSITE_VISITOR, value.ToString());
            }
        }

        public string SoundVisitorOnLoanApp
        {
            get
            {
                // Like SoundNewWebsiteVisitor, this returns null when unset.
                return m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_VISITOR_ONLOANAPP);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_VISITOR_ONLOANAPP, value.ToString());
            }
        }

        public bool SoundUseVisitorOnLoanApp
        {
            get
            {
                // Same parsing and false default as SoundUseNewWebsiteVisitor.
                string strValue = m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_VISITOR_ONLOANAPP);
                if (strValue == null)
                    return false;
                else
                    return Boolean.Parse(strValue);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_VISITOR_ONLOANAPP, value.ToString());
            }
        }

        public string SoundVisitorOnListings
        {
            get
            {
                // Returns null when unset.
                return m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_VISTOR_ONLISTINGS);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_VISTOR_ONLISTINGS, value.ToString());
            }
        }

        public bool SoundUseVisitorOnListings
        {
            get
            {
                // Unsaved reads as false; non-boolean text throws FormatException.
                string strValue = m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_VISITOR_ONLISTINGS);
                if (strValue == null)
                    return false;
                else
                    return Boolean.Parse(strValue);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_VISITOR_ONLISTINGS, value.ToString());
            }
        }

        public string SoundVisitorOnOrders
        {
            get
            {
                // Returns null when unset.
                return m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_VISTOR_ONORDERS);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_VISTOR_ONORDERS, value.ToString());
            }
        }

        public bool SoundUseVisitorOnOrders
        {
            get
            {
                // Unsaved reads as false.
                string strValue = m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_VISITOR_ONORDERS);
                if (strValue == null)
                    return false;
                else
                    return Boolean.Parse(strValue);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_VISITOR_ONORDERS, value.ToString());
            }
        }

        public string SoundFirstMessage
        {
            get
            {
                // Returns null when unset.
                return m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_FIRST_MESSAGE);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_FIRST_MESSAGE, value.ToString());
            }
        }

        public bool SoundUseFirstMessage
        {
            get
            {
                // Unsaved reads as false.
                string strValue = m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_FIRST_MESSAGE);
                if (strValue == null)
                    return false;
                else
                    return Boolean.Parse(strValue);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_FIRST_MESSAGE, value.ToString());
            }
        }

        public string SoundExistingMessage
        {
            get
            {
                // Returns null when unset.
                return m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_EXISTING_MESSAGE);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_EXISTING_MESSAGE, value.ToString());
            }
        }

        public bool SoundUseExistingMessage
        {
            get
            {
                // Unsaved reads as false.
                string strValue = m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_EXISTING_MESSAGE);
                if (strValue == null)
                    return false;
                else
                    return Boolean.Parse(strValue);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_EXISTING_MESSAGE, value.ToString());
            }
        }

        public string SoundMessageReminder
        {
            get
            {
                // Returns null when unset.
                return m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_MESSAGE_REMINDER);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_MESSAGE_REMINDER, value.ToString());
            }
        }

        public bool SoundUseMessageReminder
        {
            get
            {
                // Last flag in the sound group; like the others it reads false until a value is
                // saved.
                string strValue = m_oXSDSettings.GetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_MESSAGE_REMINDER);
                if (strValue == null)
                    return false;
                else
                    return Boolean.Parse(strValue);
            }
            set
            {
                m_oXSDSettings.SetValue(XSDSettings.XML_NODE_CHATSETTINGS, null, XML_VALUE_SOUND_USE_MESSAGE_REMINDER, value.ToString());
            }
        }


		/// <summary>
		/// A value type: an item read from the AWSPages list is a copy, so assigning
		/// list[i].PageName does not compile; replace the whole item instead.
		/// </summary>
		public struct AWSPage
		{
			public string PageName;
			public int PageID;
			public string PageURL;
			public string FileName;
		}
	}
}
