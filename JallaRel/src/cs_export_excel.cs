namespace JallaRel
{
  /// <summary>
  /// Class สำหรับ การ Export 'ข้อมูล' ออกมาเป็น Excel
  /// </summary>
  public class cs_export_excel
  {
    #region Function
    /// <summary>
    /// Empty constructor; the class declares no fields, so nothing needs initializing.
    /// </summary>
    public cs_export_excel()
    {
    }
     
    #endregion
  }
}
