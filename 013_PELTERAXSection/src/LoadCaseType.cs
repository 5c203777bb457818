namespace PELTERA.XSection {
    /// <summary>
    /// 荷重ケースの種類 
    /// </summary>
    public enum LoadCaseType {
        /// <summary>
        /// Long-term is zero, short-term one.
        /// </summary>
        L = 0,
        S = 1
    }
}
