/*
 * Gets the software root from a --root argument or a folder picker. It checks that the root's
 * bundled pythonw.exe and the .pyz worker beside this launcher exist, then starts the worker
 * hidden and exits without waiting. Any failure appears in an error box and returns exit code 1.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

internal class BootstrapLauncher
{
    [STAThread]
    private static int Main(string[] args)
    {
        try
        {
            string root = null;
            if (args.Length == 2 && args[0] == "--root")
            {
                root = Path.GetFullPath(args[1]);
            }
            if (root == null)
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    dialog.Description = "请选择现有新招聘软件文件夹（含 启动新招聘.exe、runtime 和 app）";
                    // Cancelling the picker exits quietly with code 0.
                    if (dialog.ShowDialog() != DialogResult.OK) return 0;
                    root = dialog.SelectedPath;
                }
            }
            string python = Path.Combine(root, "runtime", "python", "pythonw.exe");
            string worker = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "升级引导.pyz");
            if (!File.Exists(python) || !File.Exists(worker))
            {
                throw new IOException("请选择已完整解压的新招聘软件目录，并保留本引导器旁的文件。");
            }
            // A trailing backslash is doubled so it doesn't escape the closing quote; for example
            // D:\ is passed as "D:\\", which the child parses back to D:\.
            string rootArgument = root.EndsWith("\\") ? root + "\\" : root;
            var startInfo = new ProcessStartInfo(
                python,
                "-I -B \"" + worker + "\" --root \"" + rootArgument + "\"");
            startInfo.WorkingDirectory = root;
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            Process.Start(startInfo);
            return 0;
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message, "新招聘在线升级助手", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 1;
        }
    }
}
