/*
 * Deletes an NTFS alternate data stream, or a whole file when the path names its default stream.
 * If that file still has other named streams, it truncates the default stream to zero length
 * instead, so those streams survive. Win32 stream enumeration through P/Invoke makes this choice.
 * Failures throw ReadException or WriteException with the Win32 error code as the message.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace StreamSuite.StreamBase
{
	public class Core
	{
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct WIN32_FIND_STREAM_DATA
		{
			public long StreamSize;
			/// <summary>
			/// Matches the Win32 buffer of MAX_PATH + 36 characters.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 296)]
			public string cStreamName;
		}

		[DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool DeleteFile(string name);

		[DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern IntPtr FindFirstStream(string name, int level, 
			out WIN32_FIND_STREAM_DATA data, int flags);

		[DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool FindNextStream(IntPtr find, 
			out WIN32_FIND_STREAM_DATA data);

		[DllImport("kernel32", CharSet = CharSet.Auto, SetLastError = true)]
		private static extern bool FindClose(IntPtr find);

		// delete stream
		public static void DelFileStream(string file)
		{
			// find stream name; a colon at index 1 is a drive letter
			int colon = file.IndexOf(':', Math.Min(2, file.Length));

			// default stream: look for other streams
			if (colon < 0 || colon == file.Length - 1)
			{
				WIN32_FIND_STREAM_DATA data;
				// Strips a trailing colon, so "a.txt:" becomes "a.txt".
				file = colon < 0 ? file : file.Remove(colon);
				IntPtr find = FindFirstStream(file, 0, out data, 0);
				// A value of -1 is INVALID_HANDLE_VALUE, meaning enumeration failed.
				if (new IntPtr(-1) == find)
				{
					throw new ReadException(Marshal.GetLastWin32Error().ToString());
				}
				// Other streams exist if the first stream is not the default one, or a second
				// stream follows it.
				bool others = "::$DATA" != data.cStreamName || 
					FindNextStream(find, out data);
				FindClose(find);

				// set default stream to 0 length if other streams exist
				if (others)
				{
					// Truncate keeps the file and its named streams but empties the unnamed data.
					new FileStream(file, FileMode.Truncate).Close();
					return;
				}
			}

			// delete stream, or file
			if (!DeleteFile(file))
			{
				// A stream path such as "C:\a.txt:x" reaches this call directly and removes only
				// that stream.
				throw new WriteException(Marshal.GetLastWin32Error().ToString());
			}
		}
	}
}
