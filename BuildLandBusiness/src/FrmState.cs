/*
 * Stores a window's state, position, size and two splitter positions as string system parameters
 * through SysTableClass, and returns the parameter table for restoring them.
 */
using Valnomex.DataAccess;

namespace BuildLandBusiness
{
  public  class FrmState
    {
      SysTableClass sysTableClass = new SysTableClass();
      public void InsertFrmState(int frmState,int frmX,int frmY, int frmWidth, int frmHeigh, int Hlocation, int Vlocation)
      {
          string[] value = { frmState.ToString(), frmX.ToString(), frmY.ToString(), frmWidth.ToString(), frmHeigh.ToString(), Hlocation.ToString(), Vlocation.ToString() };
          // Keys pair with the values above by index, and the loop writes one parameter per pair,
          // so both arrays must keep the same order and length.
          string[] key = { "窗体状态", "窗体在屏幕中的X坐标", "窗体在屏幕中的Y坐标", "窗体的宽度", "窗体的高度", "拆分栏横向位置","拆分栏纵向位置" };
          for (int i = 0; i < key.Length; i++)
          {
              sysTableClass.UpdateSysParameters(value[i], key[i]);
          }
      }


      public System.Data.DataTable LoadFrmState()
      {
          System.Data.DataTable dt= sysTableClass.Get_sysParameters(false);
          return dt;
      }
    }
}
