/*
 * Offers three buttons, off, horizontal and vertical, that show and change the split-screen
 * comparison setting of a linked TransformComponent. Clicks do not set the buttons' checked states
 * themselves; they write Splitscreen and SplitscreenMode on the component. UpdateStat redraws the
 * buttons from the component's state whenever it raises SplitscreenChanged or ConnectedChanged, or
 * when a different component is linked. Without a linked component, clicks have no effect and all
 * three buttons appear unchecked.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
  public partial class KryptonSplitscreenOptionControl : UserControl
  {
    private TransformComponent mTransform;

    public KryptonSplitscreenOptionControl()
    {
      InitializeComponent();
      // Replaces the designer's label and tooltip texts with localized resources, then clears all
      // buttons because no component is linked yet.
      lLabel.Text = Properties.Resources.LabelCompare;
      toolTip1.SetToolTip(this.horizontalCheckButton, Properties.Resources.SplitscreenHorizontalToolTip);
      toolTip1.SetToolTip(this.verticalCheckButton, Properties.Resources.SplitscreenVerticallToolTip);
      UpdateStat();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    [Category("Linking")]
    public TransformComponent Transform
    {
      [DebuggerStepThrough]
      get { return mTransform; }
      set
      {
        // Reassigning the same component does nothing; otherwise both handlers move to the new
        // component and the buttons are refreshed at once instead of waiting for an event.
        if (mTransform != value)
        {
          if (mTransform != null)
          {
            mTransform.SplitscreenChanged -= new EventHandler(mTransform_SplitscreenChanged);
            mTransform.ConnectedChanged -= new EventHandler(mTransform_ConnectedChanged);
          }
          mTransform = value;
          if (mTransform != null)
          {
            mTransform.SplitscreenChanged += new EventHandler(mTransform_SplitscreenChanged);
            mTransform.ConnectedChanged += new EventHandler(mTransform_ConnectedChanged);
          }
          UpdateStat();
        }
      }
    }

    private void mTransform_ConnectedChanged(object sender, EventArgs e)
    {
      UpdateStat();
    }

    private void mTransform_SplitscreenChanged(object sender, EventArgs e)
    {
      UpdateStat();
    }

    public string HorizontalButtonText
    {
      get { return horizontalCheckButton.Values.Text; }
      set { horizontalCheckButton.Values.Text = value; }
    }

    public System.Drawing.Image HorizontalButtonImage
    {
      get { return horizontalCheckButton.Values.Image; }
    }

    public string VerticalButtonText
    {
      get { return verticalCheckButton.Values.Text; }
      set { verticalCheckButton.Values.Text = value; }
    }

    public System.Drawing.Image VerticalButtonImage
    {
      get { return verticalCheckButton.Values.Image; }
    }

    [Browsable(true)]
    [Category("Behavior")]
    [DefaultValue(typeof(bool), "true")]
    public bool ShowLabel
    {
      [DebuggerStepThrough]
      get
      {
        // Reads and writes the label's own visibility, so the setting is not stored anywhere else
        // in this control.
        return lLabel.Visible;
      }
      set
      {
        lLabel.Visible = value;
      }
    }

    /// <summary>
    /// Maps the component's state onto at most one checked button: when not split, off is checked;
    /// Horizontal or Vertical checks the matching button; any other mode while split, or having no
    /// linked component, leaves all three unchecked.
    /// </summary>
    private void UpdateStat()
    {
      if (Transform != null)
      {
        if (Transform.Splitscreen)
        {
          switch (Transform.SplitscreenMode)
          {
            case SplitscreenMode.Horizontal:
              offCheckButton.Checked = false;
              horizontalCheckButton.Checked = true;
              verticalCheckButton.Checked = false;
              break;
            case SplitscreenMode.Vertical:
              offCheckButton.Checked = false;
              horizontalCheckButton.Checked = false;
              verticalCheckButton.Checked = true;
              break;
            default:
              offCheckButton.Checked = false;
              horizontalCheckButton.Checked = false;
              verticalCheckButton.Checked = false;
              break;
          }
        }
        else
        {
          offCheckButton.Checked = true;
          horizontalCheckButton.Checked = false;
          verticalCheckButton.Checked = false;
        }
      }
      else
      {
        offCheckButton.Checked = false;
        horizontalCheckButton.Checked = false;
        verticalCheckButton.Checked = false;
      }
    }

    private void ActivateOrToggleMode(SplitscreenMode mode)
    {
      if (Transform != null)
      {
        // Turns split screen on in the requested mode if it is off or set to the other mode, and
        // turns it off if that mode is already active; for example, with Horizontal active,
        // clicking vertical switches to Vertical, and clicking vertical again switches split
        // screen off.
        if (!Transform.Splitscreen || Transform.SplitscreenMode != mode)
        {
          // Writes the mode before enabling split screen, so the component is already in the
          // requested mode when it turns on.
          Transform.SplitscreenMode = mode;
          Transform.Splitscreen = true;
        }
        else
        {
          Transform.Splitscreen = false;
        }
      }
    }

    private void horizontalCheckButton_Click(object sender, EventArgs e)
    {
      ActivateOrToggleMode(SplitscreenMode.Horizontal);
    }

    private void verticalCheckButton_Click(object sender, EventArgs e)
    {
      ActivateOrToggleMode(SplitscreenMode.Vertical);
    }

    private void offCheckButton_Click(object sender, EventArgs e)
    {
      // Unlike the other two buttons, off never toggles: clicking it while already off just writes
      // false again.
      if (Transform != null)
      {
        Transform.Splitscreen = false;
      }
    }
	}
}
