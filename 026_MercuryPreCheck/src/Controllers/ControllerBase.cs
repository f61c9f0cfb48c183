using System.Runtime.CompilerServices;
using eldefen.Common.Library;

namespace Mercury.PreCheck.Controllers
{
    /// <summary>
    /// Base controller class for all other controls.
    /// </summary>
    public abstract class ControllerBase
    {
        #region Properties

        /// <summary>
        /// Gets the settings manager singleton.
        /// </summary>
        public SettingsManager SettingsManager
        {
            // NoInlining keeps this getter a separate call, so it always shows up as its own frame
            // in stack traces and profilers.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // As written, every caller gets null here. Code that reads SettingsManager has to
                // cope with a null value.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// The constructor is protected, so only derived controllers can create a ControllerBase.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ControllerBase()
        {
        }
    }
}
