/*
 * Launches a PowerShell deployment script from the scripts folder beside the executable, waits for
 * it, and returns its exit code as this process's exit code. Any failure is shown in an error box
 * and yields exit code 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace TalsaTo
{
    internal static class DeployWizardLauncher
    {
        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                // Trailing separators are dropped so the quoted -InstallRoot value does not end in
                // a backslash, which Windows argument parsing would read as escaping the closing
                // quote.
                var root = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                var script = Path.Combine(root, "scripts", "deploy-wizard.ps1");
                if (!File.Exists(script))
                {
                    throw new FileNotFoundException("talsaTo deployment wizard is missing.", script);
                }

                // The flag is matched ignoring case.
                var mandatory = Array.Exists(args, value => string.Equals(value, "--mandatory", StringComparison.OrdinalIgnoreCase));
                var arguments = "-NoProfile -STA -WindowStyle Hidden -ExecutionPolicy Bypass -File \"" + script + "\" -InstallRoot \"" + root + "\"" + (mandatory ? " -Mandatory" : "");
                var info = new ProcessStartInfo
                {
                    FileName = "powershell.exe",
                    Arguments = arguments,
                    WorkingDirectory = Path.Combine(root, "scripts"),
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    WindowStyle = ProcessWindowStyle.Hidden
                };

                using (var process = Process.Start(info))
                {
                    // Waiting is required before reading ExitCode, which is unavailable while the
                    // script runs.
                    process.WaitForExit();
                    Environment.ExitCode = process.ExitCode;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "talsaTo Setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.ExitCode = 1;
            }
        }
    }
}
