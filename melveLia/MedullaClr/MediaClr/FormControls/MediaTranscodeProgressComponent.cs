/*
 * Ties a transcode service to a progress window. While linked, the service's begin event opens a
 * progress form, progress events mirror the total progress into the parent form's title and
 * taskbar, and the end event restores the parent and closes the form. The form comes from a
 * CreateProgressForm handler or is a default FormTranscodeProgress. While a form is open, the
 * parent form is disabled and its original title is kept in ParentFormTitle.
 */
using System;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using melveLia.pSystemClr;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;

using System.Security;

namespace melveLia.MedullaClr.MediaClr.FormControls {
  public partial class MediaTranscodeProgressComponent : Component, ISupportInitialize {
    private MediaTranscodeServiceComponent mMediaTranscodeService = null;

    private IMediaTranscodeProgressForm CurrentProgressForm = null;
    private System.Windows.Forms.Form mParentForm;
    private string ParentFormTitle;

    public MediaTranscodeProgressComponent() {
      InitializeComponent();
      PrvInit();
    }
    // Ctor

    public MediaTranscodeProgressComponent(IContainer container) {
      // Adding itself to the container lets the container dispose this component along with the
      // rest.
      container.Add(this);
      InitializeComponent();
      PrvInit();
    }
    // Ctor2

    private void PrvInit() {
    }
    // PrvInit end

    private void PrvDispose() {
      // Order matters here: the creation handlers are cleared first, then the open form is closed
      // while ParentForm is still set so its title and enabled state are restored, and only then
      // are the service and the parent unlinked.
      this.CreateProgressForm = null;
      CloseProgressForm();
      this.MediaTranscodeService = null;
      ParentForm = null;
    }
    // PrvDispose end

    public void BeginInit() {
    }


    public void EndInit() {
    }


    [Description("Create a new Progress-Form instance. If not used a default Form was used.")]
    public event EventHandler<CreateProgressFormEventArgs> CreateProgressForm;

    public void OnCreateProgressForm(CreateProgressFormEventArgs e) {
      if (CreateProgressForm != null) {
        CreateProgressForm(this, e);
      }
    }


    // Yacb begin property MediaTranscodeService
    [Category("Linking"), DefaultValue(typeof(MediaTranscodeServiceComponent), "null")]
    public MediaTranscodeServiceComponent MediaTranscodeService {
      [System.Diagnostics.DebuggerStepThrough()] get { return this.mMediaTranscodeService; }
      set {
        // Switching services moves all three handlers, so a previous service no longer opens or
        // closes forms.
        if (this.mMediaTranscodeService != value) {
          if (this.mMediaTranscodeService != null) {
            this.mMediaTranscodeService.BeginTranscoding -= new EventHandler(this.MMediaTranscodeService_BeginTranscoding);
            this.mMediaTranscodeService.EndTranscoding -= new EventHandler(this.MMediaTranscodeService_EndTranscoding);
            this.mMediaTranscodeService.ProgressChanged -= new System.EventHandler(this.MMediaTranscodeService_ProgressChanged);
          }
          this.mMediaTranscodeService = value;
          if (this.mMediaTranscodeService != null) {
            this.mMediaTranscodeService.BeginTranscoding += new EventHandler(this.MMediaTranscodeService_BeginTranscoding);
            this.mMediaTranscodeService.EndTranscoding += new EventHandler(this.MMediaTranscodeService_EndTranscoding);
            this.mMediaTranscodeService.ProgressChanged += new System.EventHandler(this.MMediaTranscodeService_ProgressChanged);
          }
        }
      }
    }
    // Property MediaTranscodeService end

    private void MMediaTranscodeService_ProgressChanged(object sender, EventArgs e) {
      this.OnProgressChanged();
    }

    private void MMediaTranscodeService_EndTranscoding(object sender, EventArgs e) {
      CloseProgressForm();
    }

    private void MMediaTranscodeService_BeginTranscoding(object sender, EventArgs e) {
      OpenProgressForm();
    }

    // Yacb begin property ParentForm
    [Category("Linking"), DefaultValue(typeof(System.Windows.Forms.Form), "null")]
    public System.Windows.Forms.Form ParentForm {
      [System.Diagnostics.DebuggerStepThrough()] get { return this.mParentForm; }
      set { this.mParentForm = value; }
    }
    // Property ParentForm end

    private IMediaTranscodeProgressForm NewProgressForm() {
      CreateProgressFormEventArgs e = new CreateProgressFormEventArgs();
      // With no subscribers, a default form is used; with subscribers, a handler must set
      // ProgressForm, and if it is left null, no progress form is shown and the parent stays
      // enabled.
      if (this.CreateProgressForm == null) {
        e.ProgressForm = new FormTranscodeProgress();
      }
      else {
        OnCreateProgressForm(e);
      }
      return e.ProgressForm;
    }

    private void OpenProgressForm() {
      if (this.MediaTranscodeService != null) {
        IMediaTranscodeProgressForm frm = NewProgressForm();
        if (frm != null) {
          // The title is saved before progress updates start rewriting it, so each update and the
          // final restore use the original text.
          ParentFormTitle = (ParentForm == null ? "" : ParentForm.Text);
          frm.MediaTranscodeService = this.MediaTranscodeService;
          frm.Show(ParentForm);
          CurrentProgressForm = frm;
          if (ParentForm != null) {
            // Disabling the parent after showing the owned form makes it act modally while the
            // transcode runs.
            ParentForm.Enabled = false;
          }
        }
      }
    }

    private void CloseProgressForm() {
      // Restoring happens only when a form was actually opened; without one, this method changes
      // nothing.
      if (CurrentProgressForm != null) {
        if (ParentForm != null) {
          ParentForm.Text = ParentFormTitle;
          ParentForm.Enabled = true;
          medullaSingleton.HideTaskbarProgress(ParentForm.Handle);
        }
        CurrentProgressForm.Close();
        CurrentProgressForm.Dispose();
        CurrentProgressForm = null;
      }
    }

    private void OnProgressChanged() {
      // Nothing is shown without a parent form, since both the title and the taskbar need it.
      if (MediaTranscodeService != null && ParentForm != null) {
        // ProgressTotal is treated as a fraction: 0.4237 becomes "42.37% " followed by the saved
        // title.
        float pg = MediaTranscodeService.ProgressTotal;
        medullaSingleton.TaskbarProgress(ParentForm.Handle, pg);
        ParentForm.Text = String.Format("{0:0.00}% {1}", pg * 100, ParentFormTitle);
      }

    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        PrvDispose();
      }
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region EventArgs

    public class CreateProgressFormEventArgs : EventArgs {
      public IMediaTranscodeProgressForm ProgressForm { get; set; }
    }
    #endregion

  }
}
