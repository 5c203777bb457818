/*
 * Holds a structural frame model as plain data classes under one StanModel root: nodes with X, Y
 * and Z, two-node members and trusses, four-corner walls, planes and plates, sections, materials,
 * loads and calculation cases. The root's constructor creates every list and nested object empty,
 * so a reader can fill them in any order. Its query methods walk Members, Walls and Sections and
 * look up the stored end or corner node numbers in the Nodes dictionary to get coordinates. For
 * those lookups to work, each node number held by a member or wall must already be a key in Nodes.
 * COMMAND_TYPE_STR and CommandType hold the same 23 labels in the same order.
 */
using System;
using System.Collections.Generic;

namespace PELTERA.Stan
{
    /// <summary>
    /// Root of the model, and the only class here with query logic. Members and walls refer to
    /// nodes by number rather than by reference, so the queries resolve them through Nodes. They
    /// match sections by name string.
    /// </summary>
    public class StanModel
    {
        /// <summary>
        /// The labels line up entry for entry with CommandType, so casting an enum value to int
        /// gives the index of its text. For example, (int)CommandType.Member is 12, and index 12
        /// holds "MEMBER". Adding or reordering an entry in one list needs the same change in the
        /// other, or the lookups shift.
        /// </summary>
        public static readonly string[] COMMAND_TYPE_STR =
        {
            "NOSET", "TITLE", "CONTROL", "M-CONTROL",
            "NODE" , "BOUNDARY", "SAME-MOVE", "MATERIAL",
            "M-MATERIAL", "SECTION", "M-SECTION",
            "MEM1-SPRING", "MEMBER", "TRUSS", "WALL",
            "DESIGN-LOAD" , "AI-LOAD", "LOAD-DEFINITION",
            "F-NODE"     , "F-MEMBER",
            "PLANE-LOAD"     ,
            "CALCULATION-CASE",
            "F-DATA"           ,
        };

        /// <summary>
        /// NOSET is the first member, so it is value 0 and also the default of an unset CommandType
        /// field. Its position must stay paired with "NOSET" at index 0 of COMMAND_TYPE_STR.
        /// </summary>
        public enum CommandType
        {
            NOSET,
            Title,
            Control,
            M_Control,
            Node,
            Boundary,
            Same_Move,
            Material,
            M_Material,
            Section,
            M_Section,
            Mem1_Spring,
            Member,
            Truss,
            Wall,
            Design_Load,
            Ai_Load,
            Load_Definition,
            F_Node,
            F_Member,
            Plane_Load,
            Calculation_Case,
            F_Data,
        }

        /// <summary>
        /// Starts as an empty list. Nothing in this class reads or writes it after construction.
        /// </summary>
        public List<string>          FileLines       { get; set; }
        public string                VersionNo       { get; set; }
        public string                Title           { get; set; }
        public StanModel_Control   Control       { get; set; }
        public StanModel_M_Control M_Control     { get; set; }

        /// <summary>
        /// Keyed by node number. Every query below indexes it directly, so a member or wall that
        /// names a missing node number makes the call throw KeyNotFoundException instead of
        /// skipping that element.
        /// </summary>
        public Dictionary<int, StanModel_Node> Nodes { get; set; }

        /// <summary>
        /// Each entry carries its own list of per-node settings, which StanModel_Boundary creates
        /// empty.
        /// </summary>
        public List<StanModel_Boundary>        Boundaries      { get; set; }
        public List<StanModel_Same_Move>       Same_Moves      { get; set; }

        public List<StanModel_Material>      Materials       { get; set; }
        public StanModel_M_Material        M_Material      { get; set; }
        public List<StanModel_Section>       Sections        { get; set; }
        public List<StanModel_Rigid_Zone>    Rigid_Zones     { get; set; }
        public List<StanModel_M_Section>     M_Sections      { get; set; }
        public List<StanModel_Mem1_Spring>   Mem1_Springs    { get; set; }

        public List<StanModel_Member>        Members         { get; set; }
        public List<StanModel_Truss>         Trusses         { get; set; }
        public List<StanModel_Wall>          Walls           { get; set; }
        public List<StanModel_Plane>         Planes          { get; set; }
        public List<StanModel_Plate>         Plates          { get; set; }

        public List<StanModel_Design_Load>   DesignLoads     { get; set; }
        /// <summary>
        /// A single object rather than a list. It starts with an empty SeismicIntensities list.
        /// </summary>
        public StanModel_AI_Load           AI_Load         { get; set; }

        public List<StanModel_Load_Definition>   LoadDefinitions { get; set; }

        public List<StanModel_Calculation_Case>  CalculationCases { get; set; }

        public StanModel_F_Data               F_Data            { get; set; }

        /// <summary>
        /// Tolerance for the coordinate comparisons in the GetMembersStreet and GetWallsStreet
        /// methods. A node counts as on a coordinate when the absolute difference is strictly less
        /// than 1e-6.
        /// </summary>
        private double EPS = 0.000001;

        /// <summary>
        /// Creates every collection and nested object, so callers can Add or set fields without
        /// null checks. VersionNo and Title are left null.
        /// </summary>
        public StanModel()
        {
            FileLines = new List<string>();
            Control = new StanModel_Control();
            M_Control = new StanModel_M_Control();
            Nodes = new Dictionary<int, StanModel_Node>();
            Boundaries = new List<StanModel_Boundary>();
            Same_Moves = new List<StanModel_Same_Move>();
            Materials = new List<StanModel_Material>();
            M_Material = new StanModel_M_Material();
            Sections = new List<StanModel_Section>();
            M_Sections = new List<StanModel_M_Section>();
            Rigid_Zones = new List<StanModel_Rigid_Zone>();
            Mem1_Springs = new List<StanModel_Mem1_Spring>();
            Members = new List<StanModel_Member>();
            Trusses = new List<StanModel_Truss>();
            Walls = new List<StanModel_Wall>();
            Planes = new List<StanModel_Plane>();
            Plates = new List<StanModel_Plate>();
            DesignLoads = new List<StanModel_Design_Load>();
            AI_Load = new StanModel_AI_Load();
            LoadDefinitions = new List<StanModel_Load_Definition>();
            CalculationCases = new List<StanModel_Calculation_Case>();
            F_Data = new StanModel_F_Data();
        }


        /// <summary>
        /// Starts at one past the node count and moves up past any number already in Nodes, so the
        /// result is always free. For keys 1, 2 and 5 the count is 3, so this gives 4; for keys
        /// 1, 2 and 4 it skips the taken 4 and gives 5.
        /// </summary>
        public int GetNodeNo()
        {
            // With an empty dictionary this returns 1. The keys need not start at 1 or be
            // contiguous, because the loop only needs to find one number that is not yet a key.
            int no = Nodes.Count + 1;
            while (Nodes.ContainsKey(no))
            {
                no++;
            }
            return no;
        }

        /// <summary>
        /// Returns the numbers of members whose two end nodes both lie on the plane X = coordinate,
        /// in Members order. A member with only one end on that plane is left out. If nothing
        /// matches, the list is empty.
        /// </summary>
        public List<int> GetMembersStreetX(Double coordinate)
        {
            List<int> Return = new List<int>();

            foreach (StanModel_Member member in Members)
            {
                // Both ends must pass the EPS test. With coordinate 0, a member from (0, 0, 0) to
                // (0, 5, 0) is kept. A member from (0, 0, 0) to (5, 0, 0) fails at its J end and
                // is dropped.
                if (Math.Abs(Nodes[member.NodeNoI].X - coordinate) < EPS && Math.Abs(Nodes[member.NodeNoJ].X - coordinate) < EPS)
                {
                    Return.Add(member.No);
                }
            }
            return Return;
        }

        /// <summary>
        /// Same rule as GetMembersStreetX, tested on each end node's Y value.
        /// </summary>
        public List<int> GetMembersStreetY(Double coordinate)
        {
            List<int> Return = new List<int>();

            foreach (StanModel_Member member in Members)
            {
                if (Math.Abs(Nodes[member.NodeNoI].Y - coordinate) < EPS && Math.Abs(Nodes[member.NodeNoJ].Y - coordinate) < EPS)
                {
                    Return.Add(member.No);
                }
            }
            return Return;
        }

        /// <summary>
        /// Same rule, tested on Z. This picks out members whose two ends share one Z level within
        /// EPS.
        /// </summary>
        public List<int> GetMembersStreetZ(Double coordinate)
        {
            List<int> Return = new List<int>();

            foreach (StanModel_Member member in Members)
            {
                if (Math.Abs(Nodes[member.NodeNoI].Z - coordinate) < EPS && Math.Abs(Nodes[member.NodeNoJ].Z - coordinate) < EPS)
                {
                    Return.Add(member.No);
                }
            }
            return Return;
        }

        /// <summary>
        /// Returns the numbers of walls whose LowerLeft and LowerRight nodes both have X within EPS
        /// of the coordinate. UpperLeft and UpperRight are not checked.
        /// </summary>
        public List<int> GetWallsStreetX(Double coordinate)
        {
            List<int> Return = new List<int>();

            foreach (StanModel_Wall wall in Walls)
            {
                // With coordinate 3, a wall whose lower corners sit at X = 3 and X = 3 is kept
                // whatever its upper corners are. A wall with lower corners at X = 3 and X = 8 is
                // dropped.
                if (Math.Abs(Nodes[wall.LowerLeft].X - coordinate) < EPS && Math.Abs(Nodes[wall.LowerRight].X - coordinate) < EPS)
                {
                    Return.Add(wall.No);
                }
            }
            return Return;
        }

        /// <summary>
        /// Same two-lower-corner test as GetWallsStreetX, applied to Y.
        /// </summary>
        public List<int> GetWallsStreetY(Double coordinate)
        {
            List<int> Return = new List<int>();

            foreach (StanModel_Wall wall in Walls)
            {
                if (Math.Abs(Nodes[wall.LowerLeft].Y - coordinate) < EPS && Math.Abs(Nodes[wall.LowerRight].Y - coordinate) < EPS)
                {
                    Return.Add(wall.No);
                }
            }
            return Return;
        }

        /// <summary>
        /// Same two-lower-corner test, applied to Z.
        /// </summary>
        public List<int> GetWallsStreetZ(Double coordinate)
        {
            List<int> Return = new List<int>();

            foreach (StanModel_Wall wall in Walls)
            {
                if (Math.Abs(Nodes[wall.LowerLeft].Z - coordinate) < EPS && Math.Abs(Nodes[wall.LowerRight].Z - coordinate) < EPS)
                {
                    Return.Add(wall.No);
                }
            }
            return Return;
        }

        public List<int> GetNodeMember(int No)
        {
            List<int> Return = new List<int>();

            foreach (StanModel_Member member in Members)
            {
                // The loop does not stop at the first match. If two members share a number, both
                // node pairs are appended, giving four items.
                if (No == member.No)
                {
                    Return.Add(member.NodeNoI);
                    Return.Add(member.NodeNoJ);
                }
            }
            return Return;
        }

        /// <summary>
        /// Returns the wall's corner node numbers in the order LowerLeft, LowerRight, UpperLeft,
        /// UpperRight. If no wall has this number, the list is empty. As with members, every wall
        /// sharing the number adds its four corners.
        /// </summary>
        public List<int> GetNodeWall(int No)
        {
            List<int> Return = new List<int>();

            foreach (StanModel_Wall wall in Walls)
            {
                if (No == wall.No)
                {
                    Return.Add(wall.LowerLeft);
                    Return.Add(wall.LowerRight);
                    Return.Add(wall.UpperLeft);
                    Return.Add(wall.UpperRight);
                }
            }
            return Return;
        }

        /// <summary>
        /// Returns a new three-item list holding X, Y and Z, in that order, for the node with this
        /// number.
        /// </summary>
        public List<Double> GetNodeCoordinate(int nodeNo)
        {
            List<Double> Return = new List<Double>();

            // Direct dictionary indexing, so an unknown node number throws KeyNotFoundException
            // rather than returning an empty list.
            StanModel_Node node = Nodes[nodeNo];

            Return.Add(node.X);
            Return.Add(node.Y);
            Return.Add(node.Z);

            return Return;
        }

        /// <summary>
        /// Returns the SectionName of the first member with this number. If no member matches, it
        /// returns an empty string, which callers cannot tell apart from a member whose section
        /// name is itself empty.
        /// </summary>
        public string GetSectionNameMember(int No)
        {
            string Return = string.Empty;

            foreach (StanModel_Member member in Members)
            {
                if (No == member.No)
                {
                    Return = member.SectionName;
                    break;
                }
            }
            return Return;
        }

        /// <summary>
        /// For walls, the value returned is the wall's P1 string from the first wall with this
        /// number. If no wall matches, it returns an empty string.
        /// </summary>
        public string GetSectionNameWall(int No)
        {
            string Return = string.Empty;

            foreach (StanModel_Wall wall in Walls)
            {
                if (No == wall.No)
                {
                    Return = wall.P1;
                    break;
                }
            }
            return Return;
        }

        /// <summary>
        /// Returns true when a member with this number uses a section whose Name equals the
        /// member's SectionName and whose Type is 2. Otherwise it returns false, including when the
        /// number matches no member or the name matches no section.
        /// </summary>
        public bool JudgeColumn(int No)
        {
            bool Returns = false;

            foreach (StanModel_Member member in Members)
            {
                if (No == member.No)
                {
                    foreach (StanModel_Section section in Sections)
                    {
                        // The name test uses string ==, which is an exact, case-sensitive ordinal
                        // comparison. Both conditions must hold on the same section entry, so a
                        // same-named section of another Type does not count.
                        if (member.SectionName == section.Name && section.Type == 2)
                        {
                            // Returns on the first matching section. The remaining members and
                            // sections are not examined.
                            return Returns = true;
                        }
                    }
                }
            }
            return Returns;
        }
    }



    /// <summary>
    /// Six settings held as plain values. Prop4 starts at 7 and the others at the type defaults: 0
    /// for Int32 and 0.0 for Double.
    /// </summary>
    public class StanModel_Control
    {
        public Int32 Prop1 { get; set; }
        public Int32 Prop2 { get; set; }
        public Int32 Prop3 { get; set; }
        public Int32 Prop4 { get; set; }
        public Double Prop5 { get; set; }
        public Int32 Prop6 { get; set; }

        public StanModel_Control()
        {
            Prop4 = 7;
        }
    }


    /// <summary>
    /// Mixes non-nullable and nullable fields. A nullable field such as Case2 or Prop15 can record
    /// that no value was given, while a non-nullable one always holds a number, 0 when never set.
    /// </summary>
    public class StanModel_M_Control
    {
        public    Int32   Prop1     { get; set; }
        public    Int32   Case1     { get; set; }
        public Int32?  Case2     { get; set; }
        public Int32?  Case3     { get; set; }
        public Int32?  Case4     { get; set; }
        public Int32?  Case5     { get; set; }
        public    Int32   Prop7     { get; set; }
        public    Int32   Prop8     { get; set; }
        public    Int32   Prop9     { get; set; }
        public    Int32   Prop10    { get; set; }
        public    Int32   Prop11    { get; set; }
        public    Int32   Prop12    { get; set; }
        public    Double  Prop13    { get; set; }
        public    Double  Prop14    { get; set; }
        public Double? Prop15    { get; set; }
        public Int32?  Prop16    { get; set; }
        public    Int32   Prop17    { get; set; }
        public    Double  Prop18    { get; set; }
        public    Double  Prop19    { get; set; }
        public    Double  Prop20    { get; set; }
        public    Double  Prop21    { get; set; }
        public Double? Prop22    { get; set; }
        public    Int32   Prop23    { get; set; }
        public    Int32   Prop24    { get; set; }
        public    Int32   Prop25    { get; set; }
        public    Int32   Prop26    { get; set; }
        public Int32? Prop27    { get; set; }
        public    Double  Prop28    { get; set; }
        public    Int32   Prop29    { get; set; }
        public Double? Prop30    { get; set; }
        public Int32? Prop31    { get; set; }
        public    Int32   Prop32    { get; set; }
        public    Int32   Prop33    { get; set; }
        public    Int32   Prop34    { get; set; }
        public    Int32   Prop35    { get; set; }
        public Int32? Prop36    { get; set; }
        public    Double  Prop37    { get; set; }
        public    Double  Prop38    { get; set; }
        public    Double  Prop39    { get; set; }

        public StanModel_M_Control()
        {
            // These two are the only fields given starting values. Every other non-nullable field
            // starts at 0, and every nullable one starts at null.
            Prop7  = 1;
            Prop29 = 2;
        }
    }


    /// <summary>
    /// One node, stored in StanModel.Nodes under its number. X, Y and Z are the values the query
    /// methods compare against EPS and return from GetNodeCoordinate. Prop9 is the only nullable
    /// value here.
    /// </summary>
    public class StanModel_Node
    {
        public int No { get; set; }
        public Double X { get; set; }
        public Double Y { get; set; }
        public Double Z { get; set; }
        public Double Temperature { get; set; }
        public Int32 Prop6 { get; set; }
        public Double Prop7 { get; set; }
        public Double Prop8 { get; set; }
        public Double? Prop9 { get; set; }
        public Double Prop10 { get; set; }
        public String Prop11 { get; set; }
    }


    /// <summary>
    /// Per-node settings that live inside a StanModel_Boundary. The six Int32 fields are never null
    /// and default to 0. The last three Double fields are nullable, so they can be left unset.
    /// </summary>
    public class StanModel_NodeBoudary
    {
        public int No { get; set; }
        public Int32 SigX { get; set; }
        public Int32 SigY { get; set; }
        public Int32 SigZ { get; set; }
        public Int32 ThetaX { get; set; }
        public Int32 ThetaY { get; set; }
        public Int32 ThetaZ { get; set; }
        public Double Prop10 { get; set; }
        public Double Prop11 { get; set; }
        public Double Prop12 { get; set; }
        public Double? Prop13 { get; set; }
        public Double? Prop14 { get; set; }
        public Double? Prop15 { get; set; }
    }


    /// <summary>
    /// A named group of node settings. The constructor creates NodeBoundaries, so adding entries
    /// never meets a null list.
    /// </summary>
    public class StanModel_Boundary
    {
        public int No { get; set; }
        public string Name { get; set; }
        public List<StanModel_NodeBoudary> NodeBoundaries { get; set; }

        public StanModel_Boundary()
        {
            NodeBoundaries = new List<StanModel_NodeBoudary>();
        }
    }


    /// <summary>
    /// Every field except No is nullable, so any of the six Delta/Theta values and the twelve N
    /// values can be absent rather than 0.
    /// </summary>
    public class StanModel_Same_Move
    {
        public int No { get; set; }
        public Int32? DeltaX { get; set; }
        public Int32? DeltaY { get; set; }
        public Int32? DeltaZ { get; set; }
        public Int32? ThetaX { get; set; }
        public Int32? ThetaY { get; set; }
        public Int32? ThetaZ { get; set; }
        public Int32? N1 { get; set; }
        public Int32? N2 { get; set; }
        public Int32? N3 { get; set; }
        public Int32? N4 { get; set; }
        public Int32? N5 { get; set; }
        public Int32? N6 { get; set; }
        public Int32? N7 { get; set; }
        public Int32? N8 { get; set; }
        public Int32? N9 { get; set; }
        public Int32? N10 { get; set; }
        public Int32? N11 { get; set; }
        public Int32? N12 { get; set; }
    }


    /// <summary>
    /// E and G are always present. CTE, PoissonRatio and UnitWeight are nullable and stay null
    /// until set.
    /// </summary>
    public class StanModel_Material
    {
        public int No { get; set; }
        public Double E { get; set; }
        public Double G { get; set; }
        public Double? CTE { get; set; }
        public Double? PoissonRatio { get; set; }
        public Double? UnitWeight { get; set; }
        public string Name { get; set; }
    }


    /// <summary>
    /// A single instance hangs off StanModel.M_Material. The nullable fields among Prop3 to Prop11
    /// can be left unset, while Prop12 to Prop16 always hold a number.
    /// </summary>
    public class StanModel_M_Material
    {
        public Int32   Prop1      { get; set; }
        public Double  Prop2      { get; set; }
        public Double? Prop3      { get; set; }
        public Int32   Prop4      { get; set; }
        public Double? Prop5      { get; set; }
        public Int32   Prop6      { get; set; }
        public Double? Prop7      { get; set; }
        public Int32   Prop8      { get; set; }
        public Double? Prop9      { get; set; }
        public Int32   Prop10     { get; set; }
        public Double? Prop11     { get; set; }
        public Double  Prop12     { get; set; }
        public Double  Prop13     { get; set; }
        public Double  Prop14     { get; set; }
        public Double  Prop15     { get; set; }
        public Double  Prop16     { get; set; }
    }


    /// <summary>
    /// Name is the key that members point at through their SectionName, and JudgeColumn matches on
    /// it together with Type. Most size values are nullable, but ConsiderAxialDisplacement and
    /// DrawSectionNo are always present.
    /// </summary>
    public class StanModel_Section
    {
        public string  Name               { get; set; }
        public int     MaterialNo         { get; set; }
        public int     Type               { get; set; }
        public int     SectionNo          { get; set; }
        public Double? P1                 { get; set; }
        public Double? P2                 { get; set; }
        public Double? P3                 { get; set; }
        public Double? P4                 { get; set; }
        public Double? r                  { get; set; }
        public Double? UnitWeight         { get; set; }
        public Double? Ky                 { get; set; }
        public Double? Kz                 { get; set; }
        public Double? PhiY               { get; set; }
        public Double? PhiZ               { get; set; }
        public Double? Zy                 { get; set; }
        public Double? Zz                 { get; set; }
        public Int32   ConsiderAxialDisplacement   { get; set; }
        public Int32   DrawSectionNo      { get; set; }
        public Double? DrawP1             { get; set; }
        public Double? DrawP2             { get; set; }
        public Double? DrawP3             { get; set; }
        public Double? DrawP4             { get; set; }
        public string  Comment            { get; set; }
    }


    /// <summary>
    /// Entries are kept in StanModel.M_Sections. Nothing in this file looks them up. Name and Kind
    /// are always present, and most size and property values are nullable.
    /// </summary>
    public class StanModel_M_Section
    {
        public String  Name        { get; set; }
        public Int32   Kind        { get; set; }
        public Int32   Prop3       { get; set; }
        public Double? Prop4       { get; set; }
        public Double? Prop5       { get; set; }
        public Double? Prop6       { get; set; }
        public Double? Prop7       { get; set; }
        public Double  Prop8       { get; set; }
        public Int32?  Prop9       { get; set; }
        public Int32?  Prop10      { get; set; }
        public Int32?  Prop11      { get; set; }
        public Double  Prop12      { get; set; }
        public Int32?  Prop13      { get; set; }
        public Int32?  Prop14      { get; set; }
        public Int32?  Prop15      { get; set; }
        public Int32?  Prop16      { get; set; }
        public Double  Prop17      { get; set; }
        public Double? Prop18      { get; set; }
        public Double? Prop19      { get; set; }
        public Double? Prop20      { get; set; }
        public Double? Prop21      { get; set; }
        public Int32   Prop22      { get; set; }
        public Double? HX          { get; set; }
        public Double? BX          { get; set; }
        public Double? TwX         { get; set; }
        public Double? TfX         { get; set; }
        public Double? RX          { get; set; }
        public Double? Prop28      { get; set; }
        public Double? Prop29      { get; set; }
        public Int32   Prop30      { get; set; }
        public Double? HY          { get; set; }
        public Double? BY          { get; set; }
        public Double? TwY         { get; set; }
        public Double? TfY         { get; set; }
        public Double? Prop35      { get; set; }
        public Double? Prop36      { get; set; }
        public Double? Prop37      { get; set; }
        public Double? A           { get; set; }
        public Double? ZX          { get; set; }
        public Double? ZY          { get; set; }
        public Double? AsX         { get; set; }
        public Double? AsY         { get; set; }
        public Double? iX          { get; set; }
        public Double? iY          { get; set; }
        public Int32   Prop45      { get; set; }
        public Int32?  Prop46      { get; set; }
        public Double? Prop47      { get; set; }
        public Double? Prop48      { get; set; }
        public Double? Prop49      { get; set; }
        public Double? Prop50      { get; set; }
    }


    /// <summary>
    /// Four Double values per numbered entry. None are nullable, so unset ones read as 0.
    /// </summary>
    public class StanModel_Rigid_Zone
    {
        public int No { get; set; }
        public Double Rambdayi { get; set; }
        public Double Rambdayj { get; set; }
        public Double Rambdazi { get; set; }
        public Double Rambdazj { get; set; }
    }


    /// <summary>
    /// DeepCopy returns a separate object, so changes to it do not alter the source.
    /// </summary>
    public class StanModel_Mem1_Spring
    {
        public String Name { get; set; }
        public Int32 Order { get; set; }
        public Double KTheta { get; set; }
        public String Comment { get; set; }

        /// <summary>
        /// Copies all four properties into a new instance. Editing the copy's fields leaves the
        /// original unchanged.
        /// </summary>
        public StanModel_Mem1_Spring DeepCopy()
        {
            StanModel_Mem1_Spring returns = this;
            return new StanModel_Mem1_Spring
            {
                Name = returns.Name,
                Order = returns.Order,
                KTheta = returns.KTheta,
                Comment = returns.Comment,
            };
        }
    }


    /// <summary>
    /// A two-node frame element. NodeNoI and NodeNoJ must be keys in StanModel.Nodes for the Street
    /// queries, and SectionName is matched against StanModel_Section.Name.
    /// </summary>
    public class StanModel_Member
    {
        public int No { get; set; }
        /// <summary>
        /// Node numbers, not node objects. The queries resolve them through the Nodes dictionary
        /// and throw if either is missing.
        /// </summary>
        public int NodeNoI { get; set; }
        public int NodeNoJ { get; set; }
        public String Ix { get; set; }
        public String Iy { get; set; }
        public String Iz { get; set; }
        public String Jx { get; set; }
        public String Jy { get; set; }
        public String Jz { get; set; }
        /// <summary>
        /// JudgeColumn compares this with section names exactly, so case or spacing differences
        /// prevent a match.
        /// </summary>
        public String SectionName { get; set; }
        public Int32? RigidNo { get; set; }
        public Int32 Axis { get; set; }
        public Double P1 { get; set; }
        public Double P2 { get; set; }
        public Double P3 { get; set; }
        public Double DrawSizeI { get; set; }                // 描画断面I側寸法
        public Double DrawSizeJ { get; set; }                // 描画断面J側寸法
        public string M_SectionNameI { get; set; }                // 部材I側材端断面名
        public string M_SectionNameJ { get; set; }                // 部材J側材端断面名
        public string M_SectionNameC { get; set; }                // 中間部材断面名
        public string M_SectionNameJointI { get; set; }                // 接合部I側材端断面名
        public string M_SectionNameJointJ { get; set; }                // 接合部J側材端断面名
        public Double? M_FaceIx { get; set; }                // 部材I側材端座標 X
        public Double? M_FaceIy { get; set; }                // 部材I側材端座標 Y
        public Double? M_FaceJx { get; set; }                // 部材J側材端座標 X
        public Double? M_FaceJy { get; set; }                // 部材J側材端座標 Y
        public Double? M_JointI { get; set; }                // 部材I側材端半径
        public Double? M_JointJ { get; set; }                // 部材J側材端半径
        public Double? Prop29 { get; set; }
        public Double? Prop30 { get; set; }

        /// <summary>
        /// Builds a new member with every one of its 30 properties copied. Because each property is
        /// either a value type or a string, editing the copy's properties leaves the original
        /// untouched.
        /// </summary>
        public StanModel_Member DeepCopy()
        {
            StanModel_Member returns = this;
            return new StanModel_Member
            {
                No = returns.No,
                NodeNoI = returns.NodeNoI,
                NodeNoJ = returns.NodeNoJ,
                Ix = returns.Ix,
                Iy = returns.Iy,
                Iz = returns.Iz,
                Jx = returns.Jx,
                Jy = returns.Jy,
                Jz = returns.Jz,
                SectionName = returns.SectionName,
                RigidNo = returns.RigidNo,
                Axis = returns.Axis,
                P1 = returns.P1,
                P2 = returns.P2,
                P3 = returns.P3,
                DrawSizeI = returns.DrawSizeI,
                DrawSizeJ = returns.DrawSizeJ,
                M_SectionNameI = returns.M_SectionNameI,
                M_SectionNameJ = returns.M_SectionNameJ,
                M_SectionNameC = returns.M_SectionNameC,
                M_SectionNameJointI = returns.M_SectionNameJointI,
                M_SectionNameJointJ = returns.M_SectionNameJointJ,
                M_FaceIx = returns.M_FaceIx,
                M_FaceIy = returns.M_FaceIy,
                M_FaceJx = returns.M_FaceJx,
                M_FaceJy = returns.M_FaceJy,
                M_JointI = returns.M_JointI,
                M_JointJ = returns.M_JointJ,
                Prop29 = returns.Prop29,
                Prop30 = returns.Prop30,
            };
        }
    }


    /// <summary>
    /// Two-node element shaped like a member but with fewer fields. None of the StanModel queries
    /// read Trusses.
    /// </summary>
    public class StanModel_Truss
    {
        public int No { get; set; }
        public int NodeNoI { get; set; }
        public int NodeNoJ { get; set; }
        public string SectionName { get; set; }
        public int Type { get; set; }
        public double? DrawSizeI { get; set; }
        public double? DrawSizeJ { get; set; }
        public string M_SectionName { get; set; }
        // 座屈長さ倍率
        public Double? BucklingMagnificationX { get; set; }
        public Double? BucklingMagnificationY { get; set; }

        /// <summary>
        /// Copies all ten properties into a new instance, so the copy can be edited independently.
        /// </summary>
        public StanModel_Truss DeepCopy()
        {
            StanModel_Truss returns = this;
            return new StanModel_Truss
            {
                No = returns.No,
                NodeNoI = returns.NodeNoI,
                NodeNoJ = returns.NodeNoJ,
                SectionName = returns.SectionName,
                Type = returns.Type,
                DrawSizeI = returns.DrawSizeI,
                DrawSizeJ = returns.DrawSizeJ,
                M_SectionName = returns.M_SectionName,
                BucklingMagnificationX = returns.BucklingMagnificationX,
                BucklingMagnificationY = returns.BucklingMagnificationY,
            };
        }
    }


    /// <summary>
    /// Four corner node numbers, each expected as a key in StanModel.Nodes. The GetWallsStreet
    /// methods read only LowerLeft and LowerRight, and GetNodeWall returns all four corners.
    /// </summary>
    public class StanModel_Wall
    {
        public int No { get; set; }
        public int LowerLeft { get; set; }
        public int LowerRight { get; set; }
        public int UpperLeft { get; set; }
        public int UpperRight { get; set; }
        public int MaterialNo { get; set; }
        public int Property { get; set; }
        /// <summary>
        /// Held as strings, unlike the double P1 to P4 on planes and plates. GetSectionNameWall
        /// returns this P1 value.
        /// </summary>
        public string P1 { get; set; }
        public string P2 { get; set; }
        public string P3 { get; set; }
        public string P4 { get; set; }
    }


    /// <summary>
    /// The corner properties are declared as LowerLeft, LowerRight, UpperRight, UpperLeft, which
    /// differs from the order used on walls. The sizes are non-nullable doubles.
    /// </summary>
    public class StanModel_Plane
    {
        public int No { get; set; }
        public int LowerLeft { get; set; }
        public int LowerRight { get; set; }
        public int UpperRight { get; set; }
        public int UpperLeft { get; set; }
        public int MaterialNo { get; set; }
        public int Kind { get; set; }
        public double P1 { get; set; }
        public double P2 { get; set; }
        public double P3 { get; set; }
        public double P4 { get; set; }
    }


    /// <summary>
    /// Same shape and field types as StanModel_Plane, kept as a separate list in StanModel.Plates.
    /// </summary>
    public class StanModel_Plate
    {
        public int No { get; set; }
        public int LowerLeft { get; set; }
        public int LowerRight { get; set; }
        public int UpperRight { get; set; }
        public int UpperLeft { get; set; }
        public int MaterialNo { get; set; }
        public int Kind { get; set; }
        public double P1 { get; set; }
        public double P2 { get; set; }
        public double P3 { get; set; }
        public double P4 { get; set; }
    }


    /// <summary>
    /// LongLoad is always present. SeismicLoad is nullable, so an entry can carry only the first
    /// value.
    /// </summary>
    public class StanModel_Design_Load
    {
        public string  Name        { get; set; }
        public Double  LongLoad    { get; set; }
        public Double? SeismicLoad { get; set; }
        public string  Comment     { get; set; }
    }


    /// <summary>
    /// SeismicIntensities is a public field, not a property. The constructor creates it empty, and
    /// the other settings are plain values that start at 0.
    /// </summary>
    public class StanModel_AI_Load
    {
        public List<StanModel_SeismicIntensity> SeismicIntensities;

        public    int    Method     { get; set; }
        public    double AI_H       { get; set; }
        public    double AI_Z       { get; set; }
        public    int    AI_SoilType{ get; set; }
        public    double AI_Co      { get; set; }
        public    double AI_Alpha   { get; set; }
        public    int    GroupNumber{ get; set; }

        public StanModel_AI_Load()
        {
            SeismicIntensities = new List<StanModel_SeismicIntensity>();
        }
    }


    /// <summary>
    /// One entry of AI_Load.SeismicIntensities. H is the only nullable value, and the others read 0
    /// when unset.
    /// </summary>
    public class StanModel_SeismicIntensity
    {
        public int     No { get; set; }
        public Double? H  { get; set; }
        public Double  SumLongWeight      { get; set; }
        public Double  SumSeismicWeight   { get; set; }
        public Double  FloorArea  { get; set; }
        public Double  Intensity  { get; set; }
    }


    /// <summary>
    /// Groups three load lists under one numbered, named definition. The constructor creates all
    /// three empty, so entries can be added straight away.
    /// </summary>
    public class StanModel_Load_Definition
    {
        /// <summary>
        /// These are public fields rather than properties, unlike the scalar settings below them.
        /// </summary>
        public List<StanModel_F_Node> F_Nodes;
        public List<StanModel_F_Member> F_Members;
        public List<StanModel_Plane_Load> Plane_Loads;

        public int No { get; set; }
        public int DisplacementType { get; set; }
        public int TemperatureType { get; set; }
        public int WeightType { get; set; }
        public string Name { get; set; }
        public int LoadType { get; set; }

        public StanModel_Load_Definition()
        {
            F_Nodes = new List<StanModel_F_Node>();
            F_Members = new List<StanModel_F_Member>();
            Plane_Loads = new List<StanModel_Plane_Load>();
        }
    }

    /// <summary>
    /// NodeNo is required, while all six values are nullable so absent ones stay null rather than
    /// 0.
    /// </summary>
    public class StanModel_F_Node
    {
        public Int32  NodeNo { get; set; }
        public Double? P1 { get; set; }
        public Double? P2 { get; set; }
        public Double? P3 { get; set; }
        public Double? M1 { get; set; }
        public Double? M2 { get; set; }
        public Double? M3 { get; set; }
    }

    /// <summary>
    /// The leading type, direction and factor fields always hold values. P1 to P6, SizeI and SizeJ
    /// are nullable.
    /// </summary>
    public class StanModel_F_Member
    {
        public Int32   MemberNo      { get; set; }
        public Int32   LengthType    { get; set; }
        public Int32   LoadType      { get; set; }
        public Int32   Direction     { get; set; }
        public Double  Magnification { get; set; }
        public String  UnitLoadName  { get; set; }
        public Double  UnitLoad      { get; set; }
        public Double? P1 { get; set; }
        public Double? P2 { get; set; }
        public Double? P3 { get; set; }
        public Double? P4 { get; set; }
        public Double? P5 { get; set; }
        public Double? P6 { get; set; }
        public Double? SizeI { get; set; }
        public Double? SizeJ { get; set; }
    }

    /// <summary>
    /// Every field is non-nullable, so unset numbers read as 0 and unset names as null.
    /// </summary>
    public class StanModel_Plane_Load
    {
        public Int32  PlaneNo                { get; set; }
        public Int32  LoadTransmissionFormat { get; set; }
        public Int32  Direction              { get; set; }
        public Int32  Partition              { get; set; }
        public String UnitLoadName           { get; set; }
        public String BeamUnitLoadName       { get; set; }
        public Int32  N1 { get; set; }
        public Int32  N2 { get; set; }
        public Int32  N3 { get; set; }
        public Int32  N4 { get; set; }
    }

    /// <summary>
    /// A numbered, named case holding a list of load references. The constructor creates LoadCases
    /// empty.
    /// </summary>
    public class StanModel_Calculation_Case
    {
        public List<StanModel_LoadCase> LoadCases;

        public int    No         { get; set; }
        public string Name       { get; set; }
        public int    BoundaryNo { get; set; }
        public int    UpliftType { get; set; }

        public StanModel_Calculation_Case()
        {
            LoadCases = new List<StanModel_LoadCase>();
        }
    }

    /// <summary>
    /// A null factor means none was given for the load.
    /// </summary>
    public class StanModel_LoadCase
    {
        public Int32   LoadNo        { get; set; }
        public Double? Magnification { get; set; }
    }

    /// <summary>
    /// Floors is created empty. The case numbers and method are plain ints that start at 0.
    /// </summary>
    public class StanModel_F_Data
    {
        public List<StanModel_F_Data_Floor> Floors;

        public int CalculationMethod { get; set; }
        public int CaseNoX           { get; set; }
        public int CaseNoY           { get; set; }
        public int CaseNoGravity     { get; set; }

        public StanModel_F_Data()
        {
            Floors = new List<StanModel_F_Data_Floor>();
        }
    }

    /// <summary>
    /// All four values are nullable, so any of them can be missing on a given floor.
    /// </summary>
    public class StanModel_F_Data_Floor
    {
        public Int32?  NodeNo      { get; set; }
        public Double? CoordinateZ { get; set; }
        public Double? GravityX    { get; set; }
        public Double? GravityY    { get; set; }
    }
}
