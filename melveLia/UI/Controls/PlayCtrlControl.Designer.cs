using System;
using System.Windows;
using System.Drawing;
namespace melveLia.UI.Controls
{
	partial class PlayCtrlControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.bgPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.timePanel = new System.Windows.Forms.Panel();
			this.timeTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
			this.buttonGroup = new ComponentFactory.Krypton.Toolkit.KryptonGroup();
			this.firstButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.playButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.pauseButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			this.lastButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
			((System.ComponentModel.ISupportInitialize)(this.bgPanel)).BeginInit();
			this.bgPanel.SuspendLayout();
			this.tableLayoutPanel.SuspendLayout();
			this.timePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonGroup.Panel)).BeginInit();
			this.buttonGroup.Panel.SuspendLayout();
			this.buttonGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// bgPanel
			// 
			this.bgPanel.Controls.Add(this.tableLayoutPanel);
			this.bgPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bgPanel.Location = new System.Drawing.Point(0, 0);
			this.bgPanel.Margin = new System.Windows.Forms.Padding(0);
			this.bgPanel.Name = "bgPanel";
			this.bgPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelCustom1;
			this.bgPanel.Size = new System.Drawing.Size(383, 48);
			this.bgPanel.StateCommon.ColorStyle = ComponentFactory.Krypton.Toolkit.PaletteColorStyle.ButtonMapped16;
			this.bgPanel.StateDisabled.Color1 = System.Drawing.Color.Gray;
			this.bgPanel.StateDisabled.Color2 = System.Drawing.Color.DimGray;
			this.bgPanel.TabIndex = 0;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.CausesValidation = false;
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.00001F));
			this.tableLayoutPanel.Controls.Add(this.timePanel, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.buttonGroup, 1, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 1;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(383, 48);
			this.tableLayoutPanel.TabIndex = 2;
			// 
			// timePanel
			// 
			this.timePanel.AutoSize = true;
			this.timePanel.Controls.Add(this.timeTextBox);
			this.timePanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.timePanel.Location = new System.Drawing.Point(3, 3);
			this.timePanel.Name = "timePanel";
			this.timePanel.Size = new System.Drawing.Size(93, 42);
			this.timePanel.TabIndex = 0;
			// 
			// timeTextBox
			// 
			this.timeTextBox.AcceptsReturn = true;
			this.timeTextBox.AlwaysActive = false;
			this.timeTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.timeTextBox.CausesValidation = false;
			this.timeTextBox.Location = new System.Drawing.Point(0, 9);
			this.timeTextBox.MaxLength = 12;
			this.timeTextBox.Name = "timeTextBox";
			this.timeTextBox.Size = new System.Drawing.Size(92, 25);
			this.timeTextBox.StateActive.Back.Color1 = System.Drawing.Color.White;
			this.timeTextBox.StateActive.Content.Color1 = System.Drawing.Color.Black;
			this.timeTextBox.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.timeTextBox.StateCommon.Border.Rounding = 2;
			this.timeTextBox.StateCommon.Content.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.timeTextBox.StateCommon.Content.Padding = new System.Windows.Forms.Padding(1);
			this.timeTextBox.TabIndex = 2;
			this.timeTextBox.Text = "00:00;00";
			this.timeTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.timeTextBox.UseMnemonic = false;
			this.timeTextBox.WordWrap = false;
			this.timeTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.timeTextBox_KeyDown);
			// 
			// buttonGroup
			// 
			this.buttonGroup.GroupBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GroupBoxClient;
			this.buttonGroup.GroupBorderStyle = ComponentFactory.Krypton.Toolkit.PaletteBorderStyle.HeaderPrimary;
			this.buttonGroup.Location = new System.Drawing.Point(102, 3);
			this.buttonGroup.Name = "buttonGroup";
			// 
			// buttonGroup.Panel
			// 
			this.buttonGroup.Panel.Controls.Add(this.firstButton);
			this.buttonGroup.Panel.Controls.Add(this.playButton);
			this.buttonGroup.Panel.Controls.Add(this.pauseButton);
			this.buttonGroup.Panel.Controls.Add(this.lastButton);
			this.buttonGroup.Size = new System.Drawing.Size(178, 42);
			this.buttonGroup.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.buttonGroup.StateCommon.Border.Rounding = 5;
			this.buttonGroup.StateDisabled.Back.Color1 = System.Drawing.Color.Gray;
			this.buttonGroup.StateDisabled.Back.Color2 = System.Drawing.Color.Gray;
			this.buttonGroup.StateDisabled.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.buttonGroup.StateDisabled.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
			this.buttonGroup.TabIndex = 1;
			// 
			// firstButton
			// 
			this.firstButton.CanFocus = false;
			this.firstButton.CausesValidation = false;
			this.firstButton.Location = new System.Drawing.Point(25, 6);
			this.firstButton.Margin = new System.Windows.Forms.Padding(0);
			this.firstButton.Name = "firstButton";
			this.firstButton.Size = new System.Drawing.Size(24, 24);
			this.firstButton.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.firstButton.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.firstButton.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None)));
			this.firstButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
			this.firstButton.StatePressed.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.firstButton.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.LightLight60;
			this.firstButton.StateTracking.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.firstButton.StateTracking.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.DarkDark25;
			this.firstButton.TabIndex = 2;
			this.firstButton.Values.Image = global::melveLia.UI.Properties.Resources.MediaFirst24;
			this.firstButton.Values.Text = "";
			this.firstButton.Visible = false;
			this.firstButton.Click += new System.EventHandler(this.firstButton_Click);
			// 
			// playButton
			// 
			this.playButton.CanFocus = false;
			this.playButton.CausesValidation = false;
			this.playButton.Location = new System.Drawing.Point(52, 2);
			this.playButton.Margin = new System.Windows.Forms.Padding(0);
			this.playButton.Name = "playButton";
			this.playButton.Size = new System.Drawing.Size(32, 32);
			this.playButton.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.playButton.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.playButton.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None)));
			this.playButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
			this.playButton.StatePressed.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.playButton.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.LightLight60;
			this.playButton.StateTracking.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.playButton.StateTracking.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.DarkDark25;
			this.playButton.TabIndex = 0;
			this.playButton.Values.Image = global::melveLia.UI.Properties.Resources.MediaPlay32;
			this.playButton.Values.Text = "";
			this.playButton.Click += new System.EventHandler(this.playButton_Click);
			// 
			// pauseButton
			// 
			this.pauseButton.CanFocus = false;
			this.pauseButton.Location = new System.Drawing.Point(88, 2);
			this.pauseButton.Margin = new System.Windows.Forms.Padding(0);
			this.pauseButton.Name = "pauseButton";
			this.pauseButton.Size = new System.Drawing.Size(32, 32);
			this.pauseButton.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.pauseButton.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.pauseButton.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None)));
			this.pauseButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
			this.pauseButton.StatePressed.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.pauseButton.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.LightLight60;
			this.pauseButton.StateTracking.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.pauseButton.StateTracking.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.DarkDark25;
			this.pauseButton.TabIndex = 1;
			this.pauseButton.Values.Image = global::melveLia.UI.Properties.Resources.MediaPause32;
			this.pauseButton.Values.Text = "";
			this.pauseButton.Click += new System.EventHandler(this.pauseButton_Click);
			// 
			// lastButton
			// 
			this.lastButton.CanFocus = false;
			this.lastButton.CausesValidation = false;
			this.lastButton.Location = new System.Drawing.Point(124, 6);
			this.lastButton.Margin = new System.Windows.Forms.Padding(0);
			this.lastButton.Name = "lastButton";
			this.lastButton.Size = new System.Drawing.Size(24, 24);
			this.lastButton.StateCommon.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.lastButton.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.lastButton.StateCommon.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None) 
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.None)));
			this.lastButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(0);
			this.lastButton.StatePressed.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.lastButton.StatePressed.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.LightLight60;
			this.lastButton.StateTracking.Back.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.lastButton.StateTracking.Content.Image.Effect = ComponentFactory.Krypton.Toolkit.PaletteImageEffect.DarkDark25;
			this.lastButton.TabIndex = 3;
			this.lastButton.Values.Image = global::melveLia.UI.Properties.Resources.MediaLast24;
			this.lastButton.Values.Text = "";
			this.lastButton.Visible = false;
			this.lastButton.Click += new System.EventHandler(this.lastButton_Click);
			// 
			// PlayCtrlControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.bgPanel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "PlayCtrlControl";
			this.Size = new System.Drawing.Size(383, 48);
			this.Load += new System.EventHandler(this.PlayCtrlControl_Load);
			((System.ComponentModel.ISupportInitialize)(this.bgPanel)).EndInit();
			this.bgPanel.ResumeLayout(false);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.timePanel.ResumeLayout(false);
			this.timePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.buttonGroup.Panel)).EndInit();
			this.buttonGroup.Panel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.buttonGroup)).EndInit();
			this.buttonGroup.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		
		private ComponentFactory.Krypton.Toolkit.KryptonButton pauseButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton playButton;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
		private ComponentFactory.Krypton.Toolkit.KryptonTextBox timeTextBox;
		private ComponentFactory.Krypton.Toolkit.KryptonPanel bgPanel;
		private System.Windows.Forms.Panel timePanel;
		private ComponentFactory.Krypton.Toolkit.KryptonButton firstButton;
		private ComponentFactory.Krypton.Toolkit.KryptonButton lastButton;
		private ComponentFactory.Krypton.Toolkit.KryptonGroup buttonGroup;

		private ComponentFactory.Krypton.Toolkit.KryptonCommand mStartCommand;
		private ComponentFactory.Krypton.Toolkit.KryptonCommand mStopCommand;
		private ComponentFactory.Krypton.Toolkit.KryptonCommand mStepToFirstCommand;
		private ComponentFactory.Krypton.Toolkit.KryptonCommand mStepToLastCommand;

		private float mTimeValue = 0;
	}
}
