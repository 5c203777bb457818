/*
 * Describes one member by its two node numbers, a set of per-end string values, a section
 * identifier and section names, and nullable face, joint and buckling values. DeepCopy builds a
 * new instance by copying each property one at a time, so a caller can change the copy without
 * touching the source.
 */
namespace PELTERA.XSection
{
    public class StanModel_Member
    {
        public int 部材番号 { get; set; }
        public int NodeNoI { get; set; }
        public int NodeNoJ { get; set; }
        public string Ix { get; set; }
        public string Iy { get; set; }
        public string Iz { get; set; }
        public string Jx { get; set; }
        public string Jy { get; set; }
        public string Jz { get; set; }

        public string 断面ID { get; set; }

        /// <summary>
        /// RigidNo and Axis are nullable, so unlike the plain int fields they can be left unset,
        /// and DeepCopy passes a null straight through.
        /// </summary>
        public int? RigidNo { get; set; }

        public int? Axis { get; set; }

        public double P1 { get; set; }
        public double P2 { get; set; }

        public double P3 { get; set; }

        public double DrawSizeI { get; set; }

        public double DrawSizeJ { get; set; }

        /// <summary>
        /// Section names are kept per end and for a C position, separately from the single 断面ID.
        /// </summary>
        public string M_SectionNameI { get; set; }
        public string M_SectionNameJ { get; set; }

        public string M_SectionNameC { get; set; }

        public string M_SectionNameJointI { get; set; }
        public string M_SectionNameJointJ { get; set; }

        public double? M_FaceIx { get; set; }
        
        public double? M_FaceIy { get; set; }

        public double? M_FaceJx { get; set; }
        public double? M_FaceJy { get; set; }


        public double? M_JointI { get; set; }
        public double? M_JointJ { get; set; }

        public double? BucklingMagnificationX { get; set; }

        public double? BucklingMagnificationY { get; set; }


        /// <summary>
        /// A member-by-member copy is enough for a full copy because every property is a value
        /// type, a nullable value type or an immutable string. Any property added to the class must
        /// also be added to the initializer below, or the copy silently gets its default value.
        /// </summary>
        public StanModel_Member DeepCopy()
        {
            {
                return new StanModel_Member
                {
                    部材番号 = this.部材番号,
                    NodeNoI = this.NodeNoI,
                    NodeNoJ = this.NodeNoJ,
                    Ix = this.Ix,
                    Iy = this.Iy,
                    Iz = this.Iz,
                    Jx = this.Jx,
                    Jy = this.Jy,
                    Jz = this.Jz,
                    断面ID = this.断面ID,
                    RigidNo = this.RigidNo,
                    Axis = this.Axis,
                    P1 = this.P1,
                    P2 = this.P2,
                    P3 = this.P3,
                    DrawSizeI = this.DrawSizeI,
                    DrawSizeJ = this.DrawSizeJ,
                    M_SectionNameI = this.M_SectionNameI,
                    M_SectionNameJ = this.M_SectionNameJ,
                    M_SectionNameC = this.M_SectionNameC,
                    M_SectionNameJointI = this.M_SectionNameJointI,
                    M_SectionNameJointJ = this.M_SectionNameJointJ,
                    M_FaceIx = this.M_FaceIx,
                    M_FaceIy = this.M_FaceIy,
                    M_FaceJx = this.M_FaceJx,
                    M_FaceJy = this.M_FaceJy,
                    M_JointI = this.M_JointI,
                    M_JointJ = this.M_JointJ,
                    BucklingMagnificationX = this.BucklingMagnificationX,
                    BucklingMagnificationY = this.BucklingMagnificationY,
                };
            }
        }
    }
}
