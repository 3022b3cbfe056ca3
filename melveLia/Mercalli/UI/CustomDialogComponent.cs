using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI
{
    /// <summary>
    /// Designer-placeable component that only stores dialog settings; no form exists until
    /// CreateDialog or ShowDialog is called, and changing a property has no effect on a dialog
    /// already created.
    /// </summary>
    public class CustomDialogComponent : System.ComponentModel.Component
    {
        private string mTitleText;
        private string mBodyText;
        private string mHeadlineText;
        private CustomDialogType mDialogType;

        /// <summary>
        /// The OK button is the only button shown by default; Cancel, link, license code and option
        /// A all start hidden.
        /// </summary>
        private bool mOkButtonVisible = true;
        private bool mCancelButtonVisible;
        private string mOkButtonText;
        private string mCancelButtonText;

        private string mLinkLabelText;
        private string mLinkTarget;
        private bool mLinkVisible;

        private CustomDialogOptionType mOptionAType;
        private string mOptionAText;
        private CustomDialogEventType mOptionAEventType;

        /// <summary>
        /// Whether the license code field is shown is independent of LicenseCode itself, so an
        /// empty code can be displayed.
        /// </summary>
        private bool mLicenseCodeVisible = false;
        private string mLicenseCode;
        
        #region Constructor & Designer

        public CustomDialogComponent()
        {            
            InitializeComponent();           
        }

        /// <summary>
        /// Adding itself to the container lets the container dispose this component together with
        /// the owning form; the container must not be null.
        /// </summary>
        public CustomDialogComponent(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();


        }

        private System.ComponentModel.IContainer components;

        #endregion

        #region Public Properties
        
            #region General
        
        /// <summary>
        /// Gets or sets the title text.
        /// </summary>
        /// <value>The title text.</value>
        [Category("General"), DefaultValue(""), Browsable(true)]
        public string TitleText
        {
            get
            {
                return this.mTitleText;
            }
            set
            {
                if (this.mTitleText != value)
                {
                    this.mTitleText = value;

                }
                
            }
        }



        /// <summary>
        /// Gets or sets the body text.
        /// </summary>
        /// <value>The body text.</value>
        [Category("General"), DefaultValue(""), Browsable(true),
         Editor(typeof(MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string BodyText
        {
            get
            {
                return this.mBodyText;
            }
            set
            {

                if (mBodyText != value)
                {
                    this.mBodyText = value;

                }


            }
        }
       


        /// <summary>
        /// Gets or sets the headline text.
        /// </summary>
        /// <value>The headline text.</value>
        [Category("General"), DefaultValue(""), Browsable(true)]
        public string HeadlineText
        {
            get
            {
                return this.mHeadlineText;
            }
            set
            {
                if (this.mHeadlineText != value)
                {
                    this.mHeadlineText = value;

                }
            }
        }

         /// <summary>
        /// Gets or sets the custom dialog type.
        /// </summary>
        /// <value>The type of the dialog.</value>
        [Category("General"), DefaultValue(typeof(CustomDialogType), "Normal"), Browsable(true)]
        public CustomDialogType DialogType
        {
            get
            {
                return this.mDialogType;
            }
            set
            {
                if (this.mDialogType != value)
                {
                    this.mDialogType = value;

                }
            }
        }

            #endregion

            #region Buttons

        /// <summary>
        /// Gets or sets a value indicating whether [OK button visible].
        /// </summary>
        /// <value><c>true</c> if [OK button visible]; otherwise, <c>false</c>.</value>
        [Category("Buttons"), DefaultValue(true), Browsable(true)]
        public bool OkButtonVisible
        {
            get
            {
                return this.mOkButtonVisible;
            }
            set
            {
                this.mOkButtonVisible = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [cancel button visible].
        /// </summary>
        /// <value><c>true</c> if [cancel button visible]; otherwise, <c>false</c>.</value>
        [Category("Buttons"), DefaultValue(false), Browsable(true)]
        public bool CancelButtonVisible
        {
            get
            {
                return this.mCancelButtonVisible;
            }
            set
            {
                this.mCancelButtonVisible = value;
            }
        }

        /// <summary>
        /// Okbuttons the text.
        /// </summary>
        /// <value>The OK button text.</value>
        [Category("Buttons"), DefaultValue(""), Browsable(true)]
        public string OkButtonText
        {
            get
            {
                return this.mOkButtonText;
            }
            set
            {
                this.mOkButtonText = value;
            }
        }

        /// <summary>
        /// Gets or sets the cancel button text.
        /// </summary>
        /// <value>The cancel button text.</value>
        [Category("Buttons"), DefaultValue(""), Browsable(true)]
        public string CancelButtonText
        {
            get
            {
                return this.mCancelButtonText;
            }
            set
            {
                this.mCancelButtonText = value;
            }
        }

            #endregion

            #region LinkLabel

        /// <summary>
        /// Gets or sets the link text.
        /// </summary>
        /// <value>The text.</value>
        [Category("Link"), DefaultValue(""), Browsable(true)]
        public string LinkLabelText
        {
            get
            {
                return this.mLinkLabelText;
            }
            set
            {
                if (this.mLinkLabelText != value)
                {
                    this.mLinkLabelText = value;

                }
            }
        }

        /// <summary>
        /// Gets or sets the link target.
        /// </summary>
        /// <value>The link target.</value>
        [Category("Link"), DefaultValue(""), Browsable(true)]
        public string LinkTarget
        {
            get
            {
                return this.mLinkTarget;
            }
            set
            {
                if (this.mLinkTarget != value)
                {
                    this.mLinkTarget = value;

                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [link visible].
        /// </summary>
        /// <value><c>true</c> if [link visible]; otherwise, <c>false</c>.</value>
        [Category("Link"), DefaultValue(false), Browsable(true)]
        public bool LinkVisible
        {
            get
            {
                return this.mLinkVisible;
            }
            set
            {
                if (this.mLinkVisible != value)
                {
                    this.mLinkVisible = value;

                }
            }
        }

        #endregion

            #region OptionA

        /// <summary>
        /// Gets or sets the type of the option A.
        /// </summary>
        /// <value>The type of the option A.</value>
        [Category("Option A"), DefaultValue(typeof(CustomDialogOptionType), "Hidden"), Browsable(true)]
        public CustomDialogOptionType OptionAType
        {
            get
            {
                return this.mOptionAType;
            }
            set
            {
                if (this.mOptionAType != value)
                {
                    this.mOptionAType = value;

                }
            }
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        [Category("Option A"), DefaultValue(""), Browsable(true)]
        public string OptionAText
        {
            get
            {
                return this.mOptionAText;
            }
            set
            {
                if (this.mOptionAText != value)
                {
                    this.mOptionAText = value;

                }
            }
        }

        /// <summary>
        /// OptionAEventType is stored and shown in the designer but is not passed to the form by
        /// CreateDialog.
        /// </summary>
        [Category("Option A"), DefaultValue(typeof(CustomDialogEventType), "Auto"), Browsable(true)]
        public CustomDialogEventType OptionAEventType
        {
            get
            {
                return this.mOptionAEventType;
            }
            set
            {
                this.mOptionAEventType = value;
            }
        }

            #endregion
        
            #region License
        
        /// <summary>
        /// Gets or sets a value indicating whether [license code visible].
        /// </summary>
        /// <value><c>true</c> if [license code visible]; otherwise, <c>false</c>.</value>
        [Category("License"), DefaultValue(false), Browsable(true)]
        public bool LicenseCodeVisible
        {
            get
            {
                return this.mLicenseCodeVisible;
            }
            set
            {
                this.mLicenseCodeVisible = value;

            }
        }


        /// <summary>
        /// Gets or sets the license code.
        /// </summary>
        /// <value>The license code.</value>
        [Category("License")]
        public string LicenseCode
        {
            get
            {
                return this.mLicenseCode;
            }
            set
            {
                this.mLicenseCode = value;
            }
        }

            #endregion


        #endregion

        #region Public Methods
        
        /// <summary>
        /// Builds a new form from the current settings on each call and hands ownership to the
        /// caller, who must dispose it; ShowDialog below does that with a using block.
        /// </summary>
        public CustomDialogForm CreateDialog()
        {
            CustomDialogForm dlg = new CustomDialogForm();
            
            // Dialog type and button visibility are applied first and always, before any texts are
            // set.
            dlg.DialogType = this.DialogType;

            dlg.OkButtonVisible = this.OkButtonVisible;
            dlg.CancelButtonVisible = this.CancelButtonVisible;

            // Visibility and code are copied unconditionally, unlike the text properties, so a
            // null LicenseCode is passed through to the form as it stands.
            dlg.LicenseCodeVisible = this.LicenseCodeVisible;
            dlg.LicenseCode = this.LicenseCode;
            
            // Empty or null captions are skipped, so the form keeps its own default caption; an
            // empty string in the designer therefore never blanks a button label.
            if (!string.IsNullOrEmpty(this.OkButtonText))
            {
                dlg.OkButtonText = this.OkButtonText;

            }

            if (!string.IsNullOrEmpty(this.CancelButtonText))
            {
                dlg.CancelButtonText = this.CancelButtonText;

            }


            if (!string.IsNullOrEmpty(this.TitleText))
            {
                dlg.Title = this.TitleText;

            }

            if (!string.IsNullOrEmpty(this.HeadlineText))
            {
                dlg.Headline = this.HeadlineText;
               
            }

            if (!string.IsNullOrEmpty(this.BodyText))
            {
                dlg.SetBodyText(this.BodyText);

            }

            // Target and label are set independently: a visible link may end up with only one of
            // them if the other is empty.
            if (!string.IsNullOrEmpty(this.LinkTarget))
            {
                dlg.LinkTarget = this.LinkTarget;

            }
            
            if (!string.IsNullOrEmpty(this.LinkLabelText))
            {
                dlg.LinkLabelText = this.LinkLabelText;

            }
            
            // Only turns the link on, never off, so with LinkVisible false the form keeps whatever
            // visibility it starts with.
            if (this.LinkVisible)
            {
                dlg.LinkVisible = true;

            }

            if (!string.IsNullOrEmpty(this.OptionAText))
            {
                dlg.OptionAText = this.OptionAText;

            }

            // OptionAType is always copied, even when OptionAText was empty, so the option can be
            // shown with the form's default text; with the Hidden default it stays off.
            dlg.OptionAType = this.OptionAType;
            
            return dlg;
        }

        /// <summary>
        /// Shows the dialog modally and blocks until it closes. The form is disposed once it
        /// returns, so the result is the only thing that survives the call.
        /// </summary>
        public CustomDialogResult ShowDialog()
        {
            // Cancel is the starting value; it is always overwritten by the form's result, since
            // an exception from the form propagates instead of returning.
            CustomDialogResult result = CustomDialogResult.Cancel;

            using (CustomDialogForm dlg = CreateDialog())
            {

                result = dlg.ShowDialog();

            }

            return result;

        }

        

        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is released here; forms created by CreateDialog are not
            // tracked and are not disposed with this component.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

    }
}
