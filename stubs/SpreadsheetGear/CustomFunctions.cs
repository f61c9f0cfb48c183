// Stand-in for SpreadsheetGear.CustomFunctions (SpreadsheetGear): the base class and argument/result interfaces that
// 046's LinkFieldCalc and LinkCompField are written against.
namespace SpreadsheetGear.CustomFunctions
{
	public enum Volatility { Invariant }

	public enum ValueType { Variant }

	/// <summary>One argument of a call: a value or a block of cells.</summary>
	public interface IArgument
	{
		/// <summary>The value; for a block of cells, their values as an object array, row by row.</summary>
		object Object { get; }
		string GetString(int row, int column);
		int GetInt32(int row, int column);
	}

	public interface IArguments
	{
		int Count { get; }
		IArgument this[int index] { get; }
	}

	/// <summary>Where a function puts its result.</summary>
	public interface IValue
	{
		void Set(int row, int column, object value);
	}

	/// <summary>A function for formulas to call by its name. Nothing in the tree adds one to a workbook set (046's have
	/// no name), so this stand-in's formulas call only their built-in SUM.</summary>
	public abstract class Function
	{
		protected Function(string name, Volatility volatility, ValueType returnType)
		{
			Name = name;
		}

		public string Name { get; }

		public abstract void Evaluate(IArguments arguments, IValue result);
	}
}
