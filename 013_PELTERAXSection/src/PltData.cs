/*
 * A plain property bag with no behaviour for one stress point. The case, member, load case, member
 * kind and section position identify the point, and the force and moment values sit beside them.
 */
namespace PELTERA.XSection
{
    /// <summary>
    /// .pltから取り出した1断面位置の応力
    /// </summary>
    public class PltData
    {
        public int CalculationCaseNo { get; set; }
        public int MemberNo { get; set; }
        public LoadCaseType LoadCase { get; set; }
        public MemberTrussType MemberTruss { get; set; }
        public SectionPositionType SectionPosition { get; set; }
        public double N { get; set; }
        public double Qy_useX { get; set; }
        public double Qz_useY { get; set; }
        public double Mz_useX { get; set; }
        public double My_useY { get; set; }
        public double Cx { get; set; }
        public double Cy { get; set; }
        public double pLambdaBx { get; set; }
        public double pLambdaBy { get; set; }
    }
}
