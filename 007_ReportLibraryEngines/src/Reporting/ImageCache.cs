#region	Namespaces.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using eldefen.Common.Controls;
#endregion

namespace ReportLibrary.Engines.Reporting
{
	/// <summary>
	/// Represents a cache of images.
	/// </summary>
	internal class ImageCache : IDisposable
	{
		#region members.
		
		#region Constants.
		#endregion

		#region Enums.
		#endregion

		#region Fields.

		/// <summary>
		/// Local images cached.
		/// </summary>
		private Dictionary<string, ImageCacheValue> images;

		/// <summary>
		/// Object used for locking.
		/// </summary>
		private object syncRoot;

		/// <summary>
		/// The maximum size of the cache.
		/// </summary>
		private int maxCacheSize;
		#endregion

		#region Externals.
		#endregion

		#endregion

		#region Properties.

		#region Internal properties.
		#endregion

		#region Private properties.

		/// <summary>
		/// Determines if the image cache has been disposed.
		/// </summary>
		protected bool IsDisposed { get; set; }
		#endregion

		#endregion

		#region Constructors.

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageCache"/> class.
		/// </summary>
		public ImageCache()
		{
			// Keys are file paths compared with the default ordinal comparer, so paths that differ
			// only in case are cached as separate entries.
			this.images = new Dictionary<string, ImageCacheValue>();
			this.syncRoot = new object();
			// Once 20 entries are held, adding another first evicts the entry with the oldest
			// InsertedDate.
			this.maxCacheSize = 20;
		}
		#endregion

		#region Methods.

		#region Public methods.

		/// <summary>
		/// Gets the image.
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		public Bitmap GetImage(string filePath)
		{
			ImageCacheValue icv;

			// A hit refreshes InsertedDate, so eviction drops the least recently used entry rather
			// than the first one inserted.
			if (this.images.TryGetValue(filePath, out icv))
				icv.InsertedDate = DateTime.Now;
			else if (System.IO.File.Exists(filePath))
				icv = this.AddImage(filePath, new Bitmap(filePath));
			else
				icv = null;

			// Returns null when the path is neither cached nor found on disk. The cache keeps
			// ownership of the bitmap and disposes it on eviction, replacement, removal or
			// clearing.
			return icv == null ? null : icv.Bitmap;
		}

		/// <summary>
		/// Adds a new image to the cache.
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="image"></param>
		/// <returns></returns>
		private ImageCacheValue AddImage(string filePath, Bitmap image)
		{
			// Eviction runs before insertion. For example, with 20 entries already held, the 21st
			// add removes one entry first, so this method never grows Count past maxCacheSize.
			if (this.images.Count >= this.maxCacheSize)
			{
				var kvp = this.images.OrderBy(entry => entry.Value.InsertedDate).ToList().First();
				this.images.Remove(kvp.Key);
				kvp.Value.Bitmap.SafeDispose();
			}
			return this.images[filePath] = new ImageCacheValue() { Bitmap = image, InsertedDate = DateTime.Now };
		}

		/// <summary>
		/// Sets an item in the cache with the given image.
		/// </summary>
		/// <param name="filePath"></param>
		/// <param name="image"></param>
		public void SetImage(string filePath, Bitmap image)
		{
			ImageCacheValue icv;

			if (this.images.TryGetValue(filePath, out icv))
			{
				// The previous bitmap is disposed before it is replaced, so no caller may keep
				// using it afterwards.
				icv.Bitmap.SafeDispose();
				icv.Bitmap = image;
				icv.InsertedDate = DateTime.Now;
			}
			else
				this.AddImage(filePath, image);
		}
		
		/// <summary>
		/// Removes an item from the image cache.
		/// </summary>
		/// <param name="filePath"></param>
		public void RemoveImage(string filePath)
		{
			ImageCacheValue icv;

			if (!this.images.TryGetValue(filePath, out icv))
				return;

			this.images.Remove(filePath);
			icv.Bitmap.SafeDispose();
			}

		/// <summary>
		/// Clears the image cache.
		/// </summary>
		public void ClearCache()
		{
			// Every cached bitmap is disposed before the dictionary is emptied.
			foreach (var kvp in this.images)
				kvp.Value.Bitmap.SafeDispose();

			this.images.Clear();
		}

		/// <summary>
		/// Clears the image cache.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			}

		/// <summary>
		/// Clears the image cache.
		/// </summary>
		protected void Dispose(bool disposing)
		{
			// A second call does nothing, because IsDisposed is already set.
			if (this.IsDisposed || !disposing)
				return;

			this.ClearCache();
			this.IsDisposed = true;
			}
		#endregion

		#region Private methods.
		#endregion

		#endregion

		#region Classes.

		/// <summary>
		/// Contains the value within the cache.
		/// </summary>
		private class ImageCacheValue
		{
			/// <summary>
			/// The image being the cache.
			/// </summary>
			public Bitmap Bitmap { get; set; }

			/// <summary>
			/// The date the image was inserted into the cache.
			/// </summary>
			public DateTime InsertedDate { get; set; }
		}
		#endregion
	}
}
