namespace PELTERA {

    /// <summary>
    /// 種別
    /// </summary>
    public enum eDirection {

        /// <summary>
        /// Ｘ軸方向
        /// </summary>
        X,

        /// <summary>
        /// Ｙ軸方向
        /// </summary>
        Y,

        /// <summary>
        /// Ｚ軸方向
        /// </summary>
        Z,
    } // eDirection

}
