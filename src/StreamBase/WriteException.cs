/*
 * Signals a failed DeleteFile call; its message is the Win32 error code.
 */
using System;

namespace StreamSuite.StreamBase
{
	public class WriteException : Exception
	{
		public WriteException(string message) : base(message)
		{
		}
	}
}
