/*
 * Holds two boolean settings, quality warnings and flight-amatures display, as a component usable
 * in the designer. It raises a change event whenever either setting actually changes. RaisEvents
 * works as a global mute: while it is false, the setters still store new values but no event
 * fires.
 */
using System;
using System.ComponentModel;

namespace MercalliRibbon20SAL
{
    public class AppComponent : System.ComponentModel.Component
    {
        private System.ComponentModel.IContainer components = null;
        public AppComponent() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container lets the container dispose this component along with its
        /// other members.
        /// </summary>
        public AppComponent(IContainer container) : base()
        {
            container.Add(this);
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #region Dispose Pattern
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            // Must call base to ensure any Component things happen!
            base.Dispose(disposing);
        }
        #endregion

        private Boolean mRaisEvents = true;

        /// <summary>
        /// This property is hidden from the property grid and never serialized. It is set only from
        /// code at run time and starts as true.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean RaisEvents
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.mRaisEvents; }

            set { this.mRaisEvents = value; }
        }
        private Boolean mShowQualityWarnings = true;
        
        /// <summary>
        /// DefaultValue true matches the field's initial value, so the designer writes this
        /// property only when it is false.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(typeof(Boolean), "true")]        
        public Boolean ShowQualityWarnings
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.mShowQualityWarnings; }
            set 
            {
                // Because of the equality check, assigning the current value raises nothing, and
                // listeners see only real transitions.
                if (this.mShowQualityWarnings != value)
                {
                    this.mShowQualityWarnings = value;
                    this.OnShowQualityWarningsChanged(EventArgs.Empty);
                }
            }
        }
        
        private Boolean mShowFligthAmatures = true;

        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(typeof(Boolean), "true")]        
        public Boolean ShowFligthAmatures
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.mShowFligthAmatures; }
            set
            {
                if (this.mShowFligthAmatures != value)
                {
                    this.mShowFligthAmatures = value;
                    this.OnShowFligthAmaturesChanged(EventArgs.Empty);
                }
            }
        }
        public event EventHandler ShowQualityWarningsChanged;
        /// <summary>
        /// This method is public and virtual, so callers can raise the event directly. It still
        /// stays silent when no handler is attached or RaisEvents is false.
        /// </summary>
        public virtual void OnShowQualityWarningsChanged(System.EventArgs e)
        {
            if (this.ShowQualityWarningsChanged != null && this.RaisEvents) this.ShowQualityWarningsChanged(this, e);
        }


        public event EventHandler ShowFligthAmaturesChanged;
        public virtual void OnShowFligthAmaturesChanged(System.EventArgs e)
        {
            if (this.ShowFligthAmaturesChanged != null && this.RaisEvents) this.ShowFligthAmaturesChanged(this, e);
        }

    }
}
