using System.Runtime.CompilerServices;
using System.Windows.Forms;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Rendering.Input
{
	/// <summary>
	/// This class encapsulates data about keyboard event parameters whenever the free
	/// form aspects of a text box render are being used.
	/// </summary>
	public class KeyboardParams
	{
		/// <summary>
		/// The command that is to be modified as the result of this keyboard event.
		/// </summary>
		private readonly BaseCommand command;

		/// <summary>
		/// The type of keyboard action performed.
		/// </summary>
		private readonly KeyboardAction action;

		/// <summary>
		/// The event args from the <see cref="Control.KeyDown"/> event.
		/// </summary>
		private readonly KeyEventArgs keyEventArgs;

		/// <summary>
		/// The event args from the <see cref="Control.KeyPress"/> event.
		/// </summary>
		private readonly KeyPressEventArgs keyPressEventArgs;

		/// <summary>
		/// Creates a KeyboardParams instance, focused on a general action specified to occur.
		/// </summary>
		/// <param name="command">The command to modify as a result of this event.</param>
		/// <param name="action">The type of action performed.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private KeyboardParams(BaseCommand command, KeyboardAction action)
		{
			this.command = command;
			this.action = action;
		}

		/// <summary>
		/// Creates a KeyboardParams instance for a down key press pertaining to a command.
		/// </summary>
		/// <param name="command">The command to modify as a result of this event.</param>
		/// <param name="action">Specifies the <see cref="KeyboardAction"/> performed.</param>
		/// <param name="eventArgs">The event args from the <see cref="Control.KeyDown"/> event.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public KeyboardParams(BaseCommand command, KeyboardAction action, KeyEventArgs eventArgs)
			: this(command, action)
		{
			this.keyEventArgs = eventArgs;
		}

		/// <summary>
		/// Creates a KeyboardParams instance for an up key press pertaining to a command.
		/// </summary>
		/// <param name="command">The command to modify as a result of this event.</param>
		/// <param name="action">Specifies the <see cref="KeyboardAction"/> performed.</param>
		/// <param name="eventArgs">The event args from the <see cref="Control.KeyPress"/> event.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public KeyboardParams(BaseCommand command, KeyboardAction action, KeyPressEventArgs eventArgs)
			: this(command, action)
		{
			this.keyPressEventArgs = eventArgs;
		}

		/// <summary>
		/// Gets the command to modify for this keyboard event.
		/// </summary>
		public BaseCommand Command
		{
			// All fields are readonly, so the command, action and event args are fixed when the
			// instance is created.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return command; }
		}

		/// <summary>
		/// Gets the type of keyboard event performed.
		/// </summary>
		public KeyboardAction Action
		{
			// The action decides which event args property carries data. Only the one that matches
			// the action is set.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return action; }
		}

		/// <summary>
		/// Gets the <see cref="KeyEventArgs"/> for keydowns, null if <see cref="Action"/> isn't <see cref="KeyboardAction.KeyDown"/>.
		/// </summary>
		public KeyEventArgs KeyEventArgs
		{
			// KeyDown args carry the key code and modifiers. They also cover keys that produce no
			// character, such as arrows or Delete.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return keyEventArgs; }
		}

		/// <summary>
		/// Gets the <see cref="KeyPressEventArgs"/> for keypresses, null if <see cref="Action"/> isn't <see cref="KeyboardAction.KeyPress"/>.
		/// </summary>
		public KeyPressEventArgs KeyPressEventArgs
		{
			// KeyPress args carry the composed character in KeyChar. Windows Forms raises no
			// KeyPress for keys that produce no character.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return keyPressEventArgs; }
		}

		/// <summary>
		/// Set when the keys go to a floating field editor of the mobile view, with the key data
		/// command that gives that field's format.
		/// </summary>
		public bool IsInProcessMobileFloatingCommandField { get; set; }

		public KeyDataCommand KeyDataCommand { get; set; }
	}
}
