/*
 * A serializable holder of wind pressure data on NrAbstractBO: Cpe, two-element Cf and w arrays,
 * and building and eaves heights. It serializes like the other NrAbstractBO types, base data
 * first, then this class's members through AddValues and GetValues.
 */
using System;
using System.Runtime.Serialization;

namespace PELTERA.Stan.Convert
{
    [Serializable()]
    public class NrWindPressureCoefficient : NrAbstractBO, ISerializable // File まで共有化
    {
        public NrWindPressureCoefficient()
        {

        }

        public void GetObjectData(SerializationInfo si, StreamingContext ctx)
        {
            // 基本クラスのデータ取得
            base.GetObjectData(si, ctx);

            // Class Member Field をセットする
            AddValues(typeof(NrWindPressureCoefficient), this, si, ctx);
        }//end: GetObjectData()

        protected NrWindPressureCoefficient(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
            GetValues(typeof(NrWindPressureCoefficient), this, si, ctx);

        }

        protected double _Cpe;
        /// <summary>
        /// Cf and w start as two-element arrays, but their setters accept any array, including one
        /// of another length or null.
        /// </summary>
        protected double[] _Cf = new double[2];
        protected double[] _w = new double[2];
        protected double buildingHeight;
        protected double buildingEavesHeight;

        /// <summary>
        /// 外圧係数
        /// </summary>
        public double Cpe
        {
            get { return this._Cpe; }
            set { this._Cpe = value; }
        }

        /// <summary>
        /// 風力係数
        /// </summary>
        public double[] Cf
        {
            // The getter returns the stored array itself, so writing Cf[0] through it changes this
            // object.
            get { return this._Cf; }
            set { this._Cf = value; }
        }

        /// <summary>
        /// 速度圧
        /// </summary>
        public double[] w
        {
            get { return this._w; }
            set { this._w = value; }
        }

        /// <summary>
        /// BuildingHeight and BuildingEavesHeight have no defaults and start at 0.
        /// </summary>
        public double BuildingHeight
        {
            get { return buildingHeight; }
            set { buildingHeight = value; }
        }

        public double BuildingEavesHeight
        {
            get { return buildingEavesHeight; }
            set { buildingEavesHeight = value; }
        }

    }
}
