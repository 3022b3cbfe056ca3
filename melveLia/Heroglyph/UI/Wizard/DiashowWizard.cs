/*
 * DiashowWizard drives a wizard that turns an image collection into a slideshow. Its settings live
 * in an EnvData record, loaded from the application's "DiashowWizard" settings entry on start and
 * written back on cancel or finish. Pages report edits through UpdateDiashowPreview, which counts
 * changes. MakeLocatorPreviewImageProvider rebuilds the preview slideshow only while that count is
 * positive, then resets it. Finishing builds the final slideshow from EnvData plus the images'
 * file names and texts via MakeDiashow. Most steps need WindowManager to be set, and the preview
 * helpers do nothing while Preview is null.
 */
using System;
using System.ComponentModel;
using melveLia.UI.KryptonWizard;
using ComponentFactory.Krypton.Toolkit;
using static melveLia.UI.Controls.ImageListViewControl;

namespace melveLia.Heroglyph.UI.Wizard {
    public partial class DiashowWizard : WizardComponent, IWindowManagerRef {

        private WindowManager mWindowManager;
        private ImageCollection mImageCollection;
        private WizardPreview mPreview;
        /// <summary>
        /// Counts edits since the preview slideshow was last rebuilt. Any positive value causes
        /// exactly one rebuild in MakeLocatorPreviewImageProvider, which then sets it back to 0.
        /// </summary>
        private int DataChangeCount;

        /// <summary>
        /// Mutable settings shared with the wizard pages through Env. The constructor points Folder
        /// at the user's Pictures folder. Reset leaves Folder, HeadlineText and FotoTextFoiles
        /// untouched, so a reset keeps those values.
        /// </summary>
        internal class EnvData {
            public string Folder;
            public double FotoDuration;
            public double FadeDuration;
            public MakeDiashow.InsertTextMode InsertText;
            public MakeDiashow.ImageAdjustMode ImageAdjust;
            public string Effect;
            public string FotoStyle;
            public string FotoTextStyle;
            public string FotoTextFX;
            public string HeadlineTextStyle;
            public string HeadlineText;
            public double FotoSize;
            public double FotoTextSize;
            public double HeadlineTextSize;
            public double FotoTextFxDuration;
            public bool HeadlineEnabled;
            public bool FotoTextEnabled;
            public bool FotoTextFoiles;

            public EnvData() {
                Folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                Reset();
            }

            public void Reset() {
                HeadlineEnabled = true;
                FotoTextEnabled = true;
                FotoDuration = 10.0;
                FotoTextFxDuration = 3.0;
                FadeDuration = 1.0;
                FotoTextSize = 0.8;
                HeadlineTextSize = 1.2;
                FotoSize = 0.85;
                InsertText = MakeDiashow.InsertTextMode.MergedPhotoAndText;
                ImageAdjust = MakeDiashow.ImageAdjustMode.Downscale;
                Effect = "14:@Diashow";
                FotoStyle = "4:@Diashow";
                HeadlineTextStyle = "";
                FotoTextStyle = "";
                FotoTextFX = "2:@DiashowScript";
            }
        }

        private EnvData mEnv = new EnvData();

        public DiashowWizard() {
            InitializeComponent();
            Disposed += DiashowWizard_Disposed;
        }
        /// <summary>
        /// Adding itself to the container means the wizard is disposed along with that container.
        /// </summary>
        public DiashowWizard(System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
            Disposed += DiashowWizard_Disposed;
        }

        /// <summary>
        /// Dropping the Preview reference on dispose turns every later preview helper call into a
        /// no-op.
        /// </summary>
        void DiashowWizard_Disposed(object sender, EventArgs e) {
            Preview = null;
        }

        public WizardPreview Preview {
            get { return mPreview; }
            set { mPreview = value; }
        }

        internal EnvData Env {
            get { return mEnv; }
        }

        [Browsable(false)]
        public WindowManager WindowManager {
            get { return mWindowManager; }
            set {
                mWindowManager = value;
            }
        }

        /// <summary>
        /// MakeDir is called before GetValue on the same name, and the caller must dispose the
        /// returned value. WindowManager must be non-null here. LoadEnv catches the resulting
        /// failure, and SaveEnv's callers check for it first.
        /// </summary>
        private melveLiaIntuiUiV1.IGenomeValue GetEnvStore() {
            melveLiaIntuiUiV1.IGenomeValue gen = WindowManager.AppEnvValue;
            gen.MakeDir("DiashowWizard");
            return gen.GetValue("DiashowWizard");
        }

        /// <summary>
        /// Each key is read only if present, so missing keys keep their current EnvData values,
        /// which are the Reset defaults on a first run. Enums are stored as their Int32 values and
        /// booleans as Int32, where nonzero means true. An exception stops the remaining reads and
        /// is passed to WindowManager.HandleError.
        /// </summary>
        internal void LoadEnv() {
            try {
                melveLiaIntuiUiV1.IGenomeValue gen = GetEnvStore();
                if (gen.Exists("Folder"))
                    Env.Folder = gen.ReadString("Folder");
                if (gen.Exists("FotoDuration"))
                    Env.FotoDuration = gen.ReadFloat("FotoDuration");
                if (gen.Exists("FotoSize"))
                    Env.FotoSize = gen.ReadFloat("FotoSize");
                if (gen.Exists("FotoTextSize"))
                    Env.FotoTextSize = gen.ReadFloat("FotoTextSize");
                if (gen.Exists("HeadlineTextSize"))
                    Env.HeadlineTextSize = gen.ReadFloat("HeadlineTextSize");
                if (gen.Exists("HeadlineText"))
                    Env.HeadlineText = gen.ReadString("HeadlineText");
                if (gen.Exists("FadeDuration"))
                    Env.FadeDuration = gen.ReadFloat("FadeDuration");
                if (gen.Exists("FotoTextFxDuration"))
                    Env.FotoTextFxDuration = gen.ReadFloat("FotoTextFxDuration");
                if (gen.Exists("ImageAdjust"))
                    Env.ImageAdjust = (MakeDiashow.ImageAdjustMode)gen.ReadInt32("ImageAdjust");
                if (gen.Exists("InsertText"))
                    Env.InsertText = (MakeDiashow.InsertTextMode)gen.ReadInt32("InsertText");
                if (gen.Exists("Effect"))
                    Env.Effect = gen.ReadString("Effect");
                if (gen.Exists("FotoStyle"))
                    Env.FotoStyle = gen.ReadString("FotoStyle");
                if (gen.Exists("FotoTextStyle"))
                    Env.FotoTextStyle = gen.ReadString("FotoTextStyle");
                if (gen.Exists("HeadlineTextStyle"))
                    Env.HeadlineTextStyle = gen.ReadString("HeadlineTextStyle");
                if (gen.Exists("FotoTextFX"))
                    Env.FotoTextFX = gen.ReadString("FotoTextFX");
                if (gen.Exists("HeadlineEnabled"))
                    Env.HeadlineEnabled = (gen.ReadInt32("HeadlineEnabled") != 0);
                if (gen.Exists("FotoTextEnabled"))
                    Env.FotoTextEnabled = (gen.ReadInt32("FotoTextEnabled") != 0);
                if (gen.Exists("FotoTextFoiles"))
                    Env.FotoTextFoiles = (gen.ReadInt32("FotoTextFoiles") != 0);
                gen.Dispose();
            }
            catch (Exception ex) {
                melveLia.Heroglyph.UI.WindowManager.HandleError(ex);
            }
        }

        /// <summary>
        /// Writes every field, including those Reset does not touch. Booleans are written as 1 or
        /// 0, matching LoadEnv. There is no catch here, so store errors reach the caller.
        /// </summary>
        internal void SaveEnv() {
            melveLiaIntuiUiV1.IGenomeValue gen = GetEnvStore();
            gen.SetString("Folder", Env.Folder);
            gen.SetFloat("FotoDuration", Env.FotoDuration);
            gen.SetFloat("FotoSize", Env.FotoSize);
            gen.SetFloat("FotoTextSize", Env.FotoTextSize);
            gen.SetFloat("HeadlineTextSize", Env.HeadlineTextSize);
            gen.SetFloat("FadeDuration", Env.FadeDuration);
            gen.SetFloat("FotoTextFxDuration", Env.FotoTextFxDuration);
            gen.SetInt32("ImageAdjust", (int)Env.ImageAdjust);
            gen.SetInt32("InsertText", (int)Env.InsertText);
            gen.SetString("Effect", Env.Effect);
            gen.SetString("FotoStyle", Env.FotoStyle);
            gen.SetString("FotoTextStyle", Env.FotoTextStyle);
            gen.SetString("HeadlineTextStyle", Env.HeadlineTextStyle);
            gen.SetString("HeadlineText", Env.HeadlineText);
            gen.SetString("FotoTextFX", Env.FotoTextFX);
            gen.SetInt32("HeadlineEnabled", Env.HeadlineEnabled ? 1 : 0);
            gen.SetInt32("FotoTextEnabled", Env.FotoTextEnabled ? 1 : 0);
            gen.SetInt32("FotoTextFoiles", Env.FotoTextFoiles ? 1 : 0);
            gen.Dispose();
        }

        /// <summary>
        /// Passing true counts the reset as a data change, so the next preview request rebuilds the
        /// slideshow.
        /// </summary>
        internal void ResetEnv() {
            Env.Reset();
            UpdateDiashowPreview(true);
        }

        /// <summary>
        /// StrictOrderNavigation is on while no image collection is set or it is empty, and off
        /// once it holds at least one image.
        /// </summary>
        private void UpdateStatus() {
            INavigation n = Navigation;
            n.StrictOrderNavigation = ((mImageCollection == null) || (mImageCollection.Count == 0));
        }

        /// <summary>
        /// mImageCollection must be non-null, since its file names and texts are read. The same
        /// method builds both the preview slideshow and the final one, and each MakeDiashow is
        /// handed to WindowManager through SendAndDispose.
        /// </summary>
        private void CreateDiashow() {
            MakeDiashow dia = MakeDiashow.Empty(WindowManager);
            dia.FotoDuration = Env.FotoDuration;
            dia.FadeDuration = Env.FadeDuration;
            dia.InsertText = Env.InsertText;
            dia.Effect = Env.Effect;
            dia.FotoStyle = Env.FotoStyle;
            dia.ImageAdjust = Env.ImageAdjust;
            dia.FotoFiles = mImageCollection.GetFileNames();
            dia.FotoTexts = mImageCollection.GetFileText();
            dia.HeadlineText = Env.HeadlineText;
            dia.FotoSize = Env.FotoSize;
            dia.FotoTextStyle = Env.FotoTextStyle;
            dia.HeadlineTextStyle = Env.HeadlineTextStyle;
            dia.HeadlineEnabled = Env.HeadlineEnabled;
            dia.FotoTextEnabled = Env.FotoTextEnabled;
            dia.FotoTextFoiles = Env.FotoTextFoiles;
            dia.FotoTextSize = Env.FotoTextSize;
            dia.HeadlineTextSize = Env.HeadlineTextSize;
            dia.FotoTextFxDuration = Env.FotoTextFxDuration;
            dia.FotoTextFX = Env.FotoTextFX;
            dia.SendAndDispose(WindowManager);
        }

        /// <summary>
        /// Settings are saved even when the user cancels, but only if a WindowManager is present.
        /// </summary>
        public override void OnCanceled(EventArgs e) {
            if (WindowManager != null) {
                CloseDiashowPreview();
                SaveEnv();
            }
            base.OnCanceled(e);
        }

        /// <summary>
        /// The preview is torn down first, so the CreateDiashow call below runs without the
        /// SetupParenthesis call that the preview path makes. Feedback.Successful runs even when no
        /// slideshow was built.
        /// </summary>
        public override void OnFinished(EventArgs e) {
            if (WindowManager != null) {
                CloseDiashowPreview();
                SaveEnv();
            }
            // Builds the slideshow only when both a WindowManager and an image collection are set.
            if ((WindowManager != null) && (mImageCollection != null))
                CreateDiashow();
            base.OnFinished(e);
            melveLia.UI.Feedback.Successful();
        }

        /// <summary>
        /// Settings are loaded before the preview status is set, so the preview's enabled state and
        /// the pages see the stored values. The button captions are localized through
        /// WindowManager.
        /// </summary>
        public override void OnStart(EventArgs e) {
            base.OnStart(e);
            if ((WindowManager != null) && (Navigation != null)) {
                LoadEnv();
                UpdatePreviewStatus();
                EditMode.ActivateMode(WindowManager, EditMode.Modes.Animate);
                Navigation.FinishButtonText = WindowManager.LocalizedText(melveLia.Heroglyph.UI.EnumTxt.Insert);
                Navigation.BackButtonText = WindowManager.LocalizedText(melveLia.Heroglyph.UI.EnumTxt.Back);
                Navigation.NextButtonText = WindowManager.LocalizedText(melveLia.Heroglyph.UI.EnumTxt.Next);
                Navigation.CancelButtonText = WindowManager.LocalizedText(melveLia.Heroglyph.UI.EnumTxt.Cancel);
            }
        }

        /// <summary>
        /// Switching pages reopens the preview without counting as a data change, so no rebuild is
        /// forced.
        /// </summary>
        public override void OnActivePageChanged(EventArgs e) {
            base.OnActivePageChanged(e);
            UpdateDiashowPreview(false);
        }

        /// <summary>
        /// Stores the reference without copying it. Status and preview only reflect the new images
        /// after the next UpdateDiashowPreview call.
        /// </summary>
        public void ImagesFrom(ImageCollection images) {
            mImageCollection = images;
        }

        public ImageCollection ImageCollection {
            get { return mImageCollection; }
        }

        /// <summary>
        /// Returns null when WindowManager is missing or there are no images. Example: two edits
        /// leave the count at 2. The next call aborts the preview, destroys the old parenthesis
        /// and, if images exist, sets up a new one and builds the slideshow. The count is reset to
        /// 0 even when no images exist, and only then is the provider fetched.
        /// </summary>
        public melveLiaIntuiUiV1.IImageValueProvider MakeLocatorPreviewImageProvider() {
            melveLiaIntuiUiV1.IImageValueProvider provider = null;
            if (WindowManager != null) {
                if (DataChangeCount > 0) {
                    using (new WaitCursorSpan()) {
                        AbortPreview();
                        WindowManager.DestroyParenthesis();
                        if (PreviewPossible) {
                            WindowManager.SetupParenthesis();
                            CreateDiashow();
                        }
                    }
                    DataChangeCount = 0;
                }

                if (PreviewPossible) {
                    provider = WindowManager.ProjectLocatorImageValueProvider();
                }
            }
            return provider;
        }

        public void CloseDiashowPreview() {
            if (WindowManager != null) {
                AbortPreview();
                WindowManager.DestroyParenthesis();
            }
        }

        /// <summary>
        /// Passing false still refreshes the preview's enabled state and the navigation status and
        /// opens the preview. Only true schedules a rebuild.
        /// </summary>
        public void UpdateDiashowPreview(bool changedValues) {

            if (changedValues)
                DataChangeCount++;

            UpdatePreviewStatus();
            UpdateStatus();
            OpenPreview();
        }

        /// <summary>
        /// False both for a null collection and for an empty one.
        /// </summary>
        private bool PreviewPossible {
            get { return (mImageCollection != null) ? (mImageCollection.Count > 0) : (false); }
        }

        private void UpdatePreviewStatus() {
            if (Preview != null) {
                Preview.Enabled = PreviewPossible;
            }
        }

        private void AbortPreview() {
            if (Preview != null) {
                Preview.Abort();
            }
        }

        public override void ClosePreview() {
            if (Preview != null) {
                Preview.Close();
            }
        }
        private void OpenPreview() {
            if (Preview != null) {
                Preview.Open();
            }
        }
    } // class DiashowWizard
} // namespace melveLia.Heroglyph.UI.Wizard
