/*
 * Holds a wood .property file as two lists that the constructor creates empty: its text lines and
 * its MR_propertyData_Wood rows.
 */
using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// 部材防錆 断面データファイル:木造(.propertyファイル)に該当するクラスです。
    /// </summary>
    public class MR_W_propertyFile
    {
        public List<string> FileLines { get; set; }
        public List<MR_propertyData_Wood> Datas { get; set; }

        public MR_W_propertyFile()
        {
            FileLines = new List<string>();
            Datas = new List<MR_propertyData_Wood>();
        }
    }
}
