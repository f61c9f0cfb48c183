/*
 * Value type that names a selected field by its page's ControlDataGuid, its field name and the
 * command itself; Empty, the default value, has none of the three. Equality compares all three
 * parts. The hash XORs their hashes, using 0 for a null name or command, so equal selections hash
 * alike.
 */
using System;
using eldefen.Common.Library;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	/// Summary description for FieldSelection.
	/// </summary>
	public struct FieldSelection : IEquatable<FieldSelection>
	{
		public static readonly FieldSelection Empty = new FieldSelection();
		private readonly Guid pageId;
		private readonly String name;
		private readonly BaseFieldCommand command;

		/// <summary>
		/// Creates a FieldSelection for the given field command
		/// </summary>
		public FieldSelection(BaseFieldCommand command)
		{
			// A null command gives Guid.Empty and a null name, so IsEmpty is true and the value
			// equals Empty.
			if (command != null)
			{
				this.pageId = command.ParentPage.ControlDataGuid;
				this.name = command.FieldName;
			}
			else
			{
				this.pageId = Guid.Empty;	
				name = null;
			}
			this.command = command;
		}
		
		public Guid PageId
		{
			get { return pageId; }
		}

		public String Name
		{
			get { return name; }
		}

		public BaseFieldCommand Command
		{
			get { return command; }
		}

		public bool IsEmpty()
		{
			return name == null;
		}

		#region IEquatable<FieldSelection> Members

		public bool Equals(FieldSelection other)
		{
			EqualsBuilder eqb = new EqualsBuilder(this, other);
			eqb.Append(this.pageId, other.pageId);
			eqb.Append(this.name, other.name);
			eqb.Append(this.command, other.command);
			return eqb.EqualsResult;
		}

		public override bool Equals(object obj)
		{
			// A boxed value of any other type, null included, is unequal.
			return (obj is FieldSelection) && Equals((FieldSelection)obj);
		}

		public override int GetHashCode()
		{
			return this.pageId.GetHashCode()
				^ (name==null?0:name.GetHashCode())
				^ (command==null?0:command.GetHashCode());
		}

		public override string ToString()
		{
			return pageId + ":" + (name==null?"<null>":name) + ":" + command;
		}

		#endregion

		#region Operator Overloads

		public static bool operator ==(FieldSelection x, FieldSelection y)
		{
			// Delegates to Equals, so == compares the three parts rather than identity.
			return x.Equals(y);
		}

		public static bool operator !=(FieldSelection x, FieldSelection y)
		{
			return !x.Equals(y);
		}
		#endregion
	}
}
