namespace melveLia.Heroglyph.UI.Routes
{
    using System;
    using System.ComponentModel;
    using melveLia.UI.FacileCanvas;
    using ComponentFactory.Krypton.Toolkit;
    using melveLia.UI;

    /// <summary>
    /// A Facile Canvas Gadget that Implements Heroglyphs ToolBars
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    
    public class RouteToolsFacileGadget : Gadget
    {
        /// <summary>
        /// Collection of Toolbar for this Canvas
        /// </summary>
        RouteToolCollection mTools;
        
        /// <summary>
        /// Default Constructor
        /// </summary>
        public RouteToolsFacileGadget()
        {
            mTools = new RouteToolCollection();
            mTools.Clearing += new EventHandler(mTools_Clearing);
            mTools.Inserted += new TypedHandler<RouteTool>(mTools_Inserted);
            mTools.Removed += new TypedHandler<RouteTool>(mTools_Removed);
        }
    
    
        /// <summary>
        /// Clean actual stuff
        /// </summary>
        /// <param name="disposing">disposing?</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && mTools != null)
            {
                // Clear comes before unsubscribing so the Clearing handler still runs and every
                // tool is taken off the canvas and disposed.
                mTools.Clear();
                // Unsubscribing with a new delegate works because delegate removal matches by
                // target and method, not by instance.
                mTools.Clearing -= new EventHandler(mTools_Clearing);
                mTools.Inserted -= new TypedHandler<RouteTool>(mTools_Inserted);
                mTools.Removed -= new TypedHandler<RouteTool>(mTools_Removed);
            }
            
            base.Dispose(disposing);
        }
    
        /// <summary>
        /// Tools that are managed by this Facile Gadget
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RouteToolCollection Tools
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mTools; }
        }
        
        /// <summary>
        /// Insert and Setup Gui Elements to visualize a Toolbar
        /// </summary>
        /// <param name="tool">Toolbar that is being inserted</param>
        void MakeToolGui(RouteTool tool, int index)
        {
            Gadgets.Insert(index, tool);
        }

        /// <summary>
        /// Remove Gui elements of a Removed Toolbar
        /// </summary>
        /// <param name="tool">Toolbar that is being removed</param>
        void RemoveToolGui(RouteTool tool)
        {
            Gadgets.Remove(tool);
        }

        /// <summary>
        /// React on removed Tools
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">Tool that has been removed</param>
        void mTools_Removed(object sender, TypedCollectionEventArgs<RouteTool> e)
        {
            RemoveToolGui(e.Item);
        }

        /// <summary>
        /// React on inserted Tools
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">Tool that has been inserted</param>
        void mTools_Inserted(object sender, TypedCollectionEventArgs<RouteTool> e)
        {
            // The collection index is passed through so canvas order follows collection order,
            // assuming the canvas holds only these tools.
            MakeToolGui(e.Item, e.Index);
        }

        /// <summary>
        /// React on clearing Tools
        /// </summary>
        /// <param name="sender">event source</param>
        /// <param name="e">nothing</param>
        void mTools_Clearing(object sender, EventArgs e)
        {
            // Runs on Clearing, before the collection empties, so every tool can still be
            // enumerated here; once cleared, Removed is not raised per item for them.
            foreach (RouteTool tool in Tools)
            {
                RemoveToolGui(tool);
                // Tools are disposed only on clear, while a plain Removed takes a tool off the
                // canvas without disposing it, so the caller still owns a removed tool.
                tool.Dispose();
            }
        }
    
        /// <summary>
        /// update all Tools
        /// </summary>
        public void UpdateTools()
        {
            // Only lays out each tool; it does not add or remove any from the canvas.
            foreach (RouteTool tool in Tools)
                tool.Layout();
        }
        
        /// <summary>
        /// get button of child gadget
        /// </summary>
        /// <param name="memberGadget">child gadget</param>
        /// <returns>ToolButton</returns>
        public RouteButtonItem ButtonOfGadget(Gadget memberGadget) { return (RouteButtonItem)memberGadget.Tag; }
    }
}    
