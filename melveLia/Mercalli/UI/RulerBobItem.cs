/*
 * A marker on a RulerControl at a decimal time, with a type, image and offset, shown in the
 * designer as an expandable property. Each setter stores a value only when it differs. Time,
 * Enabled and Visible then raise their event through the matching On method, which calls
 * UpdateRuler afterwards. Type, NormalImage and ImageOffset call UpdateRuler directly. With no
 * ruler attached, changes are only stored.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

using melveLia.Util;
using melveLia.Mercalli.Core;
using System.Runtime.CompilerServices;

namespace melveLia.Mercalli.UI {
   [
      ToolboxItem(false),
      DebuggerDisplay("Type={Type} Time={Time} Enabled={Enabled} Visible={Visible}"),
      TypeConverter(typeof(ExpandableObjectConverter))
   ]
   public class RulerBobItem : Component {
      /// <summary>
      /// Backing delegates for the explicit events; the On methods test and invoke them, and
      /// Dispose clears them.
      /// </summary>
      private EventHandler mTimeChangedHandler;
      private EventHandler mEnabledChangedHandler;
      private EventHandler mVisibleChangedHandler;
      private RulerControl mRuler;
      private RulerBobType mType;
      private decimal mTime;
      private bool mEnabled = true;
      private bool mVisible = true;
      private Image mNormalImage;
      private Point mImageOffset;

      protected override void Dispose(bool disposing) {
         if (disposing) {
            // Detaches from the ruler and drops every subscriber, so the item no longer keeps them
            // reachable or invalidates the ruler.
            Ruler = null;
            mTimeChangedHandler = null;
            mEnabledChangedHandler = null;
            mVisibleChangedHandler = null;
         }
         base.Dispose(disposing);
      }

      public event EventHandler TimeChanged {
         // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
         // cannot lose a handler from the combined delegate.
         [MethodImpl(MethodImplOptions.Synchronized)]
         add {
            mTimeChangedHandler += value;
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove {
            mTimeChangedHandler -= value;
         }
      }

      public event EventHandler EnabledChanged {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add {
            mEnabledChangedHandler += value;
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove {
            mEnabledChangedHandler -= value;
         }
      }

      public event EventHandler VisibleChanged {
         [MethodImpl(MethodImplOptions.Synchronized)]
         add {
            mVisibleChangedHandler += value;
         }
         [MethodImpl(MethodImplOptions.Synchronized)]
         remove {
            mVisibleChangedHandler -= value;
         }
      }

      /// <summary>
      /// Handlers run first and already see the new value; the ruler is invalidated only after they
      /// all return. The method is public, so a caller can raise it without any change.
      /// </summary>
      public virtual void OnVisibleChanged(EventArgs e) {
         if (mVisibleChangedHandler != null) {
            mVisibleChangedHandler(this, e);
         }
         UpdateRuler();
      }

      public virtual void OnEnabledChanged(EventArgs e) {
         if (mEnabledChangedHandler != null) {
            mEnabledChangedHandler(this, e);
         }
         UpdateRuler();
      }

      public virtual void OnTimeChanged(EventArgs e) {
         if (mTimeChangedHandler != null) {
            mTimeChangedHandler(this, e);
         }
         UpdateRuler();
      }

      [
         DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
         Browsable(false)
      ]
      public RulerControl Ruler {
         [
            DebuggerStepThrough
         ]
         get {
            return mRuler;
         }
         // Only code in this assembly can attach an item to a ruler.
         internal set {
            mRuler = value;
         }
      }

      [
         Category("Behavior")
      ]
      public RulerBobType Type {
         [
            DebuggerStepThrough
         ]
         get {
            return mType;
         }
	      set {
            if (mType != value) {
               mType = value;
               UpdateRuler();
            }
	      }
      }

      [
         Category("Behavior")
      ]
      public decimal Time {
         [
            DebuggerStepThrough
         ]
         get {
            return mTime;
         }
	      set {
            // Decimal equality compares values, so setting 1.00 while 1.0 is stored counts as no
            // change: nothing is stored and no event is raised.
            if (mTime != value) {
               mTime = value;
               OnTimeChanged(EventArgs.Empty);
            }
	      }
      }

      [
         Category("Behavior"),
         Browsable(true),
         DefaultValue(typeof(bool), "true")
      ]
      public bool Enabled {
         [
            DebuggerStepThrough
         ]
         get {
            return mEnabled;
         }
	      set {
            if (mEnabled != value) {
               mEnabled = value;
               OnEnabledChanged(EventArgs.Empty);
            }
	      }
      }
      
      [
         Category("Behavior"),
         Browsable(true),
         DefaultValue(typeof(bool), "true")
      ]
      public bool Visible {
         [
            DebuggerStepThrough
         ]
         get {
            return mVisible;
         }
	      set {
            if (mVisible != value) {
               mVisible = value;
               OnVisibleChanged(EventArgs.Empty);
            }
	      }
      }

      [
         Category("Behavior")
      ]
      public Image NormalImage {
         [
            DebuggerStepThrough
         ]
         get {
            return mNormalImage;
         }
	      set {
            // Compares by reference: assigning the same Image object again skips the update, but
            // an equal copy triggers one.
            if (mNormalImage != value) {
               mNormalImage = value;
               UpdateRuler();
            }
	      }
      }

      /// <summary>
      /// The default matches the field's zero value, Point.Empty, as true does for Enabled and
      /// Visible, so the designer serializes only values that changed.
      /// </summary>
      [
         Category("Behavior"),
         Browsable(true),
         DefaultValue(typeof(Point), "0;0")
      ]
      public Point ImageOffset {
         [
            DebuggerStepThrough
         ]
         get {
            return mImageOffset;
         }
         set {
            if (mImageOffset != value) {
               mImageOffset = value;
               UpdateRuler();
            }
         }
      }

      /// <summary>
      /// True only when both flags are set; for example, Visible true with Enabled false gives
      /// false.
      /// </summary>
      internal bool Editable {
         get {
            return Visible && Enabled;
         }
      }

      /// <summary>
      /// Does nothing until a ruler is attached; otherwise asks the ruler to invalidate itself.
      /// </summary>
      public void UpdateRuler() {
         if (Ruler != null) {
            Ruler.Invalidate();
         }
      }

      /// <summary>
      /// Selection and hover are ignored, so every state returns NormalImage, which may be null.
      /// </summary>
      internal Image GetImage(bool select, bool hover) {
         return NormalImage;
      }
   }
}
