/*
 * Lets the user choose the image of one stock, either from a drop-down of preset images or by
 * loading a file from disk. ChangeStockValue checks the incoming stock and refills the gear
 * component's image list from the stock's behavior presets. UpdateValue copies StockEdit.ImagePath
 * into the gear. The gear's SelectedImagePathChanged event writes the chosen path back to
 * StockEdit, guarded by the edit counters. Both inputs stay disabled until a non-null stock
 * arrives.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI.Productions;
using melveLia.UI.Controls;
using melveLia.UI;
using melveLia.Interop.Rendering;
using melveLia.Heroglyph.UI.Components;
using melveLia.UI.Utilities;

namespace melveLia.Heroglyph.UI.Controls
{
    public class ProductionStockImageDropDownControl : ProductionStockUserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductionStockImageDropDownControl"/> class.
        /// </summary>
        public ProductionStockImageDropDownControl()
        {
            InitializeComponent();
            
            // This unlocalized filter only holds until Localize replaces it with one built from
            // localized text.
            openFileDialog.Filter = melveLia.UI.Definition.DialogFilter_Images;

            imageDropButtonGear.WindowManagerComponent = this.WindowManagerPersitentComponent;

            // Both inputs start disabled, because there is no stock yet whose image could be
            // edited.
            imageLoadLinkLabel.Enabled = false;
            imageSelectDropButton.Enabled = false;
        }

        protected override void Localize()
        {
            imageLoadLinkLabel.Text = WindowManager.LocalizedText(EnumTxt.LoadImage);
            openFileDialog.Filter = melveLia.UI.Definition.GetDialogFilter_Images(WindowManager.LocalizedText(EnumTxt.AllElements), null);

            // The title is replaced only when the lookup returns text, so an empty translation
            // keeps the designer's "Open Image".
            String value = WindowManager.LocalizedText(EnumTxt.LoadImage);
            if (!String.IsNullOrEmpty(value))
            {
                openFileDialog.Title = value;
            }
        }

        /// <summary>
        /// Changed StockValue.
        /// </summary>
        protected override void ChangeStockValue(Stock stock)
        {
            // A null stock is accepted and just disables the inputs. A non-null stock must have a
            // Behavior whose type carries an image, or an exception is thrown before any control
            // state changes.
            if (stock != null)
            {
                if (stock.Behavior == null)
                {
                    throw new NullReferenceException("Stock.Behavior");
                }

                if (!Behavior.ContainsImage(stock.Behavior.Type))
                {
                    throw new NotSupportedException("Not supported Behavior.Type: " + stock.Behavior.Type);
                }
            }

            imageLoadLinkLabel.Enabled = stock != null;
            imageSelectDropButton.Enabled = stock != null;

            if (stock != null)
            {
                // The list is cleared and refilled in preset order. For a null stock this block is
                // skipped, so the previous images stay in the list.
                this.imageDropButtonGear.Images.Clear();

                foreach (Preset preset in stock.Behavior.Presets)
                {
                    this.imageDropButtonGear.Images.AddPath(preset.Path);
                }
            }

        }


        /// <summary>
        /// Updates the value.
        /// </summary>
        protected override void UpdateValue()
        {
            // With no StockEdit the gear is given an empty path rather than null.
            if (this.StockEdit != null)
            {
                imageDropButtonGear.SelectedImagePath = StockEdit.ImagePath;
            }
            else
            {
                imageDropButtonGear.SelectedImagePath = "";
            }
        }

        #region Event-Handler

        private void DropButtonGear_SelectedChanged(object sender, EventArgs e)
        {
            // The write-back happens only at run time, with a StockEdit present and both counters
            // at zero. InnerEditCounter is raised around the assignment, so a change event that
            // re-enters this handler during the write is ignored.
            if (!this.DesignMode &&
                this.StockEdit != null &&
                this.InnerEditCounter == 0 &&
                this.ProtectStockCounter == 0)
            {
                this.InnerEditCounter++;
                this.StockEdit.ImagePath = imageDropButtonGear.SelectedImagePath;
                this.InnerEditCounter--;
            }
        }

        private void imageLoadLinkLabel_LinkClicked(object sender, EventArgs e)
        {
            // The file is imported into the gear only when the dialog returns OK, with true passed
            // as the second argument.
            if (this.openFileDialog.ShowDialog() == DialogResult.OK)
            {
                imageDropButtonGear.ImportPath(this.openFileDialog.FileName, true);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The gear component is created with this container, so it is disposed here as
                // well.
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
            this.components = new System.ComponentModel.Container();
            this.imageTableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.imageSelectDropButton = new ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton();
            this.imageLoadLinkLabel = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.imageDropButtonGear = new ImageDropButtonGearComponent(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.imageTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // imageTableLayoutPanel2
            // 
            this.imageTableLayoutPanel2.AutoSize = true;
            this.imageTableLayoutPanel2.BackColor = System.Drawing.Color.Transparent;
            this.imageTableLayoutPanel2.ColumnCount = 3;
            this.imageTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.imageTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.imageTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.imageTableLayoutPanel2.Controls.Add(this.imageSelectDropButton, 1, 0);
            this.imageTableLayoutPanel2.Controls.Add(this.imageLoadLinkLabel, 1, 1);
            this.imageTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageTableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.imageTableLayoutPanel2.Name = "imageTableLayoutPanel2";
            this.imageTableLayoutPanel2.RowCount = 2;
            this.imageTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.imageTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.imageTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.imageTableLayoutPanel2.Size = new System.Drawing.Size(116, 91);
            this.imageTableLayoutPanel2.TabIndex = 6;
            // 
            // imageSelectDropButton
            // 
            this.imageSelectDropButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.imageSelectDropButton.ButtonImageSize = new System.Drawing.Size(90, 54);
            this.imageSelectDropButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ButtonSpec;
            this.imageSelectDropButton.CrumbButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Standalone;
            this.imageSelectDropButton.DropDownOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Top;
            this.imageSelectDropButton.LineItems = 8;
            this.imageSelectDropButton.Location = new System.Drawing.Point(3, 3);
            this.imageSelectDropButton.Name = "imageSelectDropButton";
            this.imageSelectDropButton.RootImage = global::melveLia.Heroglyph.UI.Properties.Resources.FavRoot16;
            this.imageSelectDropButton.RootText = "";
            this.imageSelectDropButton.SelectedGroup = null;
            this.imageSelectDropButton.ShowImageToopTips = true;
            this.imageSelectDropButton.Size = new System.Drawing.Size(110, 62);
            this.imageSelectDropButton.Splitter = false;
            this.imageSelectDropButton.TabIndex = 0;
            this.imageSelectDropButton.UnselectedImage = null;
            // 
            // imageLoadLinkLabel
            // 
            this.imageLoadLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.imageLoadLinkLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.imageLoadLinkLabel.Location = new System.Drawing.Point(19, 69);
            this.imageLoadLinkLabel.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.imageLoadLinkLabel.Name = "imageLoadLinkLabel";
            this.imageLoadLinkLabel.Size = new System.Drawing.Size(78, 19);
            this.imageLoadLinkLabel.TabIndex = 1;
            this.imageLoadLinkLabel.Values.Text = "Load Image...";
            this.imageLoadLinkLabel.LinkClicked += new System.EventHandler(this.imageLoadLinkLabel_LinkClicked);
            // 
            // imageDropButtonGear
            // 
            this.imageDropButtonGear.DropButton = this.imageSelectDropButton;
            this.imageDropButtonGear.NormalImageSize = new System.Drawing.Size(60, 42);
            this.imageDropButtonGear.ResetButtonVisible = true;
            this.imageDropButtonGear.TooltipImageSize = new System.Drawing.Size(160, 140);
            this.imageDropButtonGear.SelectedImagePathChanged += new System.EventHandler(this.DropButtonGear_SelectedChanged);
            //
            // openFileDialog
            //
            this.openFileDialog.Title = "Open Image";
            // 
            // ProductionStockImageDropDownControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.imageTableLayoutPanel2);
            this.Name = "ProductionStockImageDropDownControl";
            this.Size = new System.Drawing.Size(116, 91);
            this.imageTableLayoutPanel2.ResumeLayout(false);
            this.imageTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel imageTableLayoutPanel2;
        private ComponentFactory.Krypton.Toolkit.KryptonImageSelectDropButton imageSelectDropButton;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel imageLoadLinkLabel;
        private ImageDropButtonGearComponent imageDropButtonGear;
        private OpenFileDialog openFileDialog;
    }
}
