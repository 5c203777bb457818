/*
 * Declares two enums: whether to redefine dimensions (0 or 1), and a shape list where 0 keeps the
 * analysis section and 1 to 8 name shapes from FILLBOX to L.
 */
namespace PELTERA.XSection {
    /// <summary>
    /// 応力解析時の断面寸法と計算時に
    /// 寸法を書き換えるかどうか 
    /// </summary>
    public enum IsRewriteProportionType {
        応力解析時断面と同じ = 0,
        寸法再定義 = 1
    };
    public enum mr_input_SectionProportionType {
        応力解析時断面と同じ = 0,
        FILLBOX = 1,
        FILLPIPE = 2,
        PIPE = 3,
        BOX = 4,
        I = 5,
        H = 6,
        C = 7,
        L = 8
    }
}
