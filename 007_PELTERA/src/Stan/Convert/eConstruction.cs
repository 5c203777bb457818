namespace PELTERA.Stan.Convert {

    /// <summary>
    /// 工法
    /// </summary>
    public enum eConstruction {

        /// <summary>
        /// 在来軸組工法
        /// </summary>
        TraditionalMethod,

        /// <summary>
        /// ドリフトピン
        /// </summary>
        DriftPinMethod,

    } // enum eConstruction
}
