/*
 * Checks the data-access object from DataFactory against a fresh database file: plain,
 * parameterised and scalar SQL, readers, DataTable updates, transactions, and a file that is
 * missing. Results are read back with Db.Query on the file path.
 */
using System;
using System.Data;
using System.IO;
using Valnomex.DataAccess;
using Xunit;

namespace BuildLandOffer.Tests
{
    [Collection("database")]
    public class DataAccessTests
    {
        [Fact]
        public void AccessPathRunsEveryFormOfSqlOnTheOpenDatabase()
        {
            string file = Db.Fresh();
            IDataAccess da = DataFactory.GetInstance(false, DatabaseType.Access);
            Assert.Equal(1, da.RunSql("insert into BL_PROJ_BUILD (GUId, Proj_Name, Ctn_Code) values ('p1', '道路', '510104')"));

            IDataParameter[] prams = DataFactory.GetParameter(DatabaseType.Access, 2);
            prams[0].Value = "510104";
            prams[1].Value = "道路";
            // The ? placeholders are filled by position, so prams[0] is Ctn_Code and prams[1] is
            // Proj_Name.
            DataTable found = da.RunSql("select GUId from BL_PROJ_BUILD where Ctn_Code=? and Proj_Name=?", ref prams);
            Assert.Equal("p1", found.Rows[0]["GUId"].ToString());

            Assert.Equal("道路", da.GetValue("select Proj_Name from BL_PROJ_BUILD"));
            Assert.True(da.DataExists("BL_PROJ_BUILD", "where GUId='p1'"));
            Assert.False(da.DataExists("BL_PROJ_BUILD", "where GUId='p2'"));
            using (IDataReader reader = da.GetDataReader("select CTN_NAME from sysCanton_Code where CTN_CODE=510105"))
            {
                Assert.True(reader.Read());
                // The column is found although its name is given in a different case.
                Assert.Equal("青羊区", reader["ctn_name"].ToString());
            }
            Assert.Equal(2, da.RunSql("update sysCanton_Code set status='1' where PARENT_CODE=510101"));

            DataTable dt;
            da.RunSql("select * from BL_PROJ_BUILD", out dt, true);
            dt.Rows[0]["Proj_Name"] = "公路";
            dt.Rows.Add("p2", "铁路", "510105");
            // Update writes both the edited row and the added row, so two rows match afterwards.
            da.Update(dt);
            Assert.Equal(2, Db.Query(file, "select * from BL_PROJ_BUILD where Proj_Name in ('公路','铁路')").Rows.Count);
        }

        [Fact]
        public void TransactionKeepsWorkOnlyWhenCommitted()
        {
            string file = Db.Fresh();
            IDataAccess da = DataFactory.GetInstance(true, DatabaseType.Access);
            da.RunSql("insert into sysCtn_Paramter (CTN_CODE) values (510104)");
            // Close(false) discards the transaction, so the insert never reaches the file.
            da.Close(false);
            Assert.Empty(Db.Query(file, "select * from sysCtn_Paramter").Rows);

            da = DataFactory.GetInstance(true, DatabaseType.Access);
            da.RunSql("insert into sysCtn_Paramter (CTN_CODE) values (510104)");
            // Inside the open transaction the uncommitted row is already visible.
            Assert.True(da.DataExists("sysCtn_Paramter", "where CTN_CODE=510104"));
            da.RunSql("insert into sysCtn_Paramter (CTN_CODE) values (510105)");
            da.Close(true);
            Assert.Equal(2, Db.Query(file, "select * from sysCtn_Paramter").Rows.Count);
        }

        [Fact]
        public void MissingDatabaseFileIsRefusedAndNotCreated()
        {
            string file = Path.Combine(Db.NewFolder(), "none.mdb");
            IDataAccess da = DataFactory.GetInstance(false, DatabaseType.Access, Db.Jet(file));
            // The error comes when SQL first runs, because opening refuses a file that does not
            // exist, and no empty database is created in its place.
            Assert.ThrowsAny<Exception>(() => da.RunSql("select * from sysCanton_Code"));
            Assert.False(File.Exists(file));
        }
    }
}
