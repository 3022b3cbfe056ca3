/*
 * Manages one current project for a Windows Forms application. It holds the IProject, tracks
 * whether the project changed since its last save, and runs the new, load, append, save, close and
 * team import/export flows through an open and a save file dialog. The Action* event handlers do
 * the actual loading and saving: they receive an InteractiveEventArgs and report back through
 * Cancel, Complited, FileName and Tag, and the Core* methods then update recent names, saved state
 * and temp files. Public Interactive* methods nest inside
 * EnterInteractiveAction/LeaveInteractiveAction, while the Core* methods silence touch
 * notifications with DisableNotifing/EnableNotifing. A one-second timer that counts
 * Application.Idle events drives auto-save into a ".tmp" file beside the project, and recent names
 * and auto-save settings are kept in the user's application registry key.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using melveLia.pSystemClr.ContainerClr;
using System.Security.Permissions;
using System.Security;
using Microsoft.Win32;

namespace melveLia.pProject
{
    /// <summary>
    /// Derives from Component so it can sit on a designer surface, and implements
    /// ISupportInitialize so the designer wraps property setup in BeginInit/EndInit, which hooks
    /// idle tracking and does the first state refresh.
    /// </summary>
    public class ProjectManagerComponent : Component, IProjectManager, ISupportInitialize
    {
        /// <summary>
        /// Raised by the CurrentProject setter only when the instance really changes, and only
        /// after initialization, outside disposal and outside design mode.
        /// </summary>
        public event EventHandler CurrentProjectChanged;
        /// <summary>
        /// Raised from Project_TouchChanged after the modified flag and the Aligible properties
        /// have been refreshed, so listeners read current values.
        /// </summary>
        public event EventHandler CurrentProjectTouchChanged;
        /// <summary>
        /// Raised by the CurrentProjectModified setter when the flag flips, and raised once more,
        /// unconditionally, at the end of a successful InteractiveLoadProjectFile.
        /// </summary>
        public event EventHandler CurrentProjectModifiedChanged;

        /// <summary>
        /// Raised at most once per UpdateAligibleProperties call, and only when at least one
        /// Aligible property changed value.
        /// </summary>
        public event EventHandler AligibleChanged;

        /// <summary>
        /// Raised only when the nesting depth of interactive actions moves between zero and
        /// non-zero, not on every nested enter or leave.
        /// </summary>
        public event EventHandler InnerInteractiveActionChanged;

        /// <summary>
        /// Raised by SetSaveFileName, and so by the ProjectFileName setter, whenever Initialized is
        /// true, even if the name did not change.
        /// </summary>
        public event EventHandler ProjectFileNameChanged;

        /// <summary>
        /// The manager never reads or writes project files itself: handlers of these Action* events
        /// do that work, and setting Cancel on the arguments makes the calling Core* method report
        /// failure.
        /// </summary>
        public event EventHandler<InteractiveEventArgs> ActionLoadProject;
        public event EventHandler<InteractiveEventArgs> ActionSaveProject;
        public event EventHandler<InteractiveEventArgs> ActionNewProject;
        public event EventHandler<InteractiveEventArgs> ActionCloseProject;
        public event EventHandler<InteractiveEventArgs> ActionImportTeamProject;
        public event EventHandler<InteractiveEventArgs> ActionExportTeamProject;
        public event EventHandler<InteractiveEventArgs> ActionCreateTeamProject;
        /// <summary>
        /// Raised by UpdateAligibleProperties with prefilled flags, so handlers can switch commands
        /// on or off before the values are copied into the Aligible properties.
        /// </summary>
        public event EventHandler<AligibleStatusEventArgs> AligibleStatus;

        /// <summary>
        /// When nobody subscribes, OnInteractiveError writes to Trace and shows a message box
        /// instead.
        /// </summary>
        public event EventHandler<ExceptionEventArgs> ExceptionOccured;

        /// <summary>
        /// The raisers are public, so outside code can fire these events as well; each one checks
        /// for subscribers first, because invoking a null delegate throws.
        /// </summary>
        public void OnCurrentProjectChanged(EventArgs e)
        {
            if (CurrentProjectChanged != null)
            {
                CurrentProjectChanged(this, e);
            }
        }

        public void OnCurrentProjectTouchChanged(EventArgs e)
        {
            if (CurrentProjectTouchChanged != null)
            {
                CurrentProjectTouchChanged(this, e);
            }
        }

        public void OnCurrentProjectModifiedChanged(EventArgs e)
        {
            if (CurrentProjectModifiedChanged != null)
            {
                CurrentProjectModifiedChanged(this, e);
            }
        }

        public void OnAligibleChanged(EventArgs e)
        {
            if (AligibleChanged != null)
            {
                AligibleChanged(this, e);
            }
        }

        public void OnProjectFileNameChanged(EventArgs e)
        {
            if (ProjectFileNameChanged != null)
            {
                ProjectFileNameChanged(this, e);
            }
        }

        public void OnInnerInteractiveActionChanged(EventArgs e)
        {
            if (InnerInteractiveActionChanged != null)
            {
                InnerInteractiveActionChanged(this, e);
            }
        }

        public void OnActionLoadProject(InteractiveEventArgs e)
        {
            if (ActionLoadProject != null)
            {
                ActionLoadProject(this, e);
            }
        }


        public void OnActionSaveProject(InteractiveEventArgs e)
        {
            if (ActionSaveProject != null)
            {
                ActionSaveProject(this, e);
            }
        }

        public void OnActionNewProject(InteractiveEventArgs e)
        {
            if (ActionNewProject != null)
            {
                ActionNewProject(this, e);
            }
        }

        public void OnActionCloseProject(InteractiveEventArgs e)
        {
            if (ActionCloseProject != null)
            {
                ActionCloseProject(this, e);
            }
        }

        public void OnAligibleStatus(AligibleStatusEventArgs e)
        {
            if (AligibleStatus != null)
            {
                AligibleStatus(this, e);
            }
        }

        public void OnActionImportTeamProject(InteractiveEventArgs e)
        {
            if (ActionImportTeamProject != null)
            {
                ActionImportTeamProject(this, e);
            }
        }

        public void OnActionExportTeamProject(InteractiveEventArgs e)
        {
            if (ActionExportTeamProject != null)
            {
                ActionExportTeamProject(this, e);
            }
        }

        public void OnActionCreateTeamProject(InteractiveEventArgs e)
        {
            if (ActionCreateTeamProject != null)
            {
                ActionCreateTeamProject(this, e);
            }
        }



        /// <summary>
        /// Shared argument type for all Action* events. Handlers write Cancel, Complited, FileName
        /// and Tag back into it, and GetResult turns those flags into an InteractiveResult.
        /// </summary>
        public class InteractiveEventArgs : EventArgs
        {
            /// <summary>
            /// Set by a handler to abort. Cancel outranks Complited in GetResult and turns every
            /// Core* result into failure.
            /// </summary>
            public bool Cancel;
            /// <summary>
            /// Set by a handler that has dealt with the whole FileNames batch at once, so a
            /// multi-file loop ends with Finished instead of moving on to the next file.
            /// </summary>
            public bool Complited;

            public IProject Project;

            /// <summary>
            /// FileName is the file for the current step; FileNames is the whole batch, and it
            /// holds one entry when only a single file is involved.
            /// </summary>
            public string FileName;
            public string[] FileNames;

            /// <summary>
            /// Opaque value that callers of InteractiveSaveProject pass through to save and export
            /// handlers; ActionCreateTeamProject handlers can also set it for the export that
            /// follows.
            /// </summary>
            public object Tag;

            public InteractiveEventArgs()
            {
            }

            public InteractiveEventArgs(IProject prj)
            {
                Project = prj;
            }

            /// <summary>
            /// Wraps the single name in a one-element FileNames, so GetResult sees a batch of one
            /// and yields Finished rather than Continue.
            /// </summary>
            public InteractiveEventArgs(string fileName, IProject prj)
            {
                FileName = fileName;
                FileNames = new string[] { fileName };
                Project = prj;   
            }

            /// <summary>
            /// Batch constructor. A null fileNames falls back to a batch holding only fileName,
            /// which is how single-file loads pass null here.
            /// </summary>
            public InteractiveEventArgs(string[] fileNames, string fileName, IProject prj)
            {
                FileNames = fileNames;
                FileName = fileName;
                Project = prj;
                if (FileNames == null)
                {
                    FileNames = new string[] { fileName };
                }
            }

            /// <summary>
            /// Example: appending three files with a handler that sets neither flag yields Continue
            /// each time, so the caller's loop visits all three files; a handler that sets
            /// Complited on the first file yields Finished and ends the loop at once.
            /// </summary>
            public InteractiveResult GetResult()
            {
                if (this.Cancel)
                {
                    return InteractiveResult.Aborted;
                }
                else if (this.Complited)
                {
                    return InteractiveResult.Finished;
                }
                else if (FileNames != null && FileNames.Length > 1)
                {
                    return InteractiveResult.Continue;
                }
                else
                {
                    return InteractiveResult.Finished;
                }
            }

        }

        /// <summary>
        /// Carries the proposed availability of each project command; UpdateAligibleProperties
        /// prefills it, AligibleStatus handlers may overwrite any flag, and the result is copied
        /// into the matching properties.
        /// </summary>
        public class AligibleStatusEventArgs : EventArgs
        {
            public bool NewProjectAligible;
            public bool CloseProjectAligible;
            public bool LoadProjectAligible;
            public bool SaveProjectAligible;
            public bool SaveProjectAsAligible;
            public bool AppendProjectAligible;

            public bool ImportTeamProjectAligible;
            public bool ExportTeamProjectAligible;
            public bool CreateTeamProjectAligible;
            public AligibleStatusEventArgs()
            {
            }

        }

        /// <summary>
        /// Payload for ExceptionOccured, which OnInteractiveError raises for failures inside the
        /// Core* methods.
        /// </summary>
        public class ExceptionEventArgs : EventArgs
        {
            public Exception Exception;

            public ExceptionEventArgs(Exception e)
            {
                Exception = e;
            }
        }


        /// <summary>
        /// Continue only arises from a multi-file batch in which the handler neither canceled nor
        /// completed; batch loops keep going on Continue and stop on Finished or Aborted.
        /// </summary>
        public enum InteractiveResult
        {
            Finished,
            Continue,
            Aborted,
        }

        /// <summary>
        /// Normal marks the project saved after loading and records the name as recent. Append
        /// records the name but leaves the project state alone. TeamImport raises
        /// ActionImportTeamProject instead of ActionLoadProject. Temp loads an auto-save file,
        /// records no recent name and does not mark the project saved.
        /// </summary>
        public enum LoadProjectMode
        {
            Normal,
            Append,
            TeamImport,
            Temp,
        }

        /// <summary>
        /// Normal marks the project saved, records the name and, in InteractiveSaveProject, deletes
        /// the temp file and may copy a backup. Backup redirects the path into the backup folder.
        /// Temp is the auto-save mode: no dialog, no recent name, no error report. TeamExport
        /// raises ActionExportTeamProject.
        /// </summary>
        public enum SaveProjectMode
        {
            Normal,
            TeamExport,
            Backup,
            Temp,
        }

        /// <summary>
        /// True by default, so a component created in code without BeginInit/EndInit raises its
        /// events right away; BeginInit clears it to keep events quiet during designer setup.
        /// </summary>
        private bool Initialized = true;
        /// <summary>
        /// Set once by PrvDispose; the CurrentProject setter checks it and raises no change event
        /// during teardown.
        /// </summary>
        private bool Disposing;

        /// <summary>
        /// Nesting counter. While it is above zero, TouchCurrentProject and Project_TouchChanged
        /// ignore touches, so edits made by handlers during a load or save do not count as user
        /// changes.
        /// </summary>
        private int DisableNotifyCount;

        /// <summary>
        /// Depth of nested Interactive* calls. It drives InnerInteractiveAction, which
        /// PerformAutoSave checks so that no auto-save runs while a user-facing operation is in
        /// progress.
        /// </summary>
        private int mEnterInteractiveCount;

        /// <summary>
        /// InitializeComponent has to run before PrvInit, because PrvInit sets properties on the
        /// dialogs created there and replaces their default titles.
        /// </summary>
        public ProjectManagerComponent()
        {
            InitializeComponent();
            PrvInit();
        }

        public ProjectManagerComponent(IContainer container)
        {
            // Registering with the container means that disposing the container also disposes this
            // component.
            container.Add(this);
            InitializeComponent();
            PrvInit();
        }


        /// <summary>
        /// Releases the project through the field rather than the property, so no
        /// CurrentProjectChanged is raised during teardown. It then unhooks Application.Idle and
        /// drops every event subscriber.
        /// </summary>
        protected virtual void PrvDispose()
        {
            // Set first, so any change path reached during teardown skips its notifications.
            Disposing = true;

            if (this.CurrentProject != null)
            {
                DeinstallProject(mCurrentProject);
                mCurrentProject.Dispose();
                mCurrentProject = null;
            }
            // Application.Idle is a static event, so this subscription from EndInit would keep the
            // instance reachable if it were not removed.
            Application.Idle -= Application_Idle;

            CurrentProjectChanged = null;
            CurrentProjectTouchChanged = null;
            CurrentProjectModifiedChanged = null;
            AligibleChanged = null;
            ActionLoadProject = null;
            ActionSaveProject = null;
            ActionNewProject = null;
            ActionCloseProject = null;
            AligibleStatus = null;
            ProjectFileNameChanged = null;
            InnerInteractiveActionChanged = null;
            ActionImportTeamProject = null;
            ActionExportTeamProject = null;
            ActionCreateTeamProject = null;
            ExceptionOccured = null;

            this.mRecentNames = null;
        }

        /// <summary>
        /// Runs after InitializeComponent; it clears the remembered file names and applies
        /// localized dialog titles.
        /// </summary>
        private void PrvInit()
        {
            mRecentNames = new ContainerCollection<string>();
            openProjectFileDialog.FileName = "";
            saveProjectFileDialog.FileName = "";

            // These assignments override the English titles set in InitializeComponent.
            openProjectFileDialog.Title = Localize.Title_OpenProject_01B86E3967E7405194185BAE018952BD;
            saveProjectFileDialog.Title = Localize.Title_SaveProject_8ADB5777069B444080D079BD6EC4931A;
        }

        /// <summary>
        /// Public entry to the same teardown as Dispose(true), but without disposing the dialogs,
        /// the timer or the base component.
        /// </summary>
        public void DisposeObject()
        {
            PrvDispose();
        }




        /// <summary>
        /// Silences the Initialized-gated events until EndInit.
        /// </summary>
        public void BeginInit()
        {
            Initialized = false;
        }

        /// <summary>
        /// The idle hook and the first refresh run only at runtime. Without EndInit the idle
        /// counter never moves, so AutoSaveTimer_Tick never sees enough idle activity to auto-save.
        /// </summary>
        public void EndInit()
        {
            if (!DesignMode)
            {
                Application.Idle += Application_Idle;
                this.UpdateCurrentProjectModified();
                this.UpdateAligibleProperties();
            }
            Initialized = true;
        }



        /// <summary>
        /// Static gates checked by LoadSettings and SaveSettings before touching the registry; the
        /// static constructor sets both to true.
        /// </summary>
        private static bool EnvReadable
        {
            get;
            set;
        }

        private static bool EnvWriteable
        {
            get;
            set;
        }

        private IProject mCurrentProject;
        [Category("Project")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IProject CurrentProject
        {
            get
            {
                return this.mCurrentProject;
            }
            // Assigning the same instance does nothing. The old project is unhooked before the
            // field changes, so its later TouchChanged events no longer arrive, and the new one is
            // hooked before listeners are told about the switch.
            private set
            {
                if (this.mCurrentProject != value)
                {
                    if (this.mCurrentProject != null)
                    {
                        DeinstallProject(mCurrentProject);
                    }
                    mCurrentProject = value;
                    if (this.mCurrentProject != null)
                    {
                        InstallProject(mCurrentProject);
                    }

                    if (this.Initialized && !Disposing && !this.DesignMode)
                    {
                        OnCurrentProjectChanged(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// InstallProject and DeinstallProject must stay symmetric; Project_TouchChanged
        /// additionally ignores any sender that is not the current project.
        /// </summary>
        private void InstallProject(IProject p)
        {
            p.TouchChanged += Project_TouchChanged;
        }

        private void DeinstallProject(IProject p)
        {
            p.TouchChanged -= Project_TouchChanged;
        }

        /// <summary>
        /// Most-recent-first list kept at MaximalRecentNames entries by AddRecentName; PrvDispose
        /// sets it to null.
        /// </summary>
        private ContainerCollection<string> mRecentNames;
        [Browsable(false)]
        public IContainerCollection<string> RecentNames
        {
            get
            {
                return this.mRecentNames;
            }
        }

        /// <summary>
        /// Cap applied by AddRecentName. Example: with 10 names stored, adding a new one puts it at
        /// index 0 and drops the eleventh.
        /// </summary>
        [Browsable(false)]
        public int MaximalRecentNames
        {
            get
            {
                return 10;
            }
        }

        /// <summary>
        /// Returns 0 without a project, the same value as CurrentProjectLastSaveTouchCount, so
        /// PerformAutoSave sees no change in that case.
        /// </summary>
        [Browsable(false)]
        public int CurrentProjectTouchCount
        {
            get
            {
                if (this.CurrentProject != null)
                {
                    return this.CurrentProject.TouchCount;
                }
                else
                {
                    return 0;
                }
            }
        }
        [Browsable(false)]
        public int CurrentProjectLastSaveTouchCount
        {
            get
            {
                if (this.CurrentProject != null)
                {
                    return this.CurrentProject.LastSaveTouchCount;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// The project counts as modified when its two counters differ. Example: TouchCount 7 and
        /// LastSaveTouchCount 5 give true, 5 and 5 give false, and no project at all gives false.
        /// </summary>
        private void UpdateCurrentProjectModified()
        {
            if (this.CurrentProject != null)
            {
                this.CurrentProjectModified = (CurrentProject.TouchCount != CurrentProject.LastSaveTouchCount);
            }
            else
            {
                this.CurrentProjectModified = false;
            }
        }

        private bool mCurrentProjectModified;
        [Browsable(false)]
        public bool CurrentProjectModified
        {
            get
            {
                return this.mCurrentProjectModified;
            }
            // Raises CurrentProjectModifiedChanged only on a real change; this setter does not
            // check Initialized.
            private set
            {
                if (this.mCurrentProjectModified != value)
                {
                    mCurrentProjectModified = value;
                    OnCurrentProjectModifiedChanged(EventArgs.Empty);
                }
            }
        }

        private string mPublicAppName;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string PublicAppName
        {
            // Used as the caption of every message box. A null or empty value falls back to the
            // entry assembly's AssemblyProductAttribute and then to the literal; the fallback is
            // not cached, so it is looked up again on each read.
            get
            {
                if (string.IsNullOrEmpty(mPublicAppName))
                {
                    object[] aa = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                    if (aa.Length > 0)
                    {
                        return ((AssemblyProductAttribute)aa[0]).Product;
                    }
                    else
                    {
                        return "melveLia";
                    }
                }
                else
                {
                    return mPublicAppName;
                }
            }
            set
            {
                mPublicAppName = value;
            }

        }

        /// <summary>
        /// First suffix of the open dialog's filter; for example "Project|*.prj" gives ".prj".
        /// </summary>
        public string OpenDialogFileSuffix
        {
            get
            {
                return ExtractSuffixFromFilter(openProjectFileDialog.Filter);
            }
        }

        public string[] OpenDialogFileSuffixes
        {
            get
            {
                return ExtractSuffixFromFilters(openProjectFileDialog.Filter);
            }
        }

        /// <summary>
        /// SetSaveFileName uses this suffix to replace the extension of every name it stores.
        /// </summary>
        public string SaveDialogFileSuffix
        {
            get
            {
                return ExtractSuffixFromFilter(saveProjectFileDialog.Filter);
            }
        }

        [Category("Interactive")]
        [DefaultValue(typeof(string), "Project|*.prj")]
        [Browsable(true)]
        public string ProjectFileDialogFilter
        {
            get
            {
                return openProjectFileDialog.Filter;
            }
            // Applies the new filter to both dialogs only while their current filters are equal;
            // once the per-dialog properties have made them differ, assignments here are ignored.
            // Null or empty becomes "Project|*.prj", and the getter reports only the open dialog's
            // filter.
            set
            {
                if (openProjectFileDialog.Filter == saveProjectFileDialog.Filter)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        value = "Project|*.prj";
                    }
                    openProjectFileDialog.Filter = value;
                    saveProjectFileDialog.Filter = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProjectOpenFileDialogFilter
        {
            get
            {
                return openProjectFileDialog.Filter;
            }
            // Affects only which files the open dialog offers; the extension of stored save names
            // comes from the save dialog's filter.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "Project|*.prj";
                }

                openProjectFileDialog.Filter = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ProjectSaveFileDialogFilter
        {
            get
            {
                return saveProjectFileDialog.Filter;
            }
            // Changing this filter changes the extension that SetSaveFileName applies to names
            // stored later.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    value = "Project|*.prj";
                }

                saveProjectFileDialog.Filter = value;
            }
        }

        [Category("Interactive")]
        [DefaultValue("")]
        [Browsable(true)]
        public string ProjectFileName
        {
            // Returns the full save path, or "" when there is none. The setter goes through
            // SetOpenFileName and SetSaveFileName, so the stored save name gets the save filter's
            // extension and ProjectFileNameChanged fires.
            get
            {
                return SaveDialogFileName;
            }
            set
            {
                SetOpenFileName(value);
                SetSaveFileName(value);
            }
        }

        /// <summary>
        /// After SetSaveFileName, FileName holds only the name and InitialDirectory holds the
        /// folder, and Combine joins them. After ShowDialog, FileName is an absolute path, and
        /// Path.Combine returns an absolute second argument unchanged, so the result is still the
        /// full path.
        /// </summary>
        private string SaveDialogFileName
        {
            get
            {
                if (string.IsNullOrEmpty(saveProjectFileDialog.FileName))
                {
                    return "";
                }
                else
                {
                    return Path.Combine(saveProjectFileDialog.InitialDirectory, saveProjectFileDialog.FileName);
                }
            }
        }

        private string OpenDialogFileName
        {
            get
            {
                if (string.IsNullOrEmpty(openProjectFileDialog.FileName))
                {
                    return "";
                }
                else
                {
                    return Path.Combine(openProjectFileDialog.InitialDirectory, openProjectFileDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Builds full paths for every file selected in the open dialog and sorts them with the
        /// default string comparer, so batches run in name order rather than selection order; with
        /// no file name it returns an empty array.
        /// </summary>
        private string[] OpenDialogFileNames
        {
            get
            {
                if (string.IsNullOrEmpty(openProjectFileDialog.FileName))
                {
                    return new string[] { };
                }
                else
                {
                    List<string> files = new List<string>();
                    foreach (string s in openProjectFileDialog.FileNames)
                    {
                        files.Add(Path.Combine(openProjectFileDialog.InitialDirectory, s));

                    }
                    files.Sort();
                    return files.ToArray();
                }
            }
        }
        
        /// <summary>
        /// The Aligible properties have private setters that only UpdateAligibleProperties writes;
        /// it compares old and new values to decide whether to raise AligibleChanged.
        /// </summary>
        private bool mLoadProjectAligible;
        [Browsable(false)]
        public bool LoadProjectAligible
        {
            get
            {
                return mLoadProjectAligible;
            }
            private set
            {
                mLoadProjectAligible = value;
            }
        }
        private bool mSaveProjectAligible;
        [Browsable(false)]
        public bool SaveProjectAligible
        {
            get
            {
                return mSaveProjectAligible;
            }
            private set
            {
                mSaveProjectAligible = value;
            }
        }
        private bool mSaveProjectAsAligible;
        [Browsable(false)]
        public bool SaveProjectAsAligible
        {
            get
            {
                return mSaveProjectAsAligible;
            }
            private set
            {
                mSaveProjectAsAligible = value;
            }
        }
        private bool mNewProjectAligible;
        [Browsable(false)]
        public bool NewProjectAligible
        {
            get
            {
                return mNewProjectAligible;
            }
            private set
            {
                mNewProjectAligible = value;
            }
        }
        private bool mCloseProjectAligible;
        [Browsable(false)]
        public bool CloseProjectAligible
        {
            get
            {
                return mCloseProjectAligible;
            }
            private set
            {
                mCloseProjectAligible = value;
            }
        }
        private bool mAppendProjectAligible;
        [Browsable(false)]
        public bool AppendProjectAligible
        {
            get
            {
                return mAppendProjectAligible;
            }
            private set
            {
                mAppendProjectAligible = value;
            }
        }

        private bool mImportTeamProjectAligible;
        [Browsable(false)]
        public bool ImportTeamProjectAligible
        {
            get
            {
                return mImportTeamProjectAligible;
            }
            private set
            {
                mImportTeamProjectAligible = value;
            }
        }

        private bool mExportTeamProjectAligible;
        [Browsable(false)]
        public bool ExportTeamProjectAligible
        {
            get
            {
                return mExportTeamProjectAligible;
            }
            private set
            {
                mExportTeamProjectAligible = value;
            }
        }

        private bool mCreateTeamProjectAligible;
        [Browsable(false)]
        public bool CreateTeamProjectAligible
        {
            get
            {
                return mCreateTeamProjectAligible;
            }
            private set
            {
                mCreateTeamProjectAligible = value;
            }
        }


        private bool mInnerInteractiveAction;
        [Browsable(false)]
        public bool InnerInteractiveAction
        {
            get
            {
                return mInnerInteractiveAction;
            }
            // Raises InnerInteractiveActionChanged only when the value changes.
            private set
            {
                if (mInnerInteractiveAction != value)
                {
                    mInnerInteractiveAction = value;
                    OnInnerInteractiveActionChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Example: InteractiveLoadProject enters (depth 1, the event fires),
        /// InteractiveLoadProjectFile enters and leaves (2 back to 1, no event), and the final
        /// outer leave brings the depth to 0 and fires the event again. Every caller pairs Enter
        /// and Leave in a finally block, so an early return cannot leave the depth raised.
        /// </summary>
        private void EnterInteractiveAction()
        {
            mEnterInteractiveCount += 1;
            this.InnerInteractiveAction = (mEnterInteractiveCount != 0);
        }
        private void LeaveInteractiveAction()
        {
            mEnterInteractiveCount -= 1;
            this.InnerInteractiveAction = (mEnterInteractiveCount != 0);
        }


        /// <summary>
        /// Multiselect is set on each call, because the same dialog serves single loads and
        /// multi-file append or import.
        /// </summary>
        private DialogResult ShowOpenProjectFileDialog(bool multiSelectAllowed)
        {
            openProjectFileDialog.Multiselect = multiSelectAllowed;
            return openProjectFileDialog.ShowDialog();
        }

        /// <summary>
        /// ExtractSuffixFromFilters always returns at least one element, so index 0 is always
        /// present.
        /// </summary>
        private static string ExtractSuffixFromFilter(string filter)
        {
            return ExtractSuffixFromFilters(filter)[0];
        }

        private static string[] ExtractSuffixFromFilters(string filter)
        {
            // 
            // * Concat.prj|*.prj;*.prz|All Files|*.*
            //
            if (!string.IsNullOrEmpty(filter))
            {
                // Example: "Project|*.prj;*.prz|All Files|*.*" splits into four parts, and part 1,
                // "*.prj;*.prz", becomes ".prj" and ".prz"; later filter pairs such as "*.*" are
                // never examined.
                string[] fs = filter.Split(new char[] { '|' });
                if (fs.Length > 1)
                {
                    string[] suffixes = fs[1].Split(new char[] { ';' });
                    if (suffixes.Length > 0)
                    {
                        for (int i = 0; i < suffixes.Length; i++)
                        {
                            string s = suffixes[i];
                            // Only patterns longer than two characters lose their leading '*'; "*"
                            // or "*x" are returned as they are.
                            if (s.Length > 2)
                            {
                                if (s[0] == '*')
                                {
                                    s = s.Substring(1);
                                }
                            }
                            suffixes[i] = s;
                        }
                        return suffixes;
                    }
                }
            }
            // Used when the filter is empty or contains no '|'.
            return new string[] { ".prj" };
        }

        /// <summary>
        /// The property is cleared before disposal, so CurrentProjectChanged listeners see null
        /// while the old project still exists. CloseProject, by contrast, only detaches the project
        /// and leaves disposal to its owner.
        /// </summary>
        public void DeleteProject()
        {
            IProject prj = this.CurrentProject;
            if (prj != null)
            {
                this.CurrentProject = null;
                prj.Dispose();
            }
        }

        public void CloseProject()
        {
            if (this.CurrentProject != null)
            {
                this.CurrentProject = null;
            }
        }

        /// <summary>
        /// Installs the given project without raising any Action event and without changing file
        /// names or the modified flag.
        /// </summary>
        public void OpenProject(IProject project)
        {
            if (project == null)
            {
                throw new ArgumentNullException("project");
            }
            if (CurrentProject != project)
            {
                this.CurrentProject = project;
            }
        }

        /// <summary>
        /// Throws ArgumentNullException, naming CurrentProject, when no project is open; otherwise
        /// it forwards to the project's GetObject.
        /// </summary>
        public object GetProjectObject(Type objectType)
        {
            if (CurrentProject == null)
            {
                throw new ArgumentNullException("CurrentProject");
            }
            return CurrentProject.GetObject(objectType);
        }

        public void RemoveRecentName(string name)
        {
            RecentNames.RemoveIfExists(name);
        }

        /// <summary>
        /// Removing the name first makes an existing entry move to the front instead of appearing
        /// twice. Example: a name at index 5 moves to index 0 and the count stays the same.
        /// </summary>
        public void AddRecentName(string name)
        {
            RemoveRecentName(name);
            RecentNames.Insert(0, name);
            while (RecentNames.Count > MaximalRecentNames)
            {
                RecentNames.RemoveAt(RecentNames.Count - 1);
            }
        }

        /// <summary>
        /// Rewrites the registry key with values named "0", "1" and so on, in list order. Any
        /// registry error is swallowed, so the recent list is simply not persisted in that case.
        /// </summary>
        public void SaveRecentName()
        {
            try
            {
                Application.UserAppDataRegistry.DeleteSubKey("RecentProjectNames");
                using (RegistryKey rkRecentNames = Application.UserAppDataRegistry.CreateSubKey("RecentProjectNames"))
                {
                    for (int i = 0; i < RecentNames.Count; i++)
                    {
                        rkRecentNames.SetValue(i.ToString(), RecentNames[i]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it, so a first run yields an empty list. Values
        /// are appended in the order GetValueNames returns them.
        /// </summary>
        public void LoadRecentName()
        {
            try
            {
                using (RegistryKey rkRecentNames = Application.UserAppDataRegistry.CreateSubKey("RecentProjectNames"))
                {
                    if (RecentNames != null)
                    {
                        RecentNames.Clear();
                        string[] vs = rkRecentNames.GetValueNames();
                        foreach (string var in vs)
                        {
                            // A value that is not a string makes this cast throw; the catch below
                            // swallows it and leaves the list as filled up to that point.
                            string s = (string)rkRecentNames.GetValue(var);
                            RecentNames.Add(s);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Ignored while DisableNotifyCount is above zero, so touches requested during a Core*
        /// operation do not count.
        /// </summary>
        public void TouchCurrentProject()
        {
            if (this.CurrentProject != null)
            {
                if (this.DisableNotifyCount == 0)
                {
                    this.CurrentProject.Touch();
                }
            }
        }

        /// <summary>
        /// Delegates to IProject.Saved; the modified flag is recomputed later, by
        /// UpdateCurrentProjectModified.
        /// </summary>
        public void CurrentProjectSaved()
        {
            if (this.CurrentProject != null)
            {
                this.CurrentProject.Saved();
            }
        }

        /// <summary>
        /// Builds default flags, lets AligibleStatus handlers override them, copies any differing
        /// values into the properties and then raises AligibleChanged once.
        /// </summary>
        public void UpdateAligibleProperties()
        {
            bool aligibleChangd = false;

            AligibleStatusEventArgs e = new AligibleStatusEventArgs();
            e.NewProjectAligible = true;
            e.CloseProjectAligible = true;
            e.LoadProjectAligible = true;
            e.AppendProjectAligible = true;
            // Save needs both unsaved changes and a known file name. Example: a modified project
            // that was never saved has no name, so Save is off while Save As stays on.
            e.SaveProjectAligible = this.CurrentProjectModified && (!string.IsNullOrEmpty(this.saveProjectFileDialog.FileName));
            e.SaveProjectAsAligible = true;

            e.ImportTeamProjectAligible = true;
            e.ExportTeamProjectAligible = true;
            e.CreateTeamProjectAligible = true;

            // Handlers run before the comparison, so their overrides are what gets compared and
            // stored.
            OnAligibleStatus(e);

            if (NewProjectAligible != e.NewProjectAligible)
            {
                NewProjectAligible = e.NewProjectAligible;
                aligibleChangd = true;
            }

            if (CloseProjectAligible != e.CloseProjectAligible)
            {
                CloseProjectAligible = e.CloseProjectAligible;
                aligibleChangd = true;
            }

            if (LoadProjectAligible != e.LoadProjectAligible)
            {
                LoadProjectAligible = e.LoadProjectAligible;
                aligibleChangd = true;
            }

            if (AppendProjectAligible != e.AppendProjectAligible)
            {
                AppendProjectAligible = e.AppendProjectAligible;
                aligibleChangd = true;
            }

            if (SaveProjectAligible != e.SaveProjectAligible)
            {
                SaveProjectAligible = e.SaveProjectAligible;
                aligibleChangd = true;
            }

            if (SaveProjectAsAligible != e.SaveProjectAsAligible)
            {
                SaveProjectAsAligible = e.SaveProjectAsAligible;
                aligibleChangd = true;
            }


            if (ImportTeamProjectAligible != e.ImportTeamProjectAligible)
            {
                ImportTeamProjectAligible = e.ImportTeamProjectAligible;
                aligibleChangd = true;
            }

            if (ExportTeamProjectAligible != e.ExportTeamProjectAligible)
            {
                ExportTeamProjectAligible = e.ExportTeamProjectAligible;
                aligibleChangd = true;
            }

            if (CreateTeamProjectAligible != e.CreateTeamProjectAligible)
            {
                CreateTeamProjectAligible = e.CreateTeamProjectAligible;
                aligibleChangd = true;
            }

            if (aligibleChangd)
            {
                this.OnAligibleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Deletes the ".tmp" auto-save file of the current save name. File.Delete does not throw
        /// for a missing file, and other errors go to OnInteractiveError.
        /// </summary>
        public void RemoveTempProjectFile()
        {
            string rn = this.SaveDialogFileName;
            if (!string.IsNullOrEmpty(rn))
            {
                CoreDeleteProjectFile(ToTempFileName(rn));
            }
        }

        /// <summary>
        /// DisableNotifing and EnableNotifing must balance; every Core* method pairs them in
        /// try/finally.
        /// </summary>
        public void DisableNotifing()
        {
            DisableNotifyCount += 1;

        }

        public void EnableNotifing()
        {
            DisableNotifyCount -= 1;
        }


        /// <summary>
        /// NewProject handlers reset the project. On success the fresh state is marked saved, and
        /// the outgoing project's temp file is deleted while the save dialog still holds the old
        /// name.
        /// </summary>
        private bool CoreInteractiveNewProject()
        {
            bool result = false;
            try
            {
                DisableNotifing();
                InteractiveEventArgs p = new InteractiveEventArgs(this.CurrentProject);
                OnActionNewProject(p);
                result = !p.Cancel;

                if (result)
                {
                    CurrentProjectSaved();
                    RemoveTempProjectFile();
                }
            }
            catch (Exception e)
            {
                OnInteractiveError(e);
            }
            finally
            {
                EnableNotifing();
            }
            return result;
        }

        /// <summary>
        /// Same sequence as CoreInteractiveNewProject, but with ActionCloseProject; the project
        /// object itself is detached later by the caller.
        /// </summary>
        private bool CoreInteractiveCloseProject()
        {
            bool result = false;
            try
            {
                DisableNotifing();
                InteractiveEventArgs p = new InteractiveEventArgs(this.CurrentProject);
                OnActionCloseProject(p);
                result = !p.Cancel;

                if (result)
                {
                    CurrentProjectSaved();
                    RemoveTempProjectFile();
                }
            }
            catch (Exception e)
            {
                OnInteractiveError(e);
            }
            finally
            {
                EnableNotifing();
            }
            return result;
        }

        /// <summary>
        /// The name is taken out of the recent list first and put back at the front only when the
        /// load is not aborted, so a failed load leaves it out.
        /// </summary>
        private InteractiveResult CoreInteractiveLoadProjectFile(string[] fileNames, string fileName, LoadProjectMode mode)
        {
            InteractiveResult result = InteractiveResult.Aborted;
            try
            {
                DisableNotifing();
                RemoveRecentName(fileName);

                InteractiveEventArgs p = new InteractiveEventArgs(fileNames, fileName, this.CurrentProject);

                switch (mode)
                {
                    case LoadProjectMode.Normal:
                    case LoadProjectMode.Append:
                    case LoadProjectMode.Temp:
                        OnActionLoadProject(p);
                        break;
                    case LoadProjectMode.TeamImport:
                        OnActionImportTeamProject(p);
                        break;
                }


                // Example: a single-file load passes null for fileNames, so the batch has one
                // entry and GetResult gives Finished unless Cancel was set.
                result = p.GetResult();
                if (result != InteractiveResult.Aborted)
                {
                    if (mode != LoadProjectMode.Temp)
                    {
                        AddRecentName(fileName);
                    }

                    // Append and TeamImport merge into the existing project, and Temp leaves
                    // recovered changes unsaved, so only Normal resets the saved state.
                    if (mode == LoadProjectMode.Normal)
                    {
                        CurrentProjectSaved();
                    }
                }
            }
            catch (Exception e)
            {
                OnInteractiveError(e);
            }
            finally
            {
                EnableNotifing();
            }
            // Sits outside the try block, so the recent list is persisted after every attempt,
            // failed ones included.
            SaveRecentName();
            return result;
        }

        /// <summary>
        /// Raises ActionSaveProject or ActionExportTeamProject with the target path and treats
        /// anything other than Cancel as success.
        /// </summary>
        private bool CoreInteractiveSaveProjectFile(string fileName, SaveProjectMode mode, object tag)
        {
            bool result = false;
            bool addRecentName = true;
            try
            {
                DisableNotifing();

                switch (mode)
                {
                    case SaveProjectMode.Backup:
                        addRecentName = false;
                        ProjectAutoSaveSettings settings = this.AutoSave;
                        // Returning inside the try still runs the finally block, so notifications
                        // are re-enabled; the result is false.
                        if (!settings.BackupPossibleAndEnabled)
                        {
                            return false;
                        }
                        // Example: "C:\work\a.prj" with BackupPath "D:\bak" becomes
                        // "D:\bak\a.prj".
                        fileName = ToBackupFileName(fileName);
                        break;
                    case SaveProjectMode.Temp:
                        addRecentName = false;
                        break;
                }

                InteractiveEventArgs p = new InteractiveEventArgs(fileName, this.CurrentProject);
                p.Tag = tag;
                switch (mode)
                {
                    case SaveProjectMode.Normal:
                    case SaveProjectMode.Backup:
                    case SaveProjectMode.Temp:
                        OnActionSaveProject(p);
                        break;
                    case SaveProjectMode.TeamExport:
                        OnActionExportTeamProject(p);
                        break;
                }

                // For saves only Cancel matters; Complited and Continue play no part here.
                result = !p.Cancel;
                if (result)
                {
                    if (addRecentName)
                    {
                        AddRecentName(fileName);
                        SaveRecentName();
                    }

                    // Only Normal saves reset the modified state; backup, temp and export copies
                    // leave it as it was.
                    if (mode == SaveProjectMode.Normal)
                    {
                        CurrentProjectSaved();
                    }
                }
            }
            catch (Exception e)
            {
                // Auto-save failures are not reported, so a timer tick never pops up an error box.
                if (mode != SaveProjectMode.Temp)
                {
                    OnInteractiveError(e);
                }
            }
            finally
            {
                EnableNotifing();
            }
            return result;
        }

        private void CoreDeleteProjectFile(string fileName)
        {
            try
            {
                DisableNotifing();
                // Failures are reported through OnInteractiveError and not thrown, so callers
                // continue after a failed delete.
                File.Delete(fileName);
            }
            catch (Exception e)
            {
                OnInteractiveError(e);
            }
            finally
            {
                EnableNotifing();
            }

        }

        private void CoreCopyProjectFile(string srcFileName, string tarFileName)
        {
            try
            {
                DisableNotifing();
                // Overwrites the target; used to refresh the backup copy after each Normal save.
                File.Copy(srcFileName, tarFileName, true);
            }
            catch (Exception e)
            {
                OnInteractiveError(e);
            }
            finally
            {
                EnableNotifing();
            }
        }

        /// <summary>
        /// Stores folder and name separately, because OpenDialogFileName joins them again and the
        /// open dialog starts in that folder.
        /// </summary>
        public void SetOpenFileName(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                this.openProjectFileDialog.InitialDirectory = "";
                this.openProjectFileDialog.FileName = "";
            }
            else
            {
                this.openProjectFileDialog.InitialDirectory = Path.GetDirectoryName(fn);
                this.openProjectFileDialog.FileName = Path.GetFileName(fn);
            }
        }

        /// <summary>
        /// Example: "C:\dir\my.data.xyz" with the default filter stores folder "C:\dir" and name
        /// "my.data.prj". Null or empty clears both.
        /// </summary>
        public void SetSaveFileName(string fn)
        {
            if (string.IsNullOrEmpty(fn))
            {
                this.saveProjectFileDialog.InitialDirectory = "";
                this.saveProjectFileDialog.FileName = "";
            }
            else
            {
                this.saveProjectFileDialog.InitialDirectory = Path.GetDirectoryName(fn);
                fn = Path.GetFileNameWithoutExtension(fn);
                fn = Path.ChangeExtension(fn, SaveDialogFileSuffix);
                this.saveProjectFileDialog.FileName = fn;
            }
            // Raised for every assignment once initialized, including clearing the name.
            if (this.Initialized)
            {
                OnProjectFileNameChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Example: "a.prj" becomes "a.prj.tmp", while "a.tmp" is returned unchanged.
        /// </summary>
        private string ToTempFileName(string fn)
        {
            if (Path.GetExtension(fn) != ".tmp")
            {
                fn = fn + ".tmp";
            }
            return fn;
        }

        /// <summary>
        /// Keeps only the file name, so backups of same-named projects from different folders share
        /// one path.
        /// </summary>
        private string ToBackupFileName(string fn)
        {
            string name = Path.GetFileName(fn);
            fn = Path.Combine(this.AutoSave.BackupPath, name);
            return fn;
        }

        /// <summary>
        /// Looks for the auto-save file of ProjectFileName, which the caller has just set to
        /// fileName, and asks whether to resume from it. Cancel aborts, Yes loads the temp file in
        /// Temp mode, and No loads the real file and deletes the temp file afterwards.
        /// </summary>
        private InteractiveResult InteractiveLoadUseableProjectFile(string fileName)
        {
            InteractiveResult result = InteractiveResult.Aborted;

            LoadProjectMode mode = LoadProjectMode.Normal;
            string temFileName = ToTempFileName(this.ProjectFileName);
            bool deleteTempIfContinue = false;
            if (File.Exists(temFileName))
            {
                DateTime lastChange = File.GetLastWriteTime(temFileName);
                // The question shows the project file name and the temp file's last write time.
                string s = Path.GetFileName(fileName) + "\n\n(" + lastChange.ToLongDateString() + "   " + lastChange.ToLongTimeString() + ")";

                DialogResult b = InteractiveAskLoadTempProjectFileRequest(s);
                if (b == DialogResult.Cancel)
                {
                    return result;
                }
                else if (b == DialogResult.Yes)
                {
                    fileName = temFileName;
                    mode = LoadProjectMode.Temp;
                }
                else if (b == DialogResult.No)
                {
                    // The temp file is deleted only after a Finished load, so a failed load keeps
                    // the recovery copy.
                    deleteTempIfContinue = true;
                }
            }

            result = CoreInteractiveLoadProjectFile(null, fileName, mode);
            if (result == InteractiveResult.Finished)
            {
                if (deleteTempIfContinue)
                {
                    CoreDeleteProjectFile(temFileName);
                }
                else if (mode == LoadProjectMode.Temp)
                {
                    // Runs after the Core call has re-enabled notifications, because
                    // TouchCurrentProject ignores calls while DisableNotifyCount is above zero.
                    TouchCurrentProject();
                }
            }
            return result;
        }

        /// <summary>
        /// Order of steps: optional save prompt, NewProject handlers, switch of both dialog names,
        /// load with temp-file check, then a state refresh. Any step that fails stops the rest.
        /// </summary>
        public bool InteractiveLoadProjectFile(string fileName, bool saveFirstRequest)
        {
            bool result = true;
            try
            {
                EnterInteractiveAction();
                if (saveFirstRequest)
                {
                    result = InteractiveSaveProjectIfModified();
                }
                if (result)
                {
                    result = CoreInteractiveNewProject();
                }
                if (result)
                {
                    // The names switch after CoreInteractiveNewProject, so the old project's temp
                    // file was removed under its own name, and before the load, so the temp-file
                    // check looks beside the new file.
                    this.SetOpenFileName(fileName);
                    this.SetSaveFileName(fileName);
                }
                if (result)
                {
                    result = InteractiveLoadUseableProjectFile(fileName) != InteractiveResult.Aborted;
                }

                if (result)
                {
                    UpdateAligibleProperties();
                    UpdateCurrentProjectModified();
                    // Raised even when the setter above saw no change, so listeners hear about
                    // every successful load.
                    OnCurrentProjectModifiedChanged(EventArgs.Empty);
                }
            }
            finally
            {
                LeaveInteractiveAction();
            }
            return result;
        }

        /// <summary>
        /// The save prompt runs before the dialog, and false is passed on so the user is not asked
        /// a second time.
        /// </summary>
        public bool InteractiveLoadProject()
        {
            bool result = true;
            try
            {
                EnterInteractiveAction();
                result = InteractiveSaveProjectIfModified();
                if (result)
                {
                    if (ShowOpenProjectFileDialog(false) != DialogResult.OK)
                    {
                        // The finally block still runs, so the interactive depth is restored.
                        return false;
                    }
                    result = InteractiveLoadProjectFile(this.OpenDialogFileName, false);
                }
            }
            finally
            {
                LeaveInteractiveAction();
            }
            return result;
        }

        /// <summary>
        /// Merges one file into the current project without a save prompt and without changing the
        /// remembered file names.
        /// </summary>
        public InteractiveResult InteractiveAppendProjectFile(string fileName)
        {
            InteractiveResult result = InteractiveResult.Finished;
            try
            {
                EnterInteractiveAction();
                result = CoreInteractiveLoadProjectFile(null, fileName, LoadProjectMode.Append);
                if (result != InteractiveResult.Aborted)
                {
                    UpdateAligibleProperties();
                    UpdateCurrentProjectModified();
                }
            }
            finally
            {
                LeaveInteractiveAction();
            }
            return result;
        }

        /// <summary>
        /// A null or empty array returns Finished without raising any event.
        /// </summary>
        public InteractiveResult InteractiveAppendProjectFiles(string[] fileNames)
        {
            InteractiveResult result = InteractiveResult.Finished;
            if (fileNames != null && fileNames.Length > 0)
            {
                try
                {
                    EnterInteractiveAction();
                    foreach (string s in fileNames)
                    {
                        result = CoreInteractiveLoadProjectFile(fileNames, s, LoadProjectMode.Append);
                        // The loop stops on Finished or Aborted, so a handler that sets Complited
                        // on the first file ends the batch.
                        if (result != InteractiveResult.Continue)
                        {
                            break;
                        }
                    }
                    if (result != InteractiveResult.Aborted)
                    {
                        UpdateAligibleProperties();
                        UpdateCurrentProjectModified();
                    }
                }
                finally
                {
                    LeaveInteractiveAction();
                }
            }
            return result;
        }

        /// <summary>
        /// The dialog allows several files, and all selected files go to
        /// InteractiveAppendProjectFiles in sorted order.
        /// </summary>
        public bool InteractiveAppendProject()
        {
            bool result = true;
            try
            {
                EnterInteractiveAction();
                if (result)
                {
                    if (ShowOpenProjectFileDialog(true) != DialogResult.OK)
                    {
                        return false;
                    }
                    result = InteractiveAppendProjectFiles(OpenDialogFileNames) != InteractiveResult.Aborted;
                }
            }
            finally
            {
                LeaveInteractiveAction();
            }
            return result;
        }

        /// <summary>
        /// A null name always leads to the save dialog.
        /// </summary>
        public bool InteractiveSaveProjectAs()
        {
            return InteractiveSaveProject(null);
        }

        /// <summary>
        /// With no current name, InteractiveSaveProject falls through to the save dialog.
        /// </summary>
        public bool InteractiveSaveProject()
        {
            return InteractiveSaveProject(this.ProjectFileName);
        }

        /// <summary>
        /// Never opens a dialog and returns false when there is no name; used on Windows shutdown,
        /// where no user is available to answer.
        /// </summary>
        public bool InteractiveSaveProjectWithoutRequest()
        {
            if (string.IsNullOrEmpty(this.ProjectFileName))
            {
                return false;
            }
            return InteractiveSaveProject(this.ProjectFileName);
        }

        // Hint: fileName == null -> Save As -> Request for Filename
        public bool InteractiveSaveProject(string fileName, SaveProjectMode mode, object tag)
        {
            bool result = false;
            try
            {
                EnterInteractiveAction();
                // A name with no file part or with a missing folder is treated like Save As.
                // Example: "C:\gone\a.prj" with the folder deleted opens the dialog.
                if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(Path.GetFileName(fileName)) || !Directory.Exists(Path.GetDirectoryName(fileName)))
                {
                    fileName = null;
                    // Temp saves never show a dialog; the name stays null, nothing is saved and
                    // the result is false.
                    if (mode != SaveProjectMode.Temp)
                    {
                        if (this.saveProjectFileDialog.ShowDialog() != DialogResult.OK)
                        {
                            return false;
                        }
                        fileName = this.SaveDialogFileName;
                    }
                }

                if (!string.IsNullOrEmpty(fileName))
                {
                    result = CoreInteractiveSaveProjectFile(fileName, mode, tag);
                    if (result)
                    {
                        if (mode == SaveProjectMode.Normal)
                        {
                            // These steps run only after a successful Normal save: the stale temp
                            // file goes, the name becomes current, and the backup copy is
                            // refreshed. A failed Save As therefore keeps the old name.
                            CoreDeleteProjectFile(ToTempFileName(fileName));

                            this.SetSaveFileName(fileName);

                            if (AutoSave.BackupPossibleAndEnabled)
                            {
                                CoreCopyProjectFile(fileName, ToBackupFileName(fileName));
                            }
                        }
                        // Auto-saves skip the refresh.
                        if (mode != SaveProjectMode.Temp)
                        {
                            UpdateAligibleProperties();
                            UpdateCurrentProjectModified();
                        }
                    }
                }
            }
            finally
            {
                LeaveInteractiveAction();
            }
            return result;
        }

        public bool InteractiveSaveProject(string fileName)
        {
            return InteractiveSaveProject(fileName, SaveProjectMode.Normal, null);
        }

        /// <summary>
        /// The save prompt, then the NewProject handlers, then clearing the name; any refusal
        /// returns false and leaves the name untouched.
        /// </summary>
        public bool InteractiveNewProject()
        {
            try
            {
                EnterInteractiveAction();
                if (!InteractiveSaveProjectIfModified())
                {
                    return false;
                }

                if (!CoreInteractiveNewProject())
                {
                    return false;
                }
                // Cleared so the next Save goes through the dialog and the temp and backup paths
                // no longer point at the previous file.
                this.SetSaveFileName(null);
                UpdateAligibleProperties();
                UpdateCurrentProjectModified();
            }
            finally
            {
                LeaveInteractiveAction();
            }
            return true;
        }

        /// <summary>
        /// Asks to save when requested, runs the Close handlers, then detaches the project without
        /// disposing it and clears the file name.
        /// </summary>
        public bool InteractiveCloseProject(bool saveFirstRequest)
        {
            try
            {
                EnterInteractiveAction();
                if (saveFirstRequest)
                {
                    if (!InteractiveSaveProjectIfModified())
                    {
                        return false;
                    }
                }

                if (!CoreInteractiveCloseProject())
                {
                    return false;
                }
                CloseProject();
                this.SetSaveFileName(null);
                UpdateAligibleProperties();
                UpdateCurrentProjectModified();
            }
            finally
            {
                LeaveInteractiveAction();
            }
            return true;
        }

        /// <summary>
        /// Meant for a FormClosing handler. On Windows shutdown it saves without asking and ignores
        /// the result; otherwise a Cancel answer keeps the form open. The temp file is removed and
        /// the project detached only when closing goes ahead.
        /// </summary>
        public bool InteractiveCleanupProject(FormClosingEventArgs e)
        {
            e.Cancel = false;
            if (e.CloseReason == CloseReason.WindowsShutDown)
            {
                InteractiveSaveProjectWithoutRequest();
            }
            else if (!InteractiveSaveProjectIfModified())
            {
                e.Cancel = true;
            }

            if (!e.Cancel)
            {
                RemoveTempProjectFile();
                this.CloseProject();
            }
            return !e.Cancel;
        }

        /// <summary>
        /// Same batch loop as InteractiveAppendProjectFiles, but each file raises
        /// ActionImportTeamProject.
        /// </summary>
        public InteractiveResult InteractiveImportTeamProjectFiles(string[] fileNames)
        {
            InteractiveResult result = InteractiveResult.Finished;
            if (fileNames != null && fileNames.Length > 0)
            {
                try
                {
                    EnterInteractiveAction();
                    foreach (string s in fileNames)
                    {
                        result = CoreInteractiveLoadProjectFile(fileNames, s, LoadProjectMode.TeamImport);
                        if (result != InteractiveResult.Continue)
                        {
                            break;
                        }
                    }
                    if (result != InteractiveResult.Aborted)
                    {
                        UpdateAligibleProperties();
                        UpdateCurrentProjectModified();
                    }
                }
                finally
                {
                    LeaveInteractiveAction();
                }
            }
            return result;
        }

        public bool InteractiveImportTeamProject()
        {
            bool result = true;
            try
            {
                EnterInteractiveAction();
                if (result)
                {
                    if (ShowOpenProjectFileDialog(true) != DialogResult.OK)
                    {
                        return false;
                    }
                    result = InteractiveImportTeamProjectFiles(OpenDialogFileNames) != InteractiveResult.Aborted;
                }
            }
            finally
            {
                LeaveInteractiveAction();
            }
            return result;
        }


        /// <summary>
        /// Passing null always opens the save dialog; the exported name is added to the recent list
        /// but the project is not marked saved.
        /// </summary>
        public bool InteractiveExportTeamProject(object tag)
        {
            return InteractiveSaveProject(null, SaveProjectMode.TeamExport, tag);
        }

        /// <summary>
        /// A handler may supply FileName and Tag. FileNames stays null, so GetResult gives Aborted
        /// on Cancel and Finished otherwise. With a name the project is exported through
        /// TeamExport; without one the method returns true and saves nothing.
        /// </summary>
        public bool InteractiveCreateTeamProject()
        {
            bool result = false;
            try
            {
                EnterInteractiveAction();

                InteractiveEventArgs p = new InteractiveEventArgs(this.CurrentProject);
                OnActionCreateTeamProject(p);

                if (p.GetResult() != InteractiveResult.Aborted)
                {
                    result = true;
                    if (!string.IsNullOrEmpty(p.FileName))
                    {
                        result = InteractiveSaveProject(p.FileName, SaveProjectMode.TeamExport, p.Tag);
                    }
                }
            }
            finally
            {
                LeaveInteractiveAction();
            }
            return result;
        }

        /// <summary>
        /// An unmodified project returns true without a prompt. Yes saves (through the dialog if
        /// there is no name), No discards the changes and returns true, and Cancel or a failed save
        /// returns false.
        /// </summary>
        public bool InteractiveSaveProjectIfModified()
        {
            if (this.CurrentProjectModified)
            {
                try
                {
                    EnterInteractiveAction();
                    DialogResult b = InteractiveProjectNotSavedRequest();
                    if (b == DialogResult.Cancel)
                    {
                        return false;
                    }
                    else if (b == DialogResult.Yes)
                    {
                        if (!InteractiveSaveProject())
                        {
                            return false;
                        }
                    }
                }
                finally
                {
                    LeaveInteractiveAction();
                }
            }
            return true;
        }

        /// <summary>
        /// Same decision as InteractiveCleanupProject, but without a FormClosingEventArgs;
        /// exceptions become false. On shutdown the temp file is removed only if the silent save
        /// succeeded.
        /// </summary>
        public bool InteractiveSaveProjectOnExit(bool windowsShutDown)
        {
            bool result = true;

            try
            {
                if (windowsShutDown)
                {
                    if (InteractiveSaveProjectWithoutRequest())
                    {
                        RemoveTempProjectFile();
                    }
                }
                else
                {
                    result = InteractiveSaveProjectIfModified();
                    if (result)
                    {
                        RemoveTempProjectFile();
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        private DialogResult InteractiveProjectNotSavedRequest()
        {
            return MessageBox.Show
            (
               Localize.Dialog_ProjectModifiedWantSave_B36B575F2D1346EC98CFAD81BA7CD586,
               PublicAppName,
               MessageBoxButtons.YesNoCancel
            );
        }


        private DialogResult InteractiveAskLoadTempProjectFileRequest(string txt)
        {
            return MessageBox.Show
            (
               Localize.Dialog_ContinueProject_E140430729614678A174C3C6C06DA65A + "\n\n" + txt,
               PublicAppName,
               MessageBoxButtons.YesNoCancel
            );
        }


        /// <summary>
        /// Delegates the error to ExceptionOccured when anyone subscribes; otherwise it logs
        /// message and stack trace to Trace and shows both in a message box.
        /// </summary>
        private void OnInteractiveError(Exception e)
        {
            if (this.ExceptionOccured != null)
            {
                ExceptionOccured(this, new ExceptionEventArgs(e));
            }
            else
            {
                Trace.WriteLine("Exception: " + e.Message);
                Trace.WriteLine(e.StackTrace);

                MessageBox.Show
                (
                    "Exception:\n" + e.Message + "\n\n" + e.StackTrace,
                    PublicAppName
                );
            }
        }

        /// <summary>
        /// The timer never starts in design mode.
        /// </summary>
        private void ActivateAutoSave()
        {
            if (!base.DesignMode)
            {
                autoSaveTimer.Start();
            }
        }

        private void DeactivateAutoSave()
        {
            autoSaveTimer.Stop();
        }

        /// <summary>
        /// Saves to the temp file only when a name and a project exist, no interactive action is
        /// running, there are unsaved touches and the interval has passed. Example: Interval 1800
        /// and a last auto-save at 10:00 means a tick at 10:20 (1200 s) skips and a tick at 10:31
        /// saves.
        /// </summary>
        private void PerformAutoSave()
        {
            if (!string.IsNullOrEmpty(this.ProjectFileName) && this.CurrentProject != null)
            {
                if (!InnerInteractiveAction)
                {
                    if (this.CurrentProjectLastSaveTouchCount != this.CurrentProjectTouchCount)
                    {
                        if ((DateTime.Now - LastAutoSaveTime).TotalSeconds > AutoSave.Interval)
                        {
                            string fileName;
                            fileName = ToTempFileName(this.ProjectFileName);
                            // Temp mode shows no dialog and reports no error. LastAutoSaveTime is
                            // updated even after a failed save, so the next attempt waits a full
                            // interval.
                            InteractiveSaveProject(fileName, SaveProjectMode.Temp, null);
                            LastAutoSaveTime = DateTime.Now;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// PrvDispose sets mRecentNames to null, so the check that follows it sees null.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PrvDispose();
            }

            if (disposing && mRecentNames != null)
            {
                mRecentNames.Dispose();
            }

            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Static, so all instances share one settings object; only the instance whose AutoSave
        /// setter runs starts or stops its own timer.
        /// </summary>
        private static ProjectAutoSaveSettings mAutoSave;

        static ProjectManagerComponent()
        {
            EnvReadable = true;
            EnvWriteable = true;
        }

        /// <summary>
        /// CreateSubKey opens the key or creates it and is used for writing; OpenSubKey returns
        /// null when the key is missing, and LoadSettings then applies defaults.
        /// </summary>
        private static RegistryKey CreateRegistryKey()
        {
            return Application.UserAppDataRegistry.CreateSubKey("ProjectManager");
        }

        private static RegistryKey OpenRegistryKey()
        {
            return Application.UserAppDataRegistry.OpenSubKey("ProjectManager");
        }

        /// <summary>
        /// Reads the auto-save settings into the shared object and assigns them back through the
        /// AutoSave setter.
        /// </summary>
        public void LoadSettings()
        {
            RegistryKey rk = null;
            try
            {
                if (EnvReadable)
                {
                    rk = OpenRegistryKey();
                }
                ProjectAutoSaveSettings ass = AutoSave;
                if (rk == null)
                {
                    // Defaults apply only when the key is missing; if the key exists, each absent
                    // value keeps its current setting.
                    ass.Active = false;
                    ass.Interval = 1800; //30 Min
                }
                else
                {
                    object v;
                    v = rk.GetValue("AutoSaveActive", null);
                    if (v != null)
                    {
                        // Expects a DWORD value; any other kind makes the cast throw, the catch
                        // swallows it, and the write-back below is skipped.
                        ass.Active = ((int)v != 0);
                    }
                    v = rk.GetValue("AutoSaveInterval", null);
                    if (v != null)
                    {
                        ass.Interval = (int)v;
                        // Enforces at least 60 seconds; for example, a stored 30 becomes 60.
                        ass.Interval = Math.Max(ass.Interval, 60);
                    }
                    v = rk.GetValue("BackupEnabled", null);
                    if (v != null)
                    {
                        ass.BackupEnabled = ((int)v != 0);
                    }
                    v = rk.GetValue("BackupPath", null);
                    if (v != null)
                    {
                        ass.BackupPath = (string)v;
                    }
                }
                // Assigning through the setter starts or stops the timer to match Active.
                this.AutoSave = ass;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes flags as DWORD 1 or 0 and the interval in seconds. BackupPath is written only
        /// when it is non-empty, so an empty path leaves any earlier value in place.
        /// </summary>
        public void SaveSettings()
        {
            if (EnvWriteable)
            {
                try
                {
                    using (RegistryKey rk = CreateRegistryKey())
                    {
                        if (rk != null)
                        {
                            rk.SetValue("AutoSaveActive", AutoSave.Active ? 1 : 0, RegistryValueKind.DWord);
                            rk.SetValue("BackupEnabled", AutoSave.BackupEnabled ? 1 : 0, RegistryValueKind.DWord);
                            rk.SetValue("AutoSaveInterval", AutoSave.Interval, RegistryValueKind.DWord);
                            if (!string.IsNullOrEmpty(AutoSave.BackupPath))
                            {
                                rk.SetValue("BackupPath", AutoSave.BackupPath, RegistryValueKind.String);
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }



        /// <summary>
        /// Refreshes state only for the current project, after initialization and outside Core*
        /// operations, then notifies listeners of the touch.
        /// </summary>
        private void Project_TouchChanged(object sender, EventArgs e)
        {
            IProject prj = (IProject)sender;
            if (this.Initialized && this.DisableNotifyCount == 0 && prj == CurrentProject)
            {
                UpdateCurrentProjectModified();
                UpdateAligibleProperties();
                OnCurrentProjectTouchChanged(EventArgs.Empty);
            }
        }


        // Auto Save
        private int IdelTickCount;
        /// <summary>
        /// Value of IdelTickCount at the previous timer tick; the difference measures idle events
        /// per second.
        /// </summary>
        private int AutoSaveLastIdelTickCount;
        /// <summary>
        /// Number of consecutive ticks with a moderate idle rate; auto-save needs more than two.
        /// </summary>
        private int AutoSaveGoodSecCount;

        /// <summary>
        /// Counts Application.Idle events. When the counter overflows to a negative value it
        /// restarts at 0.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            IdelTickCount++;
            if (IdelTickCount < 0)
            {
                IdelTickCount = 0;
            }
        }

        /// <summary>
        /// Guards the tick handler against running again while an auto-save is in progress.
        /// </summary>
        private int DisableAutoSaveCount;
        /// <summary>
        /// Called every second. A tick is "good" when 16 to 199 idle events happened since the
        /// previous tick. Example: idle counts of 20, 30 and 25 on three consecutive ticks raise
        /// the good count to 3, which exceeds 2 and triggers PerformAutoSave; a count of 5 or 300
        /// resets it to 0.
        /// </summary>
        private void AutoSaveTimer_Tick(object sender, EventArgs e)
        {
            if (this.DisableAutoSaveCount == 0)
            {
                int diff = Math.Abs(IdelTickCount - AutoSaveLastIdelTickCount);
                if (diff > 15 && diff < 200)
                {
                    AutoSaveGoodSecCount += 1;
                    if (AutoSaveGoodSecCount > 2)
                    {
                        try
                        {
                            DisableAutoSaveCount += 1;
                            // Stopping the timer keeps ticks from piling up while a save runs.
                            autoSaveTimer.Stop();
                            if (AutoSave.Active)
                            {
                                PerformAutoSave();
                                AutoSaveGoodSecCount = 0;
                            }
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            DisableAutoSaveCount -= 1;
                            // Restarts only if auto-save is still active, so switching it off
                            // during a save leaves the timer stopped.
                            if (AutoSave.Active)
                            {
                                autoSaveTimer.Start();
                            }
                        }
                    }
                }
                else
                {
                    AutoSaveGoodSecCount = 0;
                }
                // Updated on every enabled tick, so each difference covers exactly one interval.
                AutoSaveLastIdelTickCount = IdelTickCount;
            }
        }

        /// <summary>
        /// Starts at construction time, so the first auto-save cannot happen before one full
        /// Interval has passed.
        /// </summary>
        private DateTime LastAutoSaveTime = DateTime.Now;

        #region Component Designer generated code

        ///<summary>
        /// Required designer variable.
        ///</summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Both dialogs double as the store of the current file names: ProjectFileName,
        /// SaveDialogFileName and OpenDialogFileName all read from them.
        /// </summary>
        private System.Windows.Forms.OpenFileDialog openProjectFileDialog;
        private System.Windows.Forms.SaveFileDialog saveProjectFileDialog;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.openProjectFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveProjectFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.autoSaveTimer = new System.Windows.Forms.Timer(this.components);

            this.openProjectFileDialog.Filter = "Project|*.prj";
            this.openProjectFileDialog.Title = "Open Project";

            this.saveProjectFileDialog.Filter = "Project|*.prj";
            this.saveProjectFileDialog.Title = "Save Project";

            this.autoSaveTimer.Interval = 1000;
            this.autoSaveTimer.Tick += new System.EventHandler(this.AutoSaveTimer_Tick);
        }
        #endregion


        /// <summary>
        /// Reads and writes the static settings shared by all instances; the setter starts this
        /// instance's timer when Active is true and stops it otherwise.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ProjectAutoSaveSettings AutoSave
        {
            get
            {
                return ProjectManagerComponent.mAutoSave;
            }
            set
            {
                ProjectManagerComponent.mAutoSave = value;
                if (value.Active)
                {
                    ActivateAutoSave();
                }
                else
                {
                    DeactivateAutoSave();
                }
            }
        }

        /// <summary>
        /// Created in InitializeComponent with a 1000 ms interval; it ticks on the UI thread and is
        /// started and stopped through the AutoSave setter and AutoSaveTimer_Tick.
        /// </summary>
        private System.Windows.Forms.Timer autoSaveTimer;
    }
}
