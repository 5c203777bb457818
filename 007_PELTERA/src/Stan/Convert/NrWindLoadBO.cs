/*
 * A serializable holder of six wind load values on NrAbstractBO. GetObjectData writes the base
 * data and then this class's members under its own type, and the protected constructor reads them
 * back in the same order with GetValues.
 */
using System;
using System.Runtime.Serialization;

namespace PELTERA.Stan.Convert
{
    [Serializable()]
    public class NrWindLoadBO : NrAbstractBO, ISerializable // File まで共有化
    {
        /// <summary>
        /// No defaults are set; the six values start at 0 as double fields do.
        /// </summary>
        public NrWindLoadBO()
        {
        }

        public void GetObjectData(SerializationInfo si, StreamingContext ctx)
        {
            // 基本クラスのデータ取得
            base.GetObjectData(si, ctx);

            // Class Member Field をセットする
            AddValues(typeof(NrWindLoadBO), this, si, ctx);
        }//end: GetObjectData()

        protected NrWindLoadBO(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
            GetValues(typeof(NrWindLoadBO), this, si, ctx);

         }

        /// <summary>
        /// The six fields are protected and carry no names beyond their index, so their meaning
        /// rests on the code that fills them.
        /// </summary>
        protected double windLoad1;
        protected double windLoad2;
        protected double windLoad3;
        protected double windLoad4;
        protected double windLoad5;
        protected double windLoad6;

        public double WindLoad1
        {
            get { return windLoad1; }
            set { windLoad1 = value; }
        }

        public double WindLoad2
        {
            get { return windLoad2; }
            set { windLoad2 = value; }
        }

        public double WindLoad3
        {
            get { return windLoad3; }
            set { windLoad3 = value; }
        }

        public double WindLoad4
        {
            get { return windLoad4; }
            set { windLoad4 = value; }
        }

        public double WindLoad5
        {
            get { return windLoad5; }
            set { windLoad5 = value; }
        }

        public double WindLoad6
        {
            get { return windLoad6; }
            set { windLoad6 = value; }
        }

    }
}
