/*
 * Holds one numbered node: X, Y and Z coordinates that are always set, an optional temperature,
 * further values that stay null when not given, and one text value.
 */
using System;

namespace PELTERA.XSection
{
    public class StanModel_Node
    {
        public int No { get; set; }
        public Double X { get; set; }
        public Double Y { get; set; }
        public Double Z { get; set; }
        public Double? Temperature { get; set; }
        public Int32? Prop6 { get; set; }
        public Double? Prop7 { get; set; }
        public Double? Prop8 { get; set; }
        public Double? Prop9 { get; set; }
        public Double? Prop10 { get; set; }
        public String Prop11 { get; set; }
    }
}
