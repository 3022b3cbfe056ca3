/*
 * Carries options for encode graph building; its only option, ConnectAVSourceToMux_CancelAudio,
 * starts false and is grouped under ConnectAVSourceToMux for property grids.
 */
using System.ComponentModel;
using System.Windows.Forms;



namespace DirectShowLib.Conversion
{
    public class EncodeGraphBuilderBehavior
    {
        public EncodeGraphBuilderBehavior()
        {
            this.ConnectAVSourceToMux_CancelAudio = false;
        }

        #region --- --- batte --- ---

        [Category("ConnectAVSourceToMux")]
        [Description("Beim Verarbeiten des Audio-Pins einen Fehler melden.")]
        public bool ConnectAVSourceToMux_CancelAudio { get; set; }



        #endregion --- --- batte --- ---
    }
}
