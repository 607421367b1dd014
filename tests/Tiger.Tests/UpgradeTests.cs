using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.CSharp;
using Xunit;

namespace Tiger.Tests
{
    /// <summary>
    /// Tiger.MiddleWare.Upgrade, the upgrader: the program unzips temp/Update.zip beside itself, replaces the files and
    /// folders of the same name and starts Tiger.MiddleWare.exe.
    /// </summary>
    public class UpgradeTests
    {
        /// <summary>
        /// Compiles a small program; the upgrader starts the one named Tiger.MiddleWare.exe.
        /// </summary>
        internal static void CompileExe(string path, string source)
        {
            var options = new CompilerParameters(new[] { "System.dll" }) { GenerateExecutable = true, OutputAssembly = path };
            var results = new CSharpCodeProvider().CompileAssemblyFromSource(options, source);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Output.Cast<string>()));
        }

        [Fact]
        public void UpgradeReplacesFilesFromUpdateZipAndStartsMainProgram()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string root = Path.Combine(Path.GetTempPath(), "upgrade_" + Guid.NewGuid().ToString("N"));
            string dir = Path.Combine(root, "app");
            string pkg = Path.Combine(root, "pkg");
            Directory.CreateDirectory(Path.Combine(dir, "temp"));
            Directory.CreateDirectory(Path.Combine(dir, "plugins"));
            Directory.CreateDirectory(Path.Combine(pkg, "plugins"));
            try
            {
                foreach (string file in Directory.GetFiles(bin))
                {
                    string name = Path.GetFileName(file);
                    if (name.StartsWith("Tiger.MiddleWare.Upgrade.exe") || (name.StartsWith("System.") && name.EndsWith(".dll"))
                        || name == "ICSharpCode.SharpZipLib.dll")
                    {
                        File.Copy(file, Path.Combine(dir, name));
                    }
                }
                File.WriteAllText(Path.Combine(dir, "setting.txt"), "old");
                File.WriteAllText(Path.Combine(dir, "keep.txt"), "untouched");
                File.WriteAllText(Path.Combine(dir, "plugins", "old.dll.txt"), "old plugin");
                File.WriteAllText(Path.Combine(pkg, "setting.txt"), "new");
                File.WriteAllText(Path.Combine(pkg, "plugins", "new.dll.txt"), "new plugin");
                CompileExe(Path.Combine(pkg, "Tiger.MiddleWare.exe"),
                    "class P { static void Main() { System.IO.File.WriteAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"started.txt\"), \"ok\"); } }");
                new FastZip().CreateZip(Path.Combine(dir, "temp", "Update.zip"), pkg, true, "");

                var start = new ProcessStartInfo("mono", "Tiger.MiddleWare.Upgrade.exe")
                {
                    WorkingDirectory = dir,
                    UseShellExecute = false
                };
                start.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process upgrade = Process.Start(start))
                {
                    // The upgrader ends itself once the main program has been started.
                    if (!upgrade.WaitForExit(90000))
                    {
                        upgrade.Kill();
                    }
                }

                string started = Path.Combine(dir, "started.txt");
                for (int i = 0; i < 100 && !File.Exists(started); i++)
                {
                    System.Threading.Thread.Sleep(100);
                }
                Assert.True(File.Exists(started), "Tiger.MiddleWare.exe was not started");
                Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "setting.txt")));
                Assert.Equal("untouched", File.ReadAllText(Path.Combine(dir, "keep.txt")));
                Assert.True(File.Exists(Path.Combine(dir, "plugins", "new.dll.txt")));
                Assert.False(File.Exists(Path.Combine(dir, "plugins", "old.dll.txt")));
                Assert.False(Directory.Exists(Path.Combine(dir, "temp")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }
    }
}
