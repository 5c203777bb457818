/*
 * Holds one wood material row: a material number with its Fc, Ft, Fb, Fs and Eyy values, all
 * defaulting to 0.
 */
namespace PELTERA.XSection
{
    /// <summary>
    /// [材料諸元_木造]行に該当するクラスです。
    /// </summary>
    public class MR_Material_Wood
    {
        public int 材料番号 { get; set; }
        public double Fc { get; set; }
        public double Ft { get; set; }
        public double Fb { get; set; }
        public double Fs { get; set; }
        public double Eyy { get; set; }

        public MR_Material_Wood()
        {
        }
    }
}
