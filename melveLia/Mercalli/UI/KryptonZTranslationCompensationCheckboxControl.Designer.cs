using System.ComponentModel;
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Mercalli.UI {
    public partial class KryptonZTranslationCompensationCheckboxControl {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.zTranslationCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
            this.SuspendLayout();
            // 
            // zTranslationCheckBox
            // 
            this.zTranslationCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zTranslationCheckBox.Location = new System.Drawing.Point(0, 0);
            this.zTranslationCheckBox.Name = "zTranslationCheckBox";
            this.zTranslationCheckBox.Size = new System.Drawing.Size(201, 32);
            this.zTranslationCheckBox.TabIndex = 0;
            this.zTranslationCheckBox.Values.Text = "Zoom Compensation";
            this.zTranslationCheckBox.CheckedChanged += new System.EventHandler(this.zTranslationCheckBox_CheckedChanged);
            // 
            // KryptonZTranslationCompensationCheckboxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.zTranslationCheckBox);
            this.Name = "KryptonZTranslationCompensationCheckboxControl";
            this.Size = new System.Drawing.Size(201, 32);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ComponentFactory.Krypton.Toolkit.KryptonCheckBox zTranslationCheckBox;


    }
}
