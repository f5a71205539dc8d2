using System;
using System.Runtime.InteropServices;

namespace SELRIVEX
{
	/// <summary>
	/// PlatformAPIs gives access to some of the
	/// Windows CE API calls.
	/// </summary>
	public class PlatformAPIs
	{
		/// <summary>
		/// Returns nonzero on success. The blend settings struct is passed by value, as AlphaBlend
		/// expects.
		/// </summary>
		[DllImport("coredll.dll", EntryPoint="AlphaBlend")]
		public static extern int AlphaBlend(IntPtr hdcDest, int xDest, 
			int yDest, int cxDest, int cyDest, IntPtr hdcSrc, int xSrc, 
			int ySrc, int cxSrc, int cySrc, BlendFunction blendFunction);

	}
}
