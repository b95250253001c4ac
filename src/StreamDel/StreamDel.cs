using System;
using System.IO;
using System.Reflection;
using StreamSuite.StreamBase;

namespace StreamSuite.StreamDel
{
	public class StreamDel
	{
		[STAThread]
		public static int Main(string[] args)
		{
			// echo usage if wrong number of args
			if (1 != args.Length)
			{
				_EchoUsage();
				// A wrong count, such as zero or two arguments, exits with 1, while an explicit
				// help request below exits with 0.
				return 1;
			}
			
			// echo usage if -?, -h, --help
			if ("-?" == args[0] || "-h" == args[0] || 
				"--help" == args[0])

			{
				_EchoUsage();
				return 0;
			}
			
			// delete stream
			try
			{
				string file = args[0];
				Core.DelFileStream(file);
			}
			
			// handle exceptions
			catch (ReadException x)
			{
				// The exception message is parsed as an integer error code, which the shared
				// handler reports along with the target argument.
				Util.DefaultReadErrorHandler(Int32.Parse(x.Message), args[0]);
				return 1;
			}
			catch (WriteException x)
			{
				Util.DefaultWriteErrorHandler(Int32.Parse(x.Message), args[0]);
				return 1;
			}
			catch (Exception x)
			{
				// This clause catches everything the two specific clauses above do not, and it
				// must stay last.
				Console.Error.WriteLine(x.Message);
				return 1;
			}

			Console.WriteLine("\tStream successfully deleted.");
			return 0;
		}
		
		// echo usage
		private static void _EchoUsage()
		{
			// get assembly
			Assembly asm = Assembly.GetExecutingAssembly();

			// get assembly name and version
			AssemblyName asmName = asm.GetName();
			String asmNameString = asmName.Name;
			string asmVersionString = asmName.Version.Major.ToString() + 
				"." + asmName.Version.Minor.ToString();

			// get file name
			string fileName = Path.GetFileNameWithoutExtension(asm.Location);

			// get assembly description attribute
			object[] asmDescrs = asm.GetCustomAttributes(
				typeof(AssemblyDescriptionAttribute), false);
			AssemblyDescriptionAttribute asmDescr = 
				(AssemblyDescriptionAttribute)asmDescrs[0];
			string asmDescrVal = asmDescr.Description;

			// get assembly copyright attribute
			object[] asmCprs = asm.GetCustomAttributes(
				typeof(AssemblyCopyrightAttribute), false);
			AssemblyCopyrightAttribute asmCpr = 
				(AssemblyCopyrightAttribute)asmCprs[0];		
			string asmCprVal = asmCpr.Copyright;

			Console.WriteLine("{0} {1} {2,55}", asmNameString, 
				asmVersionString, asmCprVal);
			Console.WriteLine("{0}\n", asmDescrVal);
			Console.WriteLine("Usage:");
			Console.WriteLine("\t{0} <target file:stream>", fileName);
			Console.WriteLine();
			Console.WriteLine("Notes:");
			Console.WriteLine("\tto specify the default stream, leave the stream name blank, e.g.:");
			Console.WriteLine("\t\t{0} data.txt:backup data.txt:", fileName);
			Console.WriteLine("\tor:");
			Console.WriteLine("\t\t{0} data.txt data.txt:backup", fileName);
			Console.WriteLine("\tif you specify the default stream and other streams exist, the default");
			Console.WriteLine("\tstream will be set to 0 length. If no other streams exist, the file");
			Console.WriteLine("\titself will be deleted.");
		}
	}
}
