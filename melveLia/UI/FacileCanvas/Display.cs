using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace melveLia.UI.FacileCanvas
{
    /// <summary>
    /// A Display maps model space to the pixels of its hosting control through ViewMatrix and keeps
    /// the inverse matrix for going back the other way.
    /// </summary>
    public class Display : Gadget
    {
        // the control hosting this canvas
        private Control mControl;

        // matrix indicating transformation from model space to view space
        private Matrix mViewMatrix;

        // inverse matrix
        private Matrix mInvViewMatrix;

        // create a new instance
        public Display() : base()
        {
            mViewMatrix = new Matrix();
            mInvViewMatrix = new Matrix();
        }

        // inform that disposed
        protected override void Dispose(bool disposing)
        {
            // release
            if (disposing)
            {
                // Setting Control to null runs OnUninstall, so the display detaches from its host
                // before the base dispose.
                this.Control = null;
            }

            // base dispose
            base.Dispose(disposing);
        }
        #region Exposed Properties

        [Category("Configuration")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Control Control
        {
            get{return(mControl);}
            set
            {
                // OnUninstall runs on the old control before the swap and OnInstall on the new one
                // after it; assigning the same control does neither.
                if (mControl != value)
                {
                    // call notify
                    if (mControl != null)
                        this.OnUninstall();

                    // refresh
                    mControl = value;

                    // call notify
                    if (mControl != null)
                        this.OnInstall();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Rectangle ClientRectangle {get{return(mControl!=null?mControl.ClientRectangle:Rectangle.Empty);}}

        // use this matrix for transform from word to view space
        // this is propagated by the Canvas
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Matrix ViewMatrix
        {
            get{return(mViewMatrix);}

            set
            {
                // Only a change of reference rebuilds the inverse; a matrix changed in place needs
                // a direct call to ValidateMatrix.
                if (mViewMatrix != value)
                {
                    // store
                    mViewMatrix = value;

                    // set hosting matrix
                    ValidateMatrix();
                }
            }
        }

        // use this matrix tfor transform from view to word space
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Matrix InverseViewMatrix {get{return(mInvViewMatrix);}}

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor Cursor
        {
            // With no host control the default cursor is returned and any value set is dropped.
            get{return(Control != null?Control.Cursor:Cursors.Default);}
            set{if (Control != null) Control.Cursor=value;}
        }

        public new Padding Margin
        {
            get{return(base.Margin);}
            set
            {
                // Changing the margin recalculates the matrix, which is empty here unless a
                // subclass overrides UpdateMatrix.
                if (base.Margin != value)
                {
                    // store
                    base.Margin = value;

                    // update gadgets
                    this.UpdateMatrix();
                }
            }
        }

        // return the display rectangle
        public RectangleF DisplayRectangle {get{return(this.ViewRectangle(this.Bounds));}}
        #endregion

        // must be called after setting the matrix
        public void ValidateMatrix()
        {
            // copy
            mInvViewMatrix = mViewMatrix.Clone();

            // invert
            mInvViewMatrix.Invert();
        }

        // request to invalidate it 
        public override void Invalidate(RectangleF modelRect)
        {
            // if needed to repaint, 
            if (Control != null && Control.Visible)
                Control.Invalidate();
        }

        // request to calculate the matrix
        public virtual void UpdateMatrix()
        {
        }

        /// <summary>
        /// The four corners are transformed and their axis-aligned bounds returned, so under
        /// rotation the result is larger than the shape. For example, a unit square rotated 45°
        /// gives a box about 1.41 wide.
        /// </summary>
        public RectangleF ViewRectangle(RectangleF modelRect)
        {
            // create view points
            PointF[] vp = new PointF[4];

            vp[0] = new PointF(modelRect.Left, modelRect.Top);
            vp[1] = new PointF(modelRect.Right, modelRect.Top);
            vp[2] = new PointF(modelRect.Right, modelRect.Bottom);
            vp[3] = new PointF(modelRect.Left, modelRect.Bottom);

            // transform them
            this.ViewMatrix.TransformPoints(vp);

            // get minimum and maximum
            float left, top, right, bottom;
            left = right = vp[3].X;
            top = bottom = vp[3].Y;

            // Corner 3 seeds the bounds; the loop then visits corners 2, 1 and 0.
            int n = 3;
            while (--n >= 0)
            {
                if (left > vp[n].X)
                    left = vp[n].X;

                if (right < vp[n].X)
                    right = vp[n].X;

                if (top > vp[n].Y)
                    top = vp[n].Y;

                if (bottom < vp[n].Y)
                    bottom = vp[n].Y;
            }

            // ok we are done
            return (new RectangleF(left, top, right-left, bottom-top));
        }

    // calculate model point
    public PointF ModelPoint(PointF viewPoint)
    {
        // create view points
        PointF[] vp = new PointF[]{viewPoint};

        // transform them
        this.InverseViewMatrix.TransformPoints(vp);

        // ok we are done
        return (vp[0]);
    }

         /// <summary>
         /// TransformVectors leaves out translation, so this converts a pixel offset into a
         /// model-space offset and not a position.
         /// </summary>
         public PointF ModelVector(PointF viewPoint)
        {
            // create view points
            PointF[] vp = new PointF[]{viewPoint};

            // transform them
            this.InverseViewMatrix.TransformVectors(vp);

            // ok we are done
            return (vp[0]);
        }

    }

    /// <summary>
    /// Collection of Displays
    /// </summary>
    public class DisplayCollection : ComponentFactory.Krypton.Toolkit.TypedCollection<Display>, IDisposable
    {
        // dispose all elements
        public void Dispose()
        {
            // The collection owns its displays; each display is disposed, which also detaches it
            // from its control.
            foreach (Display d in this)
                d.Dispose();

            // remove entries
            this.Clear();
        }
    }
}
