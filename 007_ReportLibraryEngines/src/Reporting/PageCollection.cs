/*
 * Keeps page commands in a list, which fixes their order, and in a dictionary keyed by page
 * number. Add, both Remove overloads and Clear update both stores together. Lookups by number go
 * through the dictionary only in the int indexer. Contains and Remove by number scan the list
 * instead.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;

using ReportLibrary.Engines.Reporting.Commands;

#endregion

namespace ReportLibrary.Engines.Reporting
{
	//
	// This class manages a series of page commands with some enhanced functionalities that
	// make it easier to use than a plain ArrayList or List <T>.
	//

	public class PageCollection : IDisposable, ICollection <PageCommand>, IEnumerable <PageCommand>, IEnumerable
	{
		/// <summary>
		/// The list holds pages in the order they were added. It also holds null entries and pages
		/// that share a number.
		/// </summary>
		private List <PageCommand> m_lsPages;
		/// <summary>
		/// The dictionary maps a page number to the last page added with that number. Null pages
		/// are never entered here.
		/// </summary>
		private Dictionary <int, PageCommand> m_dcPagesKeyedByPageNumber;
		private bool m_bDisposed;

		//
		// Contains:
		//

		public bool Contains ( int a_iPageNumber )
		{
			// This is a linear scan of the list, so a page that is only in the list still counts.
			foreach ( PageCommand a_PageCommand in Pages )
				if ( a_PageCommand.Number == a_iPageNumber )
					return ( true );

			return ( false );
		}

		//
		// GetPages:
		//

		public ArrayList GetPagesAsArrayList ( )
		{
			ArrayList lsPages = new ArrayList ( );

			foreach ( PageCommand a_PageCommand in Pages )
				lsPages.Add ( a_PageCommand );

			return ( lsPages );
		}

		//
		// Clone:
		//

		public List <PageCommand> Clone ( )
		{
			List <PageCommand> lsPagesCloned = new List <PageCommand> ( );

			// The copy is deep at page level, because each page's own Clone is called. The result
			// is a plain list, not a new PageCollection.
			foreach ( PageCommand a_PageCommand in Pages )
				lsPagesCloned.Add ( ( PageCommand ) a_PageCommand.Clone ( ) );

			return ( lsPagesCloned );
		}

		//
		// Remove:
		//

		public bool Remove ( int a_iPageNumber )
		{
			// The scan stops at the first page with a matching number. If two pages share that
			// number, the later one stays in the list.
			foreach ( PageCommand a_PageCommand in Pages )
				if ( a_PageCommand.Number == a_iPageNumber )
				{
					PagesKeyedByPageNumber.Remove ( a_iPageNumber );
					return ( Pages.Remove ( a_PageCommand ) );
				}

			return ( false );
		}

		//
		// Add:
		//

		public void Add ( PageCommand a_PageNode )
		{
			Pages.Add ( a_PageNode );

			// A duplicate number overwrites the dictionary entry. For example, adding pages 3a and
			// then 3b leaves both in the list, but this[3] returns 3b.
			if ( a_PageNode != null )
				PagesKeyedByPageNumber [ a_PageNode.Number ] = a_PageNode;
		}

		//
		// Pages:
		//

		private List <PageCommand> Pages
		{
			get
			{
				return ( m_lsPages );
			}
		}

		//
		// PagesKeyedByPageNumber:
		//

		private Dictionary <int, PageCommand> PagesKeyedByPageNumber
		{
			get
			{
				return ( m_dcPagesKeyedByPageNumber );
			}
		}

		//
		// Constructor:
		//

		public PageCollection ( )
		{
			m_lsPages = new List <PageCommand> ( );
			m_dcPagesKeyedByPageNumber = new Dictionary <int, PageCommand> ( );
		}

		//
		// The indexer:
		//

		public PageCommand this [ long a_lIndex ]
		{
			get
			{
				// This indexer works by position. A call with an int argument binds to the
				// page-number indexer instead, so a caller must pass a long to index by position.
				// For example, this[0L] is the first page, while this[0] looks up page number 0.
				return ( Pages [ ( int ) a_lIndex ] );
			}
		}

		//
		// The indexer:
		//

		public PageCommand this [ int a_iPageNumber ]
		{
			get
			{
				// This looks up a page by its number. A number that is not present throws
				// KeyNotFoundException.
				return ( PagesKeyedByPageNumber [ a_iPageNumber ] );
			}
		}

		#region IDisposable implementation

		//
		// Dispose:
		//

		public void Dispose ( )
		{
			// The flag makes repeated Dispose calls do nothing after the first one.
			if ( m_bDisposed == false )
			{
				Dispose ( true );

				m_bDisposed = true;
			}
		}

		//
		// Dispose:
		//

		public void Dispose ( bool a_bDisposing )
		{
		}

		#endregion

		#region ICollection <PageCommand> implementation

		//
		// Clear:
		//

		public void Clear ( )
		{
			Pages.Clear ( );
			PagesKeyedByPageNumber.Clear ( );
		}

		//
		// Contains:
		//

		public bool Contains ( PageCommand item )
		{
			return ( m_lsPages.Contains ( item ) );
		}

		//
		// CopyTo:
		//

		public void CopyTo ( PageCommand [ ] array, int arrayIndex )
		{
			Pages.CopyTo ( array, arrayIndex );
		}

		//
		// IsReadOnly:
		//

		public bool IsReadOnly
		{
			get
			{
				return ( false );
			}
		}

		//
		// Remove:
		//

		public bool Remove ( PageCommand item )
		{
			bool bRemoved = Pages.Remove ( item );

			// The dictionary entry is removed only if the list held the item. The null check
			// avoids reading Number from a null entry.
			if ( bRemoved && item != null )
				PagesKeyedByPageNumber.Remove ( item.Number );

			return ( bRemoved );
		}

		#endregion

		#region IEnumerable <PageCommand> implementation

		//
		// IEnumerable <PageCommand>.GetEnumerator
		//

		IEnumerator <PageCommand> IEnumerable <PageCommand>.GetEnumerator ( )
		{
			// Both enumerators walk the list in insertion order. Adding or removing a page during
			// the walk makes List throw InvalidOperationException.
			return ( m_lsPages.GetEnumerator ( ) );
		}

		//
		// Count:
		//

		public int Count
		{
			get
			{
				return ( Pages.Count );
			}
		}

		#endregion

		#region IEnumerable implementation

		//
		// IEnumerable.GetEnumerator
		//

		public IEnumerator GetEnumerator ( )
		{
			return ( Pages.GetEnumerator ( ) );
		}

		#endregion
	}
}
