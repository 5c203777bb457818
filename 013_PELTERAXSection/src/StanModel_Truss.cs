/*
 * Describes a truss element by its two node numbers, a section identifier, an integer type, one
 * section name and nullable draw sizes and buckling values; DeepCopy copies every property into a
 * new instance.
 */
using System;

namespace PELTERA.XSection
{
    public class StanModel_Truss
    {
        public int 部材番号 { get; set; }
        public int NodeNoI { get; set; }
        public int NodeNoJ { get; set; }
        public string 断面ID { get; set; }

        public int Type { get; set; }

        /// <summary>
        /// Unlike the member's draw sizes, these are nullable and may be null.
        /// </summary>
        public double? DrawSizeI { get; set; }

        public double? DrawSizeJ { get; set; }

        public string M_SectionName { get; set; }

        public double? BucklingMagnificationX { get; set; }

        public double? BucklingMagnificationY { get; set; }

        /// <summary>
        /// Every property is a value or a string, so this is a true independent copy; new
        /// properties must be added here too.
        /// </summary>
        public StanModel_Truss DeepCopy()
        {
            {
                return new StanModel_Truss
                {
                    部材番号 = this.部材番号,
                    NodeNoI = this.NodeNoI,
                    NodeNoJ = this.NodeNoJ,
                    断面ID = this.断面ID,
                    Type = this.Type,
                    DrawSizeI = this.DrawSizeI,
                    DrawSizeJ = this.DrawSizeJ,
                    M_SectionName = this.M_SectionName,
                    BucklingMagnificationX = this.BucklingMagnificationX,
                    BucklingMagnificationY = this.BucklingMagnificationY,
                };
            }
        }
    }
}
