/*
 * Plays a blocking wipe animation over a control. The constructor adds a KryptonPanel in front of
 * the parent's children and grows it across the target bounds, rightward or leftward, before
 * returning. The fully grown panel then covers the area until Dispose removes it, refreshes the
 * parent and disposes it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.KryptonWizard
{
    public class PanelWipe : IDisposable
    {
        private Control ParentControl;
        private bool DirectionToRight;
        private KryptonPanel Panel;
        private Rectangle Bounds;

        public PanelWipe(Control parentControl, bool toRight)
        {
            ParentControl = parentControl;
            DirectionToRight = toRight;
            Bounds = parentControl.ClientRectangle;
            Init();
            Run();
        }

        public PanelWipe(Control parentControl, Control layoutControl, bool toRight)
        {
            ParentControl = parentControl;
            DirectionToRight = toRight;
            // Bounds are in the layout control's own parent coordinates, while the panel is added
            // to parentControl.
            Bounds = layoutControl.Bounds;
            Init();
            Run();
        }

        #region IDisposable メンバ

        public void Dispose()
        {

            if (ParentControl != null && ParentControl.Controls.Contains(Panel))
            {
                ParentControl.Controls.Remove(Panel);
            }
            if (ParentControl != null)
            {
                ParentControl.Refresh();
            }
            ParentControl = null;

            Panel.Dispose();
        }
        #endregion

        private void Init()
        {
            Panel = new KryptonPanel();
            Panel.Size = Size.Empty;
            Panel.PanelBackStyle = PaletteBackStyle.PanelRibbonTab;
            if (DirectionToRight)
            {
                Panel.Location = new Point(Bounds.Left, Bounds.Top);
            }
            else
            {
                Panel.Location = new Point(Bounds.Width, Bounds.Top);
            }

            ParentControl.Controls.Add(Panel);
            // Index 0 is the front of the z-order, so the panel paints over the parent's other
            // children.
            ParentControl.Controls.SetChildIndex(Panel, 0);
        }

        private void Run()
        {
            DateTime startDateTime = DateTime.Now;
            double rate = 0.0d;
            do
            {
                // The rate is six times the elapsed seconds, so the panel reaches full width after
                // about a sixth of a second. For example, with a width of 600 at 0.1 s, rate is
                // 0.6 and w is 360.
                rate = (DateTime.Now - startDateTime).TotalSeconds * 6.0d;
                int w = (int)(Bounds.Width * rate);
                ParentControl.SuspendLayout();
                Panel.SuspendLayout();
                if (DirectionToRight)
                {
                    Panel.Size = new Size(w, Bounds.Height);
                }
                else
                {
                    Panel.Size = new Size(w, Bounds.Height);
                    // The right edge stays fixed while the panel grows leftward: a w of 360 out of
                    // 600 puts the panel at x 240.
                    Panel.Location = new Point(Bounds.Width - w, Bounds.Top);
                }
                Panel.ResumeLayout(true);
                ParentControl.ResumeLayout(false);
                // The loop never yields to the message loop, so this forced synchronous repaint is
                // what makes each step visible.
                Panel.Refresh();
            } while (rate < 1.0d);
        }

    }
}
