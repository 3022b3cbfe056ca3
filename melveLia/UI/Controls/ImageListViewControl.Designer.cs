using melveLia.UI.Picture;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Controls
{
    public class ImageListViewControl : UserControl
    {
        private IContainer components = null;
        private ImageList imageList;
        private ListView listView;
        private Label dropInfoLabel;


        private ImageCollection mImages;
        private int DisableImageCollectionNotifyCount = 0;

        private bool mAllowDelImage = false;
        private bool mAllowImageMoving = false;

        private long ImageCacheSize = 0L;
        private Dictionary<string, System.Drawing.Image> ImageCache = new Dictionary<string, System.Drawing.Image>();

        private IPalette mPalette;
        private PaletteRedirect mPaletteRedirect;

        private PaletteContentStyle mContentStyle;
        private PaletteBorderStyle mBorderStyle;
        private PaletteBackStyle mBackStyle;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.listView = new System.Windows.Forms.ListView();
            this.dropInfoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList.ImageSize = new System.Drawing.Size(120, 80);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // listView
            // 
            this.listView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.LargeImageList = this.imageList;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.OwnerDraw = true;
            this.listView.Size = new System.Drawing.Size(369, 219);
            this.listView.SmallImageList = this.imageList;
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_DrawItem);
            this.listView.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_AfterLabelEdit);
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listView_MouseUp);
            this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
            this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
            this.listView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listView_KeyUp);
            this.listView.DragLeave += new System.EventHandler(this.listView_DragLeave);
            this.listView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.listView_ItemDrag);
            this.listView.DragOver += new System.Windows.Forms.DragEventHandler(this.listView_DragOver);
            // 
            // dropInfoLabel
            // 
            this.dropInfoLabel.AllowDrop = true;
            this.dropInfoLabel.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.dropInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.dropInfoLabel.Location = new System.Drawing.Point(3, 79);
            this.dropInfoLabel.Name = "dropInfoLabel";
            this.dropInfoLabel.Size = new System.Drawing.Size(363, 60);
            this.dropInfoLabel.TabIndex = 2;
            this.dropInfoLabel.Text = "Bilder hier ablegen";
            this.dropInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.dropInfoLabel.DoubleClick += new System.EventHandler(this.dropInfoLabel_DoubleClick);
            this.dropInfoLabel.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
            this.dropInfoLabel.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
            // 
            // ImageListViewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dropInfoLabel);
            this.Controls.Add(this.listView);
            this.Name = "ImageListViewControl";
            this.Size = new System.Drawing.Size(369, 219);
            this.Load += new System.EventHandler(this.ImageListViewControl_Load);
            this.ResumeLayout(false);
        }

        #endregion

        public ImageListViewControl()
        {
            InitializeComponent();
            this.Disposed += new EventHandler(ImageListViewControl_Disposed);
            mPalette = KryptonManager.CurrentGlobalPalette;
            mPaletteRedirect = new PaletteRedirect(mPalette);
            base.BackColor = mPalette.GetBackColor1(PaletteBackStyle.PanelAlternate, PaletteState.Normal);
            base.ForeColor = mPalette.GetContentShortTextColor1(PaletteContentStyle.InputControlStandalone, PaletteState.Normal);
            mImages = new ImageCollection();
            mImages.Cleared += new EventHandler(Images_Cleared);
            mImages.Inserted += new TypedHandler<ImageItem>(Images_Inserted);
            mImages.Removed += new TypedHandler<ImageItem>(Images_Removed);

        }

        private void ImageListViewControl_Disposed(object sender, EventArgs e)
        {
            mImages.Cleared -= new EventHandler(Images_Cleared);
            mImages.Inserted -= new TypedHandler<ImageItem>(Images_Inserted);
            mImages.Removed -= new TypedHandler<ImageItem>(Images_Removed);
            imageList.Images.Clear();

            LoadableImage = null;
            LoadImage = null;
            SelectedIndexChanged = null;
            ImagesChanged = null;
            DoubleClickBlank = null;
            ClickBlank = null;
        }

        #region Events

        [Category("Image Control")]
        public event EventHandler<ImageLoadableEventArgs> LoadableImage;
        [Category("Image Control")]
        public event EventHandler<ImageLoadEventArgs> LoadImage;
        [Category("Image Control")]
        public event EventHandler SelectedIndexChanged;
        [Category("Image Control")]
        public event EventHandler ImagesChanged;
        [Category("Image Control")]
        public event EventHandler DoubleClickBlank;
        [Category("Image Control")]
        public event EventHandler ClickBlank;

        #endregion

        #region public Props

        [Category("Image Control")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImageCollection Images
        {
            get { return mImages; }
        }

        [Category("Image Control")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ListView.SelectedIndexCollection SelectedIndices
        {
            get { return listView.SelectedIndices; }
        }

        [Category("ListView")]
        [DefaultValue(false)]
        public bool LabelEdit
        {
            get { return listView.LabelEdit; }
            set { listView.LabelEdit = value; }
        }


        [Category("ListView")]
        [DefaultValue(false)]
        public bool AllowDropFiles
        {
            get { return listView.AllowDrop; }
            set { listView.AllowDrop = value; UpdateLVStatus(); }
        }

        [Category("ListView")]
        [DefaultValue(false)]
        public bool AllowDelImage
        {
            get { return mAllowDelImage; }
            set { mAllowDelImage = value; }
        }

        [Category("ListView")]
        [DefaultValue(false)]
        public bool AllowImageMoving
        {
            get { return mAllowImageMoving; }
            set { mAllowImageMoving = value; }
        }



        [Category("ListView")]
        public string DropHereText
        {
            get { return dropInfoLabel.Text; }
            set { dropInfoLabel.Text = value; }
        }

        [Category("ListView")]
        [DefaultValue(typeof(System.Drawing.Size), "120;80")]
        public System.Drawing.Size LargeImageSize
        {
            get { return imageList.ImageSize; }
            set { imageList.ImageSize = value; }
        }


        [Category("ListView Item")]
        [DefaultValue(default(PaletteBackStyle))]
        public PaletteBackStyle ItemBackStyle
        {
            get { return mBackStyle; }
            set { mBackStyle = value; }
        }

        [Category("ListView Item")]
        [DefaultValue(default(PaletteBorderStyle))]
        public PaletteBorderStyle ItemBorderStyle
        {
            get { return mBorderStyle; }
            set { mBorderStyle = value; }
        }

        [Category("ListView Item")]
        [DefaultValue(default(PaletteContentStyle))]
        public PaletteContentStyle ItemContentStyle
        {
            get { return mContentStyle; }
            set { mContentStyle = value; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Color BackColor
        {
            set { }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new Color ForeColor
        {
            set { }
        }

        #endregion

        #region Hilfsmethoden

        // prüft, ob dies eine ladbare Bilddatei ist.
        public bool ImageLoadable(string fileName)
        {
            ImageLoadableEventArgs e = new ImageLoadableEventArgs(fileName);
            if (LoadableImage != null) 
                LoadableImage(this, e);
            return e.Valid;
        }

        public bool ImageLoadable(StringCollection files)
        {
            foreach (string fileName in files)
                if (ImageLoadable(fileName))
                    return true;
            return false;
        }

        // loads an image from passed file
        public System.Drawing.Image LoadImageFile(string fileName)
        {
            try
            {
                ImageLoadEventArgs e = new ImageLoadEventArgs(fileName);
                if (LoadImage != null) 
                    LoadImage(this, e);
                return e.Image;
            }
            catch (Exception)
            {
                return null;
            }
        }

        #endregion

        #region Imagemanipulationen

        public void DeleteSelectedImages()
        {
            bool changed = false;
            try
            {
                DisableImageCollectionNotifyCount++;
                foreach (ListViewItem lvi in listView.SelectedItems)
                {
                    Images.Remove(lvi.Tag as ImageItem);
                    changed = true;
                }

                if (listView.Items.Count == 0)
                    imageList.Images.Clear();
            }
            finally
            {
                DisableImageCollectionNotifyCount--;
            }

            if (changed)
            {
                RefreshListView();
                OnImagesChanged(EventArgs.Empty);
            }
        }


        public int AddLoadableImages(StringCollection files)
        {
            int result = 0;
            if (files != null)
            {
                string[] sl = new string[files.Count];
                files.CopyTo(sl, 0);
                result = AddLoadableImages(sl);
            }
            if (result > 0)
            {
                RefreshListView();
                OnImagesChanged(EventArgs.Empty);
            }
            return result;
        }

        public int AddLoadableImages(string[] files)
        {
            int result = 0;
            string s = dropInfoLabel.Text;
            try
            {
                using (new WaitCursorSpan())
                {
                    if (files != null)
                    {
                        for (int i = 0; i < files.Length; i++)
                        {
                            dropInfoLabel.Text = string.Format("{0} / {1}", i + 1, files.Length);
                            dropInfoLabel.Refresh();
                            if (ImageLoadable(files[i]))
                            {
                                InternalAddImageFile(files[i]);
                                ObtainCacheImage(files[i]);
                                result++;
                            }
                        }
                    }

                    if (result > 0)
                    {
                        RefreshListView();
                        OnImagesChanged(EventArgs.Empty);
                    }
                    ClearImageCache();
                }
            }
            finally
            {
                dropInfoLabel.Text = s;
            }
            return result;
        }

        private void ClearImageCache()
        {
            ImageCacheSize = 0;
            ImageCache.Clear();
            GC.Collect();
        }

        private System.Drawing.Image ObtainCacheImage(string fileName)
        {
            const long CACHE_LIMIT = (1024 * 1024) * 1100;
            if (ImageCacheSize > CACHE_LIMIT)
                ClearImageCache();
            if (ImageCache.ContainsKey(fileName))
                return ImageCache[fileName];
            System.Drawing.Image img = LoadImageFile(fileName);
            if (img == null)
                return null;
            ImageCache.Add(fileName, img);
            ImageCacheSize += img.Width * img.Height * 4;
            return img;
        }

        private void InternalAddImageFile(string fileName)
        {
            try
            {
                DisableImageCollectionNotifyCount++;
                mImages.Add(new ImageItem(fileName));
            }
            finally
            {
                DisableImageCollectionNotifyCount--;
            }
        }

        #endregion

        #region ListView-Operationen

        private void RefreshListView()
        {
                UpdateLVItems();
                UpdateLVImages();
                UpdateLVStatus();
        }

        private ListViewItem FindLVItem(ImageItem ii)
        {
            int k = listView.Items.Count;
            while (--k >= 0)
                if (listView.Items[k].Tag == ii)
                    return listView.Items[k];
            return null;
        }

        #endregion

        #region ListView-Updates

        private System.Drawing.Image FotoImage(System.Drawing.Image img, System.Drawing.Size size)
        {
            Bitmap result = new Bitmap(size.Width, size.Height);
            using (Graphics gr = Graphics.FromImage(result))
            {
                gr.CompositingQuality = CompositingQuality.HighQuality;
                gr.InterpolationMode = InterpolationMode.HighQualityBicubic;

                Size ns = img.Size;
                if (ns.Width > size.Width)
                {
                    ns.Height = (int)((float)(ns.Height) * (float)size.Width / (float)(ns.Width));
                    ns.Width = size.Width;
                }

                if (ns.Height > size.Height)
                {
                    ns.Width = (int)((float)(ns.Width) * (float)size.Height / (float)(ns.Height));
                    ns.Height = size.Height;
                }

                gr.DrawImage(img, new System.Drawing.Rectangle((size.Width - ns.Width) / 2, (size.Height - ns.Height) / 2, ns.Width, ns.Height));
            }
            return result;
        }

        private void UpdateLVImages()
        {
            for (int i = 0; i < mImages.Count; i++)
            {
                ListViewItem lvi = listView.Items[i];
                if (lvi.ImageIndex < 0)
                {
                    System.Drawing.Image img = ObtainCacheImage(Images[i].FileName);
                    if (img != null)
                    {
                        lvi.ImageIndex = imageList.Images.Count;
                        imageList.Images.Add(FotoImage(img, imageList.ImageSize));
                    }
                }
            }
        }

        private void UpdateLVItems()
        {
            // Zuerst alle entfernen, für die es nichts mehr gibt.
            int k = listView.Items.Count;
            while (--k >= 0)
            {
                ListViewItem p = listView.Items[k];
                if (mImages.IndexOf(p.Tag as ImageItem) < 0)
                    listView.Items.Remove(p);
            }

            for (int i = 0; i < mImages.Count; i++)
            {
                ImageItem t = mImages[i];
                ListViewItem p = FindLVItem(t);
                if (p == null)
                {
                    p = new ListViewItem(t.Text);
                    p.Tag = mImages[i];
                    listView.Items.Insert(i, p);
                }
                else
                    if (p.Index != i)
                    {
                        listView.Items.Remove(p);
                        listView.Items.Insert(i, p);
                    }
            }
        }

        private void UpdateLVStatus()
        {
            dropInfoLabel.Visible = AllowDropFiles && (Images.Count == 0);
        }

        #endregion
        #region Image Collection

        public class ImageItem
        {
            public ImageItem()
            { }
            public ImageItem(string fileName)
            {
                this.FileName = fileName;
                this.Text = System.IO.Path.GetFileNameWithoutExtension(fileName);
            }

            public string FileName;
            public string Text;
        }

        public class ImageCollection : TypedCollection<ImageItem>
        {
            public StringCollection GetFileNames()
            {
                StringCollection result = new StringCollection();
                foreach (ImageItem i in this)
                    result.Add(i.FileName);
                return result;
            }

            public StringCollection GetFileText()
            {
                StringCollection result = new StringCollection();
                foreach (ImageItem i in this)
                    result.Add(i.Text);
                return result;
            }
        }

        #endregion

        #region ImageMove

        private void MoveImageItem(int oldIndex, int newIndex)
        {
            if (oldIndex != newIndex)
            {
                if (newIndex > oldIndex)
                    newIndex--;

                // Geänderter Index in den Index umrechnen
                ImageItem element = Images[oldIndex];
                ListViewItem listitem = FindLVItem(element);
                
                Images.Remove(element);
                Images.Insert(newIndex, element);

                listView.Items.Clear();
                RefreshListView();
            }
        }
        void Images_Removed(object sender, TypedCollectionEventArgs<ImageItem> e)
        {
            if (DisableImageCollectionNotifyCount == 0)
            {
                RefreshListView();
                OnImagesChanged(EventArgs.Empty);
            }
        }

        void Images_Inserted(object sender, TypedCollectionEventArgs<ImageItem> e)
        {
            if (DisableImageCollectionNotifyCount == 0)
            {
                RefreshListView();
                OnImagesChanged(EventArgs.Empty);
            }
        }

        void Images_Cleared(object sender, EventArgs e)
        {
            if (DisableImageCollectionNotifyCount == 0)
            {
                RefreshListView();
                OnImagesChanged(EventArgs.Empty);
            }
        }

        #endregion


        #region Events

       
        private void listView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (mAllowImageMoving)
                DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void listView_DragEnter(object sender, DragEventArgs e)
        {
            OnDragEnter(e);
            DataObject data = e.Data as DataObject;
            if (data != null)
            {
                if (data.ContainsFileDropList())
                {
                    if (ImageLoadable(data.GetFileDropList()))
                        e.Effect = DragDropEffects.Move;
                    else
                        e.Effect = DragDropEffects.None;
                }
                else if (data.GetDataPresent(typeof(ListViewItem)))
                {
                    ListViewItem lvItem = (ListViewItem)data.GetData(typeof(ListViewItem));
                    if (lvItem.ListView == listView)
                        e.Effect = DragDropEffects.Move;
                }
            }
        }

        private void listView_DragLeave(object sender, EventArgs e)
        {
            listView.InsertionMark.Index = -1;
        }

        private void listView_DragOver(object sender, DragEventArgs e)
        {
            DataObject data = e.Data as DataObject;
            if (data != null)
            {
                if (data.ContainsFileDropList())
                {
                    if (ImageLoadable(data.GetFileDropList()))
                        e.Effect = DragDropEffects.Move;
                    else
                        e.Effect = DragDropEffects.None;
                }
                else if (data.GetDataPresent(typeof(ListViewItem)))
                {
                    ListViewItem lvItem = (ListViewItem)data.GetData(typeof(ListViewItem));
                    if (lvItem.ListView == listView)
                    {
                        Point pt = listView.PointToClient(new Point(e.X, e.Y));
                        int idx = listView.InsertionMark.NearestIndex(pt);
                        if (idx >= 0)
                        {
                            Rectangle bounds = listView.GetItemRect(idx);
                            if (pt.X > bounds.Left + (bounds.Width / 2))
                                listView.InsertionMark.AppearsAfterItem = true;
                            else
                                listView.InsertionMark.AppearsAfterItem = false;
                        }
                        listView.InsertionMark.Index = idx;
                    }
                }
            }
        }

        private void listView_DragDrop(object sender, DragEventArgs e)
        {
            DataObject data = e.Data as DataObject;
            if (data != null)
            {
                if (data.ContainsFileDropList())
                    AddLoadableImages(data.GetFileDropList());
                else if (data.GetDataPresent(typeof(ListViewItem)))
                {
                    ListViewItem lvItem = (ListViewItem)data.GetData(typeof(ListViewItem));
                    int idx = listView.InsertionMark.Index;
                    if (idx >= 0)
                    {
                        if (listView.InsertionMark.AppearsAfterItem)
                            idx++;

                        MoveImageItem(lvItem.Index, idx);
                        OnImagesChanged(EventArgs.Empty);
                    }
                }
                listView.InsertionMark.Index = -1;
            }
        }

        protected virtual void OnImagesChanged(EventArgs e)
        {
            if (ImagesChanged != null) 
                ImagesChanged(this, e);
        }

        private void listView_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                ImageItem item = mImages[e.Item];
                item.Text = e.Label;
                OnImagesChanged(EventArgs.Empty);
            }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedIndexChanged != null) 
                SelectedIndexChanged(this, e);
        }


        private void listView_KeyUp(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) && mAllowDelImage)
            {
                DeleteSelectedImages();
                e.Handled = true;
            }
        }

        private void ImageListViewControl_Load(object sender, EventArgs e)
        {
            RefreshListView();
        }


        private void dropInfoLabel_DoubleClick(object sender, EventArgs e)
        {
            if (DoubleClickBlank != null) 
                DoubleClickBlank(this, e);
        }

        private void listView_MouseUp(object sender, MouseEventArgs e)
        {
            if (listView.SelectedIndices.Count == 0)
            {
                if (ClickBlank != null) 
                    ClickBlank(this, e);
            }
        }

        #endregion

        #region Paint

        private GraphicsPath RoundedPath(RectangleF bounds, float radius)
        {
            GraphicsPath result = new GraphicsPath();
            if (radius <= 0.0F)
            {
                result.AddRectangle(bounds);
                return result;
            }

            float d = radius * 2.0F;
            RectangleF corner = new RectangleF(bounds.Location, new SizeF(d, d));

            result.AddArc(corner, 180, 90);
            corner.X = bounds.Right - d;
            result.AddArc(corner, 270, 90);
            corner.Y = bounds.Bottom - d;
            result.AddArc(corner, 0, 90);
            corner.X = bounds.Left;
            result.AddArc(corner, 90, 90);
            result.CloseFigure();
            return result;
        }

        protected void DrawBackground(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, IPaletteBack pb, PaletteState state)
        {
            using (GraphicsPath path = RoundedPath(bounds, 0.0F))
            {
                IRenderer renderer = mPalette.GetRenderer();
                RenderContext ctx = new RenderContext(this, g, bounds, renderer);
                renderer.RenderStandardBack.DrawBack(ctx, bounds, path, pb, VisualOrientation.Top, state, null);
            }
        }

        private bool DrawBackground(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, ListViewItemStates state, int itemIndex)
        {
            PaletteState state_ = PaletteState.Disabled;
            if ((state & ListViewItemStates.Hot) != 0) state_ = PaletteState.Tracking; else
                if ((state & ListViewItemStates.Selected) != 0) state_ = PaletteState.Pressed;
            if (state_ != PaletteState.Disabled)
            {
                PaletteTripleRedirect pb = new PaletteTripleRedirect(mPaletteRedirect,
                    ItemBackStyle,
                    ItemBorderStyle,
                    ItemContentStyle);
                DrawBackground(g, bounds, pb.PaletteBack, state_);
                return true;
            }
            return false;
        }

        private void listView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
            ListViewItemStates state_ = e.State;
            if (e.Item.Selected)
                state_ |= ListViewItemStates.Selected; else state_ &= ~ListViewItemStates.Selected;
            if (!DrawBackground(e.Graphics, e.Bounds, state_, e.ItemIndex))
                e.DrawBackground();
        }

        #endregion

    }
}
