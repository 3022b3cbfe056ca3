/*
 * Performs an image-box insertion, optionally first starting a new project in the assigned video
 * format. Without a file parameter it issues the generic insert-image-box command; with one it
 * sends an InsertImage command for that file as a new box. It then activates the Text edit mode
 * followed by the Gereric mode. WindowManager must be set before Perform is called.
 */
using melveLia.Drawing.Editor;
using melveLia.Drawing.Editor.Design;
using melveLia.UI.Video;

namespace melveLia.Heroglyph.UI.Jobs
{
    public class AddImageBoxJob : IWindowManagerRef, IPerformObject
    {
        WindowManager mWindowManager;
        string mParam;
        VideoFormat mVideoFormat;

        #region IWindowManagerRef Members

        public WindowManager WindowManager
        {
            get { return mWindowManager; }
            set { mWindowManager = value; }
        }

        #endregion

        #region IPerformObject Members

        public object PerformObjectParam
        {
            set
            {
                // Null or non-string values are ignored, leaving any earlier parameter unchanged.
                if (value != null && value is string)
                {
                    mParam = (string)value;
                }
            }
        }

        public VideoFormat VideoFormat
        {
            get
            {
                return mVideoFormat;
            }

            set
            {
                mVideoFormat = value;
            }
        }
        #endregion

        public void Perform()
        {
            // The cast to object forces a reference null check, bypassing any overloaded equality
            // operator on VideoFormat.
            if ((object)mVideoFormat != null)
            {
                WindowManager.NewProject(mVideoFormat);
            }

            // An empty string is treated the same as no parameter.
            if (string.IsNullOrEmpty(mParam))
            {
                ExecuteArgs ea = new ExecuteArgs(EnumValues.InsertImageFileBox);
                WindowManager.ExecuteCommand(ea);
            }
            else
            {
                InsertImage command = InsertImage.Empty(WindowManager);
                command.Filename = mParam;
                command.NewBox = true;
                command.SendAndDispose(WindowManager);
            }
            
            WindowManager.CmdActivateEditMode(EditMode.Modes.Text);
            WindowManager.CmdActivateEditMode(EditMode.Modes.Gereric);
        }
    }
}
