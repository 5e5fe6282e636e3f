/*
 * Builds a fake install folder under a non-ASCII name, holding a data folder with a template
 * database, a config file, an empty program file and the built CustomInstall.dll. It then runs the
 * uninstall example under mono against that folder and checks that the data folder and config are
 * deleted while the program file is kept.
 */
using System.Diagnostics;
using System.IO;
using Xunit;

namespace BuildLandOffer.Tests
{
    public class UninstallTests
    {
        /// <summary>
        /// Climbs four levels from the test output folder to the CustomInstall project folder.
        /// </summary>
        static readonly string Built = Path.GetFullPath(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "../../../../CustomInstall"));

        [Fact]
        public void UninstallRemovesDataAndConfigBesideTheInstaller()
        {
            string install = Path.Combine(Db.NewFolder(), "安装");
            Directory.CreateDirectory(install + "/Data/DataStencil");
            File.WriteAllText(install + "/Data/DataStencil/Bl_Model.MDB", "");
            File.WriteAllText(install + "/config.ini", "");
            File.WriteAllText(install + "/BuildLandOffer.exe", "");
            File.Copy(Built + "/bin/Debug/CustomInstall.dll", install + "/CustomInstall.dll");

            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Built + "/example/bin/Debug/UninstallExample.exe\" \"" + install + "\"");
            start.UseShellExecute = false;
            // Mono maps file names case-insensitively, so the mixed-case paths still resolve.
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(start))
            {
                p.WaitForExit();
                // A nonzero exit code fails the test before any file checks run.
                Assert.Equal(0, p.ExitCode);
            }
            Assert.False(Directory.Exists(install + "/Data"));
            Assert.False(File.Exists(install + "/config.ini"));
            Assert.True(File.Exists(install + "/BuildLandOffer.exe"));
        }
    }
}
