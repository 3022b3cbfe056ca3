using System;
using ComponentFactory.Krypton.Toolkit;
namespace melveLia.Calib.Krypton
{
    partial class AVClipListViewControl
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
            if (disposing == true)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                this.PrvDispose();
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
            this.listView = new System.Windows.Forms.ListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.pathColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.resolutionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.durationColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.rateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.parColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.cutInColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.cutOutClumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.AllowDrop = true;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.pathColumnHeader,
            this.resolutionColumnHeader,
            this.durationColumnHeader,
            this.rateColumnHeader,
            this.parColumnHeader,
            this.cutInColumnHeader,
            this.cutOutClumnHeader});
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.ShowItemToolTips = true;
            this.listView.Size = new System.Drawing.Size(640, 150);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listView_ItemChecked);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.DoubleClick += new System.EventHandler(this.listView_DoubleClick);
            this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
            this.listView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.listView_PreviewKeyDown);
            this.listView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView_KeyUp);
            this.listView.DragOver += new System.Windows.Forms.DragEventHandler(this.listView_DragOver);
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "Name";
            this.nameColumnHeader.Width = 220;
            // 
            // pathColumnHeader
            // 
            this.pathColumnHeader.Text = "Path";
            this.pathColumnHeader.Width = 160;
            // 
            // resolutionColumnHeader
            // 
            this.resolutionColumnHeader.Text = "Resolution";
            this.resolutionColumnHeader.Width = 80;
            // 
            // durationColumnHeader
            // 
            this.durationColumnHeader.Text = "Duration";
            this.durationColumnHeader.Width = 70;
            // 
            // rateColumnHeader
            // 
            this.rateColumnHeader.Text = "Rate";
            // 
            // parColumnHeader
            // 
            this.parColumnHeader.Text = "PAR";
            // 
            // cutInColumnHeader
            // 
            this.cutInColumnHeader.Text = "CutIn";
            this.cutInColumnHeader.Width = 70;
            // 
            // cutOutClumnHeader
            // 
            this.cutOutClumnHeader.Text = "CutOut";
            this.cutOutClumnHeader.Width = 70;
            // 
            // AVClipListViewControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.listView);
            this.Name = "AVClipListViewControl";
            this.Size = new System.Drawing.Size(640, 150);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.ColumnHeader pathColumnHeader;
        private System.Windows.Forms.ColumnHeader resolutionColumnHeader;
        private System.Windows.Forms.ColumnHeader durationColumnHeader;
        private System.Windows.Forms.ColumnHeader rateColumnHeader;
        private System.Windows.Forms.ColumnHeader parColumnHeader;
        private System.Windows.Forms.ColumnHeader cutInColumnHeader;
        private System.Windows.Forms.ColumnHeader cutOutClumnHeader;
    }
}
