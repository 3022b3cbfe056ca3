/*
 * Runs one append-project step: if a video format is set it first opens a new project in that
 * format, then it sends an append request naming the file passed in through PerformObjectParam.
 * WindowManager must be set before Perform is called.
 */
using System;
using melveLia.Heroglyph.UI.Components;
using melveLia.UI.Video;

namespace melveLia.Heroglyph.UI.Jobs
{
    public class AppendProjectJob : IWindowManagerRef, IPerformObject
    {
        #region Fields

        private WindowManager mWindowManager;
        private String mFileName;
        private VideoFormat mVideoFormat;

        #endregion

        #region Interface IWindowManagerRef

        /// <summary>
        /// Get/Set the <see cref="WindowManager"/>.
        /// </summary>
        public WindowManager WindowManager
        {
            get { return mWindowManager; }
            set { mWindowManager = value; }
        }

        #endregion

        #region Interface IPerformObject

        /// <summary>
        /// Some params for the <see cref="Perform"/>.
        /// </summary>
        public object PerformObjectParam
        {
            set
            {
                // Values that are not strings are ignored and leave the previous file name in
                // place, so the name is null if no string was ever given.
                if (value != null && value is String)
                {
                    mFileName = (String)value;
                }
            }
        }

        #endregion

        #region Public properties

        public VideoFormat VideoFormat
        {
            get { return mVideoFormat; }
            set { mVideoFormat = value; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Do something.
        /// </summary>
        public void Perform()
        {
            // Without a video format no new project is made and the append goes to whatever
            // project the manager already has.
            if (mVideoFormat != null)
            {
                WindowManager.NewProject(mVideoFormat);
            }

            // The request is built only after the optional new project is created, so that step
            // always comes first.
            AppendProject def = AppendProject.Empty(WindowManager);
            def.FileName = mFileName;

            def.SendAndDispose(WindowManager);
        }

        #endregion
    }
}
