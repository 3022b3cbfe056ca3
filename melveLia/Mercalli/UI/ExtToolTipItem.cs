/*
 * Holds one control's tooltip settings: the control, which is fixed at construction, plus text and
 * placement options that callers may change. Dispose only drops the control reference. Afterwards
 * Control reads null, so ExtToolTipCollection.FindControlItem no longer matches this item.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel.Design;
using System.Drawing;

namespace melveLia.Mercalli.UI {
   public class ExtToolTipItem : IDisposable {
      /// <summary>
      /// Defaults: the popup sits below the control, centred, with a margin of 5 on every side.
      /// </summary>
      private ContentAlignment mPopupAlign = ContentAlignment.BottomCenter;
      private Padding mMargin = new Padding(5);
      private Control mControl;
      private string mText;

      public ExtToolTipItem(Control ctrl, string txt) {
         mControl = ctrl;
         mText = txt;
         Balloon = false;
      }

      public Control Control {
         [
            DebuggerStepThrough
         ]
         get {
            return mControl;
         }
      }

      public ContentAlignment PopupAlign {
         [
            DebuggerStepThrough
         ]
         get {
            return mPopupAlign;
         }
         set {
            mPopupAlign = value;
         }
      }

      public Padding Margin {
         [
            DebuggerStepThrough
         ]
         get {
            return mMargin;
         }
         set {
            mMargin = value;
         }
      }

      public string Text {
         [
            DebuggerStepThrough
         ]
         get {
            return mText;
         }
         set {
            mText = value;
         }
      }

      public bool Balloon {
         get;
         set;
      }

      internal void Activate(ExtToolTipComponent comp) {
      }

      /// <summary>
      /// Clears the reference but does not dispose the control; a second call has no further
      /// effect.
      /// </summary>
      public void Dispose() {
         if (Control != null) {
            mControl = null;
         }
      }
   }
}
