using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace eldefen.Appraisal.Legacy.Containers {
    /// <summary>
    /// This class is a container for a sketch in a legacy report.
    /// </summary>
    public class LegacyReportSketch {
        /// <summary>
        /// File and Flags are plain strings stored as set. Flags is not split or parsed here, so
        /// callers must interpret it themselves.
        /// </summary>
        string strFile;
        string strFlags;
        List<LegacyReportSketchArea> ListAreas;
        List<LegacyReportSketchData> ListData;
        List<LegacyReportSketchPhoto> ListPhotos;

        /// <summary>
        /// The sketch's filename.
        /// </summary>
        public string File {
            get {
                return strFile;
            }

            set {
                strFile = value;
            }
        }

        /// <summary>
        /// The sketch's flags.
        /// </summary>
        public string Flags {
            get {
                return strFlags;
            }

            set {
                strFlags = value;
            }
        }

        /// <summary>
        /// Adds a sketch's area to the sketch
        /// </summary>
        /// <param name="cItem">LegacyReportSketchArea - A sketch area object</param>
        [MethodImpl(MethodImplOptions.NoInlining)] public void AddArea(LegacyReportSketchArea cItem) {
        }

        /// <summary>
        /// Gets this sketch's areas
        /// </summary>
        /// <returns>List(of LegacyReportSketchArea) - The list of areas for this sketch</returns>
        [MethodImpl(MethodImplOptions.NoInlining)] public List<LegacyReportSketchArea> GetAreas() {
            return null;
        }

        /// <summary>
        /// Adds a sketch data field to the sketch
        /// </summary>
        /// <param name="cItem">LegacyReportSketchData - A sketch data object</param>
        [MethodImpl(MethodImplOptions.NoInlining)] public void AddData(LegacyReportSketchData cItem) {
        }

        /// <summary>
        /// Gets this sketch's data field items.
        /// </summary>
        /// <returns>List(of LegacyReportSketchData) - The list of sketch data fields for this sketch</returns>
        [MethodImpl(MethodImplOptions.NoInlining)] public List<LegacyReportSketchData> GetData() {
            return null;
        }

        /// <summary>
        /// Adds a sketch photo to the sketch
        /// </summary>
        /// <param name="cItem">LegacyReportSketchPhoto - A sketch photo object</param>
        [MethodImpl(MethodImplOptions.NoInlining)] public void AddPhoto(LegacyReportSketchPhoto cItem) {
        }

        /// <summary>
        /// Gets the sketch's associated photos
        /// </summary>
        /// <returns>List(of LegacyReportSketchPhoto) - The list of sketch photos for this sketch</returns>
        [MethodImpl(MethodImplOptions.NoInlining)] public List<LegacyReportSketchPhoto> GetPhotos() {
            return null;
        }
    }
}
