using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// A pair of buttons that set the in and the out point at the current time: of the media's cut
  /// range (Type Cut) or, through ClickIN and ClickOUT, of a range the program keeps (Type Range).
  /// After a click the focus is handed on with ForwardFocus.
  /// </summary>
  public class RangeButtonControl : UserControl, System.ComponentModel.ISupportInitialize
  {
    public void BeginInit() { }

    public void EndInit() { }

    public enum RangeType
    {
      Cut,
      Range
    }

    private readonly KryptonButton inButton = new KryptonButton();
    private readonly KryptonButton outButton = new KryptonButton();
    private readonly ToolTip toolTip = new ToolTip();
    private string mCustomMarkInToolTipText;
    private string mCustomMarkOutToolTipText;

    public RangeButtonControl()
    {
      inButton.Values.Text = "[";
      outButton.Values.Text = "]";
      foreach( KryptonButton button in new[] { outButton, inButton})
      {
        button.Dock = DockStyle.Left;
        button.Width = 25;
        Controls.Add( button);
      }
      inButton.Click += delegate { PerformIn(); };
      outButton.Click += delegate { PerformOut(); };
    }

    [DefaultValue( RangeType.Cut)]
    public RangeType Type { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaPropertyComponent MediaProperty { get; set; }

    public int BorderRounding { get; set; }

    public Padding ButtonPadding { get; set; }

    public PaletteBorderStyle GroupBorderStyle { get; set; }

    public Color FillColorA { get; set; }

    /// <summary>The in button's tool tip; null leaves none.</summary>
    [DefaultValue( null)]
    public string CustomMarkInToolTipText
    {
      get { return mCustomMarkInToolTipText; }
      set { mCustomMarkInToolTipText = value; toolTip.SetToolTip( inButton, value); }
    }

    [DefaultValue( null)]
    public string CustomMarkOutToolTipText
    {
      get { return mCustomMarkOutToolTipText; }
      set { mCustomMarkOutToolTipText = value; toolTip.SetToolTip( outButton, value); }
    }

    public event EventHandler ClickIN;

    public event EventHandler ClickOUT;

    public event EventHandler ForwardFocus;

    public void PerformIn()
    {
      if( Type == RangeType.Cut)
        MediaProperty?.SetCutInAtCurrent();
      ClickIN?.Invoke( this, EventArgs.Empty);
      ForwardFocus?.Invoke( this, EventArgs.Empty);
    }

    public void PerformOut()
    {
      if( Type == RangeType.Cut)
        MediaProperty?.SetCutOutAtCurrent();
      ClickOUT?.Invoke( this, EventArgs.Empty);
      ForwardFocus?.Invoke( this, EventArgs.Empty);
    }

    protected override void Dispose( bool disposing)
    {
      if( disposing)
        toolTip.Dispose();
      base.Dispose( disposing);
    }
  }
}
