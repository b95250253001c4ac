/*
 * Signals a failed stream lookup; its message is the Win32 error code.
 */
using System;

namespace StreamSuite.StreamBase
{
	public class ReadException : Exception
	{
		public ReadException(string message) : base(message)
		{
		}
	}
}
