// Stand-in for 7-Zip's Windows 7z.exe, which does not run here: it hands its whole command line to
// Debian's 7z (package p7zip-full) and returns its exit code.
using System.Diagnostics;
using System.Linq;

static class Program
{
    static int Main(string[] args)
    {
        var start = new ProcessStartInfo("7z", string.Join(" ", args.Select(a => "\"" + a + "\""))) { UseShellExecute = false };
        using (Process process = Process.Start(start))
        {
            process.WaitForExit();
            return process.ExitCode;
        }
    }
}
