/*
 * Defines the data objects of the conversion model and the reflection-based serialization base
 * they share. NrAbstractBO implements ISerializable by walking the fields declared on one type at
 * a time: it writes each one under its field name and reads it back in the deserialization
 * constructor. Each serializable subclass repeats that walk for its own type after the base call.
 * NrConvertModel gathers members, sections, loads and the wind and snow results into one object
 * whose collections are all created up front. NrColumn and NrMemberStress are plain property
 * holders, and NrKeyValuePair is a read-only name and number pair.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;

namespace PELTERA.Stan.Convert
{
    /// <summary>
    /// 抽象基底クラス
    /// </summary>
    [Serializable()]
    public abstract class NrAbstractBO : ISerializable
    {
        /// <summary>
        /// Constructor for normal creation; formatters use the SerializationInfo constructor below
        /// when reading.
        /// </summary>
        public NrAbstractBO() : base() { }
        /// <summary>
        /// Writes only the fields declared on NrAbstractBO itself, and it declares none, so this
        /// call alone adds nothing. Subclasses add their own fields by calling AddValues with their
        /// own type after this.
        /// </summary>
        public void GetObjectData(SerializationInfo si, StreamingContext ctx)
        {
            // Passes typeof(NrAbstractBO) rather than GetType(), so only this level's declared
            // fields are visited, however derived the object is.
            AddValues(typeof(NrAbstractBO), this, si, ctx);
        }
        /// <summary>
        /// Deserialization constructor that reads NrAbstractBO's own level. Subclass constructors
        /// chain here first and then read their own level, so base values are set before derived
        /// ones.
        /// </summary>
        protected NrAbstractBO(SerializationInfo si, StreamingContext ctx)
            : base()
        {
            GetValues(typeof(NrAbstractBO), this, si, ctx);
        }
        /// <summary>
        /// Both copy methods return null unless a subclass overrides them, and no class in this
        /// file does, so callers get null from them.
        /// </summary>
        public virtual NrAbstractBO DeepCopy()
        {
            return null;
        }
        public virtual NrAbstractBO ShallowCopy()
        {
            return null;
        }
        /// <summary>シリアライズする情報を追加する補助メソッド。</summary>
        /// <param name="type">シリアライズしたいオブジェクトの型</param>
        /// <param name="obj">シリアライズしたいオブジェクト</param>
        /// <param name="si">シリアライズする情報</param>
        /// <param name="ctx">si の送信先と送信元のストリーム。</param>
        /// <remarks>このメソッドは、GetObjectDataメソッドから呼び出すことを想定しています。</remarks>
        public virtual void AddValues(Type type, Object obj, SerializationInfo si, StreamingContext ctx)
        {
            // A null object writes nothing. DeclaredOnly limits the walk to the public and
            // non-public instance fields of exactly this type, so inherited fields are not written
            // twice and each class level must make its own call.
            if (obj == null) return;
            FieldInfo[] fieldInfos = type.GetFields(
                                        BindingFlags.DeclaredOnly |
                                        BindingFlags.NonPublic |
                                        BindingFlags.Instance |
                                        BindingFlags.Public);
            foreach (FieldInfo fi in fieldInfos)
            {
                // The key is the field name, so renaming a field changes its stored key, and older
                // data for that field is no longer found on reading. Two levels that declare the
                // same field name collide: AddValue throws SerializationException for a repeated
                // name, and the catch below only traces it.
                string key = fi.Name;
                try
                {
                    // NonSerialized fields are skipped. So are fields whose declared type is not
                    // serializable, which leave a trace line instead of failing the whole object.
                    if (fi.IsNotSerialized) continue;
                    Type ft = fi.FieldType;
                    if (!ft.IsSerializable)
                    {
                        System.Diagnostics.Trace.WriteLine(string.Format("{0} はSerializableではありません。", ft.Name));
                        continue;
                    }
                    Object val = fi.GetValue(obj);
                    if (val == null)
                    {
                        // A null field is still written as an entry, so reading finds the key and
                        // sets the field back to null instead of leaving its initializer value.
                        si.AddValue(key, null);
                    }
                    else
                    {
                        si.AddValue(key, val);
                    }
                }
                catch (System.Exception e)
                {
                    // A failure on one field is traced and the loop goes on, so the remaining
                    // fields are still written.
                    System.Diagnostics.Trace.WriteLine(type.Name + " : " + e.Message);
                }
            }
        }
        /// <summary>シリアライズされた情報の取得する補助メソッド。</summary>
        /// <param name="t">シリアライズらしたいオブジェクト型</param>
        /// <param name="obj">シリアライズしたいオブジェクト</param>
        /// <param name="si">シリアライズする情報</param>
        /// <param name="ctx">si の送信先と送信元のストリーム。</param>
        /// <remarks>このメソッドは、GetObjectDataメソッドから呼び出すことを想定しています。</remarks>
        public virtual void GetValues(Type t, Object obj, SerializationInfo si, StreamingContext ctx)
        {
            // Mirror of AddValues: it walks the same declared fields, uses the same keys and fills
            // them in place on obj.
            if (obj == null) return;
            FieldInfo[] fieldInfos = t.GetFields(
                                        BindingFlags.DeclaredOnly |
                                        BindingFlags.NonPublic |
                                        BindingFlags.Instance |
                                        BindingFlags.Public);
            foreach (FieldInfo fi in fieldInfos)
            {
                string key = fi.Name;
                try
                {
                    // NonSerialized fields are skipped here as well, so after reading they keep
                    // their initializer or default value.
                    if (fi.IsNotSerialized) continue;
                    Type ft = fi.FieldType;
                    // A missing key raises SerializationException, which is traced below, and the
                    // field keeps its current value. Field initializers run before the base
                    // constructor call, so krw in NrCalculationWindLoadBO stays 1.0 when its key
                    // is absent.
                    Object val = si.GetValue(key, ft);
                    fi.SetValue(obj, val);
                }
                catch (System.Runtime.Serialization.SerializationException e)
                {
                    Trace.WriteLine(t.Name + " : " + e.Message);
                }
                catch (FormatException e)
                {
                    // A FormatException means the stored entry could not be converted to the field
                    // type. The raw string is read again so that the three special spellings can
                    // become the matching double values; for example, a stored "-INF" sets the
                    // field to negative infinity.
                    string val = si.GetString(key);
                    switch (val)
                    {
                        case @"INF":
                            fi.SetValue(obj, double.PositiveInfinity);
                            break;
                        case @"-INF":
                            fi.SetValue(obj, double.NegativeInfinity);
                            break;
                        case @"NaN":
                            fi.SetValue(obj, double.NaN);
                            break;
                        default:
                            Trace.WriteLine(t.Name + " : " + e.Message);
                            // Any other unconvertible string is rethrown with the bad value in the
                            // message. Because it is thrown from a catch block, the general
                            // handler below does not catch it, and it stops the deserialization of
                            // the whole object.
                            throw new FormatException("GetDouble('" + val + "') FormatError", e);
                    }
                }
                catch (System.Exception e)
                {
                    // Any remaining error on a field is only traced, and that field is left as it
                    // was.
                    System.Diagnostics.Trace.WriteLine(t.Name + " : " + e.Message);
                }
            }
        }
        #region Get Value
        /// <summary>
        /// 指定したプロパティ名に対応する値を取得します。
        /// </summary>
        /// <param name="name">プロパティ。</param>
        public virtual double GetValue(SerializationInfo si, string name, double defValue)
        {
            // The double reader starts from the default and overwrites it only on success. A
            // missing name keeps defValue, a stored "INF", "-INF" or "NaN" string maps to the
            // matching double, and any other bad string throws.
            double val = defValue;
            try
            {
                // GetDouble raises SerializationException for a missing name and FormatException
                // for an entry it cannot convert to double; the FormatException is what routes the
                // special strings to the branch below.
                val = si.GetDouble(name);
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            catch (FormatException e)
            {
                string str = si.GetString(name);
                switch (str)
                {
                    case @"INF":
                        System.Diagnostics.Trace.WriteLine(name + ": (PositiveInfinity)");
                        val = double.PositiveInfinity;
                        break;
                    case @"-INF":
                        System.Diagnostics.Trace.WriteLine(name + ": (NegativeInfinity)");
                        val = double.NegativeInfinity;
                        break;
                    case @"NaN":
                        System.Diagnostics.Trace.WriteLine(name + ": (NaN)");
                        val = double.NaN;
                        break;
                    default:
                        System.Diagnostics.Trace.WriteLine(e.Message);
                        throw new FormatException("GetDouble('" + str + "') FormatError", e);
                }
            }
            return val;
        }
        /// <summary>
        /// 指定したプロパティ名に対応する値を取得します。
        /// </summary>
        /// <param name="name">プロパティ。</param>
        public virtual string GetValue(SerializationInfo si, string name, string defValue)
        {
            // Returns defValue only when the name is missing. The string, int and bool readers let
            // any other conversion error reach the caller.
            string val = defValue;
            try
            {
                val = si.GetString(name);
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return val;
        }
        /// <summary>
        /// 指定したプロパティ名に対応する値を取得します。
        /// </summary>
        /// <param name="name">プロパティ。</param>
        public virtual int GetValue(SerializationInfo si, string name, int defValue)
        {
            int val = defValue;
            try
            {
                val = si.GetInt32(name);
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return val;
        }
        /// <summary>
        /// 指定したプロパティ名に対応する値を取得します。
        /// </summary>
        /// <param name="name">プロパティ。</param>
        public virtual bool GetValue(SerializationInfo si, string name, bool defValue)
        {
            bool val = defValue;
            try
            {
                // A missing name keeps defValue; for example, GetValue(si, "flag", true) returns
                // true when no "flag" entry was written.
                val = si.GetBoolean(name);
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return val;
        }
        /// <summary>
        /// 指定したプロパティ名に対応する値を取得します。
        /// </summary>
        /// <param name="name">プロパティ。</param>
        public virtual Enum GetValue(SerializationInfo si, string name, Enum defValue)
        {
            Enum val = defValue;
            try
            {
                // The enum type comes from defValue, so defValue must not be null. The value is
                // stored as its name and parsed back, and a name the enum does not know throws
                // ArgumentException, which is not caught here.
                Type t = defValue.GetType();
                string str = si.GetString(name);
                val = (Enum)Enum.Parse(t, str);
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return val;
        }
        /// <summary>
        /// 指定したプロパティ名に対応する値を取得します。
        /// </summary>
        /// <param name="name">プロパティ。</param>
        public virtual Object GetValue(SerializationInfo si, string name, Object defValue)
        {
            Object val = defValue;
            try
            {
                // The requested type is defValue's runtime type, so defValue must not be null, and
                // its exact type decides what the formatter converts the entry to.
                Type t = defValue.GetType();
                val = si.GetValue(name, t);
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
            }
            return val;
        }
        #endregion
    }
    /// <summary>
    /// 値を持つクラス
    /// 表などで利用
    /// </summary>
    public sealed class NrKeyValuePair
    {
        /// <summary>
        /// Both fields are set only by the constructor and exposed read-only, so a pair never
        /// changes after it is created.
        /// </summary>
        private string _Key;
        private int _Value;

        /// <summary>
        /// Key and Value are stored as given; a null key stays null.
        /// </summary>
        public NrKeyValuePair(string key, int val)
        {
            this._Key = key;
            this._Value = val;
        }

        public string Key
        {
            get
            {
                return _Key;
            }
        }

        public int Value
        {
            get
            {
                return _Value;
            }
        }
    }

    /// <summary>
    /// 積雪荷重クラス
    /// </summary>
    [Serializable()]
    public class NrCalculationSnowLoadBO : NrAbstractBO, ISerializable
    {
        #region 変数
        /// <summary>
        /// These fields are serialized under their own names by the AddValues call in
        /// GetObjectData; the properties below only wrap them.
        /// </summary>
        protected double snowUnitLoad;
        protected double roofShapeCoef;
        protected double snowLoadParArea;
        #endregion

        public NrCalculationSnowLoadBO() : base() { }

        /// <summary>
        /// Uses new rather than override, so it hides the base method. Because the class lists
        /// ISerializable again, the interface is remapped to this method and formatters reach it.
        /// It writes the base level first and then this class's three fields.
        /// </summary>
        public new void GetObjectData(SerializationInfo si, StreamingContext ctx)
        {
            base.GetObjectData(si, ctx);
            AddValues(typeof(NrCalculationSnowLoadBO), this, si, ctx);
        }
        /// <summary>
        /// Chains to the base deserialization constructor, which reads NrAbstractBO's level, and
        /// then fills this class's fields; a field whose key is missing stays at 0.
        /// </summary>
        protected NrCalculationSnowLoadBO(SerializationInfo si, StreamingContext ctx) : base(si, ctx)
        {
            GetValues(typeof(NrCalculationSnowLoadBO), this, si, ctx);
        }

        public double SnowUnitLoad
        {
            get { return snowUnitLoad; }
            set { snowUnitLoad = value; }
        }
        public double RoofShapeCoef
        {
            get { return roofShapeCoef; }
            set { roofShapeCoef = value; }
        }
        public double SnowLoadParArea
        {
            get { return snowLoadParArea; }
            set { snowLoadParArea = value; }
        }
    }

    //  変換モデル
    public class NrConvertModel
    {
        /// <summary>
        /// Every collection and result object is created here, so a new model can be filled without
        /// null checks, though the setters still allow any of them to be replaced.
        /// </summary>
        public NrConvertModel()
        {
            Girders = new List<NrGirder>();
            Columns = new List<NrColumn>();
            CalculationWindLoadBO = new NrCalculationWindLoadBO();
            windPressureCoefficient = new NrWindPressureCoefficient();
            // Uses the default string comparer, so lookups are case-sensitive and calling Add with
            // a repeated key throws.
            Sections = new Dictionary<string, NrSection>();
            WallMagnifications = new List<NrWallMagnification>();
            snowLoad = new NrCalculationSnowLoadBO();
            WallLoads = new List<NrWallLoad>();
            FloorLoads = new List<NrFloorLoad>();
            RigidFloors = new List<NrRigidFloor>();
        }

        /// <summary>
        /// 梁
        /// </summary>
        public List<NrGirder> Girders { get; set; }

        /// <summary>
        /// 柱
        /// </summary>
        public List<NrColumn> Columns { get; set; }

        public NrCalculationWindLoadBO CalculationWindLoadBO { get; set; }
        public NrWindPressureCoefficient windPressureCoefficient { get; set; }

        //  断面詳細
        public Dictionary<string, NrSection> Sections { get; set; }

        //  壁倍率
        public List<NrWallMagnification> WallMagnifications { get; set; }

        //  積雪重量
        public NrCalculationSnowLoadBO snowLoad { get; set; }

        //  壁重量
        public List<NrWallLoad> WallLoads { get; set; }

        //  床重量
        public List<NrFloorLoad> FloorLoads { get; set; }

        //  剛床減免情報
        public List<NrRigidFloor> RigidFloors { get; set; }
    }

    /// <summary>
    /// 風荷重計算値を保持するクラスのインターフェイス
    /// </summary>
    [Serializable()]
    public class NrCalculationWindLoadBO : NrAbstractBO, ISerializable
    {
        #region 変数
        /// <summary>
        /// Every field below is serialized under its field name, not its property name; for
        /// example, the key is alpha rather than Alpha.
        /// </summary>
        protected double _Zb;
        protected double _ZG;
        protected double _H;
        protected double alpha;
        protected double _Er;
        protected double _Gf;
        protected double _E;
        protected double _q;
        protected double _Z;
        protected double _B;
        /// <summary>
        /// The initializers set only the starting array lengths. The setters accept any array, so
        /// code that indexes these must not rely on the initial sizes once a value has been
        /// assigned.
        /// </summary>
        protected double[] _Cpi = new double[2];

        //壁面
        protected double[] windwardWallFaceCpe = new double[1];
        /// <summary>
        /// The face arrays come as Cpe, Cf and W triples for the windward and leeward walls and
        /// roofs, and each Cf and W array starts at twice the length of its Cpe array.
        /// </summary>
        protected double[] windwardWallFaceCf = new double[2];
        protected double[] windwardWallFaceW = new double[2];

        protected double[] leewardWallFaceCpe = new double[1];
        protected double[] leewardWallFaceCf = new double[2];
        protected double[] leewardWallFaceW = new double[2];

        //屋根面
        protected double[] windwardRoofFaceCpe = new double[2];
        protected double[] windwardRoofFaceCf = new double[4];
        protected double[] windwardRoofFaceW = new double[4];

        protected double[] leewardRoofFaceCpe = new double[1];
        protected double[] leewardRoofFaceCf = new double[2];
        protected double[] leewardRoofFaceW = new double[2];

        //側壁
        protected NrWindPressureCoefficient sideWall0_5a = new NrWindPressureCoefficient();
        protected NrWindPressureCoefficient sideWall0_5aOutside = new NrWindPressureCoefficient();

        // 風力係数ｶﾗｰ図からの風力計算結果
        protected int windLoadCaseNum;    // ケースの数

        /// <summary>
        /// Four slots that stay null until assigned; only the array is created, not the
        /// NrWindLoadBO entries.
        /// </summary>
        protected NrWindLoadBO[] windLoadCase = new NrWindLoadBO[4];


        //（ 棟積雪時  ）
        //壁面
        protected NrWindPressureCoefficient ridgeWindwardWallFace = new NrWindPressureCoefficient();
        protected NrWindPressureCoefficient ridgeLeewardWallFace = new NrWindPressureCoefficient();

        //屋根面
        protected NrWindPressureCoefficient ridgeRoof0_5a = new NrWindPressureCoefficient();
        protected NrWindPressureCoefficient ridgeRoof0_5aOutside = new NrWindPressureCoefficient();

        //側壁
        protected NrWindPressureCoefficient ridgeSideWall0_5a = new NrWindPressureCoefficient();
        protected NrWindPressureCoefficient ridgeSideWall0_5aOutside = new NrWindPressureCoefficient();

        // 風力係数ｶﾗｰ図からの風力計算結果
        protected int ridgeWindLoadCaseNum;    // ケースの数

        /// <summary>
        /// Two slots for the ridge case results, which are likewise null until filled.
        /// </summary>
        protected NrWindLoadBO[] ridgeWindLoadCase = new NrWindLoadBO[2];

        //  略算による速度圧
        protected double rpwWithSnow;
        protected double rpw;

        /// <summary>
        /// krw and krwWithSnow start at 1.0, while the other double fields here start at 0. The
        /// initializer also survives a read in which the key is absent.
        /// </summary>
        protected double krwWithSnow = 1.0;
        protected double krw = 1.0;

        #endregion

        public NrCalculationWindLoadBO() : base() { }

        /// <summary>
        /// Hides the base method. Because ISerializable is listed again, formatters call this one,
        /// which writes the base level and then the fields declared in this class.
        /// </summary>
        public new void GetObjectData(SerializationInfo si, StreamingContext ctx)
        {
            base.GetObjectData(si, ctx);
            AddValues(typeof(NrCalculationWindLoadBO), this, si, ctx);
        }
        /// <summary>
        /// Reads the base level first and then this class's fields; any field whose key is missing
        /// keeps its initializer, such as the four-slot windLoadCase array.
        /// </summary>
        protected NrCalculationWindLoadBO(SerializationInfo si, StreamingContext ctx) : base(si, ctx)
        {
            GetValues(typeof(NrCalculationWindLoadBO), this, si, ctx);
        }
        public double Zb
        {
            get { return _Zb; }
            set { _Zb = value; }
        }
        public double ZG
        {
            get { return _ZG; }
            set { _ZG = value; }
        }
        public double H
        {
            get { return _H; }
            set { _H = value; }
        }
        public double Alpha
        {
            get { return alpha; }
            set { alpha = value; }
        }
        public double Er
        {
            get { return _Er; }
            set { _Er = value; }
        }
        public double Gf
        {
            get { return _Gf; }
            set { _Gf = value; }
        }
        public double E
        {
            get { return _E; }
            set { _E = value; }
        }
        public double q
        {
            get { return _q; }
            set { _q = value; }
        }
        public double Z
        {
            get { return _Z; }
            set { _Z = value; }
        }
        public double B
        {
            get { return _B; }
            set { _B = value; }
        }
        /// <summary>
        /// Arrays are returned and stored by reference, so editing an element through any of these
        /// properties changes the stored data and anything else that shares the array.
        /// </summary>
        public double[] Cpi
        {
            get { return _Cpi; }
            set { _Cpi = value; }
        }

        //壁面------------------------------------------------------------------
        public double[] WindwardWallFaceCpe
        {
            get { return windwardWallFaceCpe; }
            set { windwardWallFaceCpe = value; }
        }
        public double[] WindwardWallFaceCf
        {
            get { return windwardWallFaceCf; }
            set { windwardWallFaceCf = value; }
        }
        public double[] WindwardWallFaceW
        {
            get { return windwardWallFaceW; }
            set { windwardWallFaceW = value; }
        }
        public double[] LeewardWallFaceCpe
        {
            get { return leewardWallFaceCpe; }
            set { leewardWallFaceCpe = value; }
        }
        public double[] LeewardWallFaceCf
        {
            get { return leewardWallFaceCf; }
            set { leewardWallFaceCf = value; }
        }
        public double[] LeewardWallFaceW
        {
            get { return leewardWallFaceW; }
            set { leewardWallFaceW = value; }
        }
        //屋根面-----------------------------------------------------------------
        public double[] WindwardRoofFaceCpe
        {
            get { return windwardRoofFaceCpe; }
            set { windwardRoofFaceCpe = value; }
        }
        public double[] WindwardRoofFaceCf
        {
            get { return windwardRoofFaceCf; }
            set { windwardRoofFaceCf = value; }
        }
        public double[] WindwardRoofFaceW
        {
            get { return windwardRoofFaceW; }
            set { windwardRoofFaceW = value; }
        }
        public double[] LeewardRoofFaceCpe
        {
            get { return leewardRoofFaceCpe; }
            set { leewardRoofFaceCpe = value; }
        }
        public double[] LeewardRoofFaceCf
        {
            get { return leewardRoofFaceCf; }
            set { leewardRoofFaceCf = value; }
        }
        public double[] LeewardRoofFaceW
        {
            get { return leewardRoofFaceW; }
            set { leewardRoofFaceW = value; }
        }
        //側壁---------------------------------------------------------------------
        public NrWindPressureCoefficient SideWall0_5a
        {
            get { return sideWall0_5a; }
            set { sideWall0_5a = value; }
        }
        public NrWindPressureCoefficient SideWall0_5aOutside
        {
            get { return sideWall0_5aOutside; }
            set { sideWall0_5aOutside = value; }
        }

        public int WindLoadCaseNum
        {
            get { return windLoadCaseNum; }
            set { windLoadCaseNum = value; }
        }
        //風力データー（通常）-------------------------------------------------------------------------
        public NrWindLoadBO[] WindLoadCase
        {
            get { return windLoadCase; }
            set { windLoadCase = value; }
        }

        //（ 棟積雪時  ）
        //壁面--------------------------------------------------
        public NrWindPressureCoefficient RidgeWindwardWallFace
        {
            get { return ridgeWindwardWallFace; }
            set { ridgeWindwardWallFace = value; }
        }
        public NrWindPressureCoefficient RidgeLeewardWallFace
        {
            get { return ridgeLeewardWallFace; }
            set { ridgeLeewardWallFace = value; }
        }
        //屋根面-----------------------------------------------------
        public NrWindPressureCoefficient RidgeRoof0_5a
        {
            get { return ridgeRoof0_5a; }
            set { ridgeRoof0_5a = value; }
        }
        public NrWindPressureCoefficient RidgeRoof0_5aOutside
        {
            get { return ridgeRoof0_5aOutside; }
            set { ridgeRoof0_5aOutside = value; }
        }
        //側壁--------------------------------------------------
        public NrWindPressureCoefficient RidgeSideWall0_5a
        {
            get { return ridgeSideWall0_5a; }
            set { ridgeSideWall0_5a = value; }
        }
        public NrWindPressureCoefficient RidgeSideWall0_5aOutside
        {
            get { return ridgeSideWall0_5aOutside; }
            set { ridgeSideWall0_5aOutside = value; }
        }

        public int RidgeWindLoadCaseNum
        {
            get { return ridgeWindLoadCaseNum; }
            set { ridgeWindLoadCaseNum = value; }
        }
        //風力データー（棟積雪時）-------------------------------------------------------------------------
        public NrWindLoadBO[] RidgeWindLoadCase
        {
            get { return ridgeWindLoadCase; }
            set { ridgeWindLoadCase = value; }
        }

        public double RpwWithSnow
        {
            get { return rpwWithSnow; }
            set { rpwWithSnow = value; }
        }
        public double Rpw
        {
            get { return rpw; }
            set { rpw = value; }
        }
        public double KrwWithSnow
        {
            get { return krwWithSnow; }
            set { krwWithSnow = value; }
        }
        public double Krw
        {
            get { return krw; }
            set { krw = value; }
        }
    }

    /// <summary>
    /// 柱
    /// </summary>
    public class NrColumn
    {
        /// <summary>
        /// The lists and SectionName start non-null and empty, so callers can append to or compare
        /// them without checks.
        /// </summary>
        public NrColumn()
        {
            //  単純リスト
            NodeList = new List<int>();

            //  柱の断面形状
            SectionName = string.Empty;

            //  通り番号節点番号のセットのリスト
            MemberNoList = new List<int>();
        }

        /// <summary>
        /// 複数の梁を含む場合に柱となる節点配列
        /// </summary>
        public List<int> NodeList { get; set; }

        /// <summary>
        /// 柱の断面形状
        /// </summary>
        public string SectionName { get; set; }

        /// <summary>
        /// 梁分割通り番号の配列
        /// </summary>
        public List<int> MemberNoList { get; set; }
    }

    /// <summary>
    /// 部材の断面力を保持するクラスのインターフェイス
    /// </summary>
    public class NrMemberStress
    {
        /// <summary>
        /// Plain backing fields. This class is not marked Serializable and is not an NrAbstractBO,
        /// so the reflection serialization above does not apply to it.
        /// </summary>
        private int _MemberNum;
        private eLoadCase _LoadCase;
        private int _LoadCaseNum;
        private double _i_AxialForce;
        private double _i_Shear_y;
        private double _i_Shear_z;
        private double _i_Moment_x;
        private double _i_Moment_y;
        private double _i_Moment_z;

        private double _j_AxialForce;
        private double _j_Shear_y;
        private double _j_Shear_z;
        private double _j_Moment_x;
        private double _j_Moment_y;
        private double _j_Moment_z;

        private double _c_Moment_x;
        private double _c_Moment_y;
        private double _c_Moment_z;

        /// <summary>
        /// Sets every value to zero and LoadCase to Long. LoadCaseNum is not assigned and stays 0,
        /// outside the 1-based numbering its doc lists, until a caller sets it.
        /// </summary>
        public NrMemberStress()
        {
            MemberNum = 0;
            // Because Long is the starting case, an unset record cannot be told apart from a Long
            // record by LoadCase alone.
            LoadCase = eLoadCase.Long;
            i_AxialForce = 0;
            i_Shear_y = 0;
            i_Shear_z = 0;
            i_Moment_x = 0;
            i_Moment_y = 0;
            i_Moment_z = 0;
            j_AxialForce = 0;
            j_Shear_y = 0;
            j_Shear_z = 0;
            j_Moment_x = 0;
            j_Moment_y = 0;
            j_Moment_z = 0;
            c_Moment_x = 0;
            c_Moment_y = 0;
            c_Moment_z = 0;
        }

        /// <summary>
        /// 部材番号
        /// </summary>
        public int MemberNum
        {
            get { return _MemberNum; }
            set { _MemberNum = value; }
        }
        /// <summary>
        /// 長期・短期
        /// </summary>
        public eLoadCase LoadCase
        {
            get { return _LoadCase; }
            set { _LoadCase = value; }
        }
        /// <summary>
        /// 常時の時は１以降の数字
        /// 短期の時は
        /// １：短期Ｘ方向
        /// ２：短期Ｘ方向（圧縮柱用）
        /// ３：短期Ｙ方向
        /// ４：短期Ｙ方向（圧縮柱用）
        /// </summary>
        public int LoadCaseNum
        {
            get { return _LoadCaseNum; }
            set { _LoadCaseNum = value; }
        }
        /// <summary>
        /// 始点軸方向力（N）
        /// </summary>
        public double i_AxialForce
        {
            get { return _i_AxialForce; }
            set { _i_AxialForce = value; }
        }
        /// <summary>
        /// 始点せん断力S1（N）
        /// </summary>
        public double i_Shear_y
        {
            get { return _i_Shear_y; }
            set { _i_Shear_y = value; }
        }
        /// <summary>
        /// 始点せん断力S2（N）
        /// </summary>
        public double i_Shear_z
        {
            get { return _i_Shear_z; }
            set { _i_Shear_z = value; }
        }
        /// <summary>
        /// 始点ねじり
        /// </summary>
        public double i_Moment_x
        {
            get { return _i_Moment_x; }
            set { _i_Moment_x = value; }
        }
        /// <summary>
        /// 始点曲げモーメントＭ1０
        /// </summary>
        public double i_Moment_y
        {
            get { return _i_Moment_y; }
            set { _i_Moment_y = value; }
        }
        /// <summary>
        /// 始点曲げモーメントＭ2０
        /// </summary>
        public double i_Moment_z
        {
            get { return _i_Moment_z; }
            set { _i_Moment_z = value; }
        }
        /// <summary>
        /// 終点軸方向力
        /// </summary>
        public double j_AxialForce
        {
            get { return _j_AxialForce; }
            set { _j_AxialForce = value; }
        }
        /// <summary>
        /// 終点せん断力Q1（N）
        /// </summary>
        public double j_Shear_y
        {
            get { return _j_Shear_y; }
            set { _j_Shear_y = value; }
        }
        /// <summary>
        /// 終点せん断力Q2（N）
        /// </summary>
        public double j_Shear_z
        {
            get { return _j_Shear_z; }
            set { _j_Shear_z = value; }
        }
        /// <summary>
        /// 終点ねじり
        /// </summary>
        public double j_Moment_x
        {
            get { return _j_Moment_x; }
            set { _j_Moment_x = value; }
        }
        /// <summary>
        /// 終点曲げモーメントＭ1Ｌ
        /// </summary>
        public double j_Moment_y
        {
            get { return _j_Moment_y; }
            set { _j_Moment_y = value; }
        }
        /// <summary>
        /// 終点曲げモーメントＭ2Ｌ
        /// </summary>
        public double j_Moment_z
        {
            get { return _j_Moment_z; }
            set { _j_Moment_z = value; }
        }
        /// <summary>
        /// 中心ねじりトルク
        /// </summary>
        public double c_Moment_x
        {
            get { return _c_Moment_x; }
            set { _c_Moment_x = value; }
        }
        /// <summary>
        /// 中心曲げモーメントＭ1C
        /// </summary>
        public double c_Moment_y
        {
            get { return _c_Moment_y; }
            set { _c_Moment_y = value; }
        }
        /// <summary>
        /// 中心曲げモーメントＭ2C
        /// </summary>
        public double c_Moment_z
        {
            get { return _c_Moment_z; }
            set { _c_Moment_z = value; }
        }

    }
}
