/*
 * Declares three enums: the Make, Copy or Cancel result of a message box, and two shape lists
 * sharing values 1 to 8 (FILLBOX to L) that differ only in member 0, NoSet or DIRECT.
 */
namespace PELTERA.XSection {
    /// <summary>
    /// MessageBoxで継続する・新規生成するの結果戻り値
    /// </summary>
    public enum MakeOrCopyMessageBoxResult {
        Make = 0,
        Copy = 1,
        Cancel = 2
    }
    /// <summary>
    /// データ入力フォームの態想
    /// </summary>
    public enum datDraw_SectionProportionType {
        NoSet = 0,
        FILLBOX = 1,
        FILLPIPE = 2,
        PIPE = 3,
        BOX = 4,
        I = 5,
        H = 6,
        C = 7,
        L = 8
    }
    public enum dat_SectionProportionType {
        DIRECT = 0,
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
