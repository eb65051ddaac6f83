using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Copy4WP.Tests
{
    public class CopyCoreTests
    {
        // Runs the net48 example (CopyCore.SetClipboard + Clipboard.GetText) under Mono on a virtual X display.
        [Fact]
        public void SetClipboard_PutsTextOnClipboard()
        {
            var root = new DirectoryInfo(AppContext.BaseDirectory);
            while (root != null && !Directory.Exists(Path.Combine(root.FullName, "001_Copy4WP")))
                root = root.Parent;
            Assert.NotNull(root);
            string exe = Path.Combine(root.FullName, "001_Copy4WP", "example", "bin", "Release", "net48", "Example.exe");
            Assert.True(File.Exists(exe), "build it first: dotnet build 001_Copy4WP/example/Example.csproj -c Release");

            string text = "copy4wp-" + Guid.NewGuid().ToString("N");
            var psi = new ProcessStartInfo("xvfb-run") { RedirectStandardOutput = true };
            foreach (var a in new[] { "-a", "mono", exe, text }) psi.ArgumentList.Add(a);
            using var p = Process.Start(psi);
            string output = p.StandardOutput.ReadToEnd();
            Assert.True(p.WaitForExit(60000), "example timed out");
            Assert.Equal(0, p.ExitCode);
            Assert.Equal(text, output.Trim());
        }
    }
}
