/*
 * A Windows Forms user control that holds an ordered collection of Display objects and passes
 * painting, mouse and keyboard input on to each of them in turn. The constructor runs the designer
 * setup and then Init, which turns on double-buffered user painting and subscribes to the
 * collection's Inserted, Removed and Clearing events. Those events point each Display's Control
 * back at this canvas while it is in the collection and set it to null when it leaves. Painting
 * gives each Display its own saved and restored Graphics state, and key handlers mark the original
 * event handled if any Display handled it. Disposal unhooks the collection events and disposes the
 * collection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
namespace melveLia.UI.FacileCanvas.GUI
{
	public class FacileCanvas : System.Windows.Forms.UserControl
	{

	    /// <summary>
	    /// Created once in Init and never replaced, so the Displays property always returns this
	    /// same instance; it is disposed by the Disposed handler, not by Dispose(bool).
	    /// </summary>
	    private DisplayCollection mDisplays;
	    private System.ComponentModel.IContainer components;

		public FacileCanvas()
		{
			// Designer setup runs first and hooks PreviewKeyDown; Init then creates the collection
			// that every paint and input handler iterates.
			InitializeComponent();

            Init();
            
		}


        private void Init()
        {
            // AllPaintingInWmPaint together with UserPaint folds background erasing into the paint
            // pass, OptimizedDoubleBuffer draws off-screen first, and ResizeRedraw repaints the
            // whole control on resize, which reduces flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            this.Disposed += new EventHandler(FacileCanvas_Disposed);

            mDisplays = new DisplayCollection();
            mDisplays.Inserted += new TypedHandler<Display>(mDisplays_Inserted);
            mDisplays.Removed += new TypedHandler<Display>(mDisplays_Removed);
            mDisplays.Clearing += new EventHandler(mDisplays_Clearing);
        }

        private void FacileCanvas_Disposed(object sender, EventArgs e)
        {
            if (mDisplays != null)
            {
                // A newly built delegate removes the earlier subscription because delegate
                // equality compares the target and the method.
                mDisplays.Inserted -= new TypedHandler<Display>(mDisplays_Inserted);
                mDisplays.Removed -= new TypedHandler<Display>(mDisplays_Removed);
                mDisplays.Clearing -= new EventHandler(mDisplays_Clearing);
                mDisplays.Dispose();
            }
        }

        /// <summary>
        /// Content serialization makes the designer write out the collection's items, since the
        /// property has no setter to assign.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DisplayCollection Displays
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mDisplays; }
        }

        #region Paint
        /// <summary>
        /// Left empty so no background is drawn under the Displays; with AllPaintingInWmPaint set,
        /// no separate erase step runs either.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {

        }
 

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            

            // Displays paint in collection order, so a later Display draws over an earlier one.
            foreach (Display disp in this.Displays)
            {
                // Saving the state means a transform or clip set by one Display does not carry
                // over to the next, and the finally block restores it even if OnPaint throws.
                System.Drawing.Drawing2D.GraphicsState state = e.Graphics.Save();
                try
                {                  
                    PaintArgs pargs = new PaintArgs();
                    // RefreshBounds is this pass's clip rectangle, which can be smaller than the
                    // client area.
                    pargs.RefreshBounds = e.ClipRectangle;
                    pargs.Graphics = e.Graphics;
                    disp.OnPaint(pargs);
                }
                catch (Exception ex)
                {
                    // The exception is only written to trace output, so the remaining Displays
                    // still paint.
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
                finally
                {
                    e.Graphics.Restore(state);
                }
            }
        }
        #endregion Paint

        #region Mouse
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Every Display gets the event with no hit testing here; enter and leave carry no
            // position or button.
            foreach (Display disp in this.Displays)
            {
                MouseArgs m_args = new MouseArgs();
                m_args.Message = Message.MouseEnter;
                disp.OnMouse(m_args);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            foreach (Display disp in this.Displays)
            {
                MouseArgs m_args = new MouseArgs();
                m_args.Message = Message.MouseLeave;
                disp.OnMouse(m_args);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            foreach (Display disp in this.Displays)
            {
                MouseArgs m_args = new MouseArgs();
                m_args.Message = Message.MouseMove;
                m_args.Position = e.Location;
                m_args.Button = e.Button;
                // ModifierKeys is read when the event is dispatched, so it reflects Shift, Ctrl
                // and Alt as they are held at that moment.
                m_args.Keys = ModifierKeys;
                disp.OnMouse(m_args);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            foreach (Display disp in this.Displays)
            {
                MouseArgs m_args = new MouseArgs();
                m_args.Message = Message.MouseDown;
                m_args.Position = e.Location;
                m_args.Button = e.Button;
                m_args.Keys = ModifierKeys;
                disp.OnMouse(m_args);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            foreach (Display disp in this.Displays)
            {
                MouseArgs m_args = new MouseArgs();
                m_args.Message = Message.MouseUp;
                m_args.Position = e.Location;
                m_args.Button = e.Button;
                m_args.Keys = ModifierKeys;
                disp.OnMouse(m_args);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            foreach (Display disp in this.Displays)
            {
                MouseArgs m_args = new MouseArgs();
                m_args.Message = Message.MouseDoubleClick;
                m_args.Position = e.Location;
                m_args.Button = e.Button;
                m_args.Keys = ModifierKeys;
                disp.OnMouse(m_args);
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            foreach (Display disp in this.Displays)
            {
                MouseArgs m_args = new MouseArgs();
                m_args.Message = Message.MouseWheel;
                m_args.Position = e.Location;
                m_args.Button = e.Button;
                // Delta is signed by direction; a single wheel notch is commonly 120, so two
                // notches toward the user give -240.
                m_args.WheelDelta = e.Delta;
                m_args.Keys = ModifierKeys;
                disp.OnMouse(m_args);
            }
        }
        #endregion Mouse

        #region KeyBoard
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // The loop never stops early: every Display sees the key even after one sets Handled,
            // and e.Handled is only ever set to true, never reset.
            foreach (Display disp in this.Displays)
            {
                KeyboardArgs k_args = new KeyboardArgs();
                k_args.Message = Message.KeyDown;
                k_args.KeyCode = e.KeyCode;
                k_args.Modifiers = e.Modifiers;
                disp.OnKeyboard(k_args);
                if (k_args.Handled)
                {
                    e.Handled = true;
                }
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            foreach (Display disp in this.Displays)
            {
                KeyboardArgs k_args = new KeyboardArgs();
                k_args.Message = Message.KeyUp;
                k_args.KeyCode = e.KeyCode;
                k_args.Modifiers = e.Modifiers;
                disp.OnKeyboard(k_args);
                if (k_args.Handled)
                {
                    e.Handled = true;
                }
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            foreach (Display disp in this.Displays)
            {
                KeyboardArgs k_args = new KeyboardArgs();
                k_args.Message = Message.KeyPress;
                // KeyPress fills only the character, so KeyCode and Modifiers keep their default
                // values.
                k_args.PressChar = e.KeyChar;
                disp.OnKeyboard(k_args);
                if (k_args.Handled)
                {
                    e.Handled = true;
                }
            }
        }
        #endregion KeyBoard


        #region EventHandling
        private void mDisplays_Clearing(object sender, EventArgs e)
        {
            // The handler walks mDisplays, so it relies on the items still being in the collection
            // when Clearing is raised.
            foreach (Display disp in mDisplays)
            {
                disp.Control = null;
            }
        }

        private void mDisplays_Removed(object sender, TypedCollectionEventArgs<Display> e)
        {
            // Clears the back-reference so a removed Display no longer points at this canvas.
            e.Item.Control = null;
        }

        private void mDisplays_Inserted(object sender, TypedCollectionEventArgs<Display> e)
        {
            // Sets the back-reference on insertion, which Clearing and Removed later set to null.
            e.Item.Control = this;
        }
        #endregion EventHandling

        private void FacileCanvas_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Without Ctrl, marking the key as an input key lets arrows and Tab reach OnKeyDown
            // rather than being used for focus navigation; Ctrl combinations keep their default
            // handling.
            if (!e.Control)
            {
                // For normal keys (without Ctrl-modify, etc...)
                e.IsInputKey = true;
            }
        }


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only designer-created components are disposed here; base.Dispose raises the Disposed
			// event, whose handler disposes the Display collection.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FacileCanvas
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "FacileCanvas";
			this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FacileCanvas_PreviewKeyDown);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
