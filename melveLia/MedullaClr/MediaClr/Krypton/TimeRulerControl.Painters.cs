using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The ruler's external painters: objects that draw over the ruler after it drew itself (the
  /// search radius of the inpainting, say), with the ruler's metrics they draw by.
  /// </summary>
  public partial class TimeRulerControl
  {
    /// <summary>
    /// The graphics an external painter draws with.
    /// </summary>
    public class ExPaintEventArgs : PaintEventArgs
    {
      public ExPaintEventArgs( Graphics graphics, Rectangle clipRect) : base( graphics, clipRect)
      {
      }
    }

    /// <summary>
    /// Draws over a ruler; Ruler is set while the painter is in the ruler's ExternalPainters.
    /// </summary>
    public abstract class ExternalPainterBase
    {
      private TimeRulerControl mRuler;

      [Browsable( false)]
      public TimeRulerControl Ruler
      {
        get { return mRuler; }
        internal set
        {
          if( mRuler != value)
          {
            mRuler = value;
            OnRulerChanged( EventArgs.Empty);
          }
        }
      }

      /// <summary>The height the painter draws above the ruler's own header.</summary>
      public virtual int MoreHeaderHeight
      {
        get { return 0; }
      }

      public virtual void OnRulerChanged( EventArgs e)
      {
      }

      /// <summary>Draws after the ruler drew its needle.</summary>
      public virtual void OnDrawTimeCursor( ExPaintEventArgs e)
      {
      }
    }

    private class ExternalPainterCollection : Collection<ExternalPainterBase>
    {
      private readonly TimeRulerControl mRuler;

      public ExternalPainterCollection( TimeRulerControl ruler)
      {
        mRuler = ruler;
      }

      protected override void InsertItem( int index, ExternalPainterBase item)
      {
        base.InsertItem( index, item);
        item.Ruler = mRuler;
        mRuler.Invalidate();
      }

      protected override void SetItem( int index, ExternalPainterBase item)
      {
        this[index].Ruler = null;
        base.SetItem( index, item);
        item.Ruler = mRuler;
        mRuler.Invalidate();
      }

      protected override void RemoveItem( int index)
      {
        ExternalPainterBase item = this[index];
        base.RemoveItem( index);
        item.Ruler = null;
        mRuler.Invalidate();
      }

      protected override void ClearItems()
      {
        ExternalPainterBase[] items = new ExternalPainterBase[Count];
        CopyTo( items, 0);
        base.ClearItems();
        foreach( ExternalPainterBase item in items)
          item.Ruler = null;
        mRuler.Invalidate();
      }
    }

    private ExternalPainterCollection mExternalPainters;
    private Font mHeaderFont;
    private Font mNoniusFont;
    private Color mNeedleColor = Color.Red;

    [Browsable( false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public Collection<ExternalPainterBase> ExternalPainters
    {
      get { return mExternalPainters ?? (mExternalPainters = new ExternalPainterCollection( this)); }
    }

    /// <summary>The font of the ruler's header texts; the control's font unless set.</summary>
    [Category( "Appearance")]
    public Font HeaderFont
    {
      get { return mHeaderFont ?? Font; }
      set { mHeaderFont = value; Invalidate(); }
    }

    /// <summary>The small font of the values shown beside the needle.</summary>
    [Category( "Appearance")]
    public Font NoniusFont
    {
      get { return mNoniusFont ?? (mNoniusFont = new Font( Font.FontFamily, Math.Max( 6f, Font.SizeInPoints - 1.5f))); }
      set { mNoniusFont = value; Invalidate(); }
    }

    [Category( "Appearance"), DefaultValue( typeof( Color), "Red")]
    public Color NeedleColor
    {
      get { return mNeedleColor; }
      set { mNeedleColor = value; Invalidate(); }
    }

    /// <summary>The media time the needle stands at.</summary>
    [Browsable( false)]
    public double NeedleTime
    {
      get { return MediaProperty != null ? MediaProperty.MediaTime : 0.0; }
    }

    /// <summary>Frames per second of the media; 25 without media.</summary>
    [Browsable( false)]
    public double FrameRate
    {
      get
      {
        double duration = MediaProperty != null ? MediaProperty.FrameDuration.ToDouble() : 0.0;
        return duration > 0.0 ? 1.0 / duration : 25.0;
      }
    }

    /// <summary>The start of the frame that holds the time.</summary>
    public double RoundToFrameTime( double time)
    {
      double rate = FrameRate;
      return Math.Floor( time * rate + 1e-9) / rate;
    }

    public int TimeToPixelPosition32( double time)
    {
      return (int)Math.Round( TimeToX( time));
    }

    /// <summary>Where the needle is drawn, a few pixels either side, over the ruler's height.</summary>
    [Browsable( false)]
    public Rectangle DisplayHoverNeedleBounds
    {
      get { return new Rectangle( TimeToPixelPosition32( NeedleTime) - 4, 0, 9, ClientSize.Height); }
    }

    protected override void OnPaint( PaintEventArgs e)
    {
      base.OnPaint( e);
      if( mExternalPainters == null || MediaProperty == null || !MediaProperty.Online || MediaProperty.MediaDuration <= 0)
        return;
      ExPaintEventArgs ex = new ExPaintEventArgs( e.Graphics, e.ClipRectangle);
      foreach( ExternalPainterBase painter in mExternalPainters)
        painter.OnDrawTimeCursor( ex);
    }
  }
}
