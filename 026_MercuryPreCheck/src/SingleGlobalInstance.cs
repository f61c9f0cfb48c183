/*
 * Keeps one copy per machine running by taking a system-wide mutex named after the assembly. The
 * constructor waits up to the given milliseconds (a negative value waits forever) and exits with
 * code 0 if it cannot take the mutex; Dispose releases it only when held.
 */
using System;
using System.Reflection;
using System.Threading;

namespace Mercury.PreCheck
{
    public class SingleGlobalInstance : IDisposable
    {
        public SingleGlobalInstance(int TimeOut)
        {
            InitMutex();

            try
            {
                hasHandle = mutex.WaitOne(TimeOut < 0 ? Timeout.Infinite : TimeOut, false);
            }
            catch (AbandonedMutexException)
            {
                // the previous instance ended without releasing the mutex
                hasHandle = true;
            }

            // another instance is already running
            if (!hasHandle)
                Environment.Exit(0);
        }
        public bool hasHandle = false;
        
        Mutex mutex;
        
        private void InitMutex()
        {
            string applicationId = Assembly.GetExecutingAssembly().GetName().Name;
            // The doubled braces produce literal braces around the name, and the Global\ prefix
            // shares the name across sessions.
            string mutexId = string.Format( "Global\\{{{0}}}", applicationId );
            mutex = new Mutex( false, mutexId );
        }
        
        public void Dispose()
        {
            if (hasHandle)
                mutex.ReleaseMutex();
            mutex.Close();
        }
    }
}
