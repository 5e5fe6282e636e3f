/*
 * Upgrades an installed copy of the program in place by changing its Access databases and then
 * replacing program files. DoUpdate runs UpdateMdb first, which changes every .MDB file directly
 * under the install folder's Data and Data\DataStencil subfolders. It then runs UpdateDll, which
 * overwrites three program files with copies embedded as resources in this assembly, and moves a
 * progress bar between the two steps. Each database step comes as a pair: one method walks Data\
 * and a twin with a Modle suffix walks Data\DataStencil\, and each opens its own connection and
 * transaction per file. The column and table existence checks, the delete ahead of the
 * classification inserts, and the filter on projects that lack a Style 127 row let those steps run
 * again over databases they have already changed. The only state the methods share is the install
 * path and the progress bar given to the constructor.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace UpdateBuildLandOffer
{
    /// <summary>
    /// Keeps no connection between calls: every method below opens, uses and disposes its own
    /// connection for each .MDB file it visits, so no call depends on a connection left open by
    /// another.
    /// </summary>
    public class UpdateClass
    {
        /// <summary>
        /// Subfolder names are appended by plain string concatenation, so the path must end with a
        /// backslash. An install path of C:\App\ gives C:\App\Data\, while C:\App would give
        /// C:\AppData\ and no database folder would be found.
        /// </summary>
        private string _installPath;
        /// <summary>
        /// The bar belongs to the caller's form. DoUpdate writes to it directly, so DoUpdate must
        /// run on the thread that created the bar.
        /// </summary>
        private ProgressBar _progressBar;

        /// <summary>
        /// Stores both arguments without checking them. A null progress bar shows up only when
        /// DoUpdate first sets Maximum, and a wrong path shows up only when a method lists a
        /// folder.
        /// </summary>
        public UpdateClass(string InstallPath, ProgressBar ProgressBar)
        {
            _installPath = InstallPath;
            _progressBar = ProgressBar;
        }
        /// <summary>
        /// 补充更新数据库结构，dll等
        /// </summary>
        public void DoUpdate()
        {
            try
            {
                // The bar counts from 20 to 40 out of 40. It opens half full, reaches 30 after
                // UpdateMdb and 40 after UpdateDll. If either step throws, the bar stays at the
                // last value reached.
                _progressBar.Maximum = 40;
                _progressBar.Value = 20;

                //需要修改的
                UpdateMdb();
                _progressBar.Value += 10;

                // UpdateDll is reached only when UpdateMdb returns without throwing, so the
                // program files are not replaced after a database step has failed.
                UpdateDll();
                _progressBar.Value += 10;
            }
            catch
            {
                // The bare throw hands the exception to the caller with its original stack trace.
                // Nothing is undone here, so database files that were already committed stay
                // changed.
                throw;
            }
        }

        /// <summary>
        /// 补充更新数据库结构等
        /// </summary>
        public void UpdateMdb()
        {
            // The steps run in a fixed order. Each step finishes over every database in Data\
            // before its twin runs over Data\DataStencil\. An exception stops everything after it
            // and leaves earlier steps, and earlier files within a step, committed.
            try
            {
                //增加status字段
                string strSql = "alter table sysCanton_Code add status  text(255) default '0'";
                // ExecuteSql sends the ALTER only where sysCanton_Code has no column named status,
                // compared without regard to case. A second run therefore sends nothing to
                // databases that already have the column. The same statement is then applied to
                // the template databases.
                ExecuteSql(strSql, "sysCanton_Code", "status");
                ExecuteSqlModle(strSql, "sysCanton_Code", "status");

                //土地用途分类
                // The delete runs in the same transaction as the inserts below, so a database
                // where the batch fails keeps its classification table.
                ArrayList SQLStringList = new ArrayList();
                // Because the batch starts with the delete, running it again empties the table and
                // inserts the same rows, instead of adding them beside rows left by an earlier
                // run.
                SQLStringList.Add("delete from BL_TDYT_TYPE");

                //图幅号增加长度
                SQLStringList.Add("alter table BL_Land alter column Map_NO text(255)");
                SQLStringList.Add("alter table BLBH_Land alter column Map_NO text(255)");
                SQLStringList.Add("alter table BLXZ_Land alter column Map_NO text(255)");

                // Widening Map_NO on the three land tables and reshaping BL_PROJ_APP.version sit
                // in the same batch as the classification rows. A failure at any one of them stops
                // the batch for that database and sends it to rollback.
                SQLStringList.Add("alter table BL_PROJ_APP alter column version text(50) default 5");

                // This update has no where clause, so it sets version to 5 on every existing
                // BL_PROJ_APP row, not only on rows without a value.
                SQLStringList.Add("update BL_PROJ_APP set version=5");

                // This is the root of the classification tree: ID '0' with parent '-1'. The
                // inserts after it follow one pattern. Two-character codes such as '01' hang under
                // '0', and four-character codes hang under the code formed by their first two
                // characters, so '0101' sits under '01'. Codes '16' and '24' get no children.
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0','土地用途','-1')");

                #region 土地用途分类
                //耕地
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('01','耕地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0101','水田','01')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0102','水浇地','01')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0103','旱地','01')");
                //园地
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('02','园地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0201','果园','02')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0202','茶园','02')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0203','橡胶园地','02')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0204','油料园地','02')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0205','其他园地','02')");
                //林地
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('03','林地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0301','乔木林地','03')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0302','竹林地','03')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0303','灌木林地','03')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0304','其他林地','03')");
                //草地
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('04','草地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0401','天然牧草地','04')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0402','人工牧草地','04')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0403','其他草地','04')");
                //湿地
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('05','湿地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0501','森林沼泽','05')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0502','灌丛沼泽','05')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0503','沼泽草地','05')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0504','其他沼泽地','05')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0505','沿海滩涂','05')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0506','内陆滩涂','05')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0507','红树林地','05')");

                // From '06' on, the groups have no label comment but keep the same two-level
                // parent pattern as the groups above.
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('06','农业设施建设用地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0601','农村道路','06')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0602','设施农用地','06')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('07','居住用地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0701','城镇住宅用地','07')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0702','城镇社区服务设施用地','07')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0703','农村宅基地','07')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0704','农村社区服务设施用地','07')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('08','公共管理与公共服务用地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0801','机关团体用地','08')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0802','科研用地','08')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0803','文化用地','08')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0804','教育用地','08')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0805','体育用地','08')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0806','医疗卫生用地','08')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0807','社会福利用地','08')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('09','商业服务业用地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0901','商业用地','09')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0902','商务金融用地','09')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0903','娱乐用地','09')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('0904','其他商业服务业用地','09')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('10','工矿用地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1001','工业用地','10')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1002','采矿用地','10')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1003','盐田','10')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('11','仓储用地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1101','物流仓储用地','11')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1102','储备库用地','11')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('12','交通运输用地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1201','铁路用地','12')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1202','公路用地','12')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1203','机场用地','12')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1204','港口码头用地','12')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1205','管道运输用地','12')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1206','城市轨道交通用地','12')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1207','城镇村道路用地','12')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1208','交通场站用地','12')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1209','其他交通设施用地','12')");


                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('13','公用设施用地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1301','供水用地','13')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1302','排水用地','13')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1303','供电用地','13')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1304','供燃气用地','13')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1305','供热用地','13')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1306','通信用地','13')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1307','邮政用地','13')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1308','广播电视设施用地','13')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1309','环卫用地','13')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1310','消防用地','13')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1311','水工设施用地','13')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1312','其他公用设施用地','13')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('14','绿地与开敞空间用地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1401','公园绿地','14')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1402','防护绿地','14')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1403','广场用地','14')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('15','特殊用地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1501','军事设施用地','15')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1502','使领馆用地','15')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1503','宗教用地','15')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1504','文物古迹用地','15')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1505','监教场所用地','15')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1506','殡葬用地','15')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1507','其他特殊用地','15')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('16','留白用地','0')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('17','陆地水域','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1701','河流水面','17')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1702','湖泊水面','17')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1703','水库水面','17')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1704','坑塘水面','17')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1705','沟渠','17')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1706','冰川及常年积雪','17')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('18','渔业用海','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1801','渔业基础设施用海','18')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1802','增养殖用海','18')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1803','捕捞海域','18')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1804','农林牧业用岛','18')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('19','工矿通信用海','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1901','工业用海','19')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1902','盐田用海','19')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1903','固体矿产用海','19')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1904','油气用海','19')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1905','可再生能源用海','19')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('1906','海底电缆管道用海','19')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('20','交通运输用海','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2001','港口用海','20')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2002','航运用海','20')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2003','路桥隧道用海','20')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2004','机场用海','20')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2005','其他交通运输用海','20')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('21','游憩用海','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2101','风景旅游用海','21')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2102','文体休闲娱乐用海','21')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('22','特殊用海','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2201','军事用海','22')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2202','其他特殊用海','22')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2203','海洋保护修复及海岸防护工程用海','22')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2204','排污倾倒用海','22')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2205','水下文物保护用海','22')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2206','其他特殊用海','22')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('23','其他土地','0')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2301','空闲地','23')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2302','后备耕地','23')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2303','田坎','23')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2304','盐碱地','23')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2305','沙地','23')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2306','裸土地','23')");
                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('2307','裸岩石砾地','23')");

                SQLStringList.Add("insert into BL_TDYT_TYPE(ID_TDYT,NA_TDYT,ID_TDYT_PARENT) values('24','其他海域','0')");
                #endregion

                // The delete of BL_TDYT_TYPE is the first statement of this batch. If the batch
                // fails, the database's transaction is rolled back and its table keeps its rows.
                if (SQLStringList.Count > 0)
                {
                    // Each database file under Data\ gets its own transaction. A failure in one
                    // file rolls back only that file: files handled before it keep the new rows,
                    // and ExecuteSqlTranModle is never reached.
                    ExecuteSqlTran(SQLStringList);
                    ExecuteSqlTranModle(SQLStringList);
                }


                //国土现状
                strSql = "create table BL_PROJ_GTDCXZ(\r\n" +
                    "Id TEXT(255)  PRIMARY KEY,\r\n" +
                    "Pid  TEXT(255) ,\r\n" +
                    "RowId Long,\r\n" +
                    "XZQDM TEXT(255)  ,\r\n" +
                    "XZQMC TEXT(255)  ,\r\n" +
                    "DCXZNF TEXT(255)  ,\r\n" +
                    "YDMJ Double,\r\n" +
                    "ZYNYDMJ Double,\r\n" +
                    "ZYGDMJ Double ,\r\n" +
                    "ZYSTMJ Double ,\r\n" +
                    "ZYYNTMJ Double ,\r\n" +
                    "ZYJSYDMJ Double ,\r\n" +
                    "ZYWLYDMJ Double ,\r\n" +
                    "BHYNTMJ Double ,\r\n" +
                    "SJSTBHHXMJ Double ,\r\n" +
                    "WTHMJ Double \r\n" +
                    ")";
                // CreateMewTable sends this CREATE TABLE only to databases whose catalog has no
                // table of that name. The name is passed in upper case because only the catalog
                // side is upper-cased before the comparison.
                CreateMewTable(strSql, "BL_PROJ_GTDCXZ");
                CreateMewTableModle(strSql, "BL_PROJ_GTDCXZ");
                // AddGtdcxz does not write to the table just created. It adds Style 127 rows to
                // BL_PROJ_DATA, first in Data\ and then, through AddGtdcxzModle, in
                // Data\DataStencil\.
                this.AddGtdcxz();
                this.AddGtdcxzModle();

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Opens each template database in Data\DataStencil\ and counts the sysCanton_Code rows
        /// whose ctn_code equals the argument, setting b from that count. The ? placeholder is
        /// positional in OLE DB, so the name given to AddWithValue has no effect; only the order in
        /// which parameters are added matters.
        /// </summary>
        private bool hasCtn(string ctncode)
        {
            //遍历模板文件
            string strUrl = this._installPath + "Data\\DataStencil\\";
            DirectoryInfo d = new DirectoryInfo(strUrl);
            FileInfo[] Files = d.GetFiles();
            bool b = false;
            for (int i = 0; i < Files.Length; i++)
            {
                // The extension is upper-cased before the comparison, so x.mdb and x.MDB both pass
                // and other files are skipped. A file name with no dot makes LastIndexOf return -1
                // and Substring throw, which ends the scan with an exception. The same filter
                // appears in every folder loop below.
                if (Files[i].Name.Substring(Files[i].Name.LastIndexOf(".")).ToUpper() != ".MDB") continue;

                string mdbname = Files[i].Name;

                // The Jet 4.0 OLE DB provider opens the .mdb file named by the folder path plus
                // the file name.
                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strUrl + mdbname + ";";
                connStr += "Jet OLEDB:Database Password=";

                //在事务中执行 
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = conn;
                    try
                    {
                        cmd.CommandText = "select * from sysCanton_Code where ctn_code=?";
                        cmd.Parameters.AddWithValue("@ctn_code", ctncode);
                        OleDbDataReader dr = cmd.ExecuteReader();
                        int num = 0;
                        // The reader is walked only to count rows. num ends as the number of
                        // matches, and any count above zero sets b to true.
                        while (dr.Read())
                        {
                            num += 1;
                        }
                        dr.Close();
                        if (num == 0) b = false; else b = true;
                    }
                    catch
                    {
                        throw;
                    }
                }

            }
            return b;
        }

        /// <summary>
        /// 更新DLL文件
        /// </summary>
        private void UpdateDll()
        {
            // Both streams are declared outside the try so the finally block can close whichever
            // pair was open when an exception struck. After a normal copy they are closed a second
            // time, which Stream.Close allows.
            Stream myStream = null;
            FileStream fs = null;
            try
            {
                System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
                //更新BuildLandOffer.exe
                myStream = myAssembly.GetManifestResourceStream("UpdateBuildLandOffer.DLL.BuildLandOffer.exe");

                if (myStream != null)
                {
                    // FileMode.Create truncates an existing file or creates a new one, so the old
                    // file is replaced as a whole rather than patched.
                    fs = File.Open(_installPath + "BuildLandOffer.exe", FileMode.Create, FileAccess.ReadWrite);

                    byte[] bt = new byte[1024];
                    int i;
                    // Copies in 1024-byte chunks until Read returns 0. Writing exactly i bytes
                    // matters because the last chunk is usually short: a 2500-byte resource is
                    // copied as 1024, 1024 and 452 bytes.
                    while ((i = myStream.Read(bt, 0, 1024)) > 0)
                    {
                        fs.Write(bt, 0, i);
                    }
                    myStream.Close();
                    fs.Close();
                }
                //更新BuildLandBusiness.dll
                myStream = myAssembly.GetManifestResourceStream("UpdateBuildLandOffer.DLL.BuildLandBusiness.dll");

                // This is the same copy for BuildLandBusiness.dll. myStream and fs are reassigned,
                // so the finally block only ever sees the most recent pair.
                if (myStream != null)
                {
                    fs = File.Open(_installPath + "BuildLandBusiness.dll", FileMode.Create, FileAccess.ReadWrite);

                    byte[] bt = new byte[1024];
                    int i;
                    while ((i = myStream.Read(bt, 0, 1024)) > 0)
                    {
                        fs.Write(bt, 0, i);
                    }
                    myStream.Close();
                    fs.Close();
                }

                //更新BuildLandControlLibrary.dll
                myStream = myAssembly.GetManifestResourceStream("UpdateBuildLandOffer.DLL.BuildLandControlLibrary.dll");

                // This is the last of the three files. An exception during any copy stops the
                // copies after it, so files earlier in this order may already be replaced while
                // later ones keep their old contents.
                if (myStream != null)
                {
                    fs = File.Open(_installPath + "BuildLandControlLibrary.dll", FileMode.Create, FileAccess.ReadWrite);

                    byte[] bt = new byte[1024];
                    int i;
                    while ((i = myStream.Read(bt, 0, 1024)) > 0)
                    {
                        fs.Write(bt, 0, i);
                    }
                    myStream.Close();
                    fs.Close();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (myStream != null)
                    myStream.Close();
                if (fs != null)
                    fs.Close();
            }
        }


        /// <summary>
        /// 执行多条SQL语句，实现数据库事务
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>		
        public void ExecuteSqlTran(ArrayList SQLStringList)
        {
            // Applies the statements, in list order, to every .MDB file directly inside Data\.
            // GetFiles without a search option does not descend, so Data\DataStencil\ is left to
            // ExecuteSqlTranModle.
            string strUrl = this._installPath + "Data\\";
            DirectoryInfo d = new DirectoryInfo(strUrl);
            FileInfo[] Files = d.GetFiles();
            for (int i = 0; i < Files.Length; i++)
            {
                if (Files[i].Name.Substring(Files[i].Name.LastIndexOf(".")).ToUpper() != ".MDB") continue;

                string mdbname = Files[i].Name;

                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strUrl + mdbname + ";";
                connStr += "Jet OLEDB:Database Password=";
                string _sql = "";

                //在事务中执行 
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = conn;
                    // The command is enlisted in the transaction explicitly: an OleDbCommand run
                    // on a connection with a pending local transaction throws
                    // InvalidOperationException unless its Transaction property is set.
                    OleDbTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;
                    try
                    {
                        for (int n = 0; n < SQLStringList.Count; n++)
                        {
                            string strsql = SQLStringList[n].ToString();
                            // Entries of one character or fewer after trimming are skipped, so an
                            // empty string, spaces or a lone ';' sends nothing. A null entry would
                            // throw at ToString before this check is reached.
                            if (strsql.Trim().Length > 1)
                            {
                                cmd.CommandText = strsql;
                                _sql = strsql;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        // Commit happens only after every statement has succeeded. The first
                        // failing statement jumps to the rollback, and the rethrow also ends the
                        // loop over the remaining files.
                        tx.Commit();
                    }
                    catch (System.Exception E)
                    {
                        string s = E.Message;
                        tx.Rollback();
                        throw;
                    }
                }
            }

        }

        /// <summary>
        /// 执行多条SQL语句，实现数据库事务
        /// </summary>
        /// <param name="SQLStringList">多条SQL语句</param>		
        public void ExecuteSqlTranModle(ArrayList SQLStringList)
        {
            // This is the twin of ExecuteSqlTran for the template databases in Data\DataStencil\.
            // It uses the same skip rule for short entries and the same one-transaction-per-file
            // behaviour.
            string strUrl = this._installPath + "Data\\DataStencil\\";
            DirectoryInfo d = new DirectoryInfo(strUrl);
            FileInfo[] Files = d.GetFiles();
            for (int i = 0; i < Files.Length; i++)
            {
                if (Files[i].Name.Substring(Files[i].Name.LastIndexOf(".")).ToUpper() != ".MDB") continue;

                string mdbname = Files[i].Name;

                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strUrl + mdbname + ";";
                connStr += "Jet OLEDB:Database Password=";

                //在事务中执行 
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = conn;
                    OleDbTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;
                    try
                    {
                        for (int n = 0; n < SQLStringList.Count; n++)
                        {
                            string strsql = SQLStringList[n].ToString();
                            if (strsql.Trim().Length > 1)
                            {
                                cmd.CommandText = strsql;
                                cmd.ExecuteNonQuery();
                            }
                        }
                        tx.Commit();
                    }
                    catch
                    {
                        tx.Rollback();
                        throw;
                    }
                }
            }

        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="strSql"></param>
        private void ExecuteSqlModle(string strSql, string tablename, string columname)
        {
            // Adds a column to the template databases only where it is missing, so repeated runs
            // do not send an ALTER for a column that already exists.
            string strUrl = this._installPath + "Data\\DataStencil\\";
            DirectoryInfo d = new DirectoryInfo(strUrl);
            FileInfo[] Files = d.GetFiles();
            for (int i = 0; i < Files.Length; i++)
            {
                if (Files[i].Name.Substring(Files[i].Name.LastIndexOf(".")).ToUpper() != ".MDB") continue;

                string mdbname = Files[i].Name;

                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strUrl + mdbname + ";";
                connStr += "Jet OLEDB:Database Password=";
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = conn;
                    OleDbTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;
                    try
                    {
                        //修复上一版本没有字段的问题
                        string ss = "select * from " + tablename;
                        // The select is run only to read column names from the reader's schema. No
                        // row is read, so an empty table is checked the same way as a full one.
                        // tablename is pasted into the SQL text, so it must be a bare table name.
                        // A missing table makes this select throw, which leads to rollback and
                        // rethrow.
                        cmd.CommandText = ss;
                        OleDbDataReader dr = cmd.ExecuteReader();
                        bool sd = false;
                        for (int n = 0; n < dr.FieldCount; n++)
                        {
                            // Both sides are upper-cased, so STATUS, Status and status all count
                            // as present.
                            if (dr.GetName(n).ToUpper() == columname.ToUpper())
                            {
                                sd = true;
                                break;
                            }
                        }
                        dr.Close();
                        // When the column is absent, strSql runs as given. Nothing checks that the
                        // statement actually adds columname, so the caller must pass a statement
                        // and a name that match.
                        if (!sd)
                        {
                            cmd.CommandText = strSql;
                            cmd.ExecuteNonQuery();
                        }
                        // Commit also runs when nothing was changed, which ends the transaction
                        // opened for the check.
                        tx.Commit();
                    }
                    catch
                    {
                        tx.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="strSql"></param>
        private void ExecuteSql(string strSql, string tablename, string columname)
        {
            // Performs the same column check and conditional ALTER as ExecuteSqlModle, but over
            // the databases directly inside Data\.
            string strUrl = this._installPath + "Data\\";
            DirectoryInfo d = new DirectoryInfo(strUrl);
            FileInfo[] Files = d.GetFiles();
            for (int i = 0; i < Files.Length; i++)
            {
                if (Files[i].Name.Substring(Files[i].Name.LastIndexOf(".")).ToUpper() != ".MDB") continue;

                string mdbname = Files[i].Name;

                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strUrl + mdbname + ";";
                connStr += "Jet OLEDB:Database Password=";
                string _sql = "";

                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = conn;
                    OleDbTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;
                    try
                    {
                        //修复上一版本没有字段的问题
                        string ss = "select * from " + tablename;
                        cmd.CommandText = ss;
                        OleDbDataReader dr = cmd.ExecuteReader();
                        bool sd = false;
                        for (int n = 0; n < dr.FieldCount; n++)
                        {
                            if (dr.GetName(n).ToUpper() == columname.ToUpper())
                            {
                                sd = true;
                                break;
                            }
                        }
                        dr.Close();
                        if (!sd)
                        {
                            cmd.CommandText = strSql;
                            _sql = strSql;
                            cmd.ExecuteNonQuery();
                        }
                        tx.Commit();
                    }
                    catch (System.Exception E)
                    {
                        string s = E.Message;
                        tx.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// 检验创建新的数据库表
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        private void CreateMewTableModle(string strSql, string tablename)
        {
            // Creates the table in each template database unless the Jet system table MSysObjects
            // already lists a table of that name.
            string strUrl = this._installPath + "Data\\DataStencil\\";
            DirectoryInfo d = new DirectoryInfo(strUrl);
            FileInfo[] Files = d.GetFiles();
            for (int i = 0; i < Files.Length; i++)
            {
                if (Files[i].Name.Substring(Files[i].Name.LastIndexOf(".")).ToUpper() != ".MDB") continue;

                string mdbname = Files[i].Name;

                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strUrl + mdbname + ";";
                connStr += "Jet OLEDB:Database Password=";

                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = conn;
                    OleDbTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;
                    try
                    {
                        //执行sql
                        cmd.CommandText = "select NAME from MSysObjects   WHERE   ((Flags=0)   AND   (Type=1))";
                        // Lists names from MSysObjects with the filter shown and stops reading at
                        // the first match.
                        OleDbDataReader dr = cmd.ExecuteReader();
                        bool sd = false;
                        while (dr.Read())
                        {
                            string s = dr[0].ToString();
                            // Only the catalog name is upper-cased, so tablename must already be
                            // in upper case to match; BL_PROJ_GTDCXZ is.
                            if (s.ToUpper() == tablename)
                            {
                                sd = true;
                                break;
                            }
                        }
                        dr.Close();
                        // When no match is found, strSql runs as given, inside the same
                        // transaction as the lookup.
                        if (!sd)
                        {
                            cmd.CommandText = strSql;
                            cmd.ExecuteNonQuery();
                        }
                        tx.Commit();
                    }
                    catch
                    {
                        tx.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// 检验创建新的数据库表
        /// </summary>
        /// <param name="strSql">SQL语句</param>
        private void CreateMewTable(string strSql, string tablename)
        {
            // Performs the same existence check and conditional CREATE TABLE as
            // CreateMewTableModle, for the databases directly inside Data\.
            string strUrl = this._installPath + "Data\\";
            DirectoryInfo d = new DirectoryInfo(strUrl);
            FileInfo[] Files = d.GetFiles();
            for (int i = 0; i < Files.Length; i++)
            {
                if (Files[i].Name.Substring(Files[i].Name.LastIndexOf(".")).ToUpper() != ".MDB") continue;

                string mdbname = Files[i].Name;

                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strUrl + mdbname + ";";
                connStr += "Jet OLEDB:Database Password=";
                string _sql = "";

                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    OleDbCommand cmd = new OleDbCommand();
                    cmd.Connection = conn;
                    OleDbTransaction tx = conn.BeginTransaction();
                    cmd.Transaction = tx;
                    try
                    {
                        //执行sql
                        cmd.CommandText = "select NAME from MSysObjects   WHERE   ((Flags=0)   AND   (Type=1))";
                        OleDbDataReader dr = cmd.ExecuteReader();
                        bool sd = false;
                        while (dr.Read())
                        {
                            string s = dr[0].ToString();
                            if (s.ToUpper() == tablename)
                            {
                                sd = true;
                                break;
                            }
                        }
                        dr.Close();
                        if (!sd)
                        {
                            cmd.CommandText = strSql;
                            _sql = strSql;
                            cmd.ExecuteNonQuery();
                        }
                        tx.Commit();
                    }
                    catch (System.Exception E)
                    {
                        string s = E.Message;
                        tx.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// 给非现状空间数据增加国土详情
        /// </summary>
        private void AddGtdcxzModle()
        {
            // Adds one Style 127 row to each qualifying project in every template database, with
            // the same selection and Id rule as AddGtdcxz.
            string strUrl = this._installPath + "Data\\DataStencil\\";
            DirectoryInfo d = new DirectoryInfo(strUrl);
            FileInfo[] Files = d.GetFiles();
            for (int i = 0; i < Files.Length; i++)
            {
                if (Files[i].Name.Substring(Files[i].Name.LastIndexOf(".")).ToUpper() != ".MDB") continue;

                //需要插入的数据集合
                ArrayList SQLStringList = new ArrayList();
                string mdbname = Files[i].Name;

                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strUrl + mdbname + ";";
                connStr += "Jet OLEDB:Database Password=";

                //在事务中执行 
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    // cmd1 drives the outer query and later runs the inserts. cmd2 answers the
                    // per-row MAX query while cmd1's reader is still open. Both must be enlisted
                    // in tx.
                    conn.Open();
                    OleDbCommand cmd1 = new OleDbCommand();
                    OleDbCommand cmd2 = new OleDbCommand();
                    cmd2.Connection = conn;
                    cmd1.Connection = conn;
                    OleDbTransaction tx = conn.BeginTransaction();
                    cmd1.Transaction = tx;
                    cmd2.Transaction = tx;
                    try
                    {
                        //找到新建工程的数据 找到工程项目节点
                        cmd1.CommandText = "select * from BL_PROJ_DATA where  Proj_Id not in(select Proj_Id from BL_PROJ_DATA where Style=127) and Style=124";
                        // Picks Style 124 rows whose Proj_Id has no Style 127 row yet. A project
                        // that already has one is skipped, so running the update again adds
                        // nothing to it.
                        OleDbDataReader dr1 = cmd1.ExecuteReader();
                        while (dr1.Read())
                        {
                            //构建新的数据的插入
                            string proj_id = dr1["Proj_Id"].ToString();
                            string parentid = dr1["ParentId"].ToString();
                            string districtcode = dr1["DistrictCode"].ToString();
                            string tablereid = dr1["TableReId"].ToString();
                            // For the current project, takes the characters of each Id from
                            // position 45 to the end, converts them with clng, and adds 1 to the
                            // largest. If the highest such value is 6, maxid is 7. proj_id has its
                            // single quotes doubled before it is embedded, so a'b is sent as a''b.
                            string cmd2str = "select MAX(clng(Mid (Id,45, len(Id)-44)))+1 AS maxID from BL_PROJ_DATA where proj_id='" + proj_id.Replace("'", "''") + "'";
                            cmd2.CommandText = cmd2str;
                            string maxid = cmd2.ExecuteScalar().ToString();
                            // Example: proj_id P1, DistrictCode 3201 and maxid 7 give the Id
                            // P1-3201-7.
                            string newId = proj_id + "-" + districtcode + "-" + maxid;

                            // The insert is only queued here. Every copied value has its single
                            // quotes doubled, while Style 127 and the ShowName text are fixed.
                            // ParentId, DistrictCode and TableReId are copied from the Style 124
                            // row.
                            SQLStringList.Add("insert into BL_PROJ_DATA (Id,Proj_Id ,ParentId,DistrictCode,Style,ShowName,TableReId) values ('" + newId.Replace("'", "''") + "','" + proj_id.Replace("'", "''") + "','" + parentid.Replace("'", "''") + "','" + districtcode.Replace("'", "''") + "',127,'国土现状调查详情','" + tablereid.Replace("'", "''") + "')");
                        }
                        dr1.Close();
                        // The inserts run only after dr1 is closed, so no row is added to
                        // BL_PROJ_DATA while the reader over that table is still open.
                        if (SQLStringList.Count > 0)
                        {
                            for (int n = 0; n < SQLStringList.Count; n++)
                            {
                                string strsql = SQLStringList[n].ToString();
                                if (strsql.Trim().Length > 1)
                                {
                                    cmd1.CommandText = strsql;
                                    cmd1.ExecuteNonQuery();
                                }
                            }
                        }
                        // One commit per file covers every insert made for that file, and any
                        // failure rolls them all back together.
                        tx.Commit();
                    }
                    catch (System.Exception E)
                    {
                        string s = E.Message;
                        tx.Rollback();
                        throw;
                    }
                    finally
                    {
                        // The commands are disposed whether the file committed or rolled back. The
                        // connection closes at the end of the using block.
                        cmd1.Dispose();
                        cmd2.Dispose();
                    }
                }
            }


        }

        /// <summary>
        /// 给非现状空间数据增加国土详情
        /// </summary>
        private void AddGtdcxz()
        {

            // Adds one Style 127 row named 国土现状调查详情 to each qualifying project in every database
            // directly inside Data\, picking projects and building Ids as AddGtdcxzModle does.
            string strUrl = this._installPath + "Data\\";
            DirectoryInfo d = new DirectoryInfo(strUrl);
            FileInfo[] Files = d.GetFiles();
            for (int i = 0; i < Files.Length; i++)
            {
                if (Files[i].Name.Substring(Files[i].Name.LastIndexOf(".")).ToUpper() != ".MDB") continue;

                //需要插入的数据集合
                ArrayList SQLStringList = new ArrayList();

                string mdbname = Files[i].Name;

                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + strUrl + mdbname + ";";
                connStr += "Jet OLEDB:Database Password=";
                string _sql = "";

                //在事务中执行 
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();
                    OleDbCommand cmd1 = new OleDbCommand();
                    OleDbCommand cmd2 = new OleDbCommand();
                    cmd2.Connection = conn;
                    cmd1.Connection = conn;
                    OleDbTransaction tx = conn.BeginTransaction();
                    cmd1.Transaction = tx;
                    cmd2.Transaction = tx;
                    try
                    {
                        //找到新建工程的数据 找到工程项目节点
                        cmd1.CommandText = "select * from BL_PROJ_DATA where  Proj_Id not in(select Proj_Id from BL_PROJ_DATA where Style=127) and Style=124";
                        // A database with no qualifying rows leaves the list empty and commits
                        // without changes.
                        OleDbDataReader dr1 = cmd1.ExecuteReader();
                        while (dr1.Read())
                        {
                            //构建新的数据的插入
                            string proj_id = dr1["Proj_Id"].ToString();
                            string parentid = dr1["ParentId"].ToString();
                            string districtcode = dr1["DistrictCode"].ToString();
                            string tablereid = dr1["TableReId"].ToString();
                            string cmd2str = "select MAX(clng(Mid (Id,45, len(Id)-44)))+1 AS maxID from BL_PROJ_DATA where proj_id='" + proj_id.Replace("'", "''") + "'";
                            cmd2.CommandText = cmd2str;
                            // maxid is read before any insert for this database runs, because the
                            // inserts wait in SQLStringList until the reader is closed.
                            string maxid = cmd2.ExecuteScalar().ToString();
                            string newId = proj_id + "-" + districtcode + "-" + maxid;

                            SQLStringList.Add("insert into BL_PROJ_DATA (Id,Proj_Id ,ParentId,DistrictCode,Style,ShowName,TableReId) values ('" + newId.Replace("'", "''") + "','" + proj_id.Replace("'", "''") + "','" + parentid.Replace("'", "''") + "','" + districtcode.Replace("'", "''") + "',127,'国土现状调查详情','" + tablereid.Replace("'", "''") + "')");
                        }
                        dr1.Close();
                        if (SQLStringList.Count > 0)
                        {
                            for (int n = 0; n < SQLStringList.Count; n++)
                            {
                                string strsql = SQLStringList[n].ToString();
                                if (strsql.Trim().Length > 1)
                                {
                                    cmd1.CommandText = strsql;
                                    _sql = strsql;
                                    cmd1.ExecuteNonQuery();
                                }
                            }
                        }
                        // The commit covers every queued insert for this file. The rethrow in the
                        // catch stops the loop, so later files in Data\ are not visited.
                        tx.Commit();
                    }
                    catch (System.Exception E)
                    {
                        string s = E.Message;
                        tx.Rollback();
                        throw;
                    }
                    finally
                    {
                        cmd1.Dispose();
                        cmd2.Dispose();
                    }
                }
            }

        }

    }
}
