/*
 * Opens a project file through the window manager when performed, taking the file name from
 * PerformObjectParam. It exposes no video format: VideoFormat always reads null and ignores
 * assignments.
 */
using melveLia.UI.Tracking;
using melveLia.UI.Video;
using melveLia.UI.Objects;

namespace melveLia.Heroglyph.UI.Jobs
{
   public class OpenProjectJob : IWindowManagerRef, IPerformObject
    {

        private WindowManager mWindowManager;

        public WindowManager WindowManager
        {
            get
            {
                return mWindowManager;
            }
            set
            {
                mWindowManager = value;
            }
        }

        private string mFileName;


        /// <summary>
        /// Non-string values, including null, are ignored and leave the previous file name in
        /// place.
        /// </summary>
        public object PerformObjectParam
        {
            set
            {
                if (value != null && value is string)
                {
                    mFileName = (string)value;
                }
            }
        }

        public VideoFormat VideoFormat
        {
            get
            {
                return null;
            }
            set
            {
                
            }
        }


        /// <summary>
        /// Needs WindowManager to be set; passes null if no string parameter was ever given.
        /// </summary>
        public void Perform()
        {
            WindowManager.OpenProject(mFileName);
        }


#region constructor
        
        public OpenProjectJob()
        {

        }

#endregion

    }
}
