namespace PELTERA {

    /// <summary>
    /// データの種類
    /// </summary>
    public enum eElementType {
        /// <summary>
        /// 柱・梁・開口:Member
        /// </summary>
        Member,

        /// <summary>
        /// 水平トラス:Truss
        /// </summary>
        Truss,

        /// <summary>
        /// 耐力壁:Wall
        /// </summary>
        Wall,
    } // enum eElementType
}
