/*
 * Both Dispose and Close are empty virtual methods, so disposing releases nothing.
 */
using System;

namespace melveLia.MedullaClr.MediaClr.Service
{
	public class MediaClipMonolithicTranscoder : IDisposable
	{
		public virtual void Dispose()
		{
		}
		
		public virtual void Close()
		{
		}
		
	}
}
