/*
 * Shows the current media time code of a linked MediaPropertyComponent in an editable text box and
 * writes parsed edits back as the new time code. Media and time-code change events refresh the
 * text through UpdateTextBox, and TextChanged parses the text with the media frame rate. Both
 * share DisableNotifyCount, so a refresh does not loop back into an edit, and a refresh raised
 * while an edit is being applied is skipped.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
public class TCViewControl : UserControl
   {
   /// <summary>
   /// Nonzero while UpdateTextBox or TextBox_TextChanged is running. Each of those methods does
   /// nothing when entered with a nonzero count, which breaks the Text, TextChanged, MediaTimeCode,
   /// MediaTimeChanged cycle.
   /// </summary>
   private int DisableNotifyCount = 0;
   #region Component Designer generated code
   /// <summary>
   /// Required designer variable.
   /// </summary>
   private System.ComponentModel.IContainer components;
   private System.Windows.Forms.TextBox textBox;
		
   #region Component Designer generated code
   /// <summary>
   /// Required method for Designer support - do not modify
   /// the contents of this method with the code editor.
   /// </summary>
   private void InitializeComponent() {
			this.textBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// textBox
			// 
			this.textBox.BackColor = System.Drawing.Color.LightBlue;
			this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox.Font = new System.Drawing.Font("Courier New", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBox.Location = new System.Drawing.Point(0, 0);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(160, 24);
			this.textBox.TabIndex = 0;
			this.textBox.Text = "00:00:00:00";
			this.textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
			// 
			// TCViewControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.textBox);
			this.MinimumSize = new System.Drawing.Size(160, 26);
			this.Name = "TCViewControl";
			this.Size = new System.Drawing.Size(160, 26);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
   #endregion


   #endregion
   
   public
   TCViewControl()
      {
      InitializeComponent();
      
      // Starts disabled; UpdateTextBox enables it only once an online media property is linked.
      this.textBox.Enabled = false; 
      }

   private MediaPropertyComponent mMediaProperty = null;

   private void
   PrvDispose()
      {
      MediaProperty = null;
      }

   [Category("Linking")]
   public
   MediaPropertyComponent   MediaProperty
      {
      get
         {
         return mMediaProperty;
         } 
      set
         {
         // The old property is unhooked before the new one is hooked, so this control stops
         // receiving events from a property it no longer shows. Assigning null, as PrvDispose
         // does, just unhooks and shows the offline placeholder.
         if (value != mMediaProperty)
            {
            if (mMediaProperty != null)
               {
               mMediaProperty.MediaTimeChanged -= new EventHandler(this.MediaProperty_MediaTimeCodeChanged);
               mMediaProperty.MediaChanged -= new EventHandler(this.MediaProperty_MediaChanged);
               }

            mMediaProperty = value;

            if (mMediaProperty != null)
               {
               mMediaProperty.MediaTimeChanged += new EventHandler(this.MediaProperty_MediaTimeCodeChanged);
               mMediaProperty.MediaChanged += new EventHandler(this.MediaProperty_MediaChanged);
               }
            this.UpdateTextBox();
            }

         }
      }

   private void
   MediaProperty_MediaChanged(object sender, EventArgs e)
      {
      this.UpdateTextBox();
      }
   
   private void
   MediaProperty_MediaTimeCodeChanged(object sender, EventArgs e)
      {
      this.UpdateTextBox();
      }

   private void
   UpdateTextBox()
      {
      if(this.DisableNotifyCount == 0)
         {
         this.DisableNotifyCount++;
         // Without online media the box shows a fixed placeholder time code and is disabled so it
         // cannot be edited.
         if((this.MediaProperty == null) || !this.MediaProperty.Online)
            {
            this.textBox.Text    = MedullaMedia.SmpteTimeCodeTextFrom( TimeCode.From( 0, 1, 1 ) );
            this.textBox.Enabled = false;
            }
         else
            {
            this.textBox.Text    = MedullaMedia.SmpteTimeCodeTextFrom( this.MediaProperty.MediaTimeCode );
            this.textBox.Enabled = true;
            }
         this.DisableNotifyCount--;
         }
      }

   private void
   TextBox_TextChanged(object sender, EventArgs e)
      {
      TimeCode tc = default(TimeCode);
      if(this.DisableNotifyCount == 0)
         {
         this.DisableNotifyCount++;
         // Text that does not parse with the media's frame rate is ignored, and the media time
         // stays as it was until the text becomes valid.
         if(MediaProperty != null && MediaProperty.Online && MedullaMedia.TryParseSmpteTimeCode(out tc, this.textBox.Text, this.MediaProperty.FrameRate))
            {
            this.MediaProperty.MediaTimeCode = tc;
            }
         this.DisableNotifyCount--;
         }
      }

   #region Overrides

   protected
   override
   void
   Dispose(Boolean disposing)
      {
      if (disposing)
         {
         // Clearing MediaProperty removes this control's handlers from the property, whose event
         // lists would otherwise keep referring to it.
         PrvDispose();
         }
      if( disposing && (components != null) )
         {
         components.Dispose();
         }

      base.Dispose (disposing);
      }
   #endregion
   }
}
