/*
 * Holds one numbered, named material: E is a required value, while G, CTE, Poisson's ratio and
 * unit weight may be null.
 */
using System;

namespace PELTERA.XSection
{
    public class StanModel_Material
    {
        public int No { get; set; }
        public Double E { get; set; }
        public Double? G { get; set; }
        public Double? CTE { get; set; }
        public Double? PoissonRatio { get; set; }
        public Double? UnitWeight { get; set; }
        public string Name { get; set; }
    }
}
