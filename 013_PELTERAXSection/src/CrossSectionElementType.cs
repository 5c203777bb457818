/*
 * Lists element kinds, with Noset at 0 and the eight beam and column kinds numbered 1 to 8.
 */
namespace PELTERA.XSection {
    /// <summary>
    /// RC・S・SRCの要素タイプ
    /// </summary>
    public enum CrossSectionElementType {
        Noset = 0,
        RC梁,
        RC柱,
        S_Girder,
        S_Column,
        SRC梁,
        SRC柱,
        W_Girder,
        W_Column
    };
}
