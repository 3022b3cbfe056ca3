using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;

using DirectShowLib;

namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// This wrapper has the same name as the DirectShowLib coclass. The constructor therefore has
	/// to qualify the library type fully.
	/// </summary>
	public class CaptureGraphBuilder2 : IDisposable
	{
		private ICaptureGraphBuilder2 mCaptureGraphBuilder;

		/// <summary>
		/// Gets the ICaptureGraphBuilder2.
		/// </summary>
		/// <value>The ICaptureGraphBuilder2.</value>
		public ICaptureGraphBuilder2 ICaptureGraphBuilder2
		{
			get
			{
				return mCaptureGraphBuilder;
			} // get
		} // public ICaptureGraphBuilder2 ICaptureGraphBuilder2

		/// <summary>
		/// will create a new CaptureGraphBuilder2 Instance.
		/// </summary>
		public CaptureGraphBuilder2()
		{
			// Creates the COM object right away. Close releases it, and after that the wrapper
			// returns -1 from every call.
			mCaptureGraphBuilder = (ICaptureGraphBuilder2)new DirectShowLib.CaptureGraphBuilder2();
		} // public CaptureGraphBuilder2()

		/// <summary>
		/// Closes the specified object.
		/// </summary>
		private void Close()
		{
			if (mCaptureGraphBuilder != null)
			{
				// Detaches the filter graph before releasing, so the builder no longer holds a
				// reference to the graph.
				mCaptureGraphBuilder.SetFiltergraph(null);
				Marshal.ReleaseComObject(mCaptureGraphBuilder);
				// Setting the field to null makes a second Dispose a no-op.
				mCaptureGraphBuilder = null;
			} // if
		} // private void Close()

		/// <summary>
		/// Sets the filtergraph.
		/// </summary>
		/// <param name="gb">The gb.</param>
		/// <returns></returns>
		public int SetFiltergraph(GraphBuilder gb)
		{
			// Don't do anything clever with errors. If this function fails
			// applications probably want to just fail altogether.
			if (gb == null || gb.IGraphBuilder == null)
				return -1;

			// Make sure the ICaptureGraphBuilder2 interface has been created
			if (ICaptureGraphBuilder2 == null)
				return -1;

			// Returns the raw HRESULT. Callers must check it, because nothing here throws.
			return ICaptureGraphBuilder2.SetFiltergraph(gb.IGraphBuilder);
		} // public int SetFiltergraph(GraphBuilder gb)

		/// <summary>
		/// Sets the output file name.
		/// </summary>
		/// <param name="pType">Type of the p.</param>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="ppbf">The ppbf.</param>
		/// <param name="ppSink">The pp sink.</param>
		/// <returns></returns>
		public int SetOutputFileName(Guid pType, string fileName, out IBaseFilter ppbf, out IFileSinkFilter ppSink)
		{
			// The out parameters are set to null first, so they are defined even when the method
			// returns -1.
			ppbf = null;
			ppSink = null;

			// Make sure the ICaptureGraphBuilder2 interface has been created
			if (ICaptureGraphBuilder2 == null)
				return -1;

			return ICaptureGraphBuilder2.SetOutputFileName(pType, fileName, out ppbf, out ppSink);
		} // public int SetOutputFileName(Guid pType, string fileName, out IBaseFilter ppbf, out IFileSinkFilter ppSink)

		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			Close();
		} // public void Dispose()
	} // public class CaptureGraphBuilder2 : IDisposable
} // namespace melveLia.Mercalli.DShow
