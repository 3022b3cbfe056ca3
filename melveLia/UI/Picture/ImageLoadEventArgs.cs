/*
 * Event data that pairs a file name fixed at construction with an Image that stays null until
 * something assigns it.
 */
namespace melveLia.UI.Picture
{
	public class ImageLoadEventArgs : System.EventArgs
	{
		private System.Drawing.Image mImage;
		private string mFileName;

		public ImageLoadEventArgs(string fileName)
		{
			this.mFileName = fileName;
		}

		public string FileName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return this.mFileName; }
		}

		public System.Drawing.Image Image
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return this.mImage; }
			set { this.mImage = value; }
		}
	}
}
