/*
 * Links a left and a right rotation button to a transform component. Setting Transform moves the
 * event subscriptions to the new object and refreshes the buttons, and later connection or
 * view-rotation events refresh them again. Each click is passed on to RotateLeft or RotateRight,
 * and both buttons are enabled only while a linked transform reports Connected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
    public partial class KryptonViewRotationOptionControl : UserControl
    {
        public KryptonViewRotationOptionControl()
        {
            InitializeComponent();
        }

        private TransformComponent mTransform = null;
        [Category("Linking")]
        public DShow.TransformComponent Transform
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return mTransform;
            }
            set
            {
                // Assigning the same transform again skips the whole block, so its handlers are
                // never attached twice.
                if (mTransform != value)
                {
                    // The old transform is unsubscribed so its events no longer update this
                    // control.
                    if (mTransform != null)
                    {
                        mTransform.ConnectedChanged -= new System.EventHandler(mTransform_ConnectedChanged);
                        mTransform.ViewRotationChanged -= new System.EventHandler(mTransform_ViewRotationChanged);
                    }
                    mTransform = value;
                    if (mTransform != null)
                    {
                        mTransform.ConnectedChanged += new System.EventHandler(mTransform_ConnectedChanged);
                        mTransform.ViewRotationChanged += new System.EventHandler(mTransform_ViewRotationChanged);
                    }

                    // UpdateStat also runs when the new value is null, so unlinking the transform
                    // disables both buttons at once.
                    UpdateStat();
                }
            }
        }

        private void mTransform_ViewRotationChanged(object sender, EventArgs e)
        {
            UpdateStat();
        }

        private void mTransform_ConnectedChanged(object sender, EventArgs e)
        {
            UpdateStat();
        }

        private void UpdateStat()
        {
            // The enabled state depends on whether a transform is linked and connected.
            // ConnectedChanged and ViewRotationChanged just re-run this check.
            leftRotationButton.Enabled = Transform != null && Transform.Connected;
            rightRotationButton.Enabled = Transform != null && Transform.Connected;
        }

        private void leftRotationButton_Click(object sender, EventArgs e)
        {
            // Without a linked transform, a click does nothing.
            if (Transform != null)
            {
                // Because the buttons are disabled while the transform is not connected, a click
                // normally reaches this call only when Connected was true at the last refresh.
                Transform.RotateLeft();
            }
        }

        private void rightRotationButton_Click(object sender, EventArgs e)
        {
            if (Transform != null)
            {
                Transform.RotateRight();
            }
        }
    }
}
