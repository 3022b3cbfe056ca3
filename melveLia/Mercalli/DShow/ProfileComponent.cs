/*
 * Presents the profile selection and stabilization settings of a linked
 * MercalliBaseFilterComponent as a designer-friendly WinForms component. When the filter raises
 * MercalliChanged, the component takes the filter's profile manager and active profile, rebuilds
 * its list of selectable profiles, selects a profile (its own, else DefaultProfileID, else the
 * filter's), and then writes its stored Default* overrides into the profile. Setting properties
 * read and write straight through ActiveProfile, and most setters also record the value as a
 * Default* override so the next connection applies it again. Choosing a profile through ProfileID
 * clears those overrides. WaitNotifyer brackets longer writes with Waiting events and a filter
 * Sync.
 */
using System;
using System.ComponentModel;
using melveLia.Mercalli.Core;
using System.Windows.Forms;
using DirectShowLib;

namespace melveLia.Mercalli.DShow {
  /// <summary>
  /// Caches only the profile list, the selected ID and the Default* overrides; every live setting
  /// value is read from and written to ActiveProfile.
  /// </summary>
  public class ProfileComponent : Component {
    #region Init
    private IContainer components;
    /// <summary>
    /// Nesting counter: SetProfileID, OnItemsChanged and OnProfileIDChanged raise it before their
    /// work and lower it after, so it is nonzero while an ID or item-list change is being
    /// processed.
    /// </summary>
    private int DisableChangeProfile;
    public ProfileComponent() {
      InitializeComponent();
      Init();
    }
    /// <summary>
    /// Adding to the container first lets the hosting form's container dispose this component along
    /// with its other components.
    /// </summary>
    public ProfileComponent(IContainer container) {
      container.Add(this);
      InitializeComponent();
      Init();
    }
    /// <summary>
    /// Both constructors run this, so Items is never null before the first build.
    /// </summary>
    private void Init() {
      // Placeholder list with one item, ID 0 and name "null"; the DefaultItem getter treats this
      // name as "list not built yet" and rebuilds.
      this.mProfileItems = new ProfileItem[] { new ProfileItem(0, "null") };
    }
    /// <summary>
    /// Releases only the designer container; the handlers hooked in the Mercalli setter stay
    /// attached until Mercalli is set to another value or null.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
    }
    #endregion


    #region Events
    [Description("Property 'ProfileID' changed")]
    public event EventHandler ProfileIDChanged;
    [Description("Property 'Items' changed")]
    public event EventHandler ItemsChanged;
    [Description("One or more Properties at 'Settings' changed")]
    public event EventHandler SettingsChanged;
    [Description("Property 'Connected' changed")]
    public event EventHandler ConnectedChanged;
    [Description("Long working is started or finished")]
    public event EventHandler<WaitingEventArgs> Waiting;
    /// <summary>
    /// Each On* method copies the delegate to a local first, so a handler removed between the null
    /// check and the call cannot cause a null invocation.
    /// </summary>
    public virtual void OnWaiting(WaitingEventArgs e) {
      var h = this.Waiting;
      if(h != null) {
        h(this, e);
      }
    }
    public virtual void OnConnectedChanged(EventArgs e) {
      EventHandler h = this.ConnectedChanged;
      if (h != null) {
        h(this, e);
      }
    }
    public virtual void OnSettingsChanged(EventArgs e) {
      EventHandler h = this.SettingsChanged;
      if (h != null) {
        h(this, e);
      }
    }
    /// <summary>
    /// The counter stays raised while ItemsChanged handlers run, marking the list change as in
    /// progress.
    /// </summary>
    public virtual void OnItemsChanged(EventArgs e) {
      DisableChangeProfile++;
      EventHandler h = this.ItemsChanged;
      if (h != null) {
        h(this, e);
      }
      DisableChangeProfile--;
    }
    public virtual void OnProfileIDChanged(EventArgs e) {
      DisableChangeProfile++;
      EventHandler h = this.ProfileIDChanged;
      if (h != null) {
        h(this, e);
      }
      DisableChangeProfile--;
    }
    #endregion
          

    #region Mercalli
    /// <summary>
    /// Linked filter component; its MercalliChanged and ProfileChanged events drive all updates
    /// here.
    /// </summary>
    private MercalliBaseFilterComponent mMercalli;
    [Category("Linking")]
    public MercalliBaseFilterComponent Mercalli {
      get { return mMercalli; }
      // The inequality check keeps a repeated assignment of the same filter from subscribing the
      // handlers twice. Assigning a filter does not itself set Manager; that happens when the
      // filter raises MercalliChanged.
      set {
        if (mMercalli != value) {
          if (mMercalli != null) {
            mMercalli.MercalliChanged -= MercalliChanged;
            mMercalli.ProfileChanged -= Mercalli_ProfileChanged;
          }
          mMercalli = value;
          if (mMercalli != null) {
            mMercalli.MercalliChanged += MercalliChanged;
            mMercalli.ProfileChanged += Mercalli_ProfileChanged;
          }
        }
      }
    }
    /// <summary>
    /// Mirrors a profile change made on the filter side. An index the filter reports that is not in
    /// Items becomes -1, and clearDefaults is false so the user's Default* overrides survive.
    /// Example: the filter reports 38 while ViewableProfiles is Elite, so ProfileID and
    /// LastSelectedProfileID become 38; in All mode only 34 is listed, so ProfileID becomes -1 and
    /// LastSelectedProfileID keeps its old value. SettingsChanged is raised even when the read
    /// fails.
    /// </summary>
    private void Mercalli_ProfileChanged(object sender, EventArgs e) {
      if (Manager == null) { return; }
      int err, pid;
      err = Manager.get_SelectedProfileIndex(out pid);
      if (err == 0) {
        if (FindProfileItemFromID(pid) == null) {
          pid = -1;
        }
        SetProfileID(pid, false);
        if (pid >= 0) {
          LastSelectedProfileID = pid;
        }
      }
      OnSettingsChanged(EventArgs.Empty);
    }
    /// <summary>
    /// Runs when the filter gains or loses its underlying object. Losing it drops Manager and
    /// ActiveProfile, so every setting getter returns its fallback value. In design mode the method
    /// returns before touching the manager and without raising SettingsChanged.
    /// </summary>
    private void MercalliChanged(object sender, EventArgs e) {
      if (mMercalli.Mercalli == null) {
        Manager = null;
        ActiveProfile = null;
      } else {
        if (this.DesignMode) { return; }
        // update item list
        Manager = (IMercalliProfileManager)mMercalli.Mercalli;
        ActiveProfile = mMercalli.ActiveProfile;
        BuildProfileItems();
        int err, pid;
        // load defaults
        pid = ProfileID;
        // Prefers the component's current selection, then DefaultProfileID. Example: a new
        // component has ProfileID -1, so pid becomes 35.
        if (pid < 0) {
          pid = DefaultProfileID;
        }
        if (pid >= 0) {
          err = Manager.put_SelectedProfileIndex(pid);
          // A negative return code means the filter rejected the index; the filter's own current
          // selection is taken instead, or pid stays -1 if that read fails too.
          if (err < 0) {
            pid = -1;
            int sid;
            err = Manager.get_SelectedProfileIndex(out sid);
            if (err == 0) {
              LastSelectedProfileID = sid;
              pid = sid;
            }
          }
        } else {
          // Reached only when DefaultProfileID is negative; the filter's current selection is used
          // as is.
          int tid;
          err = Manager.get_SelectedProfileIndex(out tid);
          if(err == 0 && tid >= 0) {
            LastSelectedProfileID = tid;
            pid = tid;
          }
        }
        // Zero and negative pids skip this block, so neither defaults nor ProfileIDChanged happen
        // for them. mProfileID is assigned directly rather than through SetProfileID, which would
        // clear the defaults just applied and write the index to the manager again.
        if (pid > 0) {
          // Overrides are applied after the index is selected, so they land on the profile now
          // chosen rather than on the one before it.
          ApplyDefaults();
          int tid;
          err = Manager.get_SelectedProfileIndex(out tid);
          if (err == 0 && tid >= 0) {
            mProfileID = pid;
            UpdateProfileItemValues();
          } else {
            mProfileID = -1;
          }
        OnProfileIDChanged(EventArgs.Empty);
        }
      }
      OnSettingsChanged(EventArgs.Empty);
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Connected {
      // False whenever no filter is linked, without asking anything else.
      get { return mMercalli != null && mMercalli.Connected; }
    }
    #endregion


    #region Application-Properties
    /// <summary>
    /// Assigned only in MercalliChanged; null while disconnected, and every manager call site
    /// checks for that.
    /// </summary>
    private IMercalliProfileManager mManager;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IMercalliProfileManager Manager {
      get { return mManager; }
      private set { mManager = value; }
    }
    private IMercalliProfile mActiveProfile;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IMercalliProfile ActiveProfile {
      get { return mActiveProfile; }
      private set { mActiveProfile = value; }
    }
    /// <summary>
    /// -1 means no selection. Only IDs above zero are ever written to the manager.
    /// </summary>
    private int mProfileID = -1;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ProfileID {
      get { return mProfileID; }
      // The public setter clears all Default* overrides when the ID changes, so the newly chosen
      // profile keeps its own values on the next apply.
      set { SetProfileID(value, true); }
    }
    private int mLastSelectedProfileID = -1;
    [Category("Settings")]
    public int LastSelectedProfileID {
      // Falls back to DefaultProfileID until a valid selection has been recorded. Example: the
      // field is -1 and the default is 35, so 35 is returned.
      get { return mLastSelectedProfileID >= 0 ? mLastSelectedProfileID : DefaultProfileID; }
      private set { mLastSelectedProfileID = value; }
    }
    /// <summary>
    /// 35 matches the DefaultValue attribute, so the designer does not serialize an unchanged
    /// default. It is in the Elite list; in All mode the list holds only 34, so DefaultItem then
    /// returns the ??? placeholder.
    /// </summary>
    private int mDefaultProfileID = 35;
    [Browsable(true)]
    [DefaultValue(typeof(int), "35")]
    [Category("Settings")]
    public int DefaultProfileID {
      get { return mDefaultProfileID; }
      set { mDefaultProfileID = value; }
    }
    /// <summary>
    /// Replaced as a whole by BuildProfileItems; the getter hands out the array itself.
    /// </summary>
    private ProfileItem[] mProfileItems;
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Behavior")]
    public ProfileItem[] Items {
      get { return mProfileItems; }
    }
    [Category("Behavior")]
    public ProfileItem SelectedItem {
      // Never returns null: an unknown ID yields a new placeholder item with ID 0 and name "???".
      get {
        var item = FindProfileItemFromID(this.ProfileID);
        if (item == null) { item = new ProfileItem(0, "???"); }
        return item;
      }
      // A null assignment is ignored; any other value goes through ProfileID, so it also clears
      // the Default* overrides.
      set { if (value != null) { this.ProfileID = value.ID; } }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ProfileItem LastSelectedItem {
      get {
        var item = FindProfileItemFromID(this.LastSelectedProfileID);
        if (item == null) { item = new ProfileItem(0, "???"); }
        return item;
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public ProfileItem DefaultItem {
      get {
        // Rebuilds the list if it is missing, empty or still the "null" placeholder from Init, so
        // reading this property can raise ItemsChanged.
        if(this.Items == null || this.Items.Length == 0 || string.IsNullOrEmpty(this.Items[0].Name) || this.Items[0].Name == "null") {
          BuildProfileItems();
        }
        var item = FindProfileItemFromID(this.DefaultProfileID);
        if (item == null) { item = new ProfileItem(0, "???"); }
        return item;
      }
    }
    #endregion
    #region Settings

    [Category("Settings")]
    [DefaultValue(typeof(BorderMode), "BorderMode.DynCrop")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public BorderMode Border {
      // Returns DynCrop when no profile is connected; the return code of the profile call is not
      // checked.
      get {
        var value = BorderMode.DynCrop;
        if(this.ActiveProfile != null) {
          this.ActiveProfile.get_BorderMode(out value);
        }
        return value;
      }
      set {
        // Recorded as DefaultBorder first, so ApplyDefaults writes it again after the next
        // connection even when no profile is connected now.
        this.DefaultBorder = value;
        SetBorder(value, new WaitNotifyer(this));        
      }
    }
    /// <summary>
    /// Owns the notifier it receives and disposes it in finally, so Waiting(false) and the filter
    /// Sync follow even if the profile call throws. ApplyDefaults passes null because its own
    /// notifier covers the whole batch. The other Set* helpers that take a notifier follow the same
    /// rule.
    /// </summary>
    void SetBorder(BorderMode value, WaitNotifyer wait) {
      try {
        if (this.ActiveProfile != null) {
          this.ActiveProfile.put_BorderMode(value);
        }
      } finally {
        if (wait != null) { wait.Dispose(); }
      }      
    }

    [Category("Settings")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Suppress {
      // True only for exactly BorderMode.Suppress; any other mode reads as false.
      get {
        return this.Border == BorderMode.Suppress;
      }
      set {
        // Clearing the flag writes DynCrop, not the mode in use before, and goes through Border,
        // so DynCrop also becomes DefaultBorder.
        this.Border = value ? BorderMode.Suppress : BorderMode.DynCrop;
      }
    }

    [Category("Settings")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public float ViewScale {
      get {
        float value = 0.0f;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_ViewScale(out value);
        }
        return value;
      }
      set {
        this.DefaultViewScale = value;
        // Passes no notifier, so this write raises no Waiting events and does not Sync the filter.
        SetViewScale(value, null);        
      }
    }
    void SetViewScale(float value, WaitNotifyer wait) {
      try {
        if (this.ActiveProfile != null) {
          this.ActiveProfile.put_ViewScale(value);
        }
      } finally {
        if (wait != null) { wait.Dispose(); }
      }      
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Settings")]
    public float TranslationSmoothing {
      get {
        float value = 0.0f;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_TranslationSmoothing(out value);
        }
        return value;
      }
      set {
        this.DefaultTranslationSmoothing = value;
        // The notifier raises Waiting(true) now; SetTranslationSmoothing disposes it after the
        // write.
        SetTranslationSmoothing(value, new WaitNotifyer(this));        
      }
    }
    void SetTranslationSmoothing(float value, WaitNotifyer wait) {
      try {
        if (this.ActiveProfile != null) {
          this.ActiveProfile.put_TranslationSmoothing(value);
        }
      } finally {
        if (wait != null) { wait.Dispose(); }
      }      
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Settings")]
    public float GeometrySmoothing {
      get {
        float value = 0.0f;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_GeometrySmoothing(out value);
        }
        return value;
      }
      set {
        // Unlike the other settings, no Default* value is recorded here, so ApplyDefaults never
        // restores it, and nothing at all is stored while no profile is connected.
        if(this.ActiveProfile != null) {
          using (new WaitNotifyer(this)) {
            this.ActiveProfile.put_GeometrySmoothing(value);
          }
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    [Category("Settings")]
    public bool BlackBorder {
      get {
        bool value = false;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_BlackBorder(out value);
        }
        return value;
      }
      set {
        // The bool is stored as InheritBool True or False; only Inherit makes ApplyDefaults leave
        // the profile value alone.
        this.DefaultBlackBorder = value ? InheritBool.True : InheritBool.False;
        SetBlackBorder(value);        
      }
    }
    /// <summary>
    /// No notifier: black-border writes raise no Waiting events and do not Sync the filter. The X,
    /// Y and Z compensation helpers work the same way.
    /// </summary>
    void SetBlackBorder(bool value) {
      if (this.ActiveProfile != null) {
        this.ActiveProfile.put_BlackBorder(value);
      }      
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Settings")]
    public bool DynamicCamera {
      get {
        bool value = false;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_DynamicCamera(out value);
        }
        return value;
      }
      set {
        this.DefaultDynamicCamera = value ? InheritBool.True : InheritBool.False;
        // Written with a notifier, as are the smoothing values and the rollershutter flag, unlike
        // the black-border and axis-compensation flags.
        SetDynamicCamera(value, new WaitNotifyer(this));        
      }
    }
    void SetDynamicCamera(bool value, WaitNotifyer wait) {
      try {
        if (this.ActiveProfile != null) {
          this.ActiveProfile.put_DynamicCamera(value);
        }
      } finally {
        if (wait != null) { wait.Dispose(); }
      }      
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    [Category("Settings")]
    public bool RollershutterCompensation {
      get {
        bool value = false;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_RollershutterCompensation(out value);
        }
        return value;
      }
      set {
        // Stored in DefaultRollingshutterCompensation, which ApplyDefaults reads for this setting.
        this.DefaultRollingshutterCompensation = value ? InheritBool.True : InheritBool.False;
        SetRollershutterCompensation(value, new WaitNotifyer(this));        
      }
    }
    void SetRollershutterCompensation(bool value, WaitNotifyer wait) {
      try {
        if (this.ActiveProfile != null) {
          this.ActiveProfile.put_RollershutterCompensation(value);
        }
      } finally {
        if (wait != null) { wait.Dispose(); }
      }      
    }

    [Category("Settings")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ZRotationCompensation {
      get {
        bool value = false;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_ZRotationCompensation(out value);
        }
        return value;
      }
      set {
        // Recorded as a default, then written without Waiting events or Sync.
        this.DefaultZRotationCompensation = value ? InheritBool.True : InheritBool.False;
        SetZRotationCompensation(value);        
      }
    }
    void SetZRotationCompensation(bool value) {
      if (this.ActiveProfile != null) {
        this.ActiveProfile.put_ZRotationCompensation(value);
      }      
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Settings")]
    public float ZRotationSmoothing {
      get {
        float value = 0.0f;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_ZRotationSmoothing(out value);
        }
        return value;
      }
      set {
        // A negative value is still written to the profile, but ApplyDefaults skips negative
        // defaults. Example: setting -1 writes -1 now and leaves the default at "inherit" for
        // later connections.
        this.DefaultZRotationSmoothing = value;
        SetZRotationSmoothing(value, new WaitNotifyer(this));        
      }
    }
    void SetZRotationSmoothing(float value, WaitNotifyer wait) {
      try {
        if (this.ActiveProfile != null) {
          this.ActiveProfile.put_ZRotationSmoothing(value);
        }
      } finally {
        if (wait != null) { wait.Dispose(); }
      }      
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Settings")]
    public bool ZTranslationCompensation {
      get {
        bool value = false;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_ZTranslationCompensation(out value);
        }
        return value;
      }
      set {
        this.DefaultZTranslationCompensation = value ? InheritBool.True : InheritBool.False;
        SetZTranslationCompensation(value);        
      }
    }
    void SetZTranslationCompensation(bool value) {
      if (this.ActiveProfile != null) {
        this.ActiveProfile.put_ZTranslationCompensation(value);
      }      
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Settings")]
    public float ZTranslationSmoothing {
      get {
        float value = 0.0f;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_ZTranslationSmoothing(out value);
        }
        return value;
      }
      set {
        this.DefaultZTranslationSmoothing = value;
        SetZTranslationSmoothing(value, new WaitNotifyer(this));        
      }
    }
    void SetZTranslationSmoothing(float value, WaitNotifyer wait) {
      try {
        if (this.ActiveProfile != null) {
          this.ActiveProfile.put_ZTranslationSmoothing(value);
        }
      } finally {
        if (wait != null) { wait.Dispose(); }
      }      
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Settings")]
    public bool XRotationCompensation {
      get {
        bool value = false;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_XRotationCompensation(out value);
        }
        return value;
      }
      set {
        this.DefaultXRotationCompensation = value ? InheritBool.True : InheritBool.False;
        SetXRotationCompensation(value);        
      }
    }
    void SetXRotationCompensation(bool value) {
      if (this.ActiveProfile != null) {
        this.ActiveProfile.put_XRotationCompensation(value);
      }      
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Category("Settings")]
    public float XRotationSmoothing {
      get {
        float value = 0.0f;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_XRotationSmoothing(out value);
        }
        return value;
      }
      set {
        this.DefaultXRotationSmoothing = value;
        SetXRotationSmoothing(value, new WaitNotifyer(this));        
      }
    }
    void SetXRotationSmoothing(float value, WaitNotifyer wait) {
      try {
        if (this.ActiveProfile != null) {
          this.ActiveProfile.put_XRotationSmoothing(value);
        }
      } finally {
        if (wait != null) { wait.Dispose(); }
      }      
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    [Category("Settings")]
    public bool YRotationCompensation {
      get {
        bool value = false;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_YRotationCompensation(out value);
        }
        return value;
      }
      set {
        this.DefaultYRotationCompensation = value ? InheritBool.True : InheritBool.False;
        SetYRotationCompensation(value);        
      }
    }
    void SetYRotationCompensation(bool value) {
      if (this.ActiveProfile != null) {
        this.ActiveProfile.put_YRotationCompensation(value);
      }      
    }

    [Category("Settings")]
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public float YRotationSmoothing {
      get {
        float value = 0.0f;
        if (this.ActiveProfile != null) {
          this.ActiveProfile.get_YRotationSmoothing(out value);
        }
        return value;
      }
      set {
        this.DefaultYRotationSmoothing = value;
        SetYRotationSmoothing(value, new WaitNotifyer(this));        
      }
    }
    void SetYRotationSmoothing(float value, WaitNotifyer wait) {
      try {
        if (this.ActiveProfile != null) {
          this.ActiveProfile.put_YRotationSmoothing(value);
        }
      } finally {
        if (wait != null) { wait.Dispose(); }
      }      
    }
    #endregion


    #region Extensions
    /// <summary>
    /// Selects which list BuildProfileItems builds: All gives one item (ID 34), Elite gives four
    /// (IDs 35, 38, 40, 34).
    /// </summary>
    public enum ProfileSelection {
      All,
      Elite
    }

    /// <summary>
    /// Elite matches the DefaultValue attribute below.
    /// </summary>
    private ProfileSelection mViewableProfiles = ProfileSelection.Elite;
    [Description("Available profiles")]
    [Browsable(true)]
    [Category("Settings")]
    [DefaultValue(typeof(ProfileSelection), "Elite")]
    public ProfileSelection ViewableProfiles {
      get { return mViewableProfiles; }
      set {
        // Rebuilds at once only when a filter is linked and outside design mode; otherwise the old
        // list stays until the next MercalliChanged or a DefaultItem read. ProfileID is not
        // checked against the new list.
        if(mViewableProfiles != value) {
          mViewableProfiles = value;
          if(this.Mercalli != null && !DesignMode) {
            BuildProfileItems();
          }
        }
      }
    }

    /// <summary>
    /// Read from resources once per instance, when the field initializer runs.
    /// </summary>
    private readonly string TextProfileGenericDefault = Properties.Resources.ProfileGeneric;
    private string mTextProfileGeneric;
    [Category("Profile Text")]
    [Localizable(true)]
    [AmbientValue(typeof(string), "")]
    public string TextProfileGeneric {
      // Returns the override when one is set, else the default text; the other Text* properties
      // follow the same pattern.
      get { return mTextProfileGeneric != null ? mTextProfileGeneric : TextProfileGenericDefault; }
      // Assigning text equal to the default stores null, so ShouldSerialize reports false and the
      // designer writes nothing for an unchanged value.
      set { if (value == TextProfileGenericDefault) { value = null; } mTextProfileGeneric = value; }
    }
    /// <summary>
    /// Reset and ShouldSerialize methods are found by name by the designer's property descriptors,
    /// which enables "Reset" and controls serialization.
    /// </summary>
    public void ResetTextProfileGeneric() { mTextProfileGeneric = null; }
    bool ShouldSerializeTextProfileGeneric() { return mTextProfileGeneric != null; }

    private readonly string TextProfileBalanceDefault = Properties.Resources.ProfileBalance;
    private string mTextProfileBalance;
    [Category("Profile Text")]
    [Localizable(true)]
    [AmbientValue(typeof(string), "")]
    public string TextProfileBalance {
      get { return mTextProfileBalance != null ? mTextProfileBalance : TextProfileBalanceDefault; }
      set { if (value == TextProfileBalanceDefault) { value = null; } mTextProfileBalance = value; }
    }
    public void ResetTextProfileBalance() { mTextProfileBalance = null; }
    bool ShouldSerializeTextProfileBalance() { return mTextProfileBalance != null; }

    /// <summary>
    /// A literal default, unlike the neighbouring ones taken from resources.
    /// </summary>
    private readonly string TextProfileTripodDefault = "Tripod";
    private string mTextProfileTripod;
    [Category("Profile Text")]
    [Localizable(true)]
    [AmbientValue(typeof(string), "")]
    public string TextProfileTripod {
      get { return mTextProfileTripod != null ? mTextProfileTripod : TextProfileTripodDefault; }
      set { if (value == TextProfileTripodDefault) { value = null; } mTextProfileTripod = value; }
    }
    public void ResetTextProfileTripod() { mTextProfileTripod = null; }
    bool ShouldSerializeTextProfileTripod() { return mTextProfileTripod != null; }

    private readonly string TextProfileSuperDefault = Properties.Resources.ProfileSuper;
    private string mTextProfileSuper;
    [Category("Profile Text")]
    [Localizable(true)]
    [AmbientValue(typeof(string), "")]
    public string TextProfileSuper {
      get { return mTextProfileSuper != null ? mTextProfileSuper : TextProfileSuperDefault; }
      set { if (value == TextProfileSuperDefault) { value = null; } mTextProfileSuper = value; }
    }
    public void ResetTextProfileSuper() { mTextProfileSuper = null; }
    bool ShouldSerializeTextProfileSuper() { return mTextProfileSuper != null; }

    private readonly string TextProfileSuperTripodDefault = Properties.Resources.ProfileSuperTripod;
    private string mTextProfileSuperTripod;
    [Category("Profile Text")]
    [Localizable(true)]
    [AmbientValue(typeof(string), "")]
    public string TextProfileSuperTripod {
      get { return mTextProfileSuperTripod != null ? mTextProfileSuperTripod : TextProfileSuperTripodDefault; }
      set { if (value == TextProfileSuperTripodDefault) { value = null; } mTextProfileSuperTripod = value; }
    }
    public void ResetTextProfileSuperTripod() { mTextProfileSuperTripod = null; }
    bool ShouldSerializeTextProfileSuperTripod() { return mTextProfileSuperTripod != null; }
    #endregion
    

    /// <summary>
    /// Lower bound 0.3 for the view scale; UpdateProfileItemValues raises it to the profile's
    /// current ViewScale when that is larger.
    /// </summary>
    private float mProfileItem_ViewScale = 0.3f;
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public float ProfileItem_ViewScale {
      get { return mProfileItem_ViewScale; }
      private set { mProfileItem_ViewScale = value; }
    }

    /// <summary>
    /// Inherit means ApplyDefaults leaves the profile's own value unchanged; True or False are
    /// written to it.
    /// </summary>
    private InheritBool mDefaultRollingshutterCompensation = InheritBool.Inherit;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(InheritBool), "InheritBool.Inherit")]
    public InheritBool DefaultRollingshutterCompensation {
      get { return mDefaultRollingshutterCompensation; }
      set { mDefaultRollingshutterCompensation = value; }
    }
    private InheritBool mDefaultBlackBorder = InheritBool.Inherit;
    [Category("Default-Values")]
    [Browsable(true)]
    [DefaultValue(typeof(InheritBool), "InheritBool.Inherit")]
    public InheritBool DefaultBlackBorder {
      get { return mDefaultBlackBorder; }
      set { mDefaultBlackBorder = value; }
    }
    private InheritBool mDefaultDynamicCamera = InheritBool.Inherit;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(InheritBool), "InheritBool.Inherit")]
    public InheritBool DefaultDynamicCamera {
      get { return mDefaultDynamicCamera; }
      set { mDefaultDynamicCamera = value; }
    }
    private InheritBool mDefaultZRotationCompensation = InheritBool.Inherit;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(InheritBool), "InheritBool.Inherit")]
    public InheritBool DefaultZRotationCompensation {
      get { return mDefaultZRotationCompensation; }
      set { mDefaultZRotationCompensation = value; }
    }
    private InheritBool mDefaultZTranslationCompensation = InheritBool.Inherit;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(InheritBool), "InheritBool.Inherit")]
    public InheritBool DefaultZTranslationCompensation {
      get { return mDefaultZTranslationCompensation; }
      set { mDefaultZTranslationCompensation = value; }
    }
    private InheritBool mDefaultXRotationCompensation = InheritBool.Inherit;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(InheritBool), "InheritBool.Inherit")]
    public InheritBool DefaultXRotationCompensation {
      get { return mDefaultXRotationCompensation; }
      set { mDefaultXRotationCompensation = value; }
    }
    private InheritBool mDefaultYRotationCompensation = InheritBool.Inherit;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(InheritBool), "InheritBool.Inherit")]
    public InheritBool DefaultYRotationCompensation {
      get { return mDefaultYRotationCompensation; }
      set { mDefaultYRotationCompensation = value; }
    }
    /// <summary>
    /// Inherit here likewise means leave the profile's border mode as it is.
    /// </summary>
    private BorderMode mDefaultBorder = BorderMode.Inherit;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(BorderMode), "BorderMode.Inherit")]
    public BorderMode DefaultBorder {
      get { return mDefaultBorder; }
      set { mDefaultBorder = value; }
    }
    /// <summary>
    /// -1 marks "no override": ApplyDefaults writes a float default only when it is zero or more.
    /// The other float defaults use the same rule.
    /// </summary>
    private float mDefaultTranslationSmoothing = -1.0f;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(float), "-1")]
    public float DefaultTranslationSmoothing {
      get { return mDefaultTranslationSmoothing; }
      set { mDefaultTranslationSmoothing = value; }
    }
    private float mDefaultZRotationSmoothing = -1.0f;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(float), "-1")]
    public float DefaultZRotationSmoothing {
      get { return mDefaultZRotationSmoothing; }
      set { mDefaultZRotationSmoothing = value; }
    }
    private float mDefaultZTranslationSmoothing = -1.0f;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(float), "-1")]
    public float DefaultZTranslationSmoothing {
      get { return mDefaultZTranslationSmoothing; }
      set { mDefaultZTranslationSmoothing = value; }
    }
    private float mDefaultXRotationSmoothing = -1.0f;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(float), "-1")]
    public float DefaultXRotationSmoothing {
      get { return mDefaultXRotationSmoothing; }
      set { mDefaultXRotationSmoothing = value; }
    }
    private float mDefaultYRotationSmoothing = -1.0f;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(float), "-1")]
    public float DefaultYRotationSmoothing {
      get { return mDefaultYRotationSmoothing; }
      set { mDefaultYRotationSmoothing = value; }
    }
    private float mDefaultViewScale = -1.0f;
    [Browsable(true)]
    [Category("Default-Values")]
    [DefaultValue(typeof(float), "-1")]
    public float DefaultViewScale {
      get { return mDefaultViewScale; }
      set { mDefaultViewScale = value; }
    }

    /// <summary>
    /// Only this list uses TextProfileGeneric; MakeEliteProfiles takes its names straight from
    /// resources.
    /// </summary>
    ProfileItem[] MakeAllProfiles() {
      return new ProfileItem[1] {
        new ProfileItem(34, this.TextProfileGeneric)
      };
    }
    ProfileItem[] MakeEliteProfiles() {
      // Array order is the order of Items; FindProfileItemFromID returns the first matching ID.
      return new ProfileItem[4] {
        new ProfileItem(35, Properties.Resources.Profile35Elite),
        new ProfileItem(38, Properties.Resources.Profile38Elite),
        new ProfileItem(40, Properties.Resources.Profile40Elite),
        new ProfileItem(34, Properties.Resources.Profile34Elite),
      };
    }

    /// <summary>
    /// Does nothing when the ID is unchanged, so neither the event nor the clearing of defaults
    /// happens. Order: store, write to manager, clear overrides, refresh the view-scale floor,
    /// notify. Example: changing 35 to 38 through ProfileID writes 38, clears the overrides and
    /// raises ProfileIDChanged; the manager's return code is not checked, so mProfileID keeps 38
    /// either way.
    /// </summary>
    void SetProfileID(int pid, bool clearDefaults) {
      if (mProfileID != pid) {
        DisableChangeProfile++;
        mProfileID = pid;
        // IDs of zero or below are kept locally but never sent to the manager.
        if(Manager != null && mProfileID > 0) {
          Manager.put_SelectedProfileIndex(mProfileID);
        }
        if(clearDefaults && mProfileID > 0) {
          ClearDefaults();
        }
        UpdateProfileItemValues();
        OnProfileIDChanged(EventArgs.Empty);
        DisableChangeProfile--;
      }
    }
    /// <summary>
    /// Linear search over Items; returns null when Items is null or the ID is absent, and callers
    /// substitute a placeholder.
    /// </summary>
    ProfileItem FindProfileItemFromID(int id) {
      if (this.Items == null) { return null; }
      foreach (var item in this.Items) {
        if(item.ID == id) {
          return item;
        }
      }
      return null;
    }
    /// <summary>
    /// Example: profile ViewScale 0.2 gives 0.3, 0.5 gives 0.5; with no profile ViewScale reads
    /// 0.0, so 0.3.
    /// </summary>
    void UpdateProfileItemValues() {
      ProfileItem_ViewScale = 0.3f;
      ProfileItem_ViewScale = Math.Max(ProfileItem_ViewScale, this.ViewScale);
    }
    /// <summary>
    /// Resets every override to its "inherit" sentinel; DefaultProfileID and ViewableProfiles are
    /// kept.
    /// </summary>
    void ClearDefaults() {
      DefaultRollingshutterCompensation = InheritBool.Inherit;
      DefaultBlackBorder = InheritBool.Inherit;
      DefaultDynamicCamera = InheritBool.Inherit;
      DefaultZRotationCompensation = InheritBool.Inherit;
      DefaultZTranslationCompensation = InheritBool.Inherit;
      DefaultXRotationCompensation = InheritBool.Inherit;
      DefaultYRotationCompensation = InheritBool.Inherit;
      DefaultBorder = BorderMode.Inherit;
      DefaultTranslationSmoothing = -1.0f;
      DefaultZRotationSmoothing = -1.0f;
      DefaultZTranslationSmoothing = -1.0f;
      DefaultXRotationSmoothing = -1.0f;
      DefaultYRotationSmoothing = -1.0f;
      DefaultViewScale = -1.0f;      
    }
    void ApplyDefaults() {
      // One notifier covers the whole batch, and each helper gets null, so listeners see one
      // Waiting true/false pair and the filter is synced once, after the last write. Nothing is
      // written without an ActiveProfile.
      if(this.ActiveProfile != null) {
        using (new WaitNotifyer(this)) {
          // Each setting is written only if its override differs from its sentinel: Inherit for
          // flags and border, negative for floats.
          if (DefaultRollingshutterCompensation != InheritBool.Inherit) {
            SetRollershutterCompensation(DefaultRollingshutterCompensation == InheritBool.True, null);
          }
          if (DefaultDynamicCamera != InheritBool.Inherit) {
            SetDynamicCamera(DefaultDynamicCamera == InheritBool.True, null);
          }
          if (DefaultBorder != BorderMode.Inherit) {
            SetBorder(DefaultBorder, null);
          }
          if(DefaultTranslationSmoothing >= 0.0f) {
            SetTranslationSmoothing(DefaultTranslationSmoothing, null);
          }
          if(DefaultZRotationSmoothing >= 0.0f) {
            SetZRotationSmoothing(DefaultZRotationSmoothing, null);
          }
          if (DefaultZTranslationSmoothing >= 0.0f) {
            SetZTranslationSmoothing(DefaultZTranslationSmoothing, null);
          }
          if (DefaultXRotationSmoothing >= 0.0f) {
            SetXRotationSmoothing(DefaultXRotationSmoothing, null);
          }
          if (DefaultYRotationSmoothing >= 0.0f) {
            SetYRotationSmoothing(DefaultYRotationSmoothing, null);
          }
          if(DefaultViewScale >= 0.0f) {
            SetViewScale(DefaultViewScale, null);
          }
          if(DefaultBlackBorder != InheritBool.Inherit) {
            SetBlackBorder(DefaultBlackBorder == InheritBool.True);
          }
          if(DefaultZRotationCompensation != InheritBool.Inherit) {
            SetZRotationCompensation(DefaultZRotationCompensation == InheritBool.True);
          }
          if(DefaultZTranslationCompensation != InheritBool.Inherit) {
            SetZTranslationCompensation(DefaultZTranslationCompensation == InheritBool.True);
          }
          if (DefaultXRotationCompensation != InheritBool.Inherit) {
            SetXRotationCompensation(DefaultXRotationCompensation == InheritBool.True);
          }
          if (DefaultYRotationCompensation != InheritBool.Inherit) {
            SetYRotationCompensation(DefaultYRotationCompensation == InheritBool.True);
          }
        }
      }
    }
    void BuildProfileItems() {
      // Replaces the array rather than editing it, then raises ItemsChanged; ProfileID is not
      // checked against the new list.
      mProfileItems = mViewableProfiles == ProfileSelection.All ? MakeAllProfiles() : MakeEliteProfiles();
      OnItemsChanged(EventArgs.Empty);
    }
    #region Waiting
    /// <summary>
    /// Waiting is true when a long write starts and false when it ends.
    /// </summary>
    public class WaitingEventArgs : EventArgs {
      public WaitingEventArgs(bool waiting) { Waiting = waiting; }
      public bool Waiting { get; private set; }
    }
    /// <summary>
    /// Brackets a write: the constructor raises Waiting(true) at once, and the first Dispose
    /// optionally syncs the filter and raises Waiting(false). Later Dispose calls do nothing.
    /// </summary>
    class WaitNotifyer : IDisposable {
      ProfileComponent Profile;
      private bool mNeedSync;
      bool mWaiting;
      /// <summary>
      /// sync controls whether Dispose calls Sync on the linked filter; the one-argument
      /// constructor passes true.
      /// </summary>
      public WaitNotifyer(ProfileComponent profile, bool sync) {
        this.Profile = profile;
        this.mNeedSync = sync;
        this.mWaiting = true;
        this.Profile.OnWaiting(new WaitingEventArgs(true));
      }
      public WaitNotifyer(ProfileComponent profile) : this(profile, true) { }
      /// <summary>
      /// A notifier that is never disposed still ends its wait when collected, though then on the
      /// finalizer thread.
      /// </summary>
      ~WaitNotifyer() {
        Dispose();
      }
      public void Dispose() {
        // The flag makes Dispose run its body only once, even if both code and the finalizer call
        // it.
        if(mWaiting) {
          mWaiting = false;
          // Sync runs before Waiting(false), so listeners see the end of the wait only after the
          // filter has been synced.
          if(this.mNeedSync && this.Profile.Mercalli != null) {
            this.Profile.Mercalli.Sync();
          }
          this.Profile.OnWaiting(new WaitingEventArgs(false));
        }
      }
    }
    #endregion
  }
}
