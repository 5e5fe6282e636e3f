/*
 * Tests the installer's upgrade step, UpdateClass.DoUpdate, on an install folder built to the
 * older database structure. The working database and its template copy both lack the status column
 * and the BL_PROJ_GTDCXZ table, and hold three numbered nodes for one project. The first test
 * checks the outcome of one upgrade: program files written, progress value, column, table, a new
 * Style 127 node and a land-use class. The second runs the upgrade twice and checks that nothing
 * is duplicated. The third makes the upgrade fail and checks that the land-use classes survive.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using UpdateBuildLandOffer;
using Xunit;

namespace BuildLandOffer.Tests
{
    public class UpdateTests
    {
        const string Project = "11111111-2222-3333-4444-555555555555";

        /// <summary>An install folder whose working database and template are of the older structure.</summary>
        static string OldInstall()
        {
            string install = Path.Combine(Db.NewFolder(), "报盘预审") + "/";
            Directory.CreateDirectory(install + "Data/DataStencil");
            string file = install + "Data/old.mdb";
            File.Copy(Db.Template, file);
            Db.Run(file, "alter table sysCanton_Code drop column status");
            Db.Run(file, "drop table BL_PROJ_GTDCXZ");
            // Gives ids ending in 1, 7 and 10. Only node 7 gets Style 124, and the others get
            // Style 1.
            foreach (string n in new[] { "1", "7", "10" })
                Db.Run(file, "insert into BL_PROJ_DATA (Id, Proj_Id, ParentId, DistrictCode, Style, ShowName, TableReId) values ('"
                    + Project + "-510104-" + n + "', '" + Project + "', '0', '510104', " + (n == "7" ? 124 : 1) + ", 'n', 'app')");
            // The template is copied after the changes, so both databases start with the same
            // older structure.
            File.Copy(file, install + "Data/DataStencil/Bl_Model.MDB");
            // A file in Data that is not a database, which the upgrade still has to get through.
            File.WriteAllText(install + "Data/readme.txt", "not a database");
            return install;
        }

        [Fact]
        public void UpgradeGivesOlderDatabasesTheNewStructureAndNodes()
        {
            string install = OldInstall();
            ProgressBar bar = new ProgressBar();
            new UpdateClass(install, bar).DoUpdate();
            // The progress bar must end at 40 after a full upgrade.
            Assert.Equal(40, bar.Value);
            foreach (string program in new[] { "BuildLandOffer.exe", "BuildLandBusiness.dll", "BuildLandControlLibrary.dll" })
                Assert.True(new FileInfo(install + program).Length > 0);

            foreach (string file in new[] { install + "Data/old.mdb", install + "Data/DataStencil/Bl_Model.MDB" })
            {
                Assert.Equal("0", Db.Query(file, "select status from sysCanton_Code where CTN_CODE=510104").Rows[0][0].ToString());
                Assert.Empty(Db.Query(file, "select * from BL_PROJ_GTDCXZ").Rows);
                DataTable node = Db.Query(file, "select * from BL_PROJ_DATA where Style=127");
                Assert.Single(node.Rows);
                // The next number after the project's highest, compared as numbers (10, not 7).
                Assert.Equal(Project + "-510104-11", node.Rows[0]["Id"].ToString());
                Assert.Equal("app", node.Rows[0]["TableReId"].ToString());
                Assert.Equal("其他海域", Db.Query(file, "select NA_TDYT from BL_TDYT_TYPE where ID_TDYT='24'").Rows[0][0].ToString());
            }
        }

        [Fact]
        public void UpgradeRunTwiceFindsColumnTableAndNodeAlreadyThere()
        {
            string install = OldInstall();
            new UpdateClass(install, new ProgressBar()).DoUpdate();
            // Added after the first run, so the second run has a version 4 row to raise.
            Db.Run(install + "Data/old.mdb", "insert into BL_PROJ_APP (Id, Proj_Id, version) values ('a', 'p', '4')");
            new UpdateClass(install, new ProgressBar()).DoUpdate();

            string file = install + "Data/old.mdb";
            Assert.Single(Db.Query(file, "select * from BL_PROJ_DATA where Style=127").Rows);
            // The second run raised version 4 to 5.
            Assert.Equal("5", Db.Query(file, "select version from BL_PROJ_APP").Rows[0][0].ToString());
            // The table is catalogued exactly once, so the second run did not create it again.
            Assert.Single(Db.Query(file, "select * from MSysObjects where Name='BL_PROJ_GTDCXZ' and Flags=0 and Type=1").Rows);
        }

        [Fact]
        public void UpgradeThatFailsForADatabaseLeavesItsLandUseClasses()
        {
            string install = OldInstall();
            string file = install + "Data/old.mdb";
            // Without BLXZ_Land the upgrade throws partway through this database.
            Db.Run(file, "drop table BLXZ_Land");
            // The row count before the failed upgrade, used as the baseline for the final check.
            int classes = Db.Query(file, "select * from BL_TDYT_TYPE").Rows.Count;
            Assert.ThrowsAny<System.Exception>(() => new UpdateClass(install, new ProgressBar()).DoUpdate());
            Assert.Equal(classes, Db.Query(file, "select * from BL_TDYT_TYPE").Rows.Count);
        }
    }
}
