using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

namespace melveLia.Mercalli.UI
{
    public partial class HotKeysComponent
    {
        /// <summary>
        /// Starts true to match DefaultValue, since the attribute does not preset the field itself.
        /// </summary>
        private bool mEnabled = true;
        #region Enabled
        [
            Browsable(true),

            /* DefaultValue determines when a designer should initialize a component behavior.
               It also provides a visual hint for the developer on which behavior is the 
               default one 

               IMPORTANT:
               - a default value is NO VALUE
               - without defining a DefaultValue attribute THE DEVELOPER WILL HAVE NO CHANCE
                 TO RESET THE CURRENT CONTENTS TO DEFAULT!
               - DefaultValue does NOT automatically preset the value with that value!
                 You must do this in the Init of the control/component/form. */
            DefaultValue( (bool)true )

        ]
        public bool Enabled
        {
            [DebuggerStepThrough()]
            get
            {
                return mEnabled;
            }
            // While false, PerformMessage returns false for every message, so nothing is
            // swallowed.
            set
            {
                mEnabled = value;
            }
        }
        #endregion
        #region ActiveForm
        /// <summary>
        /// Must be set to the hosting form. Keys are handled only while it equals Form.ActiveForm.
        /// </summary>
        private Form mActiveForm;
        [
            Browsable(false),

            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.Form ActiveForm
        {
            [DebuggerStepThrough()]
            get
            {
                return mActiveForm;
            }
            set
            {
                mActiveForm = value;
            }
        }
        #endregion
    }
}
