using System;
using System.Windows.Forms;
using System.Diagnostics;

using Util = melveLia.Util;
using DirectShowLib.GraphMap;

namespace DirectShowLib.Conversion
{
    using FilterGraph = DirectShowLib.GraphMap.FilterGraph;
    /// <summary>
    /// The whole Framework for RenderGraphBuilder and EncodeGraphBuilder
    /// </summary>
    public class Framework : IDisposable
    {
        private DSGraphBuilder mGraphBuilder;
        private RenderGraphBuilder mRenderBuilder;
        private EncodeGraphBuilder mEncodeBuilder;
        
        private bool NeedDisposeGraphBuilder;                
        ~Framework()
        {
            // If Dispose was never called, the finalizer releases the builders and any owned
            // graph.
            Dispose();
        }
        
        /// <summary>
        /// constructor taking an ExtendedGraphBuilder
        /// </summary>
        public Framework(DSGraphBuilder graphBuilder)
        {
            // With a null graph all builders stay null, the Weights and Observer getters return
            // null, their setters do nothing and CaptureFilterGraph returns null.
            if (graphBuilder != null)
            {
                SetGraphBuilder(graphBuilder, false);
            }            
        }
        
        /// <summary>
        /// constructor without parameters
        /// this a blank ExtendedGraphBuilder is created interal
        /// </summary>
        public Framework()
        {
            // This graph is created here, so the Framework owns it and disposes it in
            // ClearGraphBuilder.
            SetGraphBuilder(DSGraphBuilder.NewGraph(), true);
        }
        /// <summary>
        /// returns the intern ExtendedGraphBuilder
        /// </summary>
        public DSGraphBuilder GraphBuilder
        {
            [DebuggerStepThrough]
            get
            {
        	    return mGraphBuilder;
            }
        }
        /// <summary>
        /// returns the RenderGraphBuilder
        /// </summary>
        public RenderGraphBuilder Render
        {
            [DebuggerStepThrough]
            get
            {
                return mRenderBuilder;
            }
        }
        /// <summary>
        /// returns the EncodeGraphBuilder
        /// </summary>
        public EncodeGraphBuilder Encode
        {
            [DebuggerStepThrough]
            get
            {
                return mEncodeBuilder;
            }
        }
        /// <summary>
        /// Sets the WeightProviders
        /// Every filter can get a weight from 0 to 1. See <see cref="WeightConfiguration"/>
        /// Filters with higher weight will be preferred. This can influence the filter selection.
        /// </summary>
        public WeightConfiguration Weights
        {
            [DebuggerStepThrough]
            get
            {
                if (Render != null)
                {
                    return Render.Weights;
                }
                return null;
            }
            set 
            {
                // Both builders are set so they stay in step with each other.
                if (Render != null) Render.Weights = value;
                if (Encode != null) Encode.Weights = value;
            }
        }
        /// <summary>
        /// Sets the Observer 
        /// </summary>
        public Observer Observer
        {
            [DebuggerStepThrough]
            get
            {
                if (Render != null)
                {
                
                    return Render.Observer;
                }
                return null;
            }
            set
            {
                if (Render != null) Render.Observer = value;
                if (Encode != null) Encode.Observer = value;
            }
        }        
        /// <summary>
        /// Creates a snapshot of the current capture filter graph
        /// </summary>
        public FilterGraph CaptureFilterGraph()
        {            
            FilterGraph result = null;
            if (GraphBuilder != null)
            {
                result = CaptureMap.FromGraph(GraphBuilder.IFilterGraph);
            }
            return result;
        }
        /// <summary>
        /// Sets the GraphBuilder by create Render and Encode Graph Builder
        /// </summary>
        public void SetGraphBuilder(DSGraphBuilder graphBuilder, bool needDispose)
        {
            // Passing the current graph again does nothing: the builders are kept and the
            // ownership flag is not changed.
            if (graphBuilder != mGraphBuilder)
            {
                mGraphBuilder = graphBuilder;
                NeedDisposeGraphBuilder = needDispose;
                mRenderBuilder = new RenderGraphBuilder(graphBuilder);
                mEncodeBuilder = new EncodeGraphBuilder(graphBuilder);
                // The encode builder takes the render builder's observer and weights, so both
                // builders start with the same settings and the getters below can read from Render
                // alone.
                mEncodeBuilder.Observer = mRenderBuilder.Observer;
                mEncodeBuilder.Weights = mRenderBuilder.Weights; 
            }
        }
        public void ClearGraphBuilder()
        {
            if (mRenderBuilder != null)
            {
                mRenderBuilder.Dispose();
                mRenderBuilder = null;
            }   
            if (mEncodeBuilder != null)
            {
                mEncodeBuilder.Dispose();
                mEncodeBuilder = null;
            }
        
            if (mGraphBuilder != null)
            {       
                // Only a graph created by this Framework is disposed; a graph passed in by the
                // caller stays alive after Clear or Dispose.
                if (NeedDisposeGraphBuilder)
                {          
                    mGraphBuilder.Dispose();
                }
                // The field is cleared even when the graph is not disposed, so a second call finds
                // every field null and does nothing.
                mGraphBuilder = null;            
            }
            
        }
        public void Dispose()
        {   
            ClearGraphBuilder();         
        }
    }
}
