/*
 * Converts forces, lengths and stresses between the unit system chosen in a StanModel_Control and
 * the fixed N–mm system held in sm_MRUnit. BuildUnitCombination reads the same control twice
 * through the private constructor, once for input and once for output, and the two sides differ
 * only for the three mixed categories. ForceUnitValue and LengthUnitValue give how much of a unit
 * makes one newton or one millimetre. FactorToMR and FactorFromMR divide those values to get
 * multipliers into and out of N–mm. Both constructors are private, so instances come only from
 * BuildUnitCombination and the static sm_MRUnit.
 */
namespace PELTERA.XSection {
    public static class UnitUtil {
        /// <summary>
        /// Holds a force unit, a length unit and the gravity ratio used for kg and tf; all three
        /// have private setters assigned only in the constructors.
        /// </summary>
        public class UnitCombination {
            /// <summary>
            /// Numbered 1 to 12 so the integer in StanModel_Control.Prop4 can be cast straight to
            /// this enum.
            /// </summary>
            public enum StanUnitCategory {
                STAN_Unit =1 ,
                t_m_Unit =2,
                kg_cm_Unit =3,
                None_Unit = 4,
                t_cm_Unit = 5,
                kN_m_Unit = 6,
                N_cm_Unit = 7,
                kN_cm_Unit = 8,
                N_mm_Unit = 9,
                In_t_m_Out_kN_m_Unit = 10,
                In_kg_cm_Out_N_cm_Unit = 11,
                In_t_cm_Out_kN_cm_Unit = 12
            };
            //計算の単位
            public static readonly UnitCombination sm_MRUnit = new UnitCombination(ForceUnitType.N, LengthUnitType.MM, null);
            //力Unitの種類
            public ForceUnitType ForceUnit {
                get;
                private set;
            }
            //長さUnitの種類
            public LengthUnitType LengthUnit {
                get;
                private set;
            }
            //重力加速度比
            public double? G {
                get;
                private set;
            }
            //入力単位
            public static void BuildUnitCombination(StanModel_Control stanControl, out UnitCombination inputUnitCombination, out UnitCombination outputUnitCombination) {
                // Both calls read the same control, so every single-system category yields equal
                // input and output units; an unsupported category throws from the first call.
                inputUnitCombination = new UnitCombination(stanControl, InOutType.Input);
                outputUnitCombination = new UnitCombination(stanControl, InOutType.Output);
            }
            //単位の換算倍率
            public double ForceUnitValue {
                get {
                    // Returns how many of this unit make one newton: N 1, kN 0.001, kg 1/G (about
                    // 0.102 at 9.80665) and tf 1/G/1000.
                    switch (ForceUnit) {
                    case ForceUnitType.N:
                        return 1.0;
                    case ForceUnitType.KN:
                        return 0.001;
                    case ForceUnitType.KG:
                        // G.Value needs a non-null G; instances built from a control always have
                        // one, and sm_MRUnit, whose G is null, uses N and never reaches this
                        // branch.
                        return 1.0 / G.Value;
                    case ForceUnitType.TF:
                        return 1.0 / G.Value / 1000.0;
                    default:
                        throw new System.ArgumentException("想定外の力単位");
                    }
                }
            }
            public double LengthUnitValue {
                get {
                    // Returns how many of this unit make one millimetre: mm 1, cm 0.1, m 0.001.
                    switch (LengthUnit) {
                    case LengthUnitType.MM:
                        return 1.0;
                    case LengthUnitType.CM:
                        return 0.1;
                    case LengthUnitType.M:
                        return 0.001;
                    default:
                        throw new System.ArgumentException("想定外の長さ単位");
                    }
                }
            }
            //MRの単位に合わせを行うための手段
            //application
            //force = force * forceFactor
            //length = length * lengthFactor
            //stress = stress * stressFactor

            //返信段ときは逆数の関係
            public static void FactorToMR(UnitCombination unitCombi, out double forceFactor, out double lengthFactor, out double stressFactor) {
                // For t-m input, forceFactor is 1/(1/9.80665/1000) = 9806.65 and lengthFactor
                // 1/0.001 = 1000, so stressFactor is about 0.0098 (t/m² to N/mm², force over
                // length squared).
                forceFactor = sm_MRUnit.ForceUnitValue / unitCombi.ForceUnitValue;
                // Because sm_MRUnit's values are both 1.0, each factor is the reciprocal of the
                // input's unit value; kg–cm input gives force 9.80665, length 10 and stress
                // 9.80665/100 = 0.0980665.
                lengthFactor = sm_MRUnit.LengthUnitValue / unitCombi.LengthUnitValue;
                stressFactor = forceFactor / (lengthFactor * lengthFactor);
            }
            public static void FactorFromMR(UnitCombination unitCombi, out double forceFactor, out double lengthFactor, out double stressFactor) {
                // These are the reciprocals of FactorToMR's factors, so a value taken to N–mm and
                // back returns unchanged; kN–m output gives force 0.001, length 0.001 and stress
                // 0.001/0.000001 = 1000, turning N/mm² into kN/m².
                forceFactor = unitCombi.ForceUnitValue / sm_MRUnit.ForceUnitValue;
                lengthFactor = unitCombi.LengthUnitValue / sm_MRUnit.LengthUnitValue;
                stressFactor = forceFactor / (lengthFactor * lengthFactor);
            }
            //stanModel_Controlの入出力単位からUnitの設定
            public enum InOutType {
                /// <summary>
                /// Picks which side of a mixed category the constructor applies; it has no effect
                /// for single-system categories.
                /// </summary>
                Input,
                Output
            };
            UnitCombination(StanModel_Control stanControl, InOutType inOut) {
                // A ratio of zero or less falls back to standard gravity 9.80665, so G here is
                // always positive and never null.
                if (stanControl.GravityAccRatio <= 0) {
                    G = 9.80665;
                } else {
                    G = stanControl.GravityAccRatio;
                }
                StanUnitCategory UnitCat = (StanUnitCategory)stanControl.Prop4;

                switch (UnitCat) {
                    // Both categories throw ArgumentException, so BuildUnitCombination fails for a
                    // control set to either of them.
                    case (StanUnitCategory.STAN_Unit):
                    case (StanUnitCategory.None_Unit):
                        throw new System.ArgumentException("対応していない単位系");
                    case (StanUnitCategory.t_m_Unit):
                        ForceUnit = ForceUnitType.TF;
                        LengthUnit = LengthUnitType.M;
                        break;
                    case (StanUnitCategory.kg_cm_Unit):
                        ForceUnit = ForceUnitType.KG;
                        LengthUnit = LengthUnitType.CM;
                        break;
                    case (StanUnitCategory.t_cm_Unit):
                        ForceUnit = ForceUnitType.TF;
                        LengthUnit = LengthUnitType.CM;
                        break;
                    case (StanUnitCategory.kN_m_Unit):
                        ForceUnit = ForceUnitType.KN;
                        LengthUnit = LengthUnitType.M;
                        break;
                    case (StanUnitCategory.N_cm_Unit):
                        ForceUnit = ForceUnitType.N;
                        LengthUnit = LengthUnitType.CM;
                        break;
                    case (StanUnitCategory.kN_cm_Unit):
                        ForceUnit = ForceUnitType.KN;
                        LengthUnit = LengthUnitType.CM;
                        break;
                    case (StanUnitCategory.N_mm_Unit):
                        ForceUnit = ForceUnitType.N;
                        LengthUnit = LengthUnitType.MM;
                        break;
                    // With this category, FactorToMR on the input side gives forceFactor 9806.65
                    // while FactorFromMR on the output side gives 0.001, so results come back in
                    // kN.
                    case (StanUnitCategory.In_t_m_Out_kN_m_Unit):
                        switch (inOut) {
                            case InOutType.Input:
                                ForceUnit = ForceUnitType.TF;
                                LengthUnit = LengthUnitType.M;
                                break;
                            case InOutType.Output:
                                ForceUnit = ForceUnitType.KN;
                                LengthUnit = LengthUnitType.M;
                                break;
                        }
                        break;
                    // Input is read in kg–cm and output written in N–cm; only the force unit
                    // differs, and the length unit stays centimetres on both sides.
                    case (StanUnitCategory.In_kg_cm_Out_N_cm_Unit):
                        switch (inOut) {
                            case InOutType.Input:
                                ForceUnit = ForceUnitType.KG;
                                LengthUnit = LengthUnitType.CM;
                                break;
                            case InOutType.Output:
                                ForceUnit = ForceUnitType.N;
                                LengthUnit = LengthUnitType.CM;
                                break;
                        }
                        break;
                    // Input is read in tf–cm and output written in kN–cm, the centimetre
                    // counterpart of the t–m to kN–m case above.
                    case (StanUnitCategory.In_t_cm_Out_kN_cm_Unit):
                        switch (inOut) {
                            case InOutType.Input:
                                ForceUnit = ForceUnitType.TF;
                                LengthUnit = LengthUnitType.CM;
                                break;
                            case InOutType.Output:
                                ForceUnit = ForceUnitType.KN;
                                LengthUnit = LengthUnitType.CM;
                                break;
                        }
                        break;
                }
            }
            /// <summary>
            /// Used only for sm_MRUnit with a null G; its N and MM branches never read G.
            /// </summary>
            UnitCombination(ForceUnitType forceUnit, LengthUnitType lengthUnit, double? g) {
                ForceUnit = forceUnit;
                LengthUnit = lengthUnit;
                G = g;
            }
        };
        /// <summary>
        /// Implicit values are KG 0, TF 1, N 2 and KN 3; they do not line up with the
        /// StanUnitCategory numbers.
        /// </summary>
        public enum ForceUnitType {
            KG,
            TF,
            N,
            KN,
        };
        /// <summary>
        /// Implicit values are MM 0, CM 1 and M 2.
        /// </summary>
        public enum LengthUnitType {
            MM,
            CM,
            M,
        }
    }
}
