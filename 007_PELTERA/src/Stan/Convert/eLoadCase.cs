namespace PELTERA {

    /// <summary>
    /// 荷重ケース enum
    /// </summary>
    public enum eLoadCase {

        /// <summary>長期</summary>
        Long,

        /// <summary>長期積雪時</summary>
        LongSnow,

        /// <summary>短期積雪時</summary>
        ShortSnow,

        /// <summary>短期風圧 +X</summary>
        ShortWindX_Plus,

        /// <summary>短期風圧 -X</summary>
        ShortWindX_Minus,

        /// <summary>短期風圧 +Y</summary>
        ShortWindY_Plus,

        /// <summary>短期風圧 -Y</summary>
        ShortWindY_Minus,

        /// <summary>短期地震時＋Ⅹ</summary>
        ShortSeismicX_Plus,

        /// <summary>短期地震時－Ⅹ</summary>
        ShortSeismicX_Minus,

        /// <summary>短期地震時＋Ｙ</summary>
        ShortSeismicY_Plus,

        /// <summary>短期地震時－Ｙ</summary>
        ShortSeismicY_Minus,

        /// <summary>偏心率時Ⅹ方向</summary>
        EccentricityX,

        /// <summary>偏心率時Ｙ方向</summary>
        EccentricityY,

        /// <summary>地震+X方向</summary>
        PenthauseX_Plus,

        /// <summary>地震-X方向</summary>
        PenthauseX_Minus,

        /// <summary>地震+Y方向</summary>
        PenthauseY_Plus,

        /// <summary>地震-Y方向</summary>
        PenthauseY_Minus,

        /// <summary>w/o Loadcase</summary>
        NotLoadCase,

        /// <summary>Burn</summary>
        Burn,

    } // eLoadCase

    /// <summary>
    /// 荷重ケース 検定図ケース名 enum
    /// </summary>
    public enum eLoadCaseKenteizu {

        /// <summary>長期</summary>
        L,

        /// <summary>短期ケース１ 地震＋X方向</summary>
        SX,

        /// <summary>短期ケース２ 地震＋Y方向</summary>
        SY,

        /// <summary>短期ケース３ 風＋X方向</summary>
        S,

        /// <summary>短期ケース４ 積雪時</summary>
        LS,

        /// <summary>燃えしろ 長期</summary>
        B_L,

        /// <summary>燃えしろ 短期ケース１ 地震＋X方向</summary>
        B_SX,

        /// <summary>燃えしろ 短期ケース２ 地震＋Y方向</summary>
        B_SY,

        /// <summary>燃えしろ 短期ケース３ 風＋X方向</summary>
        B_S,

        /// <summary>燃えしろ 短期ケース４ 積雪時</summary>
        B_LS,

    } // eLoadCaseKenteizu

}
