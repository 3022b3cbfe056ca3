using System;
using System.Collections.Generic;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.VidInpaintServive;

namespace melveLia.VidInpaintUI {
    /// <summary>
    /// Service object for our media service, it´s needed implementing the layer column in media explorer
    /// </summary>
    public class MediaListViewColumnService : IListViewColumnService {
        /// <summary>
        /// Column-IDStrings used 
        /// </summary>
        static readonly Guid ID_Layers = new Guid("{9807F353-2C8F-4cba-BE68-8C037945586A}");

        /// <summary>
        /// The back reference to the VidInpaint media service component.
        /// </summary>
        VidInpaintMediaServiceComponent VidInp;
        /// <summary>
        /// columns the service supports
        /// </summary>
        ListViewColumnDsc[] ColumnDsc;

        /// <summary>
        /// map a column id to an index
        /// </summary>
        Dictionary<Guid, Int32> Map;

        /// <summary>
        /// Creates a new instance of the <see cref="MediaListViewColumnService"/> class.
        /// </summary>
        /// <param name="vidInp">The VidInpaint media service component</param>
        public MediaListViewColumnService(VidInpaintMediaServiceComponent vidInp) {
            // save server is for us
            this.VidInp = vidInp;
            // build map
            this.Map = new Dictionary<Guid, Int32>();

            // create the columns
            this.ColumnDsc = new ListViewColumnDsc[] {
                new ListViewColumnDsc(Localize.Standard_Layers_6FC97B4E45074CB5B21CAF9B8DA88C57, ID_Layers, 60),
            };

            // The index stored here is the one GetText switches on.
            for (Int32 i = 0; i < this.ColumnDsc.Length; i++) {
                Map.Add(this.ColumnDsc[i].ID, i);
            }
        }

        private Int32 GetLayers(MediaClip clip) {
            // The true argument is passed on every lookup, including while sorting, so every clip
            // the list asks about goes through this call.
            var Unit = this.VidInp.VIProjectExt.GetVidInpaintUnitFor(clip, true);
            return this.VidInp.GetUnitLayerCount(Unit);
        }
        private String GetText_Layers(MediaClip clip) {
            Int32 layers = GetLayers(clip);
            // Zero layers shows as "-" so clips without inpainting stand out from the counted
            // ones.
            if (layers != 0) return layers.ToString();
            else return "-";
        }

        private String GetText(Int32 columnIndex, MediaClip Clip) {
            String s = "";
            switch (columnIndex) {
                // The case numbers are positions in ColumnDsc, so a new column needs a matching
                // case here; any other index yields an empty string.
                case 0: s = GetText_Layers(Clip); break;
            }
            return s;
        }
        #region IListViewColumnService Members
        /// <summary>
        /// Gets the columns served by this object.
        /// </summary>
        /// <value>
        /// The columns.
        /// </value>
        public ListViewColumnDsc[] Columns {
            get { return this.ColumnDsc; }
        }

        /// <summary>
        /// Items the text.
        /// </summary>
        /// <param name="columnID">The column identifier.</param>
        /// <param name="index">The index.</param>
        /// <param name="handle">The handle.</param>
        /// <returns></returns>
        public String ItemText(Guid columnID, Int32 index, object handle) {
            // The handle must be a MediaClip, otherwise the cast throws InvalidCastException.
            MediaClip Clip = (MediaClip)handle;
            // Map holds only the IDs from ColumnDsc, so a column ID this service did not declare
            // throws KeyNotFoundException.
            return GetText(Map[columnID], Clip);
        }

        /// <summary>
        /// Compares the item.
        /// </summary>
        /// <param name="columnID">The column identifier.</param>
        /// <param name="indexA">The index a.</param>
        /// <param name="itemA">The item a.</param>
        /// <param name="indexB">The index b.</param>
        /// <param name="itemB">The item b.</param>
        /// <returns></returns>
        public Int32 CompareItem(Guid columnID, Int32 indexA, object itemA, Int32 indexB, object itemB) {
            Int32 v = 0;
            Int32 col = Map[columnID];
            MediaClip ClipA = (MediaClip)itemA;
            MediaClip ClipB = (MediaClip)itemB;
            // Only columns other than the layer count fall back to a plain text comparison of what
            // the list shows.
            if (col != 0) {
                v = String.Compare(GetText(col, ClipA), GetText(col, ClipB));
            } else {
                // Column 0 is the layer count, so it sorts numerically rather than by text;
                // comparing the strings would put "10" before "9" and mix in the "-" shown for
                // zero. A clip with 2 layers against one with 5 gives -3, so it sorts first.
                v = GetLayers(ClipA) - GetLayers(ClipB);
            }
            return v;
        }
        #endregion
    }
}
