using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Collections.Specialized;

namespace eldefen.Common.Script {
#region Misc

#region UnknownLanguageException

/// <summary>
/// Represents the exception that is thrown when unknown languages are attempted used.
/// </summary>
public class UnknownLanguageException : Exception {
	/// <summary>
	/// NoInlining keeps each such method as its own stack frame, so it appears by name in stack
	/// traces.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public UnknownLanguageException() {
	}
}

#endregion

#region CompilerErrorEventArgs

/// <summary>
/// Provides data for the <see cref="Scriptor.CompilerErrors"/> event.
/// </summary>
public class CompilerErrorsEventArgs : EventArgs {
	#region Fields

	/// <summary>
	/// Gets the errors supplied as event data in <see cref="Scriptor.CompilerErrors"/>.
	/// </summary>
	private CompilerErrorCollection _Errors;

	#endregion

	#region Constructors

	/// <summary>
	/// Initializes a new instance of the <see cref="CompilerErrorsEventArgs"/> class.
	/// </summary>
	/// <param name="errors"></param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CompilerErrorsEventArgs(CompilerErrorCollection errors) {
		_Errors = errors;
	}

	#endregion

	#region Properties

	/// <summary>
	/// Gets the errors supplied as event data in <see cref="Scriptor.CompilerErrors"/>.
	/// </summary>
	public CompilerErrorCollection Errors {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return _Errors;
		}
	}

	#endregion
}

#endregion

#region Language

/// <summary>
/// Programming languages supported by <see cref="Scriptor"/>.
/// </summary>
public enum Language : int {
	/// <summary>
	/// Zero is the enum's default value, so an unset Language field or a defaulted parameter means
	/// Autodetect.
	/// </summary>
	Autodetect = 0,
	/// <summary>
	/// Explicit numbers keep each member's stored numeric value stable if members are reordered or
	/// inserted.
	/// </summary>
	CSharp = 1,
	VisualBasic = 2,
	JScript = 3,
	VJSharp = 4,
	/// <summary>
	/// Names the reviewer (008) parses from its ScriptLanguage setting: VBScript rules compile as
	/// Visual Basic; Undefined and UcdScript have no compiler here.
	/// </summary>
	Undefined = -1,
	VBScript = 5,
	UcdScript = 6
}

#endregion

#endregion

#region Scriptor

/// <summary>
/// Represents the scriptor object.
/// </summary>
/// <remarks>
/// <b>Scriptor</b> is a component that provides the functionality for dynamically compile and execute source code
/// at runtime.
/// </remarks>
[ToolboxBitmap(typeof(Scriptor), "Bitmap.Scriptor.bmp")]
[CLSCompliant(true)]
public class Scriptor : Component {
	#region Process

	#region Fields

	/// <summary>
	/// Paths of source files; kept apart from _Source, which holds source text itself.
	/// </summary>
	private string[] _SourceFiles;
	private string[] _References;
	private Language _Language;
	private string[] _Source;
	/// <summary>
	/// Sources gathered by an options object, kept separate from the caller-set _Source array.
	/// </summary>
	private StringCollection _Sources;
	private int _WarningLevel;
	private string _CompilerOptions;
	private bool _IncludeDebugInformation;

	/// <summary>
	/// Result of the most recent compile; CompiledAssembly, Errors and HasErrors describe this one
	/// compile.
	/// </summary>
	private CompilerResults results;
	/// <summary>
	/// Options object whose PrepareLoad can fill this scriptor before compiling.
	/// </summary>
	private ScriptorOptionsBase _Options;

	#endregion

	#region Constructors

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Scriptor() {
		_Sources = new StringCollection();
	}

	#endregion

	#region Events

	/// <summary>
	/// Represents the method that will handle the <see cref="CompilerErrors"/> event of a <see cref="Scriptor"/>.
	/// </summary>
	public delegate void CompilerErrorsEventHandler(object sender, CompilerErrorsEventArgs e);
	/// <summary>
	/// Raised when erros occur while compiling.
	/// </summary>
	public event CompilerErrorsEventHandler CompilerErrors;

	/// <summary>
	/// Raises the <see cref="CompilerErrors"/> event.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected virtual void OnCompilerErrors(CompilerErrorsEventArgs e) {
		CompilerErrors?.Invoke(this, e);
	}

	#endregion

	#region Properties

	/// <summary>
	/// Gets a list of sources that are loaded from <see cref="Options"/>.
	/// </summary>
	[Description("List sources for Scriptor.")]
	[Browsable(false)]
	public StringCollection Sources {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return _Sources;
		}
	}

	/// <summary>
	/// Gets a compiled <see cref="Assembly"/> instance of compiled code.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public Assembly CompiledAssembly {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return HasErrors ? null : results?.CompiledAssembly;
		}
	}

	/// <summary>
	/// Gets the compiler errors.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public CompilerErrorCollection Errors {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return results?.Errors;
		}
	}

	#endregion

	#region IScriptorOptions

	/// <summary>
	/// Gets a value indicating whether the compiled code had errors.
	/// </summary>
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	[Browsable(false)]
	public bool HasErrors {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return results != null && results.Errors.HasErrors;
		}
	}

	/// <summary>
	/// Gets or sets options for Scriptor.
	/// </summary>
	[Description("Gets or sets options for Scriptor."), Category("Scriptor Options")]
	public ScriptorOptionsBase Options {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return _Options;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			_Options = value;
		}
	}

	/// <summary>
	/// Gets or sets the warning level at which the compiler aborts compilation.
	/// </summary>
	[Category("Compiler Options"), Description("Gets or sets the warning level at which the compiler aborts compilation.")]
	public int WarningLevel {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return _WarningLevel;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			_WarningLevel = value;
		}
	}

	/// <summary>
	/// Gets or sets a value indicating whether to include debug information in the compiled executable.
	/// </summary>
	[Category("Compiler Options"), Description("Gets or sets a value indicating whether to include debug information in the compiled executable.")]
	public bool IncludeDebugInformation {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return _IncludeDebugInformation;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			_IncludeDebugInformation = value;
		}
	}
	#endregion

	#region Scriptor

	/// <summary>
	/// An array of source files that will be loaded from <see cref="Options"/>.
	/// </summary>
	[Description("List source files for Scriptor.")]
	public string[] SourceFiles {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return _SourceFiles;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			_SourceFiles = value;
		}
	}

	/// <summary>
	/// Gets or sets the assemblies that will be referenced by the compiled assembly.
	/// </summary>
	[Description("List of the referenced assemblies.")]
	public string[] References {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return _References;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			_References = value;
		}
	}

	/// <summary>
	/// Gets or sets the language used.
	/// </summary>
	[Description("Sets or gets programming language."), Category("Language")]
	public Language Language {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return _Language;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			_Language = value;
		}
	}

	/// <summary>
	/// Array of source to be compiled from code.
	/// </summary>
	[Description("Source for Scriptor.")]
	public string[] Source {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return _Source;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			_Source = value;
		}
	}

	/// <summary>
	/// Gets or sets the compiler options for the compiler to use.
	/// </summary>
	[Category("Compiler Options"), Description("Gets or sets the compiler options for the compiler to use.")]
	public string CompilerOptions {
		[MethodImpl(MethodImplOptions.NoInlining)]
		get {
			return _CompilerOptions;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		set {
			_CompilerOptions = value;
		}
	}
	#endregion
	#endregion

	#region Methods

	/// <summary>
	/// Executes a method in compiled code.
	/// </summary>
	/// <param name="type_name">Name of the type that holds the method.</param>
	/// <param name="method_name">Name of the method to execute.</param>
	/// <param name="types">Types of the parameters.</param>
	/// <param name="args">An array of arguments supplied to the method that should be executed.</param>
	/// <returns>Return value from executed method.</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public object ExecuteMethod(string type_name, string method_name, List<Type> types, params object[] args) {
		Type type = CompiledAssembly.GetType(type_name, true);
		MethodInfo method = types == null ? type.GetMethod(method_name) : type.GetMethod(method_name, types.ToArray());
		return method.Invoke(method.IsStatic ? null : Activator.CreateInstance(type), args);
	}

	/// <summary>
	/// Executes a method in compiled code.
	/// </summary>
	/// <param name="type_name">Name of the type that holds the method.</param>
	/// <param name="method_name">Name of the method to execute.</param>
	/// <param name="args">An array of arguments supplied to the method that should be executed.</param>
	/// <returns>Return value from executed method.</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public object ExecuteMethod(string type_name, string method_name, params object[] args) {
		return ExecuteMethod(type_name, method_name, null, args);
	}

	/// <summary>
	/// Sets a property to a value.
	/// </summary>
	/// <param name="type_name">Name of the type that holds the property.</param>
	/// <param name="property_name">Name of the property.</param>
	/// <param name="property_value">Property value.</param>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ExecutePropertySet(string type_name, string property_name, object property_value) {
		Type type = CompiledAssembly.GetType(type_name, true);
		PropertyInfo property = type.GetProperty(property_name);
		property.SetValue(property.GetSetMethod().IsStatic ? null : Activator.CreateInstance(type), property_value, null);
	}

	/// <summary>
	/// Gets a property value.
	/// </summary>
	/// <param name="type_name">Name of the type that holds the property.</param>
	/// <param name="property_name">Name of the property.</param>
	/// <returns>Property value.</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public object ExecutePropertyGet(string type_name, string property_name) {
		Type type = CompiledAssembly.GetType(type_name, true);
		PropertyInfo property = type.GetProperty(property_name);
		return property.GetValue(property.GetGetMethod().IsStatic ? null : Activator.CreateInstance(type), null);
	}

	/// <summary>
	/// The file extension follows from Language.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private string GetExtension() {
		switch (_Language) {
			case Language.CSharp: return ".cs";
			case Language.VisualBasic: case Language.VBScript: return ".vb";
			case Language.JScript: return ".js";
			case Language.VJSharp: return ".jsl";
			case Language.Autodetect:
				// The first source file names the language; plain source text is C#.
				return _SourceFiles != null && _SourceFiles.Length > 0 ? System.IO.Path.GetExtension(_SourceFiles[0]) : ".cs";
		}
		throw new UnknownLanguageException();
	}

	/// <summary>
	/// Sets up the compiler and compiles code.
	/// </summary>
	/// <returns>True if compiling was succeeded, otherwise false in which case the
	/// property <see cref="Errors" /> should be examined for any errors that happened while
	/// compiling.</returns>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool LoadAndCompile() {
		_Sources.Clear();
		if (_Options != null)
			_Options.PrepareLoad(this);

		string extension = GetExtension();
		if (!CodeDomProvider.IsDefinedExtension(extension))
			throw new UnknownLanguageException();
		CodeDomProvider provider = CodeDomProvider.CreateProvider(CodeDomProvider.GetLanguageFromExtension(extension));

		List<string> sources = new List<string>();
		if (_Source != null)
			sources.AddRange(_Source);
		foreach (string source in _Sources)
			sources.Add(source);
		if (_SourceFiles != null)
			foreach (string file in _SourceFiles)
				sources.Add(System.IO.File.ReadAllText(file));

		CompilerParameters parameters = new CompilerParameters(_References ?? new string[0]);
		parameters.GenerateInMemory = true;
		parameters.WarningLevel = _WarningLevel;
		parameters.CompilerOptions = _CompilerOptions;
		parameters.IncludeDebugInformation = _IncludeDebugInformation;
		using (provider)
			results = provider.CompileAssemblyFromSource(parameters, sources.ToArray());

		if (HasErrors)
			OnCompilerErrors(new CompilerErrorsEventArgs(results.Errors));
		return !HasErrors;
	}
	#endregion

}
#endregion
}
