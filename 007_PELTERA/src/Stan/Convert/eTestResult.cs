namespace PELTERA.Stan.Convert {
    /// <summary>
    /// 計算書の判定列のデータを表現するためのフラグ
    /// </summary>
    public enum eTestResult {
        /// <summary>
        /// 未設定
        /// </summary>
        UNSET,

        /// <summary>
        /// OK
        /// </summary>
        OK,

        /// <summary>
        /// NG
        /// </summary>
        NG,

    } // enum eTestResult
}
