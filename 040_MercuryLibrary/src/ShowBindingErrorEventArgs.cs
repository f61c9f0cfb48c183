using System.ComponentModel;

namespace Mercury.Library
{
    /// <summary>
    /// Handlers can set the inherited Cancel flag, which starts false because the parameterless
    /// base constructor is used.
    /// </summary>
    public class ShowBindingErrorEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Property that is being displayed
        /// </summary>
        public string PropertyName { get; set; }
        /// <summary>
        /// Error to display to user
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// Creates a new instance
        /// </summary>
        public ShowBindingErrorEventArgs(string strPropertyName, string strError)
            : base()        //don't cancel by default
        {
            this.PropertyName = strPropertyName;
            this.Error = strError;
        }

    }
}
