using System;



namespace ReportLibrary.Engines.Reporting.Commands
{
    public class TransfersCommand : BaseCommand
    {
        /// <summary>
        /// list of all command types which can be contained in this command.
        /// this is created on first use by <see cref="TransfersAllowedSubTypes"/>
        /// </summary>
        static ThreadSafeList<Type> sm_alTransfersAllowedSubTypes = null;


        #region constructors

        /// <summary>
        /// default ctor
        /// </summary>
        public TransfersCommand()
            : base()
        {
        } //end ctor

        #endregion constructors

        /// <summary>
        /// list of all command types which can be contained in this command.
        /// the list is created on first access.
        /// </summary>
        static private ThreadSafeList<Type> TransfersAllowedSubTypes
        {
            // Built on first read. By default, TransferCommand is the only type that may be
            // nested.
            get
            {
                if (sm_alTransfersAllowedSubTypes == null)
                {
                    sm_alTransfersAllowedSubTypes = new ThreadSafeList<Type>();
                    sm_alTransfersAllowedSubTypes.Add(typeof(TransferCommand));
                }
                return sm_alTransfersAllowedSubTypes;
            }
            // The list is static, so assigning it changes the allowed types for every instance.
            // Assigning null makes the next read rebuild the default list.
            set
            {
                sm_alTransfersAllowedSubTypes = value;
            }
        }

        #region internal properties

        internal override ThreadSafeList<Type> AllowedSubCommandTypes
        {
            get
            {
                // The same list object is returned to all instances, so anything added to it
                // applies to every TransfersCommand.
                return TransfersAllowedSubTypes;
            }
        } 
        #endregion internal properties

    }//end TransfersCommand class
}//end namespace ReportLibrary.Engines.Reporting.Commands
