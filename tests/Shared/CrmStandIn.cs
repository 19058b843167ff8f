using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace QuoteAdvantage.Tests
{
	/// <summary>Starts the CRM stand-in (stubs/CrmServer) on a free port of 127.0.0.1 and stops it.</summary>
	public sealed class CrmStandIn : IDisposable
	{
		readonly Process process;
		public readonly int Port;

		public string ServicesUrl { get { return "http://127.0.0.1:" + Port + "/MSCRMServices"; } }
		public string Url2006 { get { return ServicesUrl + "/2006/CrmService.asmx"; } }
		public string Url2007 { get { return ServicesUrl + "/2007/CrmService.asmx"; } }

		CrmStandIn(string extraArguments)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string exe = Path.Combine(RepoRoot, "stubs", "CrmServer", "bin", "CrmServer.exe");
			// The path is quoted because RepoRoot may contain spaces.
			ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" --port " + Port + " " + extraArguments);
			info.UseShellExecute = false;
			info.RedirectStandardOutput = true;
			process = Process.Start(info);
			// Blocks until the server prints its first line, so callers do not connect before it
			// has started.
			process.StandardOutput.ReadLine();
		}

		/// <summary>Starts the stand-in; arguments such as "--version 3.0.0.0" or "--data FILE" pass through.</summary>
		public static CrmStandIn Start(string extraArguments = "")
		{
			return new CrmStandIn(extraArguments);
		}

		public static string RepoRoot
		{
			get
			{
				string dir = Path.GetDirectoryName(typeof(CrmStandIn).Assembly.Location);
				// If no folder up to the root holds the solution file, GetDirectoryName gives null
				// and Path.Combine throws.
				while (!File.Exists(Path.Combine(dir, "QuoteAdvantage.sln")))
					dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
				return dir;
			}
		}

		public void Dispose()
		{
			// Kill throws on a process that has already exited. WaitForExit makes sure it is gone
			// before the next test starts another.
			if (!process.HasExited)
				process.Kill();
			process.WaitForExit();
		}
	}
}
