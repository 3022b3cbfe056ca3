using System;
using System.IO;
using melveLia.Medulla.SDK.VidInpaint;

namespace melveLia.MedullaClr
{
	public partial class Medulla
	{
		/// <summary>
		/// The text of the file; 0 when read, below 0 (and "") when it can't be.
		/// </summary>
		public static int ReadPlainTextFile(string fileName, out string text)
		{
			try
			{
				text = File.ReadAllText(fileName);
				return 0;
			}
			catch (Exception e)
			{
				VerboseException(e);
				text = "";
				return -1;
			}
		}

		/// <summary>
		/// Decrypts the engine's encrypted file with the key into the target file and tells the
		/// hash of what was decrypted; below 0 when it can't.
		/// </summary>
		public static int DecryptMysteryFile(string fileName, string targetFileName, string key, out string hash)
		{
			return CryptFileStandIn.Decrypt(fileName, targetFileName, key, out hash);
		}
	}
}
