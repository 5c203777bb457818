/*
 * Holds the model's control values, among them a unit-system code and a gravity-acceleration
 * ratio; a new instance sets the unit-system code to 7 and leaves the rest at zero.
 */
using System;

namespace PELTERA.XSection
{
    public class StanModel_Control
    {
        public Int32 Prop1 { get; set; }
        public Int32 Prop2 { get; set; }
        public Int32 Prop3 { get; set; }
        /// <summary>
        /// 単位系
        /// </summary>
        public Int32 Prop4 { get; set; }
        /// <summary>
        /// 重力加速度比
        /// </summary>
        public Double GravityAccRatio { get; set; }
        public Int32 Prop6 { get; set; }

        public StanModel_Control()
        {
            Prop4 = 7;
        }
    }
}
