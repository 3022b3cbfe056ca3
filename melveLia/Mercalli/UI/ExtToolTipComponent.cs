using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI
{
    /// <summary>
    /// Tool tips for the controls of its items, and a message shown on demand over the active
    /// form at the mouse until it is closed.
    /// </summary>
    public class ExtToolTipComponent : Component
    {
        /// <summary>
        /// One ToolTip serves all items and the on-demand message.
        /// </summary>
        private readonly ToolTip mToolTip = new ToolTip();
        private readonly ExtToolTipCollection mItems = new ExtToolTipCollection();
        private IWin32Window mMessageOwner;

        public ExtToolTipComponent()
        {
            // Each inserted item is activated and registered at once. Items in the collection
            // before this handler existed would not be.
            mItems.Inserted += mItems_Inserted;
        }

        public ExtToolTipComponent(IContainer container) : this()
        {
            container.Add(this);
        }

        public ExtToolTipCollection Items { get { return mItems; } }

        void mItems_Inserted(object sender, ComponentFactory.Krypton.Toolkit.TypedCollectionEventArgs<ExtToolTipItem> e)
        {
            e.Item.Activate(this);
            // IsBalloon belongs to the shared ToolTip, so the last inserted item's Balloon setting
            // applies to every tip.
            mToolTip.IsBalloon = e.Item.Balloon;
            mToolTip.SetToolTip(e.Item.Control, e.Item.Text);
        }

        public void ShowMessage(string text)
        {
            // Without an active form there is no owner, and the message is dropped.
            Form form = Form.ActiveForm;
            if (form == null)
                return;
            // Hides any earlier message first, possibly on another form, so at most one is shown.
            CloseMessage();
            mMessageOwner = form;
            // Show takes a point relative to the owner, so the screen cursor position is converted
            // to client coordinates.
            mToolTip.Show(text, form, form.PointToClient(Cursor.Position));
        }

        public void CloseMessage()
        {
            if (mMessageOwner != null)
            {
                mToolTip.Hide(mMessageOwner);
                mMessageOwner = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The ToolTip is released only on an explicit Dispose, not from a finalizer.
            if (disposing)
                mToolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
