-- Template database of a district's pre-review submission (Data/DataStencil/Bl_Model.MDB).
-- Jet type names; the build turns this file into the template with sqlite3.
CREATE TABLE sysCanton_Code (CTN_CODE Long PRIMARY KEY, CTN_NAME Text(255), CTN_ABB Text(255), PARENT_CODE Long,
  Gov_Name Text(255), Land_Dp_Name Text(255), Site Text(255), status Text(255) DEFAULT '0');
INSERT INTO sysCanton_Code (CTN_CODE, CTN_NAME, CTN_ABB, PARENT_CODE, Gov_Name, Land_Dp_Name, Site) VALUES
  (510000, '四川省', '川', 100000, '四川省人民政府', '四川省自然资源厅', '001'),
  (510100, '成都市', '蓉', 510000, '成都市人民政府', '成都市规划和自然资源局', '001001'),
  (510700, '绵阳市', '绵', 510000, '绵阳市人民政府', '绵阳市自然资源和规划局', '001002'),
  (513400, '凉山彝族自治州', '凉山', 510000, '凉山彝族自治州人民政府', '凉山彝族自治州自然资源局', '001003'),
  (510101, '市辖区', '市辖区', 510100, '', '', '001001001'),
  (510104, '锦江区', '锦江', 510101, '锦江区人民政府', '锦江区规划和自然资源局', '001001001001'),
  (510105, '青羊区', '青羊', 510101, '青羊区人民政府', '青羊区规划和自然资源局', '001001001002'),
  (510703, '涪城区', '涪城', 510700, '涪城区人民政府', '涪城区自然资源局', '001002001'),
  (513401, '西昌市', '西昌', 513400, '西昌市人民政府', '西昌市自然资源局', '001003001'),
  (513422, '木里藏族自治县', '木里', 513400, '木里藏族自治县人民政府', '木里藏族自治县自然资源局', '001003002');
CREATE TABLE sysCtn_Paramter (CTN_CODE Long, CTN_NAME Text(255), CTN_ABB Text(255));
CREATE TABLE sysParameters (Para_Name Text(255) PRIMARY KEY, Para_Value Text(255));
INSERT INTO sysParameters VALUES ('窗体状态', '0'), ('窗体在屏幕中的X坐标', '40'), ('窗体在屏幕中的Y坐标', '40'),
  ('窗体的宽度', '1200'), ('窗体的高度', '820'), ('拆分栏横向位置', '260'), ('拆分栏纵向位置', '480');
CREATE TABLE sysFileDict (File_No Text(50), File_Name Text(255), Blnr Text(255));
INSERT INTO sysFileDict VALUES ('01', '建设项目用地预审申请表', '用地预审'), ('02', '建设项目可行性研究报告', '用地预审'),
  ('03', '土地利用总体规划图', '用地预审'), ('01', '建设项目用地预审与选址申请表', '用地预审与选址'),
  ('02', '建设项目选址论证报告', '用地预审与选址');
CREATE TABLE BL_PROJ_BUILD (GUId Text(255) PRIMARY KEY, Proj_Name Text(255), Ctn_Code Text(255));
CREATE TABLE BL_PROJ_DATA (Id Text(255) PRIMARY KEY, Proj_Id Text(255), ParentId Text(255), DistrictCode Text(255),
  Style Long, ShowName Text(255), TableReId Text(255), File_No Text(50));
CREATE TABLE BL_PROJ_APP (Id Text(255) PRIMARY KEY, Proj_Id Text(255), Proj_Data_Id Text(255), Ctn_Code Text(255),
  Blnr Text(255), version Text(50) DEFAULT '5', ZMJ Double, GDMJ Double, JBNTMJ Double);
CREATE TABLE BL_TDYT_TYPE (ID_TDYT Text(50), NA_TDYT Text(255), ID_TDYT_PARENT Text(50));
-- The land-use tree that the updater writes (UpdateClass.UpdateMdb).
INSERT INTO BL_TDYT_TYPE VALUES ('0', '土地用途', '-1'), ('01', '耕地', '0'), ('0101', '水田', '01'), ('0102', '水浇地', '01'), ('0103', '旱地', '01'),
  ('02', '园地', '0'), ('0201', '果园', '02'), ('0202', '茶园', '02'), ('0203', '橡胶园地', '02'), ('0204', '油料园地', '02'),
  ('0205', '其他园地', '02'), ('03', '林地', '0'), ('0301', '乔木林地', '03'), ('0302', '竹林地', '03'),
  ('0303', '灌木林地', '03'), ('0304', '其他林地', '03'), ('04', '草地', '0'), ('0401', '天然牧草地', '04'),
  ('0402', '人工牧草地', '04'), ('0403', '其他草地', '04'), ('05', '湿地', '0'), ('0501', '森林沼泽', '05'),
  ('0502', '灌丛沼泽', '05'), ('0503', '沼泽草地', '05'), ('0504', '其他沼泽地', '05'), ('0505', '沿海滩涂', '05'),
  ('0506', '内陆滩涂', '05'), ('0507', '红树林地', '05'), ('06', '农业设施建设用地', '0'), ('0601', '农村道路', '06'),
  ('0602', '设施农用地', '06'), ('07', '居住用地', '0'), ('0701', '城镇住宅用地', '07'), ('0702', '城镇社区服务设施用地', '07'),
  ('0703', '农村宅基地', '07'), ('0704', '农村社区服务设施用地', '07'), ('08', '公共管理与公共服务用地', '0'), ('0801', '机关团体用地', '08'),
  ('0802', '科研用地', '08'), ('0803', '文化用地', '08'), ('0804', '教育用地', '08'), ('0805', '体育用地', '08'),
  ('0806', '医疗卫生用地', '08'), ('0807', '社会福利用地', '08'), ('09', '商业服务业用地', '0'), ('0901', '商业用地', '09'),
  ('0902', '商务金融用地', '09'), ('0903', '娱乐用地', '09'), ('0904', '其他商业服务业用地', '09'), ('10', '工矿用地', '0'),
  ('1001', '工业用地', '10'), ('1002', '采矿用地', '10'), ('1003', '盐田', '10'), ('11', '仓储用地', '0'),
  ('1101', '物流仓储用地', '11'), ('1102', '储备库用地', '11'), ('12', '交通运输用地', '0'), ('1201', '铁路用地', '12'),
  ('1202', '公路用地', '12'), ('1203', '机场用地', '12'), ('1204', '港口码头用地', '12'), ('1205', '管道运输用地', '12'),
  ('1206', '城市轨道交通用地', '12'), ('1207', '城镇村道路用地', '12'), ('1208', '交通场站用地', '12'), ('1209', '其他交通设施用地', '12'),
  ('13', '公用设施用地', '0'), ('1301', '供水用地', '13'), ('1302', '排水用地', '13'), ('1303', '供电用地', '13'),
  ('1304', '供燃气用地', '13'), ('1305', '供热用地', '13'), ('1306', '通信用地', '13'), ('1307', '邮政用地', '13'),
  ('1308', '广播电视设施用地', '13'), ('1309', '环卫用地', '13'), ('1310', '消防用地', '13'), ('1311', '水工设施用地', '13'),
  ('1312', '其他公用设施用地', '13'), ('14', '绿地与开敞空间用地', '0'), ('1401', '公园绿地', '14'), ('1402', '防护绿地', '14'),
  ('1403', '广场用地', '14'), ('15', '特殊用地', '0'), ('1501', '军事设施用地', '15'), ('1502', '使领馆用地', '15'),
  ('1503', '宗教用地', '15'), ('1504', '文物古迹用地', '15'), ('1505', '监教场所用地', '15'), ('1506', '殡葬用地', '15'),
  ('1507', '其他特殊用地', '15'), ('16', '留白用地', '0'), ('17', '陆地水域', '0'), ('1701', '河流水面', '17'),
  ('1702', '湖泊水面', '17'), ('1703', '水库水面', '17'), ('1704', '坑塘水面', '17'), ('1705', '沟渠', '17'),
  ('1706', '冰川及常年积雪', '17'), ('18', '渔业用海', '0'), ('1801', '渔业基础设施用海', '18'), ('1802', '增养殖用海', '18'),
  ('1803', '捕捞海域', '18'), ('1804', '农林牧业用岛', '18'), ('19', '工矿通信用海', '0'), ('1901', '工业用海', '19'),
  ('1902', '盐田用海', '19'), ('1903', '固体矿产用海', '19'), ('1904', '油气用海', '19'), ('1905', '可再生能源用海', '19'),
  ('1906', '海底电缆管道用海', '19'), ('20', '交通运输用海', '0'), ('2001', '港口用海', '20'), ('2002', '航运用海', '20'),
  ('2003', '路桥隧道用海', '20'), ('2004', '机场用海', '20'), ('2005', '其他交通运输用海', '20'), ('21', '游憩用海', '0'),
  ('2101', '风景旅游用海', '21'), ('2102', '文体休闲娱乐用海', '21'), ('22', '特殊用海', '0'), ('2201', '军事用海', '22'),
  ('2202', '其他特殊用海', '22'), ('2203', '海洋保护修复及海岸防护工程用海', '22'), ('2204', '排污倾倒用海', '22'),
  ('2205', '水下文物保护用海', '22'), ('2206', '其他特殊用海', '22'), ('23', '其他土地', '0'), ('2301', '空闲地', '23'),
  ('2302', '后备耕地', '23'), ('2303', '田坎', '23'), ('2304', '盐碱地', '23'), ('2305', '沙地', '23'),
  ('2306', '裸土地', '23'), ('2307', '裸岩石砾地', '23'), ('24', '其他海域', '0');
CREATE TABLE BL_LandParamter (Id Text(255) PRIMARY KEY, Proj_Id Text(255), Proj_Data_Id Text(255), Ctn_Code Text(255),
  XZQDM Text(255), XZQMC Text(255), TDYT Text(255), TDYTMC Text(255), ZLMC Text(255));
CREATE TABLE BLBH_LandParamter (Id Text(255) PRIMARY KEY, Proj_Id Text(255), Proj_Data_Id Text(255), Ctn_Code Text(255),
  XZQDM Text(255), XZQMC Text(255), TDYT Text(255), TDYTMC Text(255), ZLMC Text(255));
CREATE TABLE BLXZ_LandParamter (Id Text(255) PRIMARY KEY, Proj_Id Text(255), Proj_Data_Id Text(255), Ctn_Code Text(255),
  XZQDM Text(255), XZQMC Text(255), TDYT Text(255), TDYTMC Text(255), ZLMC Text(255));
CREATE TABLE BL_Land (Id Text(255) PRIMARY KEY, Proj_Data_Id Text(255), Map_NO Text(50), Plot_NO Text(255),
  Plot_Name Text(255), TDYTMC Text(255), Plot_Area Double, Point_Count Long, Complete_Status Text(50));
CREATE TABLE BLBH_Land (Id Text(255) PRIMARY KEY, Proj_Data_Id Text(255), Map_NO Text(50), Plot_NO Text(255),
  Plot_Name Text(255), TDYTMC Text(255), Plot_Area Double, Point_Count Long, Complete_Status Text(50));
CREATE TABLE BLXZ_Land (Id Text(255) PRIMARY KEY, Proj_Data_Id Text(255), Map_NO Text(50), Plot_NO Text(255),
  Plot_Name Text(255), TDYTMC Text(255), Plot_Area Double, Point_Count Long, Complete_Status Text(50));
CREATE TABLE BL_Land_Detail (Id Text(255) PRIMARY KEY, Pid Text(255), RowId Long, Pnt_No Text(255), X_COORD Double,
  Y_COORD Double, Border_Length Double, MATERIAL Long, Remark Text(255));
CREATE TABLE BLBH_Land_Detail (Id Text(255) PRIMARY KEY, Pid Text(255), RowId Long, Pnt_No Text(255), X_COORD Double,
  Y_COORD Double, Border_Length Double, MATERIAL Long, Remark Text(255));
CREATE TABLE BLXZ_Land_Detail (Id Text(255) PRIMARY KEY, Pid Text(255), RowId Long, Pnt_No Text(255), X_COORD Double,
  Y_COORD Double, Border_Length Double, MATERIAL Long, Remark Text(255));
CREATE TABLE BL_Land_Class (Id Text(255) PRIMARY KEY, Proj_Data_Id Text(255), Ctn_Code Long);
CREATE TABLE BL_Land_Class_Detail (Id Text(255) PRIMARY KEY, Pid Text(255), Ctn_Code Text(255), Ctn_Name Text(255),
  Town Text(255), Sort_Order Text(255), F2 Double, F6 Double, F89 Double);
CREATE TABLE sysLandClass (Field_Name Text(50), Field_Caption Text(255), Sort Long);
INSERT INTO sysLandClass VALUES ('F2', '合计', 1), ('F6', '耕地', 2), ('F89', '基本农田', 3);
CREATE TABLE BL_Land_Class_Set (Pid Text(255), Field_Name Text(50), Field_Caption Text(255), Sort Long);
CREATE TABLE BL_PROJ_GTDCXZ (Id TEXT(255) PRIMARY KEY, Pid TEXT(255), RowId Long, XZQDM TEXT(255), XZQMC TEXT(255),
  DCXZNF TEXT(255), YDMJ Double, ZYNYDMJ Double, ZYGDMJ Double, ZYSTMJ Double, ZYYNTMJ Double, ZYJSYDMJ Double,
  ZYWLYDMJ Double, BHYNTMJ Double, SJSTBHHXMJ Double, WTHMJ Double);
