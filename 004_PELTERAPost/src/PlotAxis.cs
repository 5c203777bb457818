namespace PELTERA.Post
{
    /// <summary>
    /// 座標軸データクラス
    /// </summary>
    public class PlotAxis
    {
        #region プロパティ
        /// <summary>
        /// 座標軸番号
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// 座標軸名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 座標値
        /// </summary>
        public double Coord { get; set; }

        /// <summary>
        /// 印刷フラグ(1:印刷対象)
        /// </summary>
        public int IsPrint { get; set; }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public PlotAxis() { }

        /// <summary>
        /// 対象AxisItemインスタンスから新インスタンスを作成する
        /// </summary>
        /// <param name="axis"></param>
        public PlotAxis(AxisItem axis) {
            // Copies every field, including the print flag, so the result prints only if the
            // source item was marked. A null axis throws NullReferenceException here.
            this.Number = axis.Number;
            this.Name = axis.Name;
            this.Coord = axis.Coord;
            this.IsPrint = axis.IsPrint;
        }

        /// <summary>
        /// パラメータを指定してインスタンスを作成する
        /// </summary>
        /// <param name="number"></param>
        /// <param name="name"></param>
        /// <param name="coord"></param>
        public PlotAxis(int number, string name, double coord) {
            this.Number = number;
            this.Name = name;
            this.Coord = coord;
            // Axes built from raw values default to being printed (1). The parameterless
            // constructor instead leaves IsPrint at 0 and Name at null.
            this.IsPrint = 1;
        }
        #endregion
    }
}
