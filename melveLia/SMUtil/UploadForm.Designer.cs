namespace melveLia.SMUtil {
    partial class UploadForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadForm));
            this.cancelButton = new System.Windows.Forms.Button();
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.topPanelTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.titleLabel = new System.Windows.Forms.Label();
            this.targetPictureBox = new System.Windows.Forms.PictureBox();
            this.contentPanelTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.statusTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.filesTabel = new System.Windows.Forms.Label();
            this.fielesText = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.nameText = new System.Windows.Forms.Label();
            this.fileSizeLabel = new System.Windows.Forms.Label();
            this.fileSizeText = new System.Windows.Forms.Label();
            this.totalProgressLabel = new System.Windows.Forms.Label();
            this.totalProgressText = new System.Windows.Forms.Label();
            this.currentFileProgressBar = new System.Windows.Forms.ProgressBar();
            this.totalProgressBar = new System.Windows.Forms.ProgressBar();
            this.bottomPanelTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.closeButton = new System.Windows.Forms.Button();
            this.totalRemainingRabel = new System.Windows.Forms.Label();
            this.updateTimer = new System.Windows.Forms.Timer(this.components);
            this.mainTableLayoutPanel.SuspendLayout();
            this.topPanelTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetPictureBox)).BeginInit();
            this.contentPanelTableLayoutPanel.SuspendLayout();
            this.statusTableLayoutPanel.SuspendLayout();
            this.bottomPanelTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.AutoSize = true;
            this.cancelButton.Location = new System.Drawing.Point(265, 13);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(104, 25);
            this.cancelButton.TabIndex = 0;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.AutoSize = true;
            this.mainTableLayoutPanel.BackColor = System.Drawing.Color.DarkGray;
            this.mainTableLayoutPanel.ColumnCount = 1;
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainTableLayoutPanel.Controls.Add(this.topPanelTableLayoutPanel, 0, 0);
            this.mainTableLayoutPanel.Controls.Add(this.contentPanelTableLayoutPanel, 0, 1);
            this.mainTableLayoutPanel.Controls.Add(this.bottomPanelTableLayoutPanel, 0, 2);
            this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 3;
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.Size = new System.Drawing.Size(372, 227);
            this.mainTableLayoutPanel.TabIndex = 1;
            // 
            // topPanelTableLayoutPanel
            // 
            this.topPanelTableLayoutPanel.AutoSize = true;
            this.topPanelTableLayoutPanel.BackColor = System.Drawing.Color.Gray;
            this.topPanelTableLayoutPanel.ColumnCount = 2;
            this.topPanelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.topPanelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.topPanelTableLayoutPanel.Controls.Add(this.titleLabel, 0, 0);
            this.topPanelTableLayoutPanel.Controls.Add(this.targetPictureBox, 1, 0);
            this.topPanelTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.topPanelTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanelTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.topPanelTableLayoutPanel.Name = "topPanelTableLayoutPanel";
            this.topPanelTableLayoutPanel.RowCount = 1;
            this.topPanelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.topPanelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.topPanelTableLayoutPanel.Size = new System.Drawing.Size(372, 58);
            this.topPanelTableLayoutPanel.TabIndex = 2;
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabel.Location = new System.Drawing.Point(3, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(260, 58);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "YouTube Video Uploader";
            this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // targetPictureBox
            // 
            this.targetPictureBox.Location = new System.Drawing.Point(269, 3);
            this.targetPictureBox.Name = "targetPictureBox";
            this.targetPictureBox.Size = new System.Drawing.Size(100, 50);
            this.targetPictureBox.TabIndex = 1;
            this.targetPictureBox.TabStop = false;
            // 
            // contentPanelTableLayoutPanel
            // 
            this.contentPanelTableLayoutPanel.AutoSize = true;
            this.contentPanelTableLayoutPanel.ColumnCount = 1;
            this.contentPanelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentPanelTableLayoutPanel.Controls.Add(this.statusTableLayoutPanel, 0, 0);
            this.contentPanelTableLayoutPanel.Controls.Add(this.currentFileProgressBar, 0, 2);
            this.contentPanelTableLayoutPanel.Controls.Add(this.totalProgressBar, 0, 3);
            this.contentPanelTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanelTableLayoutPanel.Location = new System.Drawing.Point(3, 61);
            this.contentPanelTableLayoutPanel.Name = "contentPanelTableLayoutPanel";
            this.contentPanelTableLayoutPanel.RowCount = 2;
            this.contentPanelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.contentPanelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.contentPanelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
            this.contentPanelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.contentPanelTableLayoutPanel.Size = new System.Drawing.Size(366, 122);
            this.contentPanelTableLayoutPanel.TabIndex = 3;
            // 
            // statusTableLayoutPanel
            // 
            this.statusTableLayoutPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.statusTableLayoutPanel.AutoSize = true;
            this.statusTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.statusTableLayoutPanel.ColumnCount = 2;
            this.statusTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.statusTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.statusTableLayoutPanel.Controls.Add(this.filesTabel, 0, 0);
            this.statusTableLayoutPanel.Controls.Add(this.fielesText, 1, 0);
            this.statusTableLayoutPanel.Controls.Add(this.nameLabel, 0, 1);
            this.statusTableLayoutPanel.Controls.Add(this.nameText, 1, 1);
            this.statusTableLayoutPanel.Controls.Add(this.fileSizeLabel, 0, 2);
            this.statusTableLayoutPanel.Controls.Add(this.fileSizeText, 1, 2);
            this.statusTableLayoutPanel.Controls.Add(this.totalProgressLabel, 0, 3);
            this.statusTableLayoutPanel.Controls.Add(this.totalProgressText, 1, 3);
            this.statusTableLayoutPanel.Location = new System.Drawing.Point(104, 9);
            this.statusTableLayoutPanel.Name = "statusTableLayoutPanel";
            this.statusTableLayoutPanel.Padding = new System.Windows.Forms.Padding(12);
            this.statusTableLayoutPanel.RowCount = 4;
            this.contentPanelTableLayoutPanel.SetRowSpan(this.statusTableLayoutPanel, 2);
            this.statusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.statusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.statusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.statusTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.statusTableLayoutPanel.Size = new System.Drawing.Size(158, 76);
            this.statusTableLayoutPanel.TabIndex = 0;
            // 
            // filesTabel
            // 
            this.filesTabel.AutoSize = true;
            this.filesTabel.Location = new System.Drawing.Point(15, 12);
            this.filesTabel.Name = "filesTabel";
            this.filesTabel.Size = new System.Drawing.Size(31, 13);
            this.filesTabel.TabIndex = 0;
            this.filesTabel.Text = "Files:";
            // 
            // fielesText
            // 
            this.fielesText.AutoSize = true;
            this.fielesText.Location = new System.Drawing.Point(72, 12);
            this.fielesText.Name = "fielesText";
            this.fielesText.Size = new System.Drawing.Size(30, 13);
            this.fielesText.TabIndex = 1;
            this.fielesText.Text = "4 / 9";
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(15, 25);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(38, 13);
            this.nameLabel.TabIndex = 2;
            this.nameLabel.Text = "Name:";
            // 
            // nameText
            // 
            this.nameText.AutoSize = true;
            this.nameText.Location = new System.Drawing.Point(72, 25);
            this.nameText.Name = "nameText";
            this.nameText.Size = new System.Drawing.Size(71, 13);
            this.nameText.TabIndex = 3;
            this.nameText.Text = "MyVideo.mov";
            // 
            // fileSizeLabel
            // 
            this.fileSizeLabel.AutoSize = true;
            this.fileSizeLabel.Location = new System.Drawing.Point(15, 38);
            this.fileSizeLabel.Name = "fileSizeLabel";
            this.fileSizeLabel.Size = new System.Drawing.Size(30, 13);
            this.fileSizeLabel.TabIndex = 4;
            this.fileSizeLabel.Text = "Size:";
            // 
            // fileSizeText
            // 
            this.fileSizeText.AutoSize = true;
            this.fileSizeText.Location = new System.Drawing.Point(72, 38);
            this.fileSizeText.Name = "fileSizeText";
            this.fileSizeText.Size = new System.Drawing.Size(68, 13);
            this.fileSizeText.TabIndex = 5;
            this.fileSizeText.Text = "2MB / 20MB";
            // 
            // totalProgressLabel
            // 
            this.totalProgressLabel.AutoSize = true;
            this.totalProgressLabel.Location = new System.Drawing.Point(15, 51);
            this.totalProgressLabel.Name = "totalProgressLabel";
            this.totalProgressLabel.Size = new System.Drawing.Size(51, 13);
            this.totalProgressLabel.TabIndex = 6;
            this.totalProgressLabel.Text = "Progress:";
            // 
            // totalProgressText
            // 
            this.totalProgressText.AutoSize = true;
            this.totalProgressText.Location = new System.Drawing.Point(72, 51);
            this.totalProgressText.Name = "totalProgressText";
            this.totalProgressText.Size = new System.Drawing.Size(27, 13);
            this.totalProgressText.TabIndex = 7;
            this.totalProgressText.Text = "60%";
            // 
            // currentFileProgressBar
            // 
            this.currentFileProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currentFileProgressBar.Location = new System.Drawing.Point(3, 95);
            this.currentFileProgressBar.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.currentFileProgressBar.Name = "currentFileProgressBar";
            this.currentFileProgressBar.Size = new System.Drawing.Size(360, 10);
            this.currentFileProgressBar.TabIndex = 0;
            this.currentFileProgressBar.Value = 20;
            this.currentFileProgressBar.Visible = false;
            // 
            // totalProgressBar
            // 
            this.totalProgressBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.totalProgressBar.Location = new System.Drawing.Point(3, 107);
            this.totalProgressBar.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.totalProgressBar.Name = "totalProgressBar";
            this.totalProgressBar.Size = new System.Drawing.Size(360, 14);
            this.totalProgressBar.TabIndex = 1;
            this.totalProgressBar.Value = 60;
            // 
            // bottomPanelTableLayoutPanel
            // 
            this.bottomPanelTableLayoutPanel.AutoSize = true;
            this.bottomPanelTableLayoutPanel.BackColor = System.Drawing.Color.Gray;
            this.bottomPanelTableLayoutPanel.ColumnCount = 3;
            this.bottomPanelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomPanelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomPanelTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomPanelTableLayoutPanel.Controls.Add(this.closeButton, 0, 1);
            this.bottomPanelTableLayoutPanel.Controls.Add(this.totalRemainingRabel, 1, 1);
            this.bottomPanelTableLayoutPanel.Controls.Add(this.cancelButton, 2, 1);
            this.bottomPanelTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanelTableLayoutPanel.Location = new System.Drawing.Point(0, 186);
            this.bottomPanelTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.bottomPanelTableLayoutPanel.Name = "bottomPanelTableLayoutPanel";
            this.bottomPanelTableLayoutPanel.RowCount = 2;
            this.bottomPanelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.bottomPanelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bottomPanelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bottomPanelTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.bottomPanelTableLayoutPanel.Size = new System.Drawing.Size(372, 41);
            this.bottomPanelTableLayoutPanel.TabIndex = 1;
            // 
            // closeButton
            // 
            this.closeButton.AutoSize = true;
            this.closeButton.Location = new System.Drawing.Point(3, 13);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(104, 25);
            this.closeButton.TabIndex = 2;
            this.closeButton.Text = "Completed, Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Visible = false;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // totalRemainingRabel
            // 
            this.totalRemainingRabel.AutoSize = true;
            this.totalRemainingRabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.totalRemainingRabel.ForeColor = System.Drawing.Color.Gainsboro;
            this.totalRemainingRabel.Location = new System.Drawing.Point(113, 10);
            this.totalRemainingRabel.Name = "totalRemainingRabel";
            this.totalRemainingRabel.Size = new System.Drawing.Size(53, 31);
            this.totalRemainingRabel.TabIndex = 1;
            this.totalRemainingRabel.Text = "8 Minutes";
            this.totalRemainingRabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // updateTimer
            // 
            this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
            // 
            // UploadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 227);
            this.Controls.Add(this.mainTableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "UploadForm";
            this.Text = "melveLia YouTube Uploader (60%)";
            this.Load += new System.EventHandler(this.UploadForm_Load);
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            this.topPanelTableLayoutPanel.ResumeLayout(false);
            this.topPanelTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.targetPictureBox)).EndInit();
            this.contentPanelTableLayoutPanel.ResumeLayout(false);
            this.contentPanelTableLayoutPanel.PerformLayout();
            this.statusTableLayoutPanel.ResumeLayout(false);
            this.statusTableLayoutPanel.PerformLayout();
            this.bottomPanelTableLayoutPanel.ResumeLayout(false);
            this.bottomPanelTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel topPanelTableLayoutPanel;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.PictureBox targetPictureBox;
        private System.Windows.Forms.TableLayoutPanel bottomPanelTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel contentPanelTableLayoutPanel;
        private System.Windows.Forms.ProgressBar currentFileProgressBar;
        private System.Windows.Forms.ProgressBar totalProgressBar;
        private System.Windows.Forms.Label totalRemainingRabel;
        private System.Windows.Forms.TableLayoutPanel statusTableLayoutPanel;
        private System.Windows.Forms.Label filesTabel;
        private System.Windows.Forms.Label fielesText;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label nameText;
        private System.Windows.Forms.Label fileSizeLabel;
        private System.Windows.Forms.Label fileSizeText;
        private System.Windows.Forms.Label totalProgressLabel;
        private System.Windows.Forms.Label totalProgressText;
        private System.Windows.Forms.Timer updateTimer;
        private System.Windows.Forms.Button closeButton;
    }
}
