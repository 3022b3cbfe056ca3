using System;
using System.ComponentModel;
using System.Diagnostics;
using DirectShowLib;
using DirectShowLib.Conversion;

namespace melveLia.Mercalli.DShow
{
    /// <summary>
    /// Owns the one DirectShow graph of the workflow and the Mercalli filter in it: a graph for the
    /// analysis or the preview renders the file through the filter, one for the export decodes it
    /// through the filter into an encode graph. Opening a graph closes the one before.
    /// </summary>
    public class FilterGraphComponent : Component
    {
        public FilterGraphComponent()
        {
        }

        public FilterGraphComponent(IContainer container)
        {
            container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        #region Events
        public event EventHandler GraphChanged;
        public event EventHandler GraphCreated;
        public event EventHandler GraphDisposed;

        public virtual void OnGraphChanged(EventArgs e)
        {
            if (GraphChanged != null)
                GraphChanged(this, e);
        }

        public virtual void OnGraphCreated(EventArgs e)
        {
            if (GraphCreated != null)
                GraphCreated(this, e);
        }

        public virtual void OnGraphDisposed(EventArgs e)
        {
            if (GraphDisposed != null)
                GraphDisposed(this, e);
        }
        #endregion

        #region Properties
        [Category("Linking")]
        public MercalliBaseFilterComponent MercalliComponent { get; set; }

        [DefaultValue(true)]
        [Category("Settings")]
        public bool AudioEnabled { get; set; } = true;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DSGraphBuilder GraphBuilder { get; private set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RenderGraphBuilder RenderGraphBuilder { get; private set; }

        /// <summary>The encode part of an export graph, else null.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EncodeGraphBuilder EncodeGraphBuilder { get; private set; }

        [Browsable(false)]
        public bool Loaded { get { return GraphBuilder != null; } }

        [Browsable(false)]
        public string SourceFileName { get; private set; }

        public SimplifyMediaInfo VideoMediaInfo { get { return RenderGraphBuilder == null ? null : RenderGraphBuilder.VideoMediaInfo; } }
        public SimplifyMediaInfo AudioMediaInfo { get { return RenderGraphBuilder == null ? null : RenderGraphBuilder.AudioMediaInfo; } }
        public SimplifyMediaInfo VideoRawMediaInfo { get { return RenderGraphBuilder == null ? null : RenderGraphBuilder.VideoRawMediaInfo; } }
        public SimplifyMediaInfo AudioRawMediaInfo { get { return RenderGraphBuilder == null ? null : RenderGraphBuilder.AudioRawMediaInfo; } }
        public SimplifyMediaInfo StreamMediaInfo { get { return RenderGraphBuilder == null ? null : RenderGraphBuilder.StreamMediaInfo; } }
        public string SplitterText { get { return RenderGraphBuilder == null ? "" : RenderGraphBuilder.SplitterText; } }
        public string VideoDecoderText { get { return RenderGraphBuilder == null ? "" : RenderGraphBuilder.VideoDecoderText; } }
        public string AudioDecoderText { get { return RenderGraphBuilder == null ? "" : RenderGraphBuilder.AudioDecoderText; } }

        public ProductionRequirements GraphRequirements
        {
            get { return RenderGraphBuilder == null ? ProductionRequirements.None : RenderGraphBuilder.GraphRequirements; }
        }

        /// <summary>A decoder or splitter the weights rate bad.</summary>
        public bool IsVideoCodecUnsafe { get { return RenderGraphBuilder != null && RenderGraphBuilder.VideoDecoderWeight == WeightResult.Bad; } }
        public bool IsAudioCodecUnsafe { get { return RenderGraphBuilder != null && RenderGraphBuilder.AudioDecoderWeight == WeightResult.Bad; } }
        public bool IsSplitterUnsafe { get { return RenderGraphBuilder != null && RenderGraphBuilder.SplitterWeight == WeightResult.Bad; } }
        #endregion

        #region Methods
        /// <summary>Renders the file through the Mercalli filter to the renderers (video only while analysing).</summary>
        public void OpenAnalysis(string fileName)
        {
            // Analysis renders video only, with no audio.
            Open(fileName, true, false);
        }

        public void OpenPreview(string fileName)
        {
            Open(fileName, true, AudioEnabled);
        }

        /// <summary>Renders the file through the Mercalli filter, then hands the filters before the renderers to an encode graph as its sources.</summary>
        public void OpenExport(string fileName)
        {
            Open(fileName, true, AudioEnabled);
            // The encode part is built on the same graph builder, so decoding and encoding run in
            // one graph.
            EncodeGraphBuilder = new EncodeGraphBuilder(GraphBuilder);
            EncodeGraphBuilder.SetVideoSourceFilter(RenderGraphBuilder.VideoResultFilter, false);
            // An audio source is added only when audio is enabled and the file gave an audio
            // result. A clip without audio still exports.
            if (AudioEnabled && RenderGraphBuilder.AudioResultFilter != null)
            {
                EncodeGraphBuilder.SetAudioSourceFilter(RenderGraphBuilder.AudioResultFilter, false);
            }
            // A missing audio stream is not an error for the encode part.
            EncodeGraphBuilder.RequireAudio = false;
        }

        private void Open(string fileName, bool renderVideo, bool renderAudio)
        {
            // Only one graph exists at a time. The Mercalli filter stays open and is reused by the
            // new graph.
            Close();
            if (MercalliComponent == null)
            {
                throw new NullReferenceException("MercalliComponent");
            }
            // The filter has to be open before it can be placed in a graph.
            if (!MercalliComponent.Open())
            {
                throw new Exceptions.ConversionException("Mercalli-DirectShow-Filter is not available", ConversionError.Unknown);
            }
            GraphBuilder = new DSGraphBuilder();
            RenderGraphBuilder = new RenderGraphBuilder(GraphBuilder);
            try
            {
                // The Mercalli filter is placed after the video decoder, before the file is
                // rendered.
                RenderGraphBuilder.AddVideoDecodePostFilter((IBaseFilter)MercalliComponent.Mercalli, false, false, "Mercalli");
                RenderGraphBuilder.SetRenderVideoAudio(renderVideo, renderAudio);
                // A file without audio renders without an error.
                RenderGraphBuilder.RequireAudio = false;
                RenderGraphBuilder.RenderFile(fileName);
                // This turns a failed render into an exception here, so the catch below runs.
                RenderGraphBuilder.ThrowException();
            }
            catch
            {
                // On failure the partly built graph is released, so Loaded stays false, and the
                // original exception is rethrown.
                Close();
                throw;
            }
            // The name and the events are set only after a render succeeds.
            SourceFileName = fileName;
            Trace.WriteLine("FilterGraphComponent opened " + fileName);
            OnGraphCreated(EventArgs.Empty);
            OnGraphChanged(EventArgs.Empty);
        }

        /// <summary>Stops and releases the graph; the Mercalli filter stays open for the next graph.</summary>
        public void Close()
        {
            // With no graph open this does nothing, so repeated calls and a Dispose after Close
            // return at once.
            if (GraphBuilder == null)
            {
                return;
            }
            // The builders are released in reverse order: the encode part, then the render part,
            // then the graph they were built on.
            if (EncodeGraphBuilder != null)
            {
                EncodeGraphBuilder.Dispose();
                EncodeGraphBuilder = null;
            }
            RenderGraphBuilder.Dispose();
            RenderGraphBuilder = null;
            GraphBuilder.Dispose();
            GraphBuilder = null;
            SourceFileName = null;
            OnGraphDisposed(EventArgs.Empty);
            OnGraphChanged(EventArgs.Empty);
        }
        #endregion
    }
}
