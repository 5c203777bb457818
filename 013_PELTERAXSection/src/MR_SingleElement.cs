/*
 * Holds one integrated section: its number, its member numbers in a nullable list created empty,
 * and an optional reference setting number.
 */
using System.Collections.Generic;

namespace PELTERA.XSection
{
    /// <summary>
    /// [断面算定条件]部の一体断面に該当するクラスです。
    /// </summary>
    public class MR_SingleElement
    {
        public int SingleElementNumber { get; set; }
        public List<int?> 部材番号list { get; set; }
        public int? ReferenceSettingNum { get; set; }

        public MR_SingleElement()
        {
            部材番号list = new List<int?>();
        }
    }
}
