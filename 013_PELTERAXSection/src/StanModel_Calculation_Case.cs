/*
 * Holds a numbered, named case with an integer boundary number and uplift type.
 */
namespace PELTERA.XSection
{
    public class StanModel_Calculation_Case
    {
        public int No { get; set; }
        public string Name { get; set; }
        public int BoundaryNo { get; set; }
        public int UpliftType { get; set; }
    }
}
