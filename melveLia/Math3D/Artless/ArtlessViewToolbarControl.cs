/*
 * A WinForms toolbar that ties an ArtlessView and an ArtlessSceneComponent together: button clicks
 * go to the view (trackball reset, left or right eye view, edit mode, stereoscopic toggle), and
 * the field-of-view spinner writes into the scene. It listens to the view's PropertyChanged and
 * the scene's Changed events and refreshes the spinner and the checked states through
 * UpdatePropertyControls. That refresh is skipped between BeginInit and EndInit and in design
 * mode. Every element starts hidden and is shown through the Visible properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.Math3D.Artless
{
	/// <summary>
	/// ArtlessViewToolbarControl
	/// </summary>
	public class ArtlessViewToolbarControl : UserControl, ISupportInitialize
	{
		/// <summary>
		/// Above zero only while UpdatePropertyControls is writing into the controls; the spinner's
		/// ValueChanged handler writes to the scene only at zero, so a value copied from the scene
		/// is not written back into it.
		/// </summary>
		int DisableNotifyCount = 0;

		private FlowLayoutPanel flowLayoutPanel;
		private IContainer components;
		private Button resetTrackballMatrixButton;
		private ToolTip toolTip;
		private Button atLeftEyeButton;
		private Button atRightEyeButton;
		private NumericUpDown fovDegNumericUpDown;
		private ToolStrip toolStrip1;
		private ToolStripButton pointToolStripButton;
		private ToolStripButton handToolStripButton;
		private ToolStripButton anaglpyhToolStripButton;

		private ArtlessView mViewControl = null;
		private ArtlessSceneComponent mScene = null;
		/// <summary>
		/// True by default, so a toolbar built in code without BeginInit refreshes at once; false
		/// only between BeginInit and EndInit.
		/// </summary>
		bool Initialized = true;

		/// <summary>
		/// ArtlessViewToolbarControl()
		/// </summary>
		public ArtlessViewToolbarControl()
		{
			InitializeComponent();

			Disposed += new EventHandler(ArtlessViewToolbarControl_Disposed);
		}

		void ArtlessViewToolbarControl_Disposed(object sender, EventArgs e)
		{
			// Setting ViewControl to null detaches PropertyChanged, so the view stops calling into
			// this disposed control.
			Disposed -= new EventHandler(ArtlessViewToolbarControl_Disposed);
			ViewControl = null;
		}

		#region ISupportInitialize

		/// <summary>
		/// BeginInit(), ISupportInitialize
		/// </summary>
		public void BeginInit()
		{
			Initialized = false;
		}

		/// <summary>
		/// EndInit(), ISupportInitialize
		/// </summary>
		public void EndInit()
		{
			Initialized = true;
			// Catches up on any refresh that was skipped while Initialized was false.
			UpdatePropertyControls();
		}

		#endregion

		#region Linking Properties

		/// <summary>
		/// ViewControl
		/// </summary>
		[Category("Linking")]
		public ArtlessView ViewControl
		{
			get
			{
				return mViewControl;
			}
			set
			{
				// The old view is detached before the new one is attached, so the handler is never
				// subscribed twice. Unlike Scene, assigning a view does not refresh; the checked
				// states update on its next PropertyChanged or on EndInit.
				if (mViewControl != value)
				{
					if (mViewControl != null)
					{
						mViewControl.PropertyChanged -= mViewControl_PropertyChanged;
					}

					mViewControl = value;

					if (mViewControl != null)
					{
						mViewControl.PropertyChanged += mViewControl_PropertyChanged;
					}
				}
			}
		}

		void mViewControl_PropertyChanged(object sender, EventArgs e)
		{
			UpdatePropertyControls();
		}

		/// <summary>
		/// Scene
		/// </summary>
		[Category("Linking")]
		public ArtlessSceneComponent Scene
		{
			get
			{
				return mScene;
			}
			set
			{
				if (mScene != value)
				{

					if (mScene != null)
					{
						mScene.Changed -= mScene_Changed;
					}

					mScene = value;

					if (mScene != null)
					{
						mScene.Changed += mScene_Changed;
					}

					// Refreshes at once so the spinner shows the new scene's fovDeg.
					UpdatePropertyControls();
				}
			}
		}

		void mScene_Changed(object sender, EventArgs e)
		{
			UpdatePropertyControls();
		}

		#endregion

		#region Visibled Elements

		/// <summary>
		/// VisibleResetTrackballButton
		/// </summary>
		[Category("Visibled Elements"), DefaultValue(typeof(bool), "false")]
		public bool VisibleResetTrackballButton
		{
			get
			{
				return resetTrackballMatrixButton.Visible;
			}
			set
			{
				resetTrackballMatrixButton.Visible = value;
			}
		}

		/// <summary>
		/// VisibleAtLeftEyeButton
		/// </summary>
		[Category("Visibled Elements"), DefaultValue(typeof(bool), "false")]
		public bool VisibleAtLeftEyeButton
		{
			get
			{
				return atLeftEyeButton.Visible;
			}
			set
			{
				atLeftEyeButton.Visible = value;
			}
		}

		/// <summary>
		/// VisibleAtRightEyeButton
		/// </summary>
		[Category("Visibled Elements"), DefaultValue(typeof(bool), "false")]
		public bool VisibleAtRightEyeButton
		{
			get
			{
				return atRightEyeButton.Visible;
			}
			set
			{
				atRightEyeButton.Visible = value;
			}
		}

		/// <summary>
		/// VisibleFovDegNumericUpDown
		/// </summary>
		[Category("Visibled Elements"), DefaultValue(false)]
		public bool VisibleFovDegNumericUpDown
		{
			get
			{
				return fovDegNumericUpDown.Visible;
			}
			set
			{
				fovDegNumericUpDown.Visible = value;
			}
		}

		/// <summary>
		/// VisibleClickEditMode
		/// </summary>
		[Category("Visibled Elements"), DefaultValue(false)]
		public bool VisibleClickEditMode
		{
			get
			{
				return pointToolStripButton.Visible;
			}
			set
			{
				// Both edit-mode buttons are shown or hidden together; the getter reads only
				// pointToolStripButton.
				pointToolStripButton.Visible = value;
				handToolStripButton.Visible = value;
			}
		}

		/// <summary>
		/// VisibleAnaglpyh
		/// </summary>
		[Category("Visibled Elements"), DefaultValue(false)]
		public bool VisibleAnaglpyh
		{
			get
			{
				return anaglpyhToolStripButton.Visible;
			}
			set
			{
				anaglpyhToolStripButton.Visible = value;
			}
		}

		#endregion

		void UpdatePropertyControls()
		{
			if (!Initialized || DesignMode)
			{
				return;
			}

			try
			{
				DisableNotifyCount++;

				// The spinner is synced only while visible. It allows 1 to 179 with one decimal
				// place, so a fovDeg outside that range makes NumericUpDown throw
				// ArgumentOutOfRangeException. For example, 45.0 is accepted, but 200 or 0 throws.
				if (VisibleFovDegNumericUpDown && Scene != null)
				{
					fovDegNumericUpDown.Value = (decimal)Scene.fovDeg;
				}

				if (ViewControl != null)
				{
					// ClickEdit checks the hand button and Trackball checks the point button.
					// Fixed leaves both unchecked.
					handToolStripButton.Checked = (ViewControl.EditMode == View3DEditMode.ClickEdit);
					pointToolStripButton.Checked = (ViewControl.EditMode == View3DEditMode.Trackball);
					anaglpyhToolStripButton.Checked = ViewControl.Stereoscopic;
				}
			}
			finally
			{
				// Runs even when the Value assignment throws, so the counter returns to zero and
				// later spinner edits still reach the scene.
				DisableNotifyCount--;
			}
		}

		private void resetTrackballMatrixButton_Click(object sender, EventArgs e)
		{
			if (ViewControl != null)
			{
				ViewControl.ResetTrackballMatrix();
			}
		}

		private void atLeftEyeButton_Click(object sender, EventArgs e)
		{
			if (ViewControl != null)
			{
				ViewControl.SetLeftEyeViewViaTrackballMatrix();
			}
		}

		private void atRightEyeButton_Click(object sender, EventArgs e)
		{
			if (ViewControl != null)
			{
				ViewControl.SetRightEyeViewViaTrackballMatrix();
			}
		}

		private void fovDegNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if (Scene != null)
			{
				// Skips the write-back while UpdatePropertyControls is setting Value from the
				// scene.
				if (DisableNotifyCount == 0)
				{
					Scene.fovDeg = (float)fovDegNumericUpDown.Value;
				}
			}
		}

		private void handToolStripButton_Click(object sender, EventArgs e)
		{
			if (ViewControl != null)
			{
				ViewControl.EditMode = View3DEditMode.ClickEdit;
			}
		}

		private void pointToolStripButton_Click(object sender, EventArgs e)
		{
			if (ViewControl != null)
			{
				ViewControl.EditMode = View3DEditMode.Trackball;
			}
		}

		private void anaglpyhToolStripButton_Click(object sender, EventArgs e)
		{
			if (ViewControl != null)
			{
				// Flips the current state, so each click alternates between stereoscopic and
				// normal display.
				ViewControl.Stereoscopic = ! ViewControl.Stereoscopic;
			}
		}

		#region Component Designer generated code

		/// <summary> 
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			this.flowLayoutPanel = new FlowLayoutPanel();
			this.resetTrackballMatrixButton = new Button();
			this.atLeftEyeButton = new Button();
			this.atRightEyeButton = new Button();
			this.fovDegNumericUpDown = new NumericUpDown();
			this.toolStrip1 = new ToolStrip();
			this.pointToolStripButton = new ToolStripButton();
			this.handToolStripButton = new ToolStripButton();
			this.toolTip = new ToolTip(this.components);
			this.anaglpyhToolStripButton = new ToolStripButton();
			this.flowLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fovDegNumericUpDown)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// flowLayoutPanel
			// 
			this.flowLayoutPanel.AutoSize = true;
			this.flowLayoutPanel.BackColor = System.Drawing.SystemColors.HotTrack;
			this.flowLayoutPanel.Controls.Add(this.resetTrackballMatrixButton);
			this.flowLayoutPanel.Controls.Add(this.atLeftEyeButton);
			this.flowLayoutPanel.Controls.Add(this.atRightEyeButton);
			this.flowLayoutPanel.Controls.Add(this.fovDegNumericUpDown);
			this.flowLayoutPanel.Controls.Add(this.toolStrip1);
			this.flowLayoutPanel.Dock = DockStyle.Fill;
			this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
			this.flowLayoutPanel.Name = "flowLayoutPanel";
			this.flowLayoutPanel.Size = new System.Drawing.Size(679, 29);
			this.flowLayoutPanel.TabIndex = 0;
			// 
			// resetTrackballMatrixButton
			// 
			this.resetTrackballMatrixButton.AutoSize = true;
			this.resetTrackballMatrixButton.Location = new System.Drawing.Point(1, 1);
			this.resetTrackballMatrixButton.Margin = new System.Windows.Forms.Padding(1);
			this.resetTrackballMatrixButton.Name = "resetTrackballMatrixButton";
			this.resetTrackballMatrixButton.Size = new System.Drawing.Size(52, 23);
			this.resetTrackballMatrixButton.TabIndex = 0;
			this.resetTrackballMatrixButton.Text = "Reset";
			this.toolTip.SetToolTip(this.resetTrackballMatrixButton, "Reset Trackball");
			this.resetTrackballMatrixButton.UseVisualStyleBackColor = true;
			this.resetTrackballMatrixButton.Visible = false;
			this.resetTrackballMatrixButton.Click += new EventHandler(resetTrackballMatrixButton_Click);
			// 
			// atLeftEyeButton
			// 
			this.atLeftEyeButton.AutoSize = true;
			this.atLeftEyeButton.Location = new System.Drawing.Point(55, 1);
			this.atLeftEyeButton.Margin = new System.Windows.Forms.Padding(1);
			this.atLeftEyeButton.Name = "atLeftEyeButton";
			this.atLeftEyeButton.Size = new System.Drawing.Size(69, 23);
			this.atLeftEyeButton.TabIndex = 1;
			this.atLeftEyeButton.Text = "At Left Eye";
			this.toolTip.SetToolTip(this.atLeftEyeButton, 
				"Aus der Sicht des linken Auges.\r\n" +
				"\r\n" +
				"(Anwendung: benötigt ein SpyView mit DualViewSpy)");
			this.atLeftEyeButton.UseVisualStyleBackColor = true;
			this.atLeftEyeButton.Visible = false;
			this.atLeftEyeButton.Click += new EventHandler(atLeftEyeButton_Click);
			// 
			// atRightEyeButton
			// 
			this.atRightEyeButton.AutoSize = true;
			this.atRightEyeButton.Location = new System.Drawing.Point(126, 1);
			this.atRightEyeButton.Margin = new System.Windows.Forms.Padding(1);
			this.atRightEyeButton.Name = "atRightEyeButton";
			this.atRightEyeButton.Size = new System.Drawing.Size(76, 23);
			this.atRightEyeButton.TabIndex = 2;
			this.atRightEyeButton.Text = "At Right Eye";
			this.toolTip.SetToolTip(this.atRightEyeButton, 
				"Aus der Sicht des rechten Auges.\r\n"+
				"\r\n" +
				"(Anwendung: benötigt ein SpyView mit DualViewSpy)\r\n");
			this.atRightEyeButton.UseVisualStyleBackColor = true;
			this.atRightEyeButton.Visible = false;
			this.atRightEyeButton.Click += new EventHandler(atRightEyeButton_Click);
			// 
			// fovDegNumericUpDown
			// 
			this.fovDegNumericUpDown.DecimalPlaces = 1;
			this.fovDegNumericUpDown.Location = new System.Drawing.Point(206, 3);
			this.fovDegNumericUpDown.Maximum = new decimal(new int[] {
            179,
            0,
            0,
            0});
			this.fovDegNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.fovDegNumericUpDown.Name = "fovDegNumericUpDown";
			this.fovDegNumericUpDown.Size = new System.Drawing.Size(49, 20);
			this.fovDegNumericUpDown.TabIndex = 3;
			this.fovDegNumericUpDown.TextAlign = HorizontalAlignment.Right;
			this.toolTip.SetToolTip(this.fovDegNumericUpDown, "Field of View Angle (DEG)");
			this.fovDegNumericUpDown.Value = new decimal(new int[] {
            179,
            0,
            0,
            0});
			this.fovDegNumericUpDown.Visible = false;
			this.fovDegNumericUpDown.ValueChanged += new EventHandler(fovDegNumericUpDown_ValueChanged);
			// 
			// toolStrip1
			// 
			this.toolStrip1.BackColor = System.Drawing.Color.Transparent;
			this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.pointToolStripButton,
            this.handToolStripButton,
			this.anaglpyhToolStripButton});
			this.toolStrip1.Location = new System.Drawing.Point(258, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.RenderMode = ToolStripRenderMode.System;
			this.toolStrip1.Size = new System.Drawing.Size(103, 25);
			this.toolStrip1.TabIndex = 4;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// pointToolStripButton
			// 
			this.pointToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.pointToolStripButton.Image = global::melveLia.Math3D.Artless.Properties.Resources.Selector16;
			this.pointToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.pointToolStripButton.Name = "pointToolStripButton";
			this.pointToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.pointToolStripButton.Text = "Normal Mode";
			this.pointToolStripButton.Visible = false;
			this.pointToolStripButton.Click += new EventHandler(pointToolStripButton_Click);
			// 
			// handToolStripButton
			// 
			this.handToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.handToolStripButton.Image = global::melveLia.Math3D.Artless.Properties.Resources.Hand16;
			this.handToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.handToolStripButton.Name = "handToolStripButton";
			this.handToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.handToolStripButton.Text = "Click and Edit Mode";
			this.handToolStripButton.Visible = false;
			this.handToolStripButton.Click += new EventHandler(handToolStripButton_Click);
			// 
			// anaglpyhToolStripButton
			// 
			this.anaglpyhToolStripButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.anaglpyhToolStripButton.Image = global::melveLia.Math3D.Artless.Properties.Resources.GlassesB16;
			this.anaglpyhToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.anaglpyhToolStripButton.Name = "anaglpyhToolStripButton";
			this.anaglpyhToolStripButton.Size = new System.Drawing.Size(23, 22);
			this.anaglpyhToolStripButton.Text = "Anaglyph";
			this.anaglpyhToolStripButton.Visible = false;
			this.anaglpyhToolStripButton.Click += new EventHandler(anaglpyhToolStripButton_Click);
			// 
			// ArtlessViewToolbarControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.flowLayoutPanel);
			this.Name = "ArtlessViewToolbarControl";
			this.Size = new System.Drawing.Size(679, 29);
			this.flowLayoutPanel.ResumeLayout(false);
			this.flowLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fovDegNumericUpDown)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
