// The start (Host) as a user runs it: its own process, from the project's root, with commands on
// standard input.
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
	public class HostTests
	{
		[Fact]
		public void StartsRunsTheCommandsAndQuitsCleanly()
		{
			string root = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(root, "Game.sln")))
			{
				root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
			}
			ProcessStartInfo start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet");
			start.ArgumentList.Add("exec");
			start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
			start.WorkingDirectory = root;
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			using (Process host = Process.Start(start))
			{
				host.StandardInput.Write("look\nwait 0.2\nquit\n");
				host.StandardOutput.ReadToEndAsync();
				Assert.True(host.WaitForExit(60000));
				Assert.Equal(0, host.ExitCode);
			}
		}
	}
}
