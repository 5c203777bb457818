namespace PELTERA.XSection {
    /// <summary>
    /// 算定結果　どちらが対象か 
    /// 選定がデフォルト
    /// </summary>
    public enum CalcType {
        /// <summary>
        /// Zero is selection, which makes it the default as noted above.
        /// </summary>
        選定 = 0,
        検定 = 1
    };
}
