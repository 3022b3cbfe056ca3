using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using DirectShowLib.Conversion;
using DirectShowLib.Conversion.Export;

namespace melveLia.Mercalli.DShow
{
    /// <summary>
    /// Writes the stabilised clip: an export graph decodes the clip through the Mercalli filter and
    /// the selected exporter's graph builder encodes it into the export file. A timer follows the
    /// writing and ends it at the stop time, or when the graph reports an error.
    /// </summary>
    public class ExportComponent : Component
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer progressTimer;
        private bool mRunning;
        private string mSourceFileName;
        private string mExportFileName;
        private Exporter mSelectedExporter;
        private ExporterList mAvailableExporters;

        public ExportComponent()
        {
            InitializeComponent();
        }

        public ExportComponent(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressTimer = new System.Windows.Forms.Timer(this.components);
            this.progressTimer.Interval = 250;
            this.progressTimer.Tick += new EventHandler(this.progressTimer_Tick);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // CloseMedia comes first. It stops a running export and releases the builder and
                // the graph while the timer container still exists.
                CloseMedia();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Events
        public event EventHandler ExportAbleChanged;
        public event EventHandler ExportDscChanged;
        public event EventHandler RunningChanged;
        public event EventHandler GraphChanged;
        public event EventHandler SourceFileNameChanged;
        public event EventHandler AvailableExportersChanged;
        public event EventHandler SelectedExporterChanged;
        public event EventHandler Started;
        public event EventHandler Stoped;
        public event EventHandler Completed;
        public event EventHandler Progress;
        /// <summary>Asks whether an existing export file may be replaced; Cancel keeps it.</summary>
        public event EventHandler<CancelEventArgs> OverwriteFile;

        private void Raise(EventHandler handler)
        {
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion

        #region Properties
        [Category("Linking")]
        public FilterGraphComponent FilterGraphComponent { get; set; }

        /// <summary>The workflow whose analysis the clip needs before it is offered for export.</summary>
        [Category("Linking")]
        public WorkflowComponent Workflow { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExportGraph Graph { get; private set; }

        /// <summary>The selected exporter's graph builder for the open graph, else null.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExportGraphBuilder ExportGraphBuilder { get; private set; }

        [Browsable(false)]
        public bool ExportGraphAvailable
        {
            // A builder whose graph status is Error counts as no export graph, so Start throws
            // instead of running it.
            get { return Graph != null && ExportGraphBuilder != null && ExportGraphBuilder.GraphStatus != ProductionStatus.Error; }
        }

        [Browsable(false)]
        public bool Running
        {
            get { return mRunning; }
            private set
            {
                if (mRunning != value)
                {
                    mRunning = value;
                    Raise(RunningChanged);
                }
            }
        }

        [Browsable(false)]
        public string SourceFileName
        {
            get { return mSourceFileName; }
            private set
            {
                if (mSourceFileName != value)
                {
                    mSourceFileName = value;
                    Raise(SourceFileNameChanged);
                }
            }
        }

        /// <summary>The file written; a change rebuilds the open export graph.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ExportFileName
        {
            get { return mExportFileName; }
            set
            {
                if (mExportFileName != value)
                {
                    mExportFileName = value;
                    UpdateExportGraph();
                }
            }
        }

        /// <summary>True once a clip to export is known and, in a workflow, analysed (a clip opened since has no analysis).</summary>
        [Browsable(false)]
        public bool CanConfigureExport { get { return !string.IsNullOrEmpty(SourceFileName) && (Workflow == null || Workflow.DeshakeAvailable); } }

        /// <summary>The share of the clip written (0..1).</summary>
        [Browsable(false)]
        public float ProgressFactor { get { return Graph == null ? 0 : Graph.ProgressFactor; } }

        /// <summary>The exporters this machine can create.</summary>
        [Browsable(false)]
        public ExporterList AvailableExporters
        {
            get
            {
                // The list is built once, on the first read. The field is set before
                // AvailableExportersChanged is raised, so a handler that reads the property again
                // gets this list and does not rebuild it.
                if (mAvailableExporters == null)
                {
                    mAvailableExporters = new ExporterList();
                    foreach (Exporter ex in ExportConfiguration.AvailableExpoters)
                    {
                        if (ex.Creatable)
                            mAvailableExporters.Add(ex);
                    }
                    Raise(AvailableExportersChanged);
                }
                return mAvailableExporters;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Exporter SelectedExporter
        {
            get
            {
                // When nothing is selected, the first available exporter is used without raising
                // SelectedExporterChanged. The result is null when no exporter can be created.
                if (mSelectedExporter == null && AvailableExporters.Count > 0)
                    mSelectedExporter = AvailableExporters[0];
                return mSelectedExporter;
            }
            set
            {
                if (mSelectedExporter != value)
                {
                    mSelectedExporter = value;
                    Raise(SelectedExporterChanged);
                    // The field is written rather than the property, so the graph is rebuilt only
                    // once, by the call below. For example, "clip_stabilized.avi" with suffix
                    // "mp4" becomes "clip_stabilized.mp4".
                    if (!string.IsNullOrEmpty(mExportFileName) && value != null)
                        mExportFileName = Path.ChangeExtension(mExportFileName, value.Suffix);
                    UpdateExportGraph();
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>The export file proposed for a clip: beside it, "_stabilized" added, with the exporter's suffix.</summary>
        public string GetExportFileName(string sourceFileName)
        {
            if (string.IsNullOrEmpty(sourceFileName))
                return "";
            // With no exporter the suffix is "avi", so "C:\v\clip.mov" gives
            // "C:\v\clip_stabilized.avi".
            string suffix = SelectedExporter == null ? "avi" : SelectedExporter.Suffix;
            // GetFullPath gives a bare file name a directory to sit in.
            return Path.Combine(Path.GetDirectoryName(Path.GetFullPath(sourceFileName)), Path.GetFileNameWithoutExtension(sourceFileName) + "_stabilized." + suffix);
        }

        /// <summary>Takes the clip to export, and proposes its export file, without opening a graph.</summary>
        public void SetMedia(string fileName)
        {
            SourceFileName = fileName;
            // An export file name already set is kept for a new clip; only an empty one is
            // replaced.
            if (string.IsNullOrEmpty(mExportFileName))
                mExportFileName = GetExportFileName(fileName);
            Raise(ExportDscChanged);
        }

        public void OpenMedia(string fileName)
        {
            // This stops a running export and drops the old builder and graph before a new graph
            // is opened.
            CloseMedia();
            if (FilterGraphComponent == null)
                throw new NullReferenceException("FilterGraphComponent");
            SourceFileName = fileName;
            if (string.IsNullOrEmpty(mExportFileName))
                mExportFileName = GetExportFileName(fileName);
            Graph = ExportGraph.FromMedia(FilterGraphComponent, fileName);
            Graph.FileName = fileName;
            Raise(GraphChanged);
            // This needs Graph set, since the encode part is built from the graph's format.
            UpdateExportGraph();
        }

        public void CloseMedia()
        {
            if (Running)
                Stop();
            // The builder is released before the graph whose encode builder it was built on.
            DisposeExportGraphBuilder();
            if (Graph == null)
                return;
            Graph.Dispose();
            Graph = null;
            if (FilterGraphComponent != null)
                FilterGraphComponent.Close();
            Raise(GraphChanged);
            Raise(ExportAbleChanged);
        }

        public void SetStartStopTime(decimal startTime, decimal stopTime)
        {
            if (Graph != null)
                Graph.SetStartStopTime(startTime, stopTime);
        }

        /// <summary>True when the export file is new, or no OverwriteFile handler cancels replacing it.</summary>
        public bool CheckOverwrite()
        {
            // With no name, or no file there yet, there is nothing to ask.
            if (string.IsNullOrEmpty(ExportFileName) || !File.Exists(ExportFileName))
                return true;
            CancelEventArgs e = new CancelEventArgs();
            // With no handler, an existing file is replaced.
            if (OverwriteFile != null)
                OverwriteFile(this, e);
            return !e.Cancel;
        }

        public void Start()
        {
            if (!ExportGraphAvailable)
                throw new InvalidOperationException("No export graph");
            // A failing HRESULT throws here, before Running is set, so the timer never starts for
            // a graph that did not run.
            DirectShowLib.DsError.ThrowExceptionForHR(Graph.Run());
            Running = true;
            progressTimer.Start();
            Raise(Started);
        }

        /// <summary>Cancels the export.</summary>
        public void Stop()
        {
            StopGraph();
            Raise(Stoped);
        }

        private void StopGraph()
        {
            // The timer stops first, so no tick reads the graph while it is stopping.
            progressTimer.Stop();
            if (Graph != null)
                Graph.Stop();
            Running = false;
        }

        /// <summary>Builds the encode part for the selected exporter and file, from the open graph's format.</summary>
        private void UpdateExportGraph()
        {
            // While an export runs, the graph is not rebuilt. A new file name or exporter is
            // stored and used by the next rebuild.
            if (Graph == null || Running)
                return;
            DisposeExportGraphBuilder();
            if (SelectedExporter != null && !string.IsNullOrEmpty(ExportFileName))
            {
                ExportGraphDesc dsc = new ExportGraphDesc();
                dsc.OutputFileName = ExportFileName;
                dsc.Exporter = SelectedExporter;
                dsc.VideoSize = Graph.PixelVideoSize;
                dsc.DisplaySize = Graph.DisplayVideoSize;
                dsc.FrameRate = Graph.Fps;
                dsc.PixelAspectRatio = Graph.PixelAspectRatio;
                dsc.FieldOrder = Graph.FieldOrder;
                Graph.Update(dsc);
                ExportGraphBuilder = SelectedExporter.FileWriterGraphBuilder(Graph.EncodeGraphBuilder, ExportFileName);
                // A failed build does not throw here. It shows in GraphStatus, which
                // ExportGraphAvailable checks, and in the trace line.
                ExportGraphBuilder.BuildGraph(true);
                Trace.WriteLine("Export graph " + ExportGraphBuilder.GraphStatus + ": " + ExportGraphBuilder.LastErrorText);
            }
            // These are raised even when no builder was made, so listeners see that the previous
            // one is gone.
            Raise(ExportDscChanged);
            Raise(ExportAbleChanged);
        }

        private void DisposeExportGraphBuilder()
        {
            if (ExportGraphBuilder != null)
            {
                ExportGraphBuilder.Dispose();
                ExportGraphBuilder = null;
            }
        }

        private void progressTimer_Tick(object sender, EventArgs e)
        {
            if (!Running || Graph == null)
                return;
            DirectShowLib.EventCode code;
            IntPtr param1, param2;
            // A timeout of 0 empties the queued events without blocking the UI thread. GetEvent
            // returns 0 while events remain.
            while (Graph.IMediaEventEx.GetEvent(out code, out param1, out param2, 0) == 0)
            {
                // For ErrorAbort, param1 holds an HRESULT rather than a pointer, so it can still
                // be read after the parameters are freed.
                Graph.IMediaEventEx.FreeEventParams(code, param1, param2);
                if (code == DirectShowLib.EventCode.ErrorAbort)
                {
                    // The graph stopped writing: the export ends and its error goes to the
                    // program's handler of thread exceptions.
                    Stop();
                    int hr = param1.ToInt32();
                    System.Windows.Forms.Application.OnThreadException(new System.Runtime.InteropServices.COMException(DirectShowLib.DsError.GetErrorText(hr), hr));
                    return;
                }
            }
            Raise(Progress);
            // The export is complete once the position reaches the stop time.
            if (Graph.CurrentTime >= Graph.StopTime)
            {
                Trace.WriteLine("Export finished: " + ExportFileName);
                // StopGraph is used instead of Stop, so a finished export raises Completed and not
                // Stoped.
                StopGraph();
                Raise(Completed);
            }
        }
        #endregion
    }
}
