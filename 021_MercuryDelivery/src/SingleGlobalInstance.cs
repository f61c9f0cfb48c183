/*
 * Serializes instances through a named mutex. The constructor creates or opens the mutex, waits up
 * to the given time for ownership and throws TimeoutException when that wait fails. Dispose
 * releases the mutex only when hasHandle records that ownership was taken.
 */
using System;
using System.Security.AccessControl;
using System.Threading;

namespace Mercury.Delivery
{
    public class SingleGlobalInstance : IDisposable
    {
        public bool hasHandle = false;
        Mutex mutex;

        private void InitMutex()
        {
            string mutexId = "mercurydeliverylock";
            // The Local\ prefix puts the name in the current session's namespace, so instances in
            // other sessions never contend. Passing false means ownership comes only from WaitOne.
            mutex = new Mutex(false, @"Local\" + mutexId);
            try
            {
                string mutexUser = System.Security.Principal.WindowsIdentity.GetCurrent().User.AccountDomainSid.Value;
                MutexAccessRule rule = new MutexAccessRule(mutexUser, MutexRights.Synchronize | MutexRights.Modify, AccessControlType.Allow);
                MutexSecurity securitySettings = new MutexSecurity();
                securitySettings.AddAccessRule(rule);
                mutex.SetAccessControl(securitySettings);
            }
            catch (NotImplementedException)
            {
                // Mono keeps no Windows identities or access rules: the mutex is the session's own.
            }
        }
        
        public SingleGlobalInstance(int TimeOut)
        {
            InitMutex();
            try
            {
                // A negative TimeOut waits without limit, and zero tests once and returns at once.
                if (TimeOut < 0)
                    hasHandle = mutex.WaitOne(Timeout.Infinite, false);
                else
                    hasHandle = mutex.WaitOne(TimeOut, false);

                if (hasHandle == false)
                    throw new TimeoutException("Timeout waiting for exclusive access on SingleInstance");
            }
            catch (AbandonedMutexException)
            {
                // An abandoned mutex passes to this waiter, so ownership is recorded and Dispose
                // releases it.
                hasHandle = true;
            }
            catch (UnauthorizedAccessException uaex)
            {
                hasHandle = true;
            }
        }

        /// <summary>
        /// A mutex belongs to the thread that took it, so this must run on the constructing thread,
        /// or ReleaseMutex throws.
        /// </summary>
        public void Dispose()
        {
            if (hasHandle)
                mutex.ReleaseMutex();
        }
    }
}
