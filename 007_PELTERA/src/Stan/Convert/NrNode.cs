/*
 * A serializable node with an id, X, Y and Z coordinates and a seismic group number, built on
 * NrAbstractBO. Serialization runs the base class first and then this class's own members, in both
 * GetObjectData and the protected constructor, and ShallowCopy builds a new node from the public
 * properties.
 */
using System;
using System.Runtime.Serialization;

namespace PELTERA.Stan.Convert
{
    [Serializable()]
    public class NrNode : /*節点*/NrAbstractBO, ISerializable // File まで共有化
    {
        public NrNode()
        {
        }

        public void GetObjectData(SerializationInfo si, StreamingContext ctx)
        {
            // 基本クラスのデータ取得
            base.GetObjectData(si, ctx);

            // Pairs with GetValues in the protected constructor, which uses the same type
            // argument.
            AddValues(typeof(NrNode), this, si, ctx);
        }

        protected NrNode(SerializationInfo si, StreamingContext ctx)
            : base(si, ctx)
        {
            GetValues(typeof(NrNode), this, si, ctx);
        }

        protected int nodeID;
        protected double _X;
        protected double _Y;
        protected double _Z;
        protected int seismicGroupNo;

        public int NodeID
        {
            get { return nodeID; }
            set { nodeID = value; }
        }
        public double X
        {
            get { return this._X; }
            set { this._X = value; }
        }
        public double Y
        {
            get { return this._Y; }
            set { this._Y = value; }
        }

        public double Z
        {
            get { return this._Z; }
            set { this._Z = value; }
        }

        // 地震力積算1グループあたりの最大分布数
        public int SeismicGroupNo
        {
            get{ return seismicGroupNo; } 
            set{ seismicGroupNo = value; }
        }

        public override /*節点*/NrAbstractBO ShallowCopy()
        {
            // Only these five properties are copied; the result is a new NrNode, so changes to it
            // do not reach this node.
            return new /*節点*/NrNode()
            {

                NodeID = this.NodeID,
                X = this.X,
                Y = this.Y,
                Z = this.Z,
                SeismicGroupNo = this.SeismicGroupNo
            };
        }
    }
}
