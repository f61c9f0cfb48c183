/*
 * Holds per-page field selection state: the page Guid, a Low/High pair that starts at -1 until
 * assigned, and a set of extra field names.
 */
using System;
using System.Collections.Generic;

namespace ReportLibrary.Engines.Rendering
{
	internal class PageFieldSelection
	{
		private Guid pageId;
		/// <summary>
		/// -1 in Low and High is the starting value before any bound is assigned.
		/// </summary>
		private int low = -1;
		private int high = -1;
		private HashSet<string> additionalFields;
		public Guid PageId
		{
			get { return pageId; }
			set { pageId = value; }
		}

		public int Low
		{
			get { return low; }
			set { low = value; }
		}

		public int High
		{
			get { return high; }
			set { high = value; }
		}

		public HashSet<string> AdditionalFields
		{
			get { return additionalFields; }
			private set { additionalFields = value; }
		}
	}
}
