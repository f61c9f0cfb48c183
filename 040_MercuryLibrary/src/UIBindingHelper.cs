using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Mercury.Library
{
    /// <summary>
    /// Binds Windows Forms controls to one ObservableObject, one binding per object property, and
    /// checks the controls' current values against the object's rules, reporting each failure
    /// through ShowBindingError.
    /// </summary>
    public class UIBindingHelper : IDisposable
    {
        private ObservableObject m_boundObject;
        private Dictionary<string, Binding> m_bindings;
        /// <summary>
        /// Occurs when [show binding error].
        /// </summary>
        public event EventHandler<ShowBindingErrorEventArgs> ShowBindingError;

        /// <summary>
        /// Initializes a new instance of the <see cref="UIBindingHelper"/> class.
        /// </summary>
        /// <param name="boundObject">The bound object.</param>
        public UIBindingHelper(ObservableObject boundObject)
        {
            this.m_boundObject = boundObject;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Shows the error.
        /// </summary>
        /// <param name="strPropertyName">Name of the property.</param>
        /// <param name="strError">The error.</param>
        private void ShowError(string strPropertyName, string strError)
        {
            OnShowBindingError(new ShowBindingErrorEventArgs(strPropertyName, strError));
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Clear runs whether or not disposing, and it also calls Clear on the bound object
            // itself.
            Clear();
            if (disposing)
                GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Raises the <see cref="E:ShowBindingError"/> event.
        /// </summary>
        /// <param name="e">The <see cref="ShowBindingErrorEventArgs"/> instance containing the event data.</param>
        protected virtual void OnShowBindingError(ShowBindingErrorEventArgs e)
        {
            // With no subscribers, binding errors are not reported anywhere.
            if (ShowBindingError != null)
                ShowBindingError(this, e);
        }

        /// <summary>
        /// Clears this instance.
        /// </summary>
        public void Clear()
        {
            if (this.m_boundObject != null)
                this.m_boundObject.Clear();

            // After Clear the helper holds no object; new bindings would bind to null, and
            // Validate throws until a binding is added.
            this.m_boundObject = null;

            if (this.m_bindings != null)
                this.m_bindings.Clear();

            this.m_bindings = null;
        }

        /// <summary>
        /// Adds the binding.
        /// </summary>
        /// <param name="childControl">The child control.</param>
        /// <param name="strControlPropertyName">Name of the control property.</param>
        /// <param name="strObjectPropertyName">Name of the object property.</param>
        /// <param name="bFormattingEnabled">if set to <c>true</c> [b formatting enabled].</param>
        /// <param name="updateMode">The update mode.</param>
        public void AddBinding(Control childControl, string strControlPropertyName, string strObjectPropertyName, bool bFormattingEnabled = false, DataSourceUpdateMode updateMode = DataSourceUpdateMode.OnValidation)
        {
            // Created on first use; keyed by object property name, so each property can be bound
            // to one control only and a second binding throws.
            if (this.m_bindings == null)
                this.m_bindings = new Dictionary<string, Binding>(1);

            if (this.m_bindings.ContainsKey(strObjectPropertyName))
                throw new Exception("BoundControl Already Bound");

            Binding binding = new Binding(strControlPropertyName, this.m_boundObject, strObjectPropertyName, bFormattingEnabled, updateMode);
            // Color.Empty makes the control fall back to its parent's background before binding.
            childControl.BackColor = System.Drawing.Color.Empty;
            childControl.DataBindings.Add(binding);
            this.m_bindings.Add(strObjectPropertyName, binding);
        }

        public bool Validate(bool bShowFirstError = false)
        {
            // Validate needs at least one AddBinding since construction or the last Clear.
            if (this.m_bindings == null)
                throw new Exception("No Bindings Available");

            if (this.m_bindings.Count < 1)
                throw new Exception("Error Occurred With Bindings : -2147483636");

            bool bRet = true;
            foreach (KeyValuePair<string, Binding> v in this.m_bindings)
            {
                #region Get Control's Value

                object objValue = null;
                // Only bindings on Text or Checked are read, matched without regard to case; any
                // other control property leaves the value null for the object to validate.
                switch (v.Value.PropertyName.ToLower())
                {
                        #region Text Value
                    case "text":
                        objValue = v.Value.Control.Text;
                        break;
                        #endregion

                        #region Checked
                    case "checked":
                        // A Checked binding on a control that is neither CheckBoxX nor CheckBox
                        // also yields null.
                        if (v.Value.Control is DevComponents.DotNetBar.Controls.CheckBoxX)
                            objValue = (v.Value.Control as DevComponents.DotNetBar.Controls.CheckBoxX).Checked;
                        else
                            if (v.Value.Control is CheckBox)
                                objValue = (v.Value.Control as CheckBox).Checked;
                        break;
                        #endregion
                }
                #endregion

                // BindingField must name a public property of the bound object's runtime type; the
                // type checks below read this property's type.
                System.Reflection.PropertyInfo info = this.m_boundObject.GetType().GetProperty(v.Value.BindingMemberInfo.BindingField);

                // Parsing uses the current culture; on failure the error is raised and the raw
                // string still goes to the object's Validate, which may report a second error.
                if ((objValue != null) && ((info.PropertyType == typeof(Decimal)) || (info.PropertyType == typeof(decimal))))
                {
                    decimal d;
                    if (decimal.TryParse(objValue.ToString(), out d) == true)
                        objValue = d;
                    else
                        ShowError(v.Value.BindingMemberInfo.BindingField, "bad value");
                }

                // Same handling as for decimal: an unparsable Guid is reported, then validated as
                // its raw text.
                if ((objValue != null) && ((info.PropertyType == typeof(Guid)) || (info.PropertyType == typeof(Guid))))
                {
                    Guid g = Guid.Empty;
                    if (Guid.TryParse(objValue.ToString(), out g) == true)
                        objValue = g;
                    else
                        ShowError(v.Value.BindingMemberInfo.BindingField, "bad value");
                }

                ObservableObject.ValidationResult objRes = this.m_boundObject.Validate(v.Value.BindingMemberInfo.BindingField, objValue);
                if (objRes.Success == false)
                {
                    ShowError(v.Value.BindingMemberInfo.BindingField, objRes.ErrorMessage);

                    // Stops at the first rule failure only; parse errors never stop the loop, and
                    // without the flag every binding is checked and each failure raised.
                    if (bShowFirstError == true)
                        return false;

                    bRet = false;
                }
            }
            return bRet;
        }
    } //-- CLASS
}
