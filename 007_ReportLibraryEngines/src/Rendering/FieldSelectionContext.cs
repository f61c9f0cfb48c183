using System.Collections.Generic;
using ReportLibrary.Engines.Reporting.Commands;
using System;
using System.Linq;
namespace ReportLibrary.Engines.Rendering
{
	/// <summary>
	///  The field selection context, which maintains the current representation of field selection in the report.
	/// </summary>
	class FieldSelectionContext
	{
		#region 'internal' declarations

		/// <summary>
		///  How the selection should change.
		/// </summary>
		public enum SelectAction
		{
			/// <summary>
			///  Add the field (if applicable) to the selection.
			/// </summary>
			Select = 0,

			/// <summary>
			///  Remove the field (if applicable) from the selection.
			/// </summary>
			Deselect = 1,

			/// <summary>
			///  Invert the selection status of the field, removing it if it is currently in the selection and adding it
			///  if it isn't in the current selection.
			/// </summary>
			InvertSelection = 2,
		}

		#endregion

		#region 'public' (including properties) declarations

		/// <summary>
		///  Occurs when the field selection is changed.
		/// </summary>
		public event EventHandler SelectionChanged;

		/// <summary>
		///  Get the 'anchor' used for shift-click field ranges.
		/// </summary>
		public FieldSelection Anchor { get; private set; }

		/// <summary>
		///  Set when the user is performing a per-drag selection of field ranges.
		/// </summary>
		public bool IsSelecting { get; internal set; }

		/// <summary>
		///  Initializes a new FieldSelectionContext.
		/// </summary>
		/// <param name="control">
		///  The ReportEngineControl to use for the field binding.
		/// </param>
		public FieldSelectionContext(ReportEngineControl control)
		{
			this.control = control;
			this.selectedFields = new Dictionary<FieldSelection, BaseFieldCommand>();
		}

		/// <summary>
		///  Clears the current field selection.
		/// </summary>
		public void Clear()
		{
			if (selectedFields.Count == 0)
				return;
			selectedFields.Clear();
			OnSelectionChanged();
		}

		/// <summary>
		///  Clears the current field selection anchor.
		/// </summary>
		public void ClearAnchor()
		{
			Anchor = FieldSelection.Empty;
		}

		/// <summary>
		///  Set a field command to be the newly anchored field.
		/// </summary>
		/// <param name="command">
		///  The command.
		/// </param>
		public void SetAnchor(BaseFieldCommand command)
		{
			Anchor = new FieldSelection(command);
		}

		/// <summary>
		///  Update the selection status of a specific command.
		/// </summary>
		/// <param name="command">
		///  The command to alter the selection state for.
		/// </param>
		/// <param name="selectAction">
		///  The select action to perform on the command.
		/// </param>
		public void SetSelected(BaseFieldCommand command, SelectAction selectAction)
		{
			if (command == null)
				return;
			var key = new FieldSelection(command);
			bool selected = selectedFields.ContainsKey(key);
			bool select = selectAction == SelectAction.Select
				|| (selectAction == SelectAction.InvertSelection && !selected);
			if (select == selected)
				return;
			if (select)
				selectedFields.Add(key, command);
			else
				selectedFields.Remove(key);
			OnSelectionChanged();
		}

		/// <summary>
		///  Test whether a command is selected.
		/// </summary>
		/// <param name="command">
		///  The command to test.
		/// </param>
		/// <returns>
		///  True if it is selected; false otherwise.
		/// </returns>
		public bool IsFieldSelected(BaseFieldCommand command)
		{
			return command != null && selectedFields.ContainsKey(new FieldSelection(command));
		}

		/// <summary>
		///  Get all currently selected fields.
		/// </summary>
		public IEnumerable<BaseFieldCommand> GetSelectedFields()
		{
			return selectedFields.Values.ToList();
		}

		/// <summary>
		///  Select all fields between the anchors and the specified command.
		/// </summary>
		/// <param name="command">
		///  The command to select to.
		/// </param>
		public void SelectTo(BaseFieldCommand command)
		{
			// Without an anchor the command becomes the anchor; the range runs in the order the
			// control shows the fields (page by page, each page in tab order).
			if (Anchor.IsEmpty())
				SetAnchor(command);
			List<BaseFieldCommand> fields = control.GetFieldsInOrder();
			int from = fields.IndexOf(Anchor.Command);
			int to = fields.IndexOf(command);
			if (from < 0 || to < 0)
				return;
			for (int i = Math.Min(from, to); i <= Math.Max(from, to); i++)
				SetSelected(fields[i], SelectAction.Select);
		}

		#endregion

		#region 'private' declarations

		/// <summary>
		///  Invoked when the field selection is changed via OnSelectionChanged.  Dispatches a SelectionChanged event.
		/// </summary>
		private void OnSelectionChanged()
		{
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		private readonly ReportEngineControl control;
		/// <summary>
		/// A field's presence as a key marks it as selected, so each FieldSelection key can be
		/// selected at most once.
		/// </summary>
		private readonly Dictionary<FieldSelection, BaseFieldCommand> selectedFields;

		#endregion
	}
}
