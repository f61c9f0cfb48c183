using System;

namespace eldefen.Common.ProductMessages
{
    /// <summary>
    /// Base for every message passed to ShowMessage. All fields are readonly, so a message never
    /// changes after it is built.
    /// </summary>
    public abstract class Message
    {
        private readonly int mnMessageID;
		private readonly Type mnTypeID;
		private readonly Boolean mbDisplayOnce;
        private readonly Boolean mbPreventLoad;

		internal Message(int MessageID, Type Type, Boolean DisplayOnce, bool PreventLoad)
		{
			this.mnMessageID = MessageID;
			this.mnTypeID = Type;
			this.mbDisplayOnce = DisplayOnce;
            this.mbPreventLoad = PreventLoad;
		}

		public bool DisplayOnce
		{
			get{return this.mbDisplayOnce;}
		}

		public int MessageID
		{
			get{return this.mnMessageID;}
		}

		public bool PreventLoad
		{
			get{return this.mbPreventLoad;}
		}

		public Type Type
		{
			get{return this.mnTypeID;}
		}

		/// <summary>
		/// Title from the message row (MessageTitle column), set by Messages when it builds the message.
		/// </summary>
		public string MessageTitle { get; internal set; }

		/// <summary>
		/// What the message box shows: the text of a text message, the page of an HTML message.
		/// </summary>
		public abstract string MessageText { get; }

		/// <summary>
		/// Box size; 0 leaves the size to the box.
		/// </summary>
		public virtual int MessageHeight { get { return 0; } }

		public virtual int MessageWidth { get { return 0; } }

	}
}
