/*
 * Disposable timer object whose constructor, checkpoint, pause, resume and Dispose members have
 * empty bodies, so using it changes nothing at run time.
 */
using System;
using System.Diagnostics;

namespace eldefen.Common.Library
{
    public class MethodTimer : IDisposable
    {
        public MethodTimer()
        {
        }

        /// <summary>
        /// Because of Conditional("DEBUG"), call sites compiled without DEBUG drop the call, and
        /// its message argument is not evaluated.
        /// </summary>
        [Conditional("DEBUG")]
        public void Checkpoint(string message)
        {
        }

        [Conditional("DEBUG")]
        public void Pause()
        {
        }

        [Conditional("DEBUG")]
        public void Resume()
        {
        }

        public void Dispose()
        {
        }
    }
}
