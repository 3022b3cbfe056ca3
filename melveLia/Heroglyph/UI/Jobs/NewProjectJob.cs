/*
 * Job that, when performed, asks its window manager for a new project and then switches to the
 * canvas in text-editing mode.
 */
#region using
using System.Diagnostics;
using melveLia.UI;
using melveLia.UI.Video;
#endregion

namespace melveLia.Heroglyph.UI.Jobs
{
	public class NewProjectJob : IWindowManagerRef, IPerformObject
	{
		#region member fields
		private WindowManager mWindowManager;
		private VideoFormat mVideoFormat;
		#endregion

		#region public properties
		public WindowManager WindowManager
		{
			[DebuggerStepThrough]
			get
			{
				return mWindowManager;
			}
			set
			{
			    mWindowManager = value;
			}
		}
		
		/// <summary>
		/// Accepts and discards any value.
		/// </summary>
		public object PerformObjectParam
		{
			set {	}
		}
		
		public VideoFormat VideoFormat
		{
			get
			{
				return mVideoFormat;
			}
			[DebuggerStepThrough]
			set
			{
				mVideoFormat = value;
			}
		}
		#endregion

		#region IPerformObject implementation
		/// <summary>
		/// WindowManager must be set before calling; a null VideoFormat selects the parameterless
		/// NewProject.
		/// </summary>
		public void Perform()
		{
			if (mVideoFormat != null) // neues Projekt mit konkretem Format:
				this.WindowManager.NewProject(mVideoFormat);
			else // neues Projekt mit Default-Format:
				this.WindowManager.NewProject();
			
			// Canvas and mode are activated only after the project is created, whichever overload
			// ran.
			this.WindowManager.CmdActivateCanvasControl();
			this.WindowManager.CmdActivateEditMode(EditMode.Modes.Text); // with Text editing
		}
		#endregion 
	}
}
