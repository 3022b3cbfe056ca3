using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The timeline's mode: toggles that show the timeline trimmed to the cut range, or sliced to
  /// the current time slice (while the media property supports slices).
  /// </summary>
  public class TimelineModeControl : UserControl, ISupportInitialize
  {
    private readonly KryptonCheckButton trimButton = new KryptonCheckButton();
    private readonly KryptonCheckButton sliceButton = new KryptonCheckButton();
    private MediaPropertyComponent mMediaProperty;

    public TimelineModeControl()
    {
      FlowLayoutPanel panel = new FlowLayoutPanel();
      panel.AutoSize = true;
      panel.Dock = DockStyle.Fill;
      foreach( KryptonCheckButton button in new[] { trimButton, sliceButton})
      {
        button.Size = new System.Drawing.Size( 30, 22);
        button.Margin = new Padding( 0);
        panel.Controls.Add( button);
      }
      trimButton.Values.Text = "[ ]";
      sliceButton.Values.Text = "| |";
      trimButton.Click += delegate { if( mMediaProperty != null) mMediaProperty.Trimming = trimButton.Checked; };
      sliceButton.Click += delegate { if( mMediaProperty != null) mMediaProperty.Sliced = sliceButton.Checked; };
      Controls.Add( panel);
      UpdateState();
    }

    public void BeginInit() { }

    public void EndInit() { UpdateState(); }

    [Category( "Linking"), DefaultValue( null)]
    public MediaPropertyComponent MediaProperty
    {
      get { return mMediaProperty; }
      set
      {
        if( mMediaProperty != null)
        {
          mMediaProperty.TrimmingChanged -= Property_Changed;
          mMediaProperty.SlicedChanged -= Property_Changed;
          mMediaProperty.SliceEnabledChanged -= Property_Changed;
        }
        mMediaProperty = value;
        if( mMediaProperty != null)
        {
          mMediaProperty.TrimmingChanged += Property_Changed;
          mMediaProperty.SlicedChanged += Property_Changed;
          mMediaProperty.SliceEnabledChanged += Property_Changed;
        }
        UpdateState();
      }
    }

    protected override void Dispose( bool disposing)
    {
      if( disposing)
        MediaProperty = null;
      base.Dispose( disposing);
    }

    private void Property_Changed( object sender, EventArgs e)
    {
      UpdateState();
    }

    private void UpdateState()
    {
      trimButton.Enabled = mMediaProperty != null;
      trimButton.Checked = mMediaProperty != null && mMediaProperty.Trimming;
      sliceButton.Visible = mMediaProperty != null && mMediaProperty.SliceEnabled;
      sliceButton.Checked = mMediaProperty != null && mMediaProperty.Sliced;
    }
  }
}
