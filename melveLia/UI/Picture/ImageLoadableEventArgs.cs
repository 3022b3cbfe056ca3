/*
 * Event data that pairs a file name fixed at construction with a Valid flag, which is false until
 * something sets it.
 */
namespace melveLia.UI.Picture
{
	public class ImageLoadableEventArgs : System.EventArgs
	{
		private bool mValid;
		private string mFileName;

		public ImageLoadableEventArgs(string fileName)
		{
			this.mFileName = fileName;
		}

		public string FileName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return this.mFileName; }
		}

		public bool Valid
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return this.mValid; }
			set { this.mValid = value; }
		}
	}
}
