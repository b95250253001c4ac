/*
 * Console handlers that print a file's read or write failure to standard error, using
 * Win32Exception to turn the error code into its system message.
 */
using System;
using System.ComponentModel;

namespace StreamSuite.StreamBase
{
	public class Util
	{
		// echo read error
		public static void DefaultReadErrorHandler(int error, string file)
		{
			Console.Error.WriteLine("\tCannot read {0}: {1}", file, 
				new Win32Exception(error).Message);
		}

		// echo write error
		public static void DefaultWriteErrorHandler(int error, string file)
		{
			Console.Error.WriteLine("\tCannot write {0}: {1}", file, 
				new Win32Exception(error).Message);
		}
	}
}
