/*
 * Binds a clickable text button to whichever INavigation is assigned and forwards its clicks as
 * this component's own Click event. Text, Visible and Enabled are held in fields, so they can be
 * set before any navigation exists. Assigning Navigation removes the button from the previous
 * navigation and builds one for the new one, with the stored values copied in. When this component
 * is disposed, the Disposed handler detaches the button, clears Navigation and drops all Click
 * subscribers.
 */
using System;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

namespace melveLia.UI.KryptonWizard.ButtonSpec
{
	/// <summary>
	/// TextNavigatorButtonSpec
	/// </summary>
	public class TextNavigatorButtonSpec : System.ComponentModel.Component
	{
        /// <summary>
        /// Whenever mViewButtonSpec is non-null, this is non-null too, because RemoveButtons relies
        /// on it to take the button out of its ButtonSpecs.
        /// </summary>
        private INavigation mNavigation = null;
        /// <summary>
        /// The button currently inside mNavigation.ButtonSpecs, or null while no navigation is
        /// attached.
        /// </summary>
        private ButtonSpecNavigator mViewButtonSpec = null;
        /// <summary>
        /// The next three fields keep the settings apart from the button, so they survive having no
        /// navigation and are copied onto each new button by CreateButtons.
        /// </summary>
        private string mText;
        private System.ComponentModel.IContainer components;
        private bool mVisible = true;
        private bool mEnabled = true;

        public TextNavigatorButtonSpec()
		{
            InitializeComponent();
            Init();
		}

        public TextNavigatorButtonSpec(System.ComponentModel.IContainer container)
		{
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
            Init();
		}

        private void Init()
        {
            // base.Dispose raises Disposed, so this hook is what detaches the button from the
            // navigation on disposal.
            Disposed += new EventHandler(TextNavigatorButtonSpec_Disposed);
        }

        private void TextNavigatorButtonSpec_Disposed(object sender, System.EventArgs e)
        {
            // Delegate equality matches the handler added in Init, so this unsubscribes it even
            // though it is a new delegate instance.
            Disposed -= new EventHandler(TextNavigatorButtonSpec_Disposed);
            // remove button from existing navigation
            RemoveButtons();
            // RemoveButtons has already nulled mViewButtonSpec, so the setter's own RemoveButtons
            // call does nothing and this only clears the field.
            Navigation = null;
            // Clearing the event drops every subscriber so this disposed component no longer keeps
            // references to them.
            Click = null;
        }

        #region Public Event
        /// <summary>
        /// Occurs when viewButtonSpec is clicked.
        /// </summary>
        [Category("Wizard")]
        public event EventHandler Click;

        /// <summary>
        /// Raises the Click event.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        public virtual void OnClick(EventArgs e)
        {
            // The sender is this component rather than the inner button, because
            // ViewButtonSpec_Click forwards only the event args.
            if (Click != null) Click(this, e);
        }
        #endregion

        #region Public Property
        [Category("Wizard")]
        public INavigation Navigation
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return mNavigation;
            }
            set
            {
                // Assigning the same navigation again is a no-op, so the button is not removed and
                // re-added.
                if (mNavigation != value)
                {
                    // The order matters: RemoveButtons works on mNavigation, so it must run before
                    // the field is overwritten. For example, switching from navigation A to B
                    // removes the button from A's ButtonSpecs, then CreateButtons adds a new one
                    // to B.
                    if (mNavigation != null)
                    {
                        // remove button from existing navigation
                        RemoveButtons();
                    }

                    // Store the new navigation
                    mNavigation = value;

                    if (mNavigation != null)
                    {
                        CreateButtons();
                    }
                }
            }
        }

        [Category("Wizard"), DefaultValue(true)]
        public bool Visible
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return mVisible;
            }
            set
            {
                if (mVisible != value)
                {
                    mVisible = value;
                    // With no button yet, only the field changes, and CreateButtons applies it
                    // later.
                    if (mViewButtonSpec != null)
                    {
                        mViewButtonSpec.Visible = mVisible;
                    }
                }
            }
        }

        [Category("Wizard"), DefaultValue(true)]
        public bool Enabled
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return mEnabled;
            }
            set
            {
                if (mEnabled != value)
                {
                    mEnabled = value;
                    if (mViewButtonSpec != null)
                    {
                        // A disabled state maps to ButtonEnabled.False, so the button is forced
                        // off regardless of its container.
                        mViewButtonSpec.Enabled = mEnabled ? ButtonEnabled.True : ButtonEnabled.False;
                    }
                }
            }
        }

        [Category("Wizard")]
        public string Text
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                return mText;
            }
            set
            {
                if (mText != value)
                {
                    mText = value;
                    // A null Text is stored and passed on to the button as it is.
                    if (mViewButtonSpec != null)
                    {
                        mViewButtonSpec.Text = mText;
                    }
                }
            }
        }
        #endregion

        private void CreateButtons()
        {
            // The click handler and all stored settings are applied before the button goes into
            // ButtonSpecs.
            mViewButtonSpec = CreateButtonSpec.TextNavigatorButtonSpec;
            mViewButtonSpec.Click += new EventHandler(ViewButtonSpec_Click);
            mViewButtonSpec.Text = mText;
            mViewButtonSpec.Visible = mVisible;
            mViewButtonSpec.Enabled = mEnabled ? ButtonEnabled.True : ButtonEnabled.False;
            mNavigation.ButtonSpecs.Add(mViewButtonSpec);
        }

        private void RemoveButtons()
        {
            if (mViewButtonSpec != null)
            {
                mViewButtonSpec.Click -= new EventHandler(ViewButtonSpec_Click);
                // The button is removed and disposed, then the field is nulled, so a second call
                // does nothing.
                mNavigation.ButtonSpecs.Remove(mViewButtonSpec);
                mViewButtonSpec.Dispose();
                mViewButtonSpec = null;
            }
        }

        private void ViewButtonSpec_Click(object sender, System.EventArgs e)
        {
            OnClick(e);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components is the container created by InitializeComponent.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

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
