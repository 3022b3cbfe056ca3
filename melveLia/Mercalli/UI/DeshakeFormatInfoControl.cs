/*
 * Hosts a KryptonInfoLabel in progress format and exposes a Linking property that attaches the
 * control to a DeshakeComponent's GraphChanged event.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
  public partial class DeshakeFormatInfoControl : UserControl
  {
    public DeshakeFormatInfoControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    [Category("Linking")]
    public DeshakeComponent Deshake
    {
      [DebuggerStepThrough]
      get { return mDeshake; }
      set
      {
        // Assigning the same component again does nothing; otherwise the handler moves from the
        // old component to the new one, and assigning null only detaches it.
        if (mDeshake != value)
        {
          if (mDeshake != null)
          {
            mDeshake.GraphChanged -= new EventHandler(Deshake_GraphChanged);
          }
          mDeshake = value;
          if (mDeshake != null)
          {
            mDeshake.GraphChanged += new EventHandler(Deshake_GraphChanged);
          }
        }
      }
    }

    private void Deshake_GraphChanged(object sender, EventArgs e)
    {
    }

	}
}
