/*
 * Fills a caller-supplied StanModel from a Shift-JIS text file of comma-separated rows grouped
 * into sections. A line holding a single field that matches a name in StanModel.COMMAND_TYPE_STR
 * switches the current section, and each following multi-field line is parsed as a row of that
 * section. ReadFile checks that the file exists and passes the stored model to getDatFile.
 * getDatFile walks the lines and tracks the current section, the row count within it, and the
 * boundary and load definition being built, handing each data row to getDatFile_nest.
 * getDatFile_nest maps the row's columns in fixed order onto a new record or onto a singleton
 * block of the model. Boundaries and load definitions span several rows, so they are added only
 * when a later header or command closes them, and a row that fails to parse is reported in a
 * message box and skipped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PELTERA.Stan
{
    /// <summary>
    /// .dat file reader class (v1.1)
    /// </summary>
    public class StanDataFileReader_v11
    {
        /// <summary>
        /// Model received at construction; ReadFile fills this same instance and returns it.
        /// Nothing here clears its lists first, so a second call adds to the lists already filled
        /// by the first.
        /// </summary>
        private StanModel datFile;

        /// <summary>
        /// construction
        /// </summary>
        /// <param name="model"></param>
        public StanDataFileReader_v11(StanModel model)
        {
            // The reference is stored as given, so the caller's model is the object that reading
            // mutates.
            datFile = model;
        }

        /// <summary>
        /// Read .dat file
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public StanModel ReadFile(string filePath)
        {
            // A missing path gives null instead of an exception, so callers must check the result.
            // A file that exists but cannot be read still throws from File.ReadAllLines, which is
            // outside the per-row catch in getDatFile_nest.
            if (!File.Exists(filePath)) return null;

            // The static worker receives the stored model explicitly and returns that same
            // reference.
            return getDatFile(filePath, datFile);
        }

        /// <summary>
        /// Get object
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="datFile"></param>
        /// <returns></returns>
        private static StanModel getDatFile(string filePath, StanModel datFile)
        {
            // All lines are read at once and kept on the model. This lets the loop below index
            // ahead, as the Title case does, and keeps the raw text available after parsing.
            datFile.FileLines = File.ReadAllLines(filePath, Common.SHIFT_JIS).ToList();//ファイル読み込み

            // Current section. It stays NOSET until the first recognised command line, so any data
            // rows before that line are ignored.
            StanModel.CommandType kind = StanModel.CommandType.NOSET;
            // Counts data rows since the last command line. The multi-row sections M_Control,
            // Ai_Load and F_Data read it to choose which column layout a row has.
            int multiLineCount = 0;

            // Boundary being assembled. getDatFile_nest replaces it through ref when a two-field
            // header row arrives, and the loop below adds it to the model when a different command
            // line ends the section.
            StanModel_Boundary boundary = null;
            // True while inside a Boundary section, so that the next non-Boundary command knows a
            // boundary is still waiting to be stored.
            bool addBoundary = false;

            // Load definition being assembled. It is created on each Load_Definition command line,
            // filled by that section's data row, and then receives the F_Node, F_Member and
            // Plane_Load rows that follow.
            StanModel_Load_Definition loadDe = null;
            // True from a Load_Definition command until a Calculation_Case command stores the
            // pending definition.
            bool addLoadDe = false;

            // lineCount is also advanced inside the loop for Title, so one iteration can consume
            // two lines.
            for (int lineCount = 0; lineCount < datFile.FileLines.Count; lineCount++)
            {
                string line = datFile.FileLines[lineCount];

                // Every field is trimmed, so spaces around separators do not affect command-name
                // matching or number parsing. Quotes are not removed here; each case that needs it
                // trims quotes from its own fields.
                var lineArr = line.Split(Common.COMMA_CHAR).Select(x => x.Trim()).ToList();
                if (lineArr.Count == 0) continue;

                // A single-field line is always treated as a command candidate, never as data. A
                // row that holds only one value therefore cannot be read as data, and such a line
                // that matches no command name ends the current section.
                if (lineArr.Count == 1)
                {
                    //コマンドの場合
                    int kindIdx = Array.IndexOf(StanModel.COMMAND_TYPE_STR, lineArr[0]);
                    // The enum value comes from the position in COMMAND_TYPE_STR, so that array
                    // must list names in the same order as CommandType. Example: a name found at
                    // index 3 makes kind (CommandType)3.
                    if (kindIdx != -1)
                    {
                        kind = (StanModel.CommandType)kindIdx;//kind変数に種類を格納
                        // Each command line restarts the row layout at row 1, including one that
                        // repeats the current section's name.
                        multiLineCount = 0;//複数行カウントをリセット

                        //境界条件1個目の部分
                        if (kind == StanModel.CommandType.Boundary) addBoundary = true;
                        else if (addBoundary == true && kind != StanModel.CommandType.Boundary)
                        {
                            //最後の境界条件情報を保持するリストに追加
                            addBoundary = false;
                            // This stores the boundary from the section's last header; the earlier
                            // ones were stored by getDatFile_nest as each new header arrived. A
                            // Boundary section must therefore be followed by another command line
                            // for its final boundary to reach Boundaries.
                            datFile.Boundaries.Add(boundary);
                        }

                        //荷重定義の1個目から
                        if (kind == StanModel.CommandType.Load_Definition)
                        {
                            // Opening a new definition first stores the previous one, so
                            // consecutive Load_Definition blocks end up in LoadDefinitions in file
                            // order.
                            if (loadDe != null) datFile.LoadDefinitions.Add(loadDe);

                            addLoadDe = true;
                            // Its data row in getDatFile_nest then sets its fields and gives it
                            // three new empty row lists.
                            loadDe = new StanModel_Load_Definition();//新規作成
                        }

                        //計算ケースがきたら前回分を追加する
                        if (addLoadDe == true && kind == StanModel.CommandType.Calculation_Case)
                        {
                            // This stores the last open definition once the Calculation_Case
                            // section starts. Clearing addLoadDe stops a repeated Calculation_Case
                            // command from storing it again.
                            if (loadDe != null) datFile.LoadDefinitions.Add(loadDe);
                            addLoadDe = false;
                        }

                        //タイトルは次の行に書かれてる。さらに””で括られている
                        if (kind == StanModel.CommandType.Title)
                        {
                            // The title sits on the line after the command. The index is advanced
                            // here, and the loop's own increment then moves past it. That line is
                            // taken whole and is not split on separators.
                            lineCount++;
                            line = datFile.FileLines[lineCount];
                            // Only quote characters at the two ends are removed, and the line is
                            // not trimmed of spaces. Any space outside the quotes therefore stays,
                            // and also blocks removal of the quote next to it.
                            datFile.Title = line.Trim(new[] { '"' });
                        }
                    }
                    else kind = StanModel.CommandType.NOSET;
                }
                else
                {
                    // Every multi-field line goes to the section parser along with the current
                    // state. multiLineCount, boundary and loadDe are passed by ref because the
                    // parser advances or replaces them, and lineCount is passed only for the error
                    // message.
                    datFile = getDatFile_nest(kind, datFile, lineArr, ref multiLineCount, lineCount, ref boundary, ref loadDe);
                }
            }

            // Same instance that was passed in, now filled.
            return datFile;
        }

        /// <summary>
        /// Get item in object (nested function)
        /// </summary>
        /// <param name="kind"></param>
        /// <param name="datFile"></param>
        /// <param name="lineArr"></param>
        /// <param name="multiLineCount"></param>
        /// <param name="backCount"></param>
        /// <param name="boundary"></param>
        /// <param name="loadDe"></param>
        /// <returns></returns>
        private static StanModel getDatFile_nest(StanModel.CommandType kind, StanModel datFile, List<string> lineArr, ref int multiLineCount, int backCount, ref StanModel_Boundary boundary, ref StanModel_Load_Definition loadDe)
        {
            // Column cursor. The first field is read at index 0 and each later read uses
            // ++idxCount, so fields are consumed strictly left to right. Example: in a Control row
            // the sixth field, Prop6, is read at index 5.
            int idxCount = 0;
            // A row with too few fields makes the list indexer throw ArgumentOutOfRangeException,
            // and a required column that int.Parse or double.Parse cannot read throws
            // FormatException. Either lands in the catch below. A record built for the row is then
            // not added, because each case adds it only after reading all its fields. On singleton
            // blocks such as Control, however, the fields assigned before the failure stay set.
            try
            {
                // Each case assumes the fixed column order of its section, and fields past the
                // last one a case reads are ignored.
                switch (kind)
                {
                    ///////////////////////
                    case StanModel.CommandType.Control:
                        // Control is a single six-field row written onto the model's existing
                        // Control block; a second row in the same section overwrites it.
                        datFile.Control.Prop1 = int.Parse(lineArr[idxCount]);
                        datFile.Control.Prop2 = int.Parse(lineArr[++idxCount]);
                        datFile.Control.Prop3 = int.Parse(lineArr[++idxCount]);
                        datFile.Control.Prop4 = int.Parse(lineArr[++idxCount]);
                        datFile.Control.Prop5 = double.Parse(lineArr[++idxCount]);
                        datFile.Control.Prop6 = int.Parse(lineArr[++idxCount]);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.M_Control:
                        // Incremented before use, so the first row after the command is row 1.
                        // Rows after the sixth match no case and are ignored.
                        multiLineCount++;
                        switch (multiLineCount)
                        {
                            case 1:
                                // Each numbered row has its own column count, from five fields on
                                // row 2 to nine on row 5.
                                datFile.M_Control.Prop1 = int.Parse(lineArr[idxCount]);
                                datFile.M_Control.Case1 = int.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Case2 = Util.ParseIntOrNull(lineArr[++idxCount]);
                                datFile.M_Control.Case3 = Util.ParseIntOrNull(lineArr[++idxCount]);
                                datFile.M_Control.Case4 = Util.ParseIntOrNull(lineArr[++idxCount]);
                                datFile.M_Control.Case5 = Util.ParseIntOrNull(lineArr[++idxCount]);
                                break;
                            case 2:
                                datFile.M_Control.Prop7 = int.Parse(lineArr[idxCount]);
                                datFile.M_Control.Prop8 = int.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop9 = int.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop10 = int.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop11 = int.Parse(lineArr[++idxCount]);
                                break;
                            case 3:
                                datFile.M_Control.Prop12 = int.Parse(lineArr[idxCount]);
                                datFile.M_Control.Prop13 = double.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop14 = double.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop15 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                                datFile.M_Control.Prop16 = Util.ParseIntOrNull(lineArr[++idxCount]);
                                break;
                            case 4:
                                datFile.M_Control.Prop17 = int.Parse(lineArr[idxCount]);
                                datFile.M_Control.Prop18 = double.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop19 = double.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop20 = double.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop21 = double.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop22 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                                break;
                            case 5:
                                datFile.M_Control.Prop23 = int.Parse(lineArr[idxCount]);
                                datFile.M_Control.Prop24 = int.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop25 = int.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop26 = int.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop27 = Util.ParseIntOrNull(lineArr[++idxCount]);
                                datFile.M_Control.Prop28 = double.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop29 = Util.ParseIntOrDefault<TransverseStiffenerType>(lineArr[++idxCount], 2);
                                datFile.M_Control.Prop30 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                                datFile.M_Control.Prop31 = Util.ParseIntOrNull(lineArr[++idxCount]);
                                break;
                            case 6:
                                datFile.M_Control.Prop32 = int.Parse(lineArr[idxCount]);
                                datFile.M_Control.Prop33 = int.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop34 = int.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop35 = int.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop36 = Util.ParseIntOrNull(lineArr[++idxCount]);
                                datFile.M_Control.Prop37 = double.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop38 = double.Parse(lineArr[++idxCount]);
                                datFile.M_Control.Prop39 = double.Parse(lineArr[++idxCount]);
                                break;
                        }
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Node:
                        // A Node row needs eleven fields. The last one is kept as raw text, with
                        // any quotes included.
                        var node = new StanModel_Node();
                        node.No = int.Parse(lineArr[idxCount]);
                        node.X = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        node.Y = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        node.Z = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        node.Temperature = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        node.Prop6 = int.Parse(lineArr[++idxCount]);
                        node.Prop7 = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        node.Prop8 = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        node.Prop9 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        node.Prop10 = Util.ParseDoubleOrZero(lineArr[++idxCount]);

                        node.Prop11 = lineArr[++idxCount];

                        // Nodes is added to by key, with the node number from the first column as
                        // the key.
                        datFile.Nodes.Add(node.No, node);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Boundary:
                        //境界条件の番号と名称が書かれている場合に新規にインスタンス化して保持
                        if (lineArr.Count == 2)
                        {
                            //１個前の境界情報を保持するリストに追加
                            if (boundary != null) datFile.Boundaries.Add(boundary);

                            // A two-field row is a boundary header. The previous boundary, if any,
                            // was stored just above, and a new one with an empty node list
                            // replaces it through the ref parameter, so the caller's variable now
                            // points at it.
                            boundary = new StanModel_Boundary();
                            boundary.No = int.Parse(lineArr[idxCount]);
                            boundary.Name = lineArr[++idxCount].Trim(new[] { '"' });
                            boundary.NodeBoundaries = new List<StanModel_NodeBoudary>();
                        }
                        //節点番号が書かれている場合にはnew
                        else
                        {
                            // Any other row is a node condition of the current boundary. It needs
                            // thirteen fields and a header row before it, because it is added to
                            // that header's NodeBoundaries list.
                            var bc = new StanModel_NodeBoudary();
                            bc.No = int.Parse(lineArr[idxCount]);
                            bc.SigX = int.Parse(lineArr[++idxCount]);
                            bc.SigY = int.Parse(lineArr[++idxCount]);
                            bc.SigZ = int.Parse(lineArr[++idxCount]);
                            bc.ThetaX = int.Parse(lineArr[++idxCount]);
                            bc.ThetaY = int.Parse(lineArr[++idxCount]);
                            bc.ThetaZ = int.Parse(lineArr[++idxCount]);
                            bc.Prop10 = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                            bc.Prop11 = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                            bc.Prop12 = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                            bc.Prop13 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                            bc.Prop14 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                            bc.Prop15 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                            boundary.NodeBoundaries.Add(bc);
                        }
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Same_Move:
                        // A Same_Move row needs nineteen fields: the number, six values and twelve
                        // more. Only the first field uses int.Parse.
                        var sameMove = new StanModel_Same_Move();
                        sameMove.No = int.Parse(lineArr[idxCount]);
                        sameMove.DeltaX = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.DeltaY = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.DeltaZ = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.ThetaX = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.ThetaY = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.ThetaZ = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N1 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N2 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N3 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N4 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N5 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N6 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N7 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N8 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N9 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N10 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N11 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        sameMove.N12 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        datFile.Same_Moves.Add(sameMove);
                        break;

                    ///////////////////////
                    case StanModel.CommandType.Material:
                        // A Material row needs seven fields; the name in the seventh has its
                        // surrounding quotes removed.
                        var material = new StanModel_Material();
                        material.No = int.Parse(lineArr[idxCount]);
                        material.E = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        material.G = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        material.CTE = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        material.PoissonRatio = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        material.UnitWeight = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        material.Name = lineArr[++idxCount].Trim(new[] { '"' });
                        datFile.Materials.Add(material);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.M_Material:
                        // M_Material is a single sixteen-field row written onto the model's
                        // existing block; a later row in the section overwrites it.
                        datFile.M_Material.Prop1 = int.Parse(lineArr[idxCount]);
                        datFile.M_Material.Prop2 = double.Parse(lineArr[++idxCount]);
                        datFile.M_Material.Prop3 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        datFile.M_Material.Prop4 = int.Parse(lineArr[++idxCount]);
                        datFile.M_Material.Prop5 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        datFile.M_Material.Prop6 = int.Parse(lineArr[++idxCount]);
                        datFile.M_Material.Prop7 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        datFile.M_Material.Prop8 = int.Parse(lineArr[++idxCount]);
                        datFile.M_Material.Prop9 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        datFile.M_Material.Prop10 = int.Parse(lineArr[++idxCount]);
                        datFile.M_Material.Prop11 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        datFile.M_Material.Prop12 = double.Parse(lineArr[++idxCount]);
                        datFile.M_Material.Prop13 = double.Parse(lineArr[++idxCount]);
                        datFile.M_Material.Prop14 = double.Parse(lineArr[++idxCount]);
                        datFile.M_Material.Prop15 = double.Parse(lineArr[++idxCount]);
                        datFile.M_Material.Prop16 = double.Parse(lineArr[++idxCount]);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Section:
                        // A Section row starts with the quoted name rather than a number and needs
                        // twenty-three fields, ending with a quoted comment.
                        var section = new StanModel_Section();
                        section.Name = lineArr[idxCount].Trim(new[] { '"' });
                        section.MaterialNo = int.Parse(lineArr[++idxCount]);
                        section.Type = int.Parse(lineArr[++idxCount]);
                        section.SectionNo = int.Parse(lineArr[++idxCount]);
                        section.P1 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.P2 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.P3 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.P4 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.r = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.UnitWeight = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.Ky = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.Kz = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.PhiY = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.PhiZ = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.Zy = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.Zz = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.ConsiderAxialDisplacement = Util.ParseIntOrDefault(lineArr[++idxCount], 0);
                        section.DrawSectionNo = Util.ParseIntOrDefault(lineArr[++idxCount], 0);
                        section.DrawP1 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.DrawP2 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.DrawP3 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.DrawP4 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        section.Comment = lineArr[++idxCount].Trim(new[] { '"' });
                        datFile.Sections.Add(section);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.M_Section:
                        // An M_Section row needs fifty fields. Only the name is trimmed of quotes,
                        // and the int.Parse and double.Parse columns must be filled for the row to
                        // be kept.
                        var m_Section = new StanModel_M_Section();
                        m_Section.Name = lineArr[idxCount].Trim(new[] { '"' });
                        m_Section.Kind = int.Parse(lineArr[++idxCount]);
                        m_Section.Prop3 = int.Parse(lineArr[++idxCount]);
                        m_Section.Prop4 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop5 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop6 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop7 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop8 = double.Parse(lineArr[++idxCount]);
                        m_Section.Prop9 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        m_Section.Prop10 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        m_Section.Prop11 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        m_Section.Prop12 = double.Parse(lineArr[++idxCount]);
                        m_Section.Prop13 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        m_Section.Prop14 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        m_Section.Prop15 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        m_Section.Prop16 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        m_Section.Prop17 = double.Parse(lineArr[++idxCount]);
                        m_Section.Prop18 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop19 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop20 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop21 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop22 = int.Parse(lineArr[++idxCount]);
                        m_Section.HX = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.BX = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.TwX = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.TfX = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.RX = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop28 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop29 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop30 = int.Parse(lineArr[++idxCount]);
                        m_Section.HY = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.BY = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.TwY = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.TfY = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop35 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop36 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop37 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.A = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.ZX = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.ZY = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.AsX = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.AsY = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.iX = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.iY = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop45 = int.Parse(lineArr[++idxCount]);
                        m_Section.Prop46 = Util.ParseIntOrNull(lineArr[++idxCount]);
                        m_Section.Prop47 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop48 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop49 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        m_Section.Prop50 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        datFile.M_Sections.Add(m_Section);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Mem1_Spring:
                        // A Mem1_Spring row needs four fields: a quoted name, an order, a
                        // stiffness value and a quoted comment.
                        var spr = new StanModel_Mem1_Spring();
                        spr.Name = lineArr[idxCount].Trim(new[] { '"' });
                        spr.Order = int.Parse(lineArr[++idxCount]);
                        spr.KTheta = double.Parse(lineArr[++idxCount]);
                        spr.Comment = lineArr[++idxCount].Trim(new[] { '"' });
                        datFile.Mem1_Springs.Add(spr);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Member:
                        // A Member row needs thirty fields. The six end fields Ix to Jz and the
                        // five M_SectionName fields are stored as raw text, so any quotes in them
                        // stay, unlike SectionName.
                        var member = new StanModel_Member();
                        member.No = int.Parse(lineArr[idxCount]);
                        member.NodeNoI = int.Parse(lineArr[++idxCount]);
                        member.NodeNoJ = int.Parse(lineArr[++idxCount]);
                        member.Ix = lineArr[++idxCount];
                        member.Iy = lineArr[++idxCount];
                        member.Iz = lineArr[++idxCount];
                        member.Jx = lineArr[++idxCount];
                        member.Jy = lineArr[++idxCount];
                        member.Jz = lineArr[++idxCount];
                        member.SectionName = lineArr[++idxCount].Trim(new[] { '"' });
                        member.RigidNo = Util.ParseIntOrNull(lineArr[++idxCount]);
                        member.Axis = int.Parse(lineArr[++idxCount]);
                        member.P1 = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        member.P2 = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        member.P3 = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        member.DrawSizeI = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        member.DrawSizeJ = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        member.M_SectionNameI = lineArr[++idxCount];
                        member.M_SectionNameJ = lineArr[++idxCount];
                        member.M_SectionNameC = lineArr[++idxCount];
                        member.M_SectionNameJointI = lineArr[++idxCount];
                        member.M_SectionNameJointJ = lineArr[++idxCount];
                        member.M_FaceIx = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        member.M_FaceIy = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        member.M_FaceJx = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        member.M_FaceJy = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        member.M_JointI = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        member.M_JointJ = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        member.Prop29 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        member.Prop30 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        datFile.Members.Add(member);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Truss:
                        // A Truss row needs ten fields; M_SectionName is kept untrimmed, while
                        // SectionName has its quotes removed.
                        var truss = new StanModel_Truss();
                        truss.No = int.Parse(lineArr[idxCount]);
                        truss.NodeNoI = int.Parse(lineArr[++idxCount]);
                        truss.NodeNoJ = int.Parse(lineArr[++idxCount]);
                        truss.SectionName = lineArr[++idxCount].Trim(new[] { '"' });
                        truss.Type = int.Parse(lineArr[++idxCount]);
                        truss.DrawSizeI = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        truss.DrawSizeJ = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        truss.M_SectionName = lineArr[++idxCount];
                        truss.BucklingMagnificationX = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        truss.BucklingMagnificationY = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        datFile.Trusses.Add(truss);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Wall:
                        // A Wall row needs eleven fields: seven integers, then P1 with quotes
                        // removed and P2 to P4 as raw text.
                        var wall = new StanModel_Wall();
                        wall.No = int.Parse(lineArr[idxCount]);
                        wall.LowerLeft = int.Parse(lineArr[++idxCount]);
                        wall.LowerRight = int.Parse(lineArr[++idxCount]);
                        wall.UpperLeft = int.Parse(lineArr[++idxCount]);
                        wall.UpperRight = int.Parse(lineArr[++idxCount]);
                        wall.MaterialNo = int.Parse(lineArr[++idxCount]);
                        wall.Property = int.Parse(lineArr[++idxCount]);
                        wall.P1 = lineArr[++idxCount].Trim(new[] { '"' });
                        wall.P2 = lineArr[++idxCount];
                        wall.P3 = lineArr[++idxCount];
                        wall.P4 = lineArr[++idxCount];
                        datFile.Walls.Add(wall);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Design_Load:
                        // A Design_Load row needs four fields, with the name and comment quoted.
                        var designLoad = new StanModel_Design_Load();
                        designLoad.Name = lineArr[idxCount].Trim(new[] { '"' });
                        designLoad.LongLoad = double.Parse(lineArr[++idxCount]);
                        designLoad.SeismicLoad = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        designLoad.Comment = lineArr[++idxCount].Trim(new[] { '"' });
                        datFile.DesignLoads.Add(designLoad);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Ai_Load:
                        // Row 1 of the section is the seven-field header, and every later row adds
                        // one six-field seismic intensity.
                        multiLineCount++;
                        switch (multiLineCount)
                        {
                            case 1:
                                datFile.AI_Load.Method = int.Parse(lineArr[idxCount]);
                                datFile.AI_Load.AI_H = double.Parse(lineArr[++idxCount]);
                                datFile.AI_Load.AI_Z = double.Parse(lineArr[++idxCount]);
                                datFile.AI_Load.AI_SoilType = int.Parse(lineArr[++idxCount]);
                                datFile.AI_Load.AI_Co = double.Parse(lineArr[++idxCount]);
                                datFile.AI_Load.AI_Alpha = double.Parse(lineArr[++idxCount]);
                                datFile.AI_Load.GroupNumber = int.Parse(lineArr[++idxCount]);
                                // Replacing the list with a new empty one means a later Ai_Load
                                // section discards the intensities of an earlier one. An intensity
                                // row reads this list, so the header must come before it.
                                datFile.AI_Load.SeismicIntensities = new List<StanModel_SeismicIntensity>();
                                break;
                            default:
                                var seismicIntensity = new StanModel_SeismicIntensity();
                                seismicIntensity.No = int.Parse(lineArr[idxCount]);
                                seismicIntensity.H = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                                seismicIntensity.SumLongWeight = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                                seismicIntensity.SumSeismicWeight = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                                seismicIntensity.FloorArea = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                                seismicIntensity.Intensity = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                                datFile.AI_Load.SeismicIntensities.Add(seismicIntensity);
                                break;
                        }
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Load_Definition:
                        // Writes onto the definition created by the command line in getDatFile. A
                        // second data row in the same section overwrites these fields and resets
                        // the three lists, dropping any rows added in between.
                        loadDe.No = int.Parse(lineArr[idxCount]);
                        loadDe.DisplacementType = int.Parse(lineArr[++idxCount]);
                        loadDe.TemperatureType = int.Parse(lineArr[++idxCount]);
                        loadDe.WeightType = int.Parse(lineArr[++idxCount]);
                        loadDe.Name = lineArr[++idxCount].Trim(new[] { '"' });
                        loadDe.LoadType = int.Parse(lineArr[++idxCount]);
                        loadDe.F_Nodes = new List<StanModel_F_Node>();
                        loadDe.F_Members = new List<StanModel_F_Member>();
                        loadDe.Plane_Loads = new List<StanModel_Plane_Load>();
                        break;
                    ///////////////////////
                    case StanModel.CommandType.F_Node:
                        // F_Node, F_Member and Plane_Load rows all attach to the most recent load
                        // definition; an F_Node row needs seven fields.
                        var f_node = new StanModel_F_Node();
                        f_node.NodeNo = int.Parse(lineArr[idxCount]);
                        f_node.P1 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_node.P2 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_node.P3 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_node.M1 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_node.M2 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_node.M3 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        loadDe.F_Nodes.Add(f_node);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.F_Member:
                        // An F_Member row needs fourteen fields; UnitLoadName is kept as raw text.
                        var f_member = new StanModel_F_Member();
                        f_member.MemberNo = int.Parse(lineArr[idxCount]);
                        f_member.LengthType = int.Parse(lineArr[++idxCount]);
                        f_member.LoadType = int.Parse(lineArr[++idxCount]);
                        f_member.Direction = int.Parse(lineArr[++idxCount]);
                        f_member.Magnification = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        f_member.UnitLoadName = lineArr[++idxCount];
                        f_member.UnitLoad = Util.ParseDoubleOrZero(lineArr[++idxCount]);
                        f_member.P1 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_member.P2 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_member.P3 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_member.P4 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_member.P5 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_member.P6 = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_member.SizeI = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        f_member.SizeJ = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                        loadDe.F_Members.Add(f_member);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Plane_Load:
                        // A Plane_Load row needs ten fields; both unit load names have their
                        // quotes removed.
                        var plane_load = new StanModel_Plane_Load();
                        plane_load.PlaneNo = int.Parse(lineArr[idxCount]);
                        plane_load.LoadTransmissionFormat = int.Parse(lineArr[++idxCount]);
                        plane_load.Direction = int.Parse(lineArr[++idxCount]);
                        plane_load.Partition = int.Parse(lineArr[++idxCount]);
                        plane_load.UnitLoadName = lineArr[++idxCount].Trim(new[] { '"' });
                        plane_load.BeamUnitLoadName = lineArr[++idxCount].Trim(new[] { '"' });
                        plane_load.N1 = int.Parse(lineArr[++idxCount]);
                        plane_load.N2 = int.Parse(lineArr[++idxCount]);
                        plane_load.N3 = int.Parse(lineArr[++idxCount]);
                        plane_load.N4 = int.Parse(lineArr[++idxCount]);
                        loadDe.Plane_Loads.Add(plane_load);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.Calculation_Case:
                        var calc_case = new StanModel_Calculation_Case();
                        // The first four fields are fixed; after them come up to ten pairs of load
                        // number and magnification.
                        calc_case.No = int.Parse(lineArr[idxCount]);
                        calc_case.Name = lineArr[++idxCount].Trim(new[] { '"' });
                        calc_case.BoundaryNo = int.Parse(lineArr[++idxCount]);
                        calc_case.UpliftType = int.Parse(lineArr[++idxCount]);

                        calc_case.LoadCases = new List<StanModel_LoadCase>();
                        for (int i = 0; i < 10; i++)
                        {
                            // Looks one field ahead, and an empty field ends the list. A row must
                            // either hold ten pairs or have an empty field after its last pair;
                            // otherwise the look-ahead indexes past the end, the catch reports the
                            // row and the case is not added. Example with a comma separator:
                            // 1,"A",1,0,2,1.0, splits into seven fields, the pair 2 and 1.0 is
                            // read, then field 6 is empty and the loop stops.
                            if (string.IsNullOrEmpty(lineArr[idxCount + 1])) { break; }

                            var loadCase = new StanModel_LoadCase();
                            loadCase.LoadNo = int.Parse(lineArr[++idxCount]);
                            loadCase.Magnification = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                            calc_case.LoadCases.Add(loadCase);
                        }
                        datFile.CalculationCases.Add(calc_case);
                        break;
                    ///////////////////////
                    case StanModel.CommandType.F_Data:
                        // Row 1 is the four-field header that starts a new empty floor list; every
                        // later row adds one four-field floor to it.
                        multiLineCount++;
                        switch (multiLineCount)
                        {
                            case 1:
                                datFile.F_Data.CalculationMethod = int.Parse(lineArr[idxCount]);
                                datFile.F_Data.CaseNoX = int.Parse(lineArr[++idxCount]);
                                datFile.F_Data.CaseNoY = int.Parse(lineArr[++idxCount]);
                                datFile.F_Data.CaseNoGravity = int.Parse(lineArr[++idxCount]);
                                datFile.F_Data.Floors = new List<StanModel_F_Data_Floor>();
                                break;
                            default:
                                var floor = new StanModel_F_Data_Floor();
                                floor.NodeNo = Util.ParseIntOrNull(lineArr[idxCount]);
                                floor.CoordinateZ = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                                floor.GravityX = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                                floor.GravityY = Util.ParseDoubleOrNull(lineArr[++idxCount]);
                                datFile.F_Data.Floors.Add(floor);
                                break;
                        }
                        break;
                    ///////////////////////
                    case StanModel.CommandType.NOSET:
                        break;

                    ///////////////////////
                    case StanModel.CommandType.Title:
                        // The title line itself was already consumed by getDatFile, so any further
                        // multi-field lines before the next command are ignored.
                        break;

                    ///////////////////////
                    default:
                        // Rows in any recognised section that has no case above are ignored.
                        break;
                }
            }
            catch (Exception)
            {
                // One modal message is shown per failing row, and reading then continues with the
                // next line. backCount is the zero-based index into FileLines, so an editor's line
                // number is one higher.
                MessageBox.Show(string.Format("datファイル読み込みエラー: {0}行目", backCount));
            }

            // Same reference as received, so the caller's variable and the model stay the same
            // object.
            return datFile;
        }
    }
}
