using System;
using System.Collections.Generic;
using System.Linq;

namespace ReportLibrary.Engines.Reporting
{
    /// <summary>
    /// Defines Navigation behavior for the <see cref="ReportEngine"/>.
    /// </summary>
    public sealed partial class EngineNavigation : IDisposable
    {
        /// <summary>
        /// Events fire by default; Dispose turns this off.
        /// </summary>
        private bool fireEvents = true;
        private string scriptEventName = null;
        private ReportEngineState state = ReportEngineState.None;
        private bool ignoreSkipCalc = false;
        private bool forceTraversePopups = false;
        private bool skipSubCommandsOfCurrentCommand = false;
        /// <summary>
        /// Null means no page list was given, which is different from an empty list.
        /// </summary>
        private List<Commands.PageCommand> displayPages = null;
        private Commands.BaseCommand fromCommand = null;
        private bool ignoreFormLoad = false;
        private bool skipReadOnly = false;
        private ReportEngine.EventCauses eventCause = ReportEngine.EventCauses.Null;
        private bool wrapAroundAsNeeded = false;
        private bool ignoreSiblingCommands = false;
        private bool traverseAncestryTreeIfLastCommand = false;
        private ReportEngine reportEngine = null;
        private bool forceNumericToInch = false;
        private Utilities.Utility.MeasurementUnits defaultMeasurementUnit = Utilities.Utility.MeasurementUnits.Unknown;
        private double defaultInchValue = 0.0;
        private bool abortAndRestartRendering = false;
        private bool lastFieldValuesSet = false;
        private string lastFieldValue = null;
        private Commands.EditContent lastFieldEditValue = null;

        /// <summary>
        /// Gets or sets whether our events are to fire or not.
        /// </summary>
        public bool FireEvents
        {
            get
            {
                return this.fireEvents;
            }

            set
            {
                this.fireEvents = value;
            }
        }

        /// <summary>
        /// Gets or sets the Event Name so it can be determined
        /// later.
        /// </summary>
        public string ScriptEventName
        {
            get
            {
                return this.scriptEventName;
            }

            set
            {
                this.scriptEventName = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="ReportEngineState"/> of the current <see cref="ReportEngine"/>.
        /// If not for the <see cref="ForEvent"/> or <see cref="ForCommand"/> methods, this
        /// value is always <see cref="ReportEngineState.None"/>.  The value is automatically
        /// set by these methods and contains the current state that the <see cref="ReportEngine"/>
        /// is in.  This property should never be set.
        /// </summary>
        public ReportEngineState State
        {
            get
            {
                return this.state;
            }

            set
            {
                this.state = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to ignore the CurrentLocation.SkipCalc property
        /// of a <see cref="EngineNavigation">Page</see>.
        /// The default value is <see cref="EngineNavigation">false</see>
        /// </summary>
        public bool IgnoreSkipCalc
        {
            get
            {
                return this.ignoreSkipCalc;
            }

            set
            {
                this.ignoreSkipCalc = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to force the traversal
        /// of all Pop up lists in the current report
        /// using a modified traversal algorithm.  This
        /// algorithm uses the Form in focus as the beginning
        /// of the report and progressively travels down
        /// any popup lists as it encounters them.
        /// </summary>
        public bool ForceTraversePopups
        {
            get
            {
                return this.forceTraversePopups;
            }

            set
            {
                this.forceTraversePopups = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to skip the processing
        /// of all Sub commands for the <see cref="EngineNavigation"/>
        /// that the engine is currently in to.
        /// This relates to ReportEngine.State property
        /// of ReportEngineState.Onr, ReportEngineState.On2
        /// and ReportEngineState.CalcOn.
        /// This is useful when you don't want to evaluate
        /// these fields.
        /// </summary>
        public bool SkipSubCommandsOfCurrentCommand
        {
            get
            {
                return this.skipSubCommandsOfCurrentCommand;
            }

            set
            {
                this.skipSubCommandsOfCurrentCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets a list of pages
        /// that are to be skipped when
        /// looking for an Edit Field or
        /// exact Value.
        /// </summary>
        public List<Commands.PageCommand> DisplayPages
        {
            get
            {
                return this.displayPages;
            }

            set
            {
                this.displayPages = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Commands.BaseCommand"/>
        /// where the Engine is to start.  Setting this also
        /// marks the command as the next command in order.
        /// </summary>
        public Commands.BaseCommand FromCommand
        {
            get
            {
                return this.fromCommand;
            }
            
            set
            {
                this.fromCommand = value;

                if (!ReferenceEquals(value, null))
                {
                    // Assigning a command changes that command itself, and clearing this property
                    // to null later does not undo the mark.
                    this.fromCommand.nextInOrderCommand = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to ignore Form Load events.
        /// </summary>
        public bool IgnoreFormLoad
        {
            get
            {
                return this.ignoreFormLoad;
            }

            set
            {
                this.ignoreFormLoad = value;
            }
        }

        /// <summary>
        /// Gets or sets whether we're to skip field 
        /// commands that are read only when looking
        /// for the first field to be selected.
        /// </summary>
        public bool SkipReadOnly
        {
            get
            {
                return this.skipReadOnly;
            }

            set
            {
                this.skipReadOnly = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ReportEngine.EventCauses"/>
        /// because parameters weren't updated correctly in some instances.
        /// </summary>
        public ReportEngine.EventCauses EventCause
        {
            get
            {
                return this.eventCause;
            }

            set
            {
                this.eventCause = value;
            }
        }

        /// <summary>
        /// Gets or sets whether we want to wrap around from the last Field Command
        /// to the first Field Command.
        /// </summary>
        public bool WrapAroundAsNeeded
        {
            get
            {
                return this.wrapAroundAsNeeded;
            }

            set
            {
                this.wrapAroundAsNeeded = value;
            }
        }

        /// <summary>
        /// Gets or sets whether we're to not process the sibling commands
        /// of the current <see cref="EngineNavigation"/>.
        /// </summary>
        public bool IgnoreSiblingCommands
        {
            get
            {
                return this.ignoreSiblingCommands;
            }

            set
            {
                this.ignoreSiblingCommands = value;
            }
        }

        /// <summary>
        /// Gets or sets whether we're to traverse the Ancestry tree
        /// if the current <see cref="EngineNavigation"/> is the last
        /// sub or sibling field command.  If this is false and we
        /// come to a point where all the fields have been processed,
        /// the value is null.
        /// </summary>
        public bool TraverseAncestryTreeIfLastCommand
        {
            get
            {
                return this.traverseAncestryTreeIfLastCommand;
            }

            set
            {
                this.traverseAncestryTreeIfLastCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="ReportEngine">Engine</see>
        /// the <see cref="EngineNavigation"/> object
        /// is currently working with.
        /// </summary>
        public ReportEngine ReportEngine
        {
            get
            {
                return this.reportEngine;
            }

            set
            {
                this.reportEngine = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to force numeric input
        /// figures to "inch" calculations.  For example,
        /// if the current Field is not an
        /// <see cref="Commands.NumericEditFieldCommand"/>
        /// and this value is true.  We would use this
        /// to determine the default measurement of say
        /// what a Number "4/100" might be.  In Inches
        /// this would be 4/100 = 0.04 = 4/100.
        /// </summary>
        public bool ForceNumericToInch
        {
            get
            {
                return this.forceNumericToInch;
            }

            set
            {
                this.forceNumericToInch = value;
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Utility.MeasurementUnits"/>
        /// to use when working out numeric calculations.
        /// For example, if a Number Field defines it's
        /// <see cref="Commands.NumericEditFieldCommand.UnitDefault"/>
        /// as <see cref="Utility.MeasurementUnits.Common"/>
        /// this default unit would be used to figure out
        /// whether a number is in inches  or actually
        /// 4/100 (4/100 = 0.04 = 4/100).  In Inches
        /// this would be 4/100 = 0.04 = 4/100.
        /// </summary>
        public Utilities.Utility.MeasurementUnits DefaultMeasurementUnit
        {
            get
            {
                return this.defaultMeasurementUnit;
            }

            set
            {
                this.defaultMeasurementUnit = value;
            }
        }

        /// <summary>
        /// Gets or sets the default Number 
        /// to use when working out numeric calculations.
        /// For example, if a Number Field defines it's
        /// <see cref="Commands.NumericEditFieldCommand.UnitDefault"/>
        /// as <see cref="Utility.MeasurementUnits.Common"/>
        /// this default unit would be used to figure out
        /// whether a number is in inches  or actually
        /// 4/100 (4/100 = 0.04 = 4/100).  In Inches
        /// this would be 4/100 = 0.04 = 4/100.
        /// </summary>
        public double DefaultInchValue
        {
            get
            {
                return this.defaultInchValue;
            }

            set
            {
                this.defaultInchValue = value;
            }
        }

        /// <summary>
        /// Gets or sets whether we're to abort and restart rendering,
        /// usually because of the pre-requisite to:
        /// Calculate Fields On1, Calculate Fields On2, Calculate Sum and Calculate Totals Then!
        /// All the criteria must pass for the engine to return okay and continue the rendering.
        /// This is an internal field used by the Report Engine to determine when a rendering
        /// needs to be instigated by the Report Author.
        /// This is useful when you don't want to evaluate
        /// these fields.
        /// </summary>
        public bool AbortAndRestartRendering
        {
            get
            {
                return this.abortAndRestartRendering;
            }

            set
            {
                this.abortAndRestartRendering = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the last field values are set.
        /// </summary>
        public bool LastFieldValuesSet
        {
            get
            {
                return this.lastFieldValuesSet;
            }

            set
            {
                this.lastFieldValuesSet = value;
            }
        }

        /// <summary>
        /// Gets or sets the last field value.
        /// </summary>
        public string LastFieldValue
        {
            get
            {
                return this.lastFieldValue;
            }

            set
            {
                this.lastFieldValue = value;
            }
        }

        /// <summary>
        /// Gets or sets the last field value.
        /// </summary>
        public Commands.EditContent LastFieldEditValue
        {
            get
            {
                return this.lastFieldEditValue;
            }

            set
            {
                this.lastFieldEditValue = value;
            }
        }

        /// <summary>
        /// Gets the current form.
        /// </summary>
        public Commands.FormCommand CurrentForm
        {
            // This throws if no ReportEngine has been assigned.
            get { return this.ReportEngine.CurrentFormToEdit; }
        }

        /// <summary>
        /// Copies this <see cref="EngineNavigation"/>
        /// to a new one.
        /// </summary>
        /// <returns>A new <see cref="EngineNavigation"/>.</returns>
        public EngineNavigation Copy()
        {
            // DisplayPages gets a new list holding the same pages, while every reference-typed
            // setting is shared with the copy.
            EngineNavigation ret = new EngineNavigation()
            {
                IgnoreFormLoad = this.IgnoreFormLoad,
                State = this.State,
                ScriptEventName = this.ScriptEventName,
                SkipSubCommandsOfCurrentCommand = this.SkipSubCommandsOfCurrentCommand,
                SkipReadOnly = this.SkipReadOnly,
                DisplayPages = ReferenceEquals(this.DisplayPages, null) ? null : new List<Commands.PageCommand>(this.DisplayPages.ToArray()),
                IgnoreSkipCalc = this.IgnoreSkipCalc,
                FromCommand = this.FromCommand,
                EventCause = this.EventCause,
                FireEvents = this.FireEvents,
                ForceTraversePopups = this.ForceTraversePopups,
                WrapAroundAsNeeded = this.WrapAroundAsNeeded,
                IgnoreSiblingCommands = this.IgnoreSiblingCommands,
                TraverseAncestryTreeIfLastCommand = this.TraverseAncestryTreeIfLastCommand,
                ReportEngine = this.ReportEngine,
                ForceNumericToInch = this.ForceNumericToInch,
                DefaultMeasurementUnit = this.DefaultMeasurementUnit,
                DefaultInchValue = this.DefaultInchValue,
                AbortAndRestartRendering = this.AbortAndRestartRendering,
                LastFieldValuesSet = this.LastFieldValuesSet,
                LastFieldValue = this.LastFieldValue,
                LastFieldEditValue = this.LastFieldEditValue
            };
            return (ret);
        }

        /// <summary>
        /// Sets the last engine's field values in and fluently returns the previous object.
        /// Used with normal calc behavior.
        /// </summary>
        /// <param name="value">The last value in.</param>
        /// <returns>The previous object.</returns>
        public EngineNavigation SetLastFieldValues(string value)
        {
            // Only the string is set here; LastFieldEditValue keeps whatever value it held before.
            this.LastFieldValuesSet = true;
            this.LastFieldValue = value;
            return (this);
        }

        /// <summary>
        /// Sets the string and the EditContent together and returns this object so calls can be
        /// chained.
        /// </summary>
        public EngineNavigation SetLastFieldValues(string value,
            Commands.EditContent editValue)
        {
            this.LastFieldValuesSet = true;
            this.LastFieldValue = value;
            this.LastFieldEditValue = editValue;
            return (this);
        }

        /// <summary>
        /// Creates the <see cref="EngineNavigation"/> class.
        /// </summary>
        public EngineNavigation()
        {
        }

        /// <summary>
        /// Creates the <see cref="EngineNavigation"/>
        /// class with an optional <see cref="ReportEngine"/>,
        /// which we automatically assign to <see cref="ReportEngine"/>,
        /// <see cref="ForceTraversePopups"/> to true.
        /// </summary>
        /// <param name="engine">The <see cref="ReportEngine"/>.</param>
        /// <summary>
        /// Navigation from a_Command; with a_bFromCommand the command is also the FromCommand,
        /// otherwise only its engine is taken.
        /// </summary>
        public EngineNavigation(Commands.BaseCommand a_Command, bool a_bFromCommand)
        {
            this.ReportEngine = a_Command.ParentReportEngine;
            if (a_bFromCommand)
                this.FromCommand = a_Command;
        }

        /// <summary>The command being run.</summary>
        public Commands.BaseCommand CurrentCommand { get; set; }

        /// <summary>Set by a command to stop the calculation in progress.</summary>
        public bool EndCalculation { get; set; }

        /// <summary>Whether the last calc run through this navigation changed a field (so the calculations reading it ran).</summary>
        public bool LastCalcCausedRecalculation { get; set; }

        /// <summary>The data of the field being calculated.</summary>
        public DataValues.FieldData FieldData { get; set; }

        /// <summary>The value of a variable seen from the command being run, or null when there is none.</summary>
        public object ResolveVariable(string a_strVariableName)
        {
            if (this.ReportEngine == null)
                return null;
            Commands.InitVariableCommand variable = this.ReportEngine.GetVariable(this.CurrentCommand ?? this.FromCommand, a_strVariableName);
            return variable == null ? null : variable.GetValueAsString();
        }

        /// <summary>Gives a variable a new value, creating it (in the running command's form) when there is none.</summary>
        public void SetVariable(string a_strVariableName, object a_Value)
        {
            if (this.ReportEngine == null)
                return;
            Commands.InitVariableCommand variable = new Commands.InitVariableCommand(this, a_strVariableName,
                a_Value == null ? typeof(string) : a_Value.GetType(), Convert.ToString(a_Value, System.Globalization.CultureInfo.InvariantCulture));
            Commands.BaseCommand scope = this.CurrentCommand ?? this.FromCommand;
            if (scope != null)
                variable.FormCommand = scope.FormCommand;
            this.ReportEngine.SetVariable(this, variable);
        }

        /// <summary>The engine navigated (same as <see cref="ReportEngine"/>).</summary>
        public ReportEngine Engine
        {
            get { return this.ReportEngine; }
        }

        /// <summary>Name of the field that has the focus in the engine, or "" when none.</summary>
        public string FieldNameThatHasFocus
        {
            get { return this.ReportEngine == null || this.ReportEngine.GetCurrentFieldID() == Guid.Empty ? "" : this.ReportEngine.GetCurrentFieldName(); }
        }

        public EngineNavigation(ReportEngine engine)
        {
            // Only this constructor turns popup traversal on; the parameterless one leaves it off.
            this.ForceTraversePopups = true;
            this.ReportEngine = engine;
        }

        #region Event and Command Workflows

        /// <summary>
        /// Creates the <see cref="EngineNavigation"/>
        /// for and event of cause <see cref="ReportEngine.EventCauses"/>.
        /// </summary>
        /// <param name="eventCause">The <see cref="ReportEngine.EventCauses"/>.
        /// </param>
        /// <returns>The <see cref="EngineNavigation"/> that we created for you.</returns>
        public static EngineNavigation ForEvent(ReportEngine.EventCauses eventCause)
        {
            EngineNavigation retEN = new EngineNavigation();
            retEN.EventCause = eventCause;
            // This is the one place, besides ForCommand, where State is set to something other
            // than None.
            retEN.State = ReportEngineState.OnEvent;
            return (retEN);
        }

        /// <summary>
        /// Creates the <see cref="EngineNavigation"/>
        /// for and event of cause <see cref="ReportEngine.EventCauses"/>.
        /// </summary>
        /// <param name="command">The <see cref="Commands.BaseCommand"/> for
        /// your for .</param>
        /// <returns>The <see cref="EngineNavigation"/> that we created for you.</returns>
        public static EngineNavigation ForCommand(Commands.BaseCommand command)
        {
            EngineNavigation retEN = new EngineNavigation();
            retEN.State = ReportEngineState.OnCommand;
            // Setting this also marks the command as next in order.
            retEN.FromCommand = command;
            return (retEN);
        }

        #endregion // Event and Command Workflows.

        #region IDisposable Member

        /// <summary>
        /// Dispose only resets every setting back to its default and frees nothing, so the object
        /// can still be used afterwards.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion // IDisposable Member

        #region Fluent interface

        /// <summary>
        /// Sets a value on this object. Fluent interface.
        /// </summary>
        /// <param name="engine"></param>
        /// <returns>This object</returns>
        public EngineNavigation SetEngine(ReportEngine engine)
        {
            ReportEngine = engine;
            return this;
        }

        /// <summary>
        /// Sets a value on this object. Fluent interface.
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="forceNumericToInch"></param>
        /// <param name="defaultMeasurementUnit"></param>
        /// <param name="defaultInchValue"></param>
        /// <returns>This object</returns>
        public EngineNavigation SetCalcValues(ReportEngine engine, bool forceNumericToInch, Utilities.Utility.MeasurementUnits defaultMeasurementUnit, double defaultInchValue)
        {
            ReportEngine = engine;
            ForceNumericToInch = forceNumericToInch;
            DefaultMeasurementUnit = defaultMeasurementUnit;
            DefaultInchValue = defaultInchValue;
            return this;
        }
        #endregion Fluent interface

        #region Internal members

        #region IDisposable Member

        /// <summary>
        /// The disposing flag is ignored, and each field is set to its own default except
        /// fireEvents, which becomes false.
        /// </summary>
        private void Dispose(bool disposing)
        {
            this.fireEvents = false;
            this.scriptEventName = null;
            this.state = ReportEngineState.None;
            this.ignoreSkipCalc = false;
            this.forceTraversePopups = false;
            this.skipSubCommandsOfCurrentCommand = false;
            this.displayPages = null;
            this.fromCommand = null;
            this.ignoreFormLoad = false;
            this.skipReadOnly = false;
            this.eventCause = ReportEngine.EventCauses.Null;
            this.wrapAroundAsNeeded = false;
            this.ignoreSiblingCommands = false;
            this.traverseAncestryTreeIfLastCommand = false;
            this.reportEngine = null;
            this.forceNumericToInch = false;
            this.defaultMeasurementUnit = Utilities.Utility.MeasurementUnits.Unknown;
            this.defaultInchValue = 0.0;
            this.abortAndRestartRendering = false;
            this.lastFieldValuesSet = false;
            this.lastFieldValue = null;
            this.lastFieldEditValue = null;
        }

        #endregion // IDisposable Member

        #endregion Internal members
    }
}
