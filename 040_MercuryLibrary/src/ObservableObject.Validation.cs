namespace Mercury.Library
{
    public abstract partial class ObservableObject
    {
        /// <summary>
        /// The outcome of checking one value for one property.
        /// </summary>
        public class ValidationResult
        {
            public bool Success { get; set; }
            public string ErrorMessage { get; set; }
        }

        /// <summary>
        /// Checks a value for the named property (UIBindingHelper calls it for each bound control).
        /// Here a property fails while an error is recorded for it; data objects override this to
        /// apply their own rules to the value.
        /// </summary>
        public virtual ValidationResult Validate(string propertyName, object value)
        {
            string strError = this[propertyName];
            return new ValidationResult { Success = strError == null, ErrorMessage = strError };
        }

        /// <summary>
        /// Forgets the recorded validation errors.
        /// </summary>
        public virtual void Clear()
        {
            this.ClearErrors();
        }
    }
}
