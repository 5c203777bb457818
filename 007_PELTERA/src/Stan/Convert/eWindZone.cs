namespace PELTERA.Stan.Convert {

    /// <summary>
    /// 風圧帯種別
    /// </summary>
    public enum eWindZone {

        /// <summary>
        /// Ｗ１：風上壁面
        /// </summary>
        WindwardWallFace,

        /// <summary>
        /// Ｗ２：風下壁面
        /// </summary>
        LeewardWallFace,

        /// <summary>
        /// Ｗ３：風上屋根面
        /// </summary>
        WindwardRoofFace,

        /// <summary>
        /// Ｗ３：風下屋根面
        /// </summary>
        LeewardRoofFace,

        /// <summary>
        /// Ｗ６：型枠面
        /// </summary>
        SideWall0_5a,

        /// <summary>
        /// Ｗ６：滋養面
        /// </summary>
        SideWall0_5aOutside,

        /// <summary>
        /// ｗ７：ペントハウス本体
        /// </summary>
        Roof0_5a,

        /// <summary>
        /// ｗ７：ペントハウス本体
        /// </summary>
        Roof0_5aOutside,

    } // eWindZone
}
