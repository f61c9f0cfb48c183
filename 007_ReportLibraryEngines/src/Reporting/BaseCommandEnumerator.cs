using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Debug = System.Diagnostics.Debug;
using ReportLibrary.Engines.Reporting.Commands;

namespace ReportLibrary.Engines.Reporting
{
	/// <summary>
	/// A combination of the BaseCommand library and the ThreadSafeList that enumerates the items in a collection.
	/// </summary>
	/// <typeparam name="T">The type of items kept in the list.</typeparam>
	public class BaseCommandEnumerator<T> : IEnumerator<T> where T : BaseCommand
	{
		#region Fields

		/// <summary>
		/// A reference to the <see cref="SubCommandCollection{T}"/> enumerated.
		/// </summary>
		protected SubCommandCollection<T> _collection;

		/// <summary>
		/// The current item in the <see cref="_collection"/> enumeration.
		/// </summary>
		protected int index;

		/// <summary>
		/// A <see cref="BaseCommand"/> instance whose generic type is the same as the generic type of the items in this enumerator.
		/// </summary>
		protected T _current;

		/// <summary>
		/// Keeps track of the _collection that keeps track of the thread the enumeration is occurring in.
		/// </summary>
		private Object syncRoot;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Used to create an instance of an enumerator with no porposes for encasing a collection.
		/// </summary>
		/// <param name="syncRoot">The object that represents the lock for this enumerator.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BaseCommandEnumerator(Object syncRoot)
		{
		}

		/// <summary>
		/// Used to create an enumerator that enumerates through a <see cref="SubCommandCollection{T}"/>.
		/// </summary>
		/// <param name="syncRoot">The object that represents the lock for this enumerator.</param>
		/// <param name="collection">The collection to enumerate.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BaseCommandEnumerator(Object syncRoot, SubCommandCollection<T> collection)
		{
		}

		#endregion Constructors

		#region IEnumerator<T> Members

		/// <summary>
		/// Gets the current item.
		/// </summary>
		/// <value>The current item.</value>
		/// <exception cref="InvalidOperationException">
		/// Bad index to call current on.
		/// </exception>
		public virtual T Current
		{
			// Per the IEnumerator contract, Current is only meaningful after MoveNext has returned
			// true. Before the first MoveNext, or after it has returned false, the documented
			// outcome is InvalidOperationException.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		#endregion IEnumerator<T> Members

		#region IEnumerator Members

		/// <summary>
		/// The null version of the current item to comply with <see cref="IEnumerator"/> members.
		/// </summary>
		/// <value>The current item.</value>
		/// <exception cref="InvalidOperationException">
		/// Bad index to call current on.
		/// </exception>
		Object IEnumerator.Current
		{
			// This is the non-generic Current used by callers that only see IEnumerable. It must
			// name the same item as the typed Current, or typed and untyped loops would disagree.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return null; }
		}

		#endregion IEnumerator Members

		#region IDisposable Members

		/// <summary>
		/// Disposes the enumerator appropriately.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Dispose()
		{
		}

		#endregion

		#region IEnumerator Members

		/// <summary>
		/// Moves to the next item in the enumeration.
		/// </summary>
		/// <returns>True if another item is found, otherwise false.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool MoveNext()
		{
			// Returning false marks the end of the enumeration. An empty collection returns false
			// on the first call, and callers must stop reading Current after that.
			return false;
		}

		/// <summary>
		/// Not Implemented, resets the enumeration to start over.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Reset()
		{
		}

		#endregion
	}

}
