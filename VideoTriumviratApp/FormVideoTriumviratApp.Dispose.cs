/*
 * Handlers refresh the overlay, window title, frame view and denoising state when services signal
 * changes, skipping work in the designer or during teardown; Dispose releases owned resources,
 * then the base.
 */
using System;
using ComponentFactory.Krypton.Toolkit;

namespace VideoTriumviratApp {

   public partial class FormVideoTriumviratApp : KryptonForm {

      private void mercalliMediaService_AnalyzingChanged( object sender, EventArgs e ) {
         // Returning early keeps a late event from touching controls while the form is being
         // disposed.
         if ( base.DesignMode || Disposing )
            return;

         Need_UpdateFrameViewOverlay = true;
         UpdateAppWindowTitle();
      }

      private void cameraIntrinsicService_CameraChanged( object sender, EventArgs e ) {
         if ( base.DesignMode || Disposing )
            return;

         frameView.Invalidate();
      }

      private void denoisingMediaService_ProfileChanged( object sender, EventArgs e ) {
         if ( base.DesignMode || Disposing )
            return;

         UpdateDenoisingProfileState();
      }

      private void updateCheck_DataChanged( object sender, EventArgs e ) {
         PerformCheckUpdate();
      }

      protected override void Dispose( bool disposing ) {
         if ( disposing && ( components != null ) ) {

            // PrvDispose runs only when components is non-null, so it is skipped otherwise.
            PrvDispose();
            components.Dispose();
         }

         base.Dispose( disposing );
      }
   }
}
