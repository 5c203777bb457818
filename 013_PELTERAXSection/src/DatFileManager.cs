/*
 * Loads a Shift-JIS, comma-separated text file into a DatFile, and checks a loaded DatFile
 * together with an MR_inputFile before a section calculation. ReadFile confirms the path exists
 * and hands off to getDatFile, which walks the lines from top to bottom. A line with a single
 * field that matches a command name sets the current command type, and every later data line is
 * parsed by getDatFile_nest under that type. getDatFile_nest either fills settings on the DatFile
 * or appends a new model object to one of its collections. The multi-line counter is shared by ref
 * so M_Control rows are placed by their position after the header. The two Check methods collect
 * messages from several form-level checks into one string, which is empty when none of them
 * appended anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace PELTERA.XSection
{
    /// <summary>
    /// DatFileの読み込み、および出力のマネージャー
    /// </summary>
    public static class DatFileManager
    {
        /// <summary>
        /// 指定されたパスのtxtファイルを読み込み、読み込んだ結果をDatFile型で返却する。
        /// </summary>
        /// <param name="filePath">ファイルのパス</param>
        /// <returns></returns>
        public static DatFile ReadFile(string filePath)
        {
            //もしファイルが存在しなかったら終了
            if (!File.Exists(filePath))
            {
                // The user is shown the missing path and null is returned, which is the same
                // result as a parse failure, so callers must test for null before using the
                // result.
                UIUtil.ShowMessageBox("そのようなファイルは存在しません: {0}", filePath);
                return null;
            }

            return getDatFile(filePath);
        }

        /// <summary>
        /// 該当のファイルのパスを指定して、DatFile型に変換する。
        /// </summary>
        /// <param name="filePath">ファイルのパス</param>
        /// <returns></returns>
        private static DatFile getDatFile(string filePath)
        {
            // A new DatFile is built on each read, and it is only handed back if every data line
            // parses.
            DatFile datFile = new DatFile();

            //解析文書.txtを読み取る
            datFile.FileLines = File.ReadAllLines(filePath, Common.SHIFT_JIS).ToList();

            //特別なコマンド
            DatFile.CommandType commandType = DatFile.CommandType.NOSET;

            //複数行にわたるコマンドをロードする際に使う
            int currMultiLineCount = 0;
            //上から見ていく
            for (int lineIndex = 0; lineIndex < datFile.FileLines.Count; lineIndex++)
            {
                //コンマ区切りで分割したリスト
                List<string> dats = datFile.FileLines[lineIndex]
                                           .Split(Common.COMMA_CHAR)
                                           .Select(x => x.Trim())
                                           .ToList();
                //空文字の場合は何もしない
                if (dats.Count == 0)
                {
                    continue;
                }

                //特別な読み込みを行う指示がないかチェックする。
                else if (dats.Count == 1)
                {
                    //現在の特別な読み込みを指示する文字列のインデックス番号
                    int idx = Array.IndexOf(DatFile.COMMAND_TYPE_STR, dats[0]);
                    //特別な読み込みを行う文字列ではない場合、-1が返却される。
                    if (idx != -1)
                    {
                        //特別な読み込みを行うようにする
                        commandType = (DatFile.CommandType)idx;
                        // The index is cast straight to the enum, so the order of COMMAND_TYPE_STR
                        // must match the numeric values of CommandType. The counter is reset so
                        // the first data row after an M_Control header is handled as row 1 again.
                        currMultiLineCount = 0; //0行目から
                    }
                    else
                    {
                        // Any other one-field line ends the current section. Data lines after it
                        // are read under NOSET and ignored until the next command name appears.
                        commandType = DatFile.CommandType.NOSET;
                    }
                }

                //nullじゃなかったら正しい
                else
                {
                    //処理実行
                    var result = getDatFile_nest(commandType, datFile, dats, ref currMultiLineCount, lineIndex);
                    // A null result means the row failed to parse or the command was not expected.
                    // The message has already been shown, so loading stops at the first bad row
                    // and everything read so far is discarded.
                    if (result == null)
                    {
                        return null;
                    }
                }
            }

            // Rows were added to the list collections in the order they appear in the file.
            return datFile;
        }

        /// <summary>
        /// Parses one data row of trimmed fields under the given command. Fields are read strictly
        /// by position: a row with fewer fields than a case reads makes the indexer throw, which is
        /// reported like any parse error, and extra fields at the end are ignored. On success it
        /// returns the same datFile it was given, otherwise null.
        /// </summary>
        private static DatFile getDatFile_nest(DatFile.CommandType commandType,
                                               DatFile datFile,
                                               List<string> lineArr,
                                               ref int multiLineCount,
                                               int lineIndex)
        {
            // col is declared outside the try so the catch can report it. Each ++col moves ahead
            // before the field is read, so col always holds the index of the field being parsed
            // when an exception is thrown.
            int col = 0;

            // Format errors from int.Parse and double.Parse, out-of-range field indexes and any
            // exception thrown while adding to the collections all end in the catch below.
            try
            {
                switch (commandType)
                {
                    // The Control row has six fields, all required. Because int.Parse and
                    // double.Parse are used, an empty or non-numeric field fails the whole load. A
                    // second Control row overwrites the first.
                    case DatFile.CommandType.Control:
                        datFile.Control.Prop1 = int.Parse(lineArr[col]);    // 1行目
                        datFile.Control.Prop2 = int.Parse(lineArr[++col]);    // 2行目
                        datFile.Control.Prop3 = int.Parse(lineArr[++col]);    // 3行目
                        datFile.Control.Prop4 = int.Parse(lineArr[++col]);    // 4行目
                        datFile.Control.GravityAccRatio = double.Parse(lineArr[++col]); // 重力加速度比
                        datFile.Control.Prop6 = int.Parse(lineArr[++col]);
                        break;

                    // The counter is incremented before the switch, so the first row after the
                    // header is case 1, the second is case 2, and so on up to case 6.
                    case DatFile.CommandType.M_Control:
                        //複数行にわたるやつを入れる。
                        multiLineCount++;
                        // Each M_Control row has its own layout. Fields read with int.Parse or
                        // double.Parse must be well-formed numbers, while the other fields go
                        // through the Util helpers and follow whatever those helpers do.
                        switch (multiLineCount)
                        {
                            case 1:
                                // The first field is an integer string converted to
                                // AnalysisCaseSetType by the Util helper.
                                datFile.M_Control.AnalysisCaseSetType = Util.EnumParseFromIntStr<AnalysisCaseSetType>(lineArr[col]);    // 1行目
                                datFile.M_Control.Case1 = int.Parse(lineArr[++col]);    // 2行目
                                datFile.M_Control.Case2 = Util.ParseIntOrNull(lineArr[++col]); // 3行目                  
                                datFile.M_Control.Case3 = Util.ParseIntOrNull(lineArr[++col]); // 4行目                  
                                datFile.M_Control.Case4 = Util.ParseIntOrNull(lineArr[++col]); // 5行目                  
                                datFile.M_Control.Case5 = Util.ParseIntOrNull(lineArr[++col]); // 6行目                 
                                break;
                            case 2:
                                // The first field of the second row is an integer string converted
                                // to CalcType.
                                datFile.M_Control.CalcType = Util.EnumParseFromIntStr<CalcType>(lineArr[col]);    // 1行目             
                                datFile.M_Control.Prop8 = int.Parse(lineArr[++col]);    // 2行目             
                                datFile.M_Control.Prop9 = int.Parse(lineArr[++col]);    // 3行目             
                                datFile.M_Control.Prop10 = int.Parse(lineArr[++col]);    // 4行目             
                                datFile.M_Control.Prop11 = int.Parse(lineArr[++col]);    // 5行目             
                                break;
                            case 3:
                                datFile.M_Control.Prop12 = int.Parse(lineArr[col]);    // 1行目
                                datFile.M_Control.Prop13 = double.Parse(lineArr[++col]); // 2行目  幅厚比(一般管) :Flange
                                datFile.M_Control.Prop14 = double.Parse(lineArr[++col]); // 3行目
                                datFile.M_Control.Prop15 = Util.ParseDoubleOrNull(lineArr[++col]);   // 4行目  幅厚比(落し蓋)
                                datFile.M_Control.Prop16 = Util.ParseIntOrNull(lineArr[++col]); // 5行目
                                break;
                            case 4:
                                datFile.M_Control.Prop17 = int.Parse(lineArr[col]); // 1行目
                                datFile.M_Control.Prop18 = double.Parse(lineArr[++col]); // 2行目 幅厚比(一般管) :Web
                                datFile.M_Control.Prop19 = double.Parse(lineArr[++col]); // 3行目
                                datFile.M_Control.Prop20 = double.Parse(lineArr[++col]); // 4行目
                                datFile.M_Control.Prop21 = double.Parse(lineArr[++col]); // 5行目 幅厚比(落し蓋)
                                datFile.M_Control.Prop22 = Util.ParseDoubleOrNull(lineArr[++col]);   // 6行目
                                break;
                            case 5:
                                datFile.M_Control.Prop23 = int.Parse(lineArr[col]); // 1行目
                                datFile.M_Control.Prop24 = int.Parse(lineArr[++col]); // 2行目
                                datFile.M_Control.Prop25 = int.Parse(lineArr[++col]); // 3行目
                                datFile.M_Control.Prop26 = int.Parse(lineArr[++col]); // 4行目
                                datFile.M_Control.Prop27 = Util.ParseIntOrNull(lineArr[++col]); // 5行目
                                datFile.M_Control.Prop28 = double.Parse(lineArr[++col]); // 6行目  局部座屈,横座屈(一般管) :補剛材間隔1比
                                datFile.M_Control.Prop29 = int.Parse(lineArr[++col]); // 7行目
                                datFile.M_Control.横補剛間隔の最大 = Util.ParseDoubleOrNull(lineArr[++col]);   // 8行目
                                datFile.M_Control.Prop31 = Util.ParseIntOrNull(lineArr[++col]); // 9行目
                                break;
                            case 6:
                                datFile.M_Control.Prop32 = int.Parse(lineArr[col]); // 1行目
                                datFile.M_Control.Prop33 = int.Parse(lineArr[++col]); // 2行目
                                datFile.M_Control.Prop34 = int.Parse(lineArr[++col]); // 3行目
                                datFile.M_Control.Prop35 = int.Parse(lineArr[++col]); // 4行目
                                datFile.M_Control.Prop36 = Util.ParseIntOrNull(lineArr[++col]); // 5行目
                                datFile.M_Control.Prop37 = double.Parse(lineArr[++col]); // 6行目
                                datFile.M_Control.Prop38 = double.Parse(lineArr[++col]); // 7行目
                                datFile.M_Control.Prop39 = double.Parse(lineArr[++col]); // 8行目
                                break;
                            // A seventh or later data row under one M_Control header reaches this
                            // branch. The load is aborted with a message rather than the row being
                            // ignored.
                            default:
                                UIUtil.ShowMessageBox("規定されていない動作です");
                                datFile = null;
                                break;
                        }
                        break;

                    // One row per node with eleven fields. Only the node number is read with
                    // int.Parse and is strictly required. Coordinates go through
                    // ParseDoubleOrZero, and Temperature uses a different helper from the other
                    // optional fields.
                    case DatFile.CommandType.Node:
                        StanModel_Node node = new StanModel_Node();
                        node.No = int.Parse(lineArr[col]);                   // 1行目
                        node.X = Util.ParseDoubleOrZero(lineArr[++col]);      // 2行目
                        node.Y = Util.ParseDoubleOrZero(lineArr[++col]);      // 3行目
                        node.Z = Util.ParseDoubleOrZero(lineArr[++col]);      // 4行目
                        node.Temperature = Util.ParseDoubleOrNull_ParseErrorReturnNull(lineArr[++col]); // 5行目
                        node.Prop6 = Util.ParseIntOrNull(lineArr[++col]);    // 6行目
                        node.Prop7 = Util.ParseDoubleOrNull(lineArr[++col]); // 7行目
                        node.Prop8 = Util.ParseDoubleOrNull(lineArr[++col]); // 8行目
                        node.Prop9 = Util.ParseDoubleOrNull(lineArr[++col]); // 9行目
                        node.Prop10 = Util.ParseDoubleOrNull(lineArr[++col]); // 10行目
                        // The eleventh field is stored as raw text with no conversion.
                        node.Prop11 = lineArr[++col];                         // 11行目: Acceleration Text
                        // Nodes are stored under their No value rather than appended. An exception
                        // from this Add, for example on a repeated key, is caught and reported
                        // like a parse error.
                        datFile.Nodes.Add(node.No, node);  // キーをNoプロパティにして追加する。
                        break;

                    // One row per material with seven fields. No and E are read with the strict
                    // parsers, and the name is kept as raw text. Materials are appended in file
                    // order.
                    case DatFile.CommandType.Material:
                        //7行にわたるやつを入れる。
                        StanModel_Material material = new StanModel_Material();
                        material.No = int.Parse(lineArr[col]);       // 1行目
                        material.E = double.Parse(lineArr[++col]);   // 2行目
                        material.G = Util.ParseDoubleOrNull(lineArr[++col]);    // 3行目
                        material.CTE = Util.ParseDoubleOrNull(lineArr[++col]);  // 4行目
                        material.PoissonRatio = Util.ParseDoubleOrNull(lineArr[++col]);   // 5行目
                        material.UnitWeight = Util.ParseDoubleOrNull(lineArr[++col]);    // 6行目
                        material.Name = lineArr[++col];              // 7行目: 名称
                        datFile.Materials.Add(material);
                        break;

                    // M_Material is a single settings object, so each row under this header
                    // overwrites the values set by the row before. A row must still supply all
                    // sixteen fields.
                    case DatFile.CommandType.M_Material:
                        datFile.M_Material.Prop1 = Util.ParseIntOrNull(lineArr[col]);          // 1行目
                        datFile.M_Material.Prop2 = Util.ParseDoubleOrNull(lineArr[++col]);       // 2行目 ：塑性断面係数比 梁せい方向
                        datFile.M_Material.Prop3 = Util.ParseDoubleOrNull(lineArr[++col]);       // 3行目 ：塑性断面係数比 梁幅方向
                        datFile.M_Material.Prop4 = Util.ParseIntOrNull(lineArr[++col]);        // 4行目
                        datFile.M_Material.Prop5 = Util.ParseDoubleOrNull(lineArr[++col]);       // 5行目   塑性断面係数比 柱せい方向
                        datFile.M_Material.Prop6 = Util.ParseIntOrNull(lineArr[++col]);        // 6行目
                        datFile.M_Material.Prop7 = Util.ParseDoubleOrNull(lineArr[++col]);       // 7行目  塑性断面係数比 柱幅方向
                        datFile.M_Material.Prop8 = Util.ParseIntOrNull(lineArr[++col]);        // 8行目: (常に1が設定されている)
                        datFile.M_Material.Prop9 = Util.ParseDoubleOrNull(lineArr[++col]);       // 9行目
                        datFile.M_Material.Prop10 = Util.ParseIntOrNull(lineArr[++col]);       // 10行目:(常に1が設定されている)
                        datFile.M_Material.Prop11 = Util.ParseDoubleOrNull(lineArr[++col]);      // 11行目
                        // The four steel-type fields pass SteelType.Noset as the helper's second
                        // argument.
                        datFile.M_Material.梁フランジ鋼材種別 = Util.EnumParseFromIntStr<SteelType>(lineArr[++col], SteelType.Noset); // 12行目:　梁フランジ鋼材種別
                        datFile.M_Material.梁ウェブ鋼材種別 = Util.EnumParseFromIntStr<SteelType>(lineArr[++col], SteelType.Noset);  // 13行目:　梁ウェブ鋼材種別
                        datFile.M_Material.柱フランジ鋼材種別 = Util.EnumParseFromIntStr<SteelType>(lineArr[++col], SteelType.Noset); // 14行目:　柱フランジ鋼材種別
                        datFile.M_Material.柱ウェブ鋼材種別 = Util.EnumParseFromIntStr<SteelType>(lineArr[++col], SteelType.Noset);  // 15行目:　柱ウェブ鋼材種別
                        datFile.M_Material.Prop16 = Util.ParseDoubleOrNull(lineArr[++col]);     // 16行目
                        break;

                    // One row per section with 23 fields. The section is identified by the text in
                    // its first field, and MaterialNo and Type are the only fields read with
                    // int.Parse.
                    case DatFile.CommandType.Section:
                        //23行にわたるやつを入れる。
                        StanModel_Section section = new StanModel_Section();
                        section.断面ID = lineArr[col];                                      // 1行目: 断面名 (ID)
                        section.MaterialNo = int.Parse(lineArr[++col]);                    // 2行目
                        section.Type = int.Parse(lineArr[++col]);                          // 3行目
                        section.断面形状 = Util.EnumParseFromIntStr<dat_SectionProportionType>(lineArr[++col]);                      // 4行目
                        section.P1 = Util.ParseDoubleOrZero(lineArr[++col]);                // 5行目
                        section.P2 = Util.ParseDoubleOrZero(lineArr[++col]);                // 6行目
                        section.tw = Util.ParseDoubleOrZero(lineArr[++col]);                // 7行目
                        section.tf = Util.ParseDoubleOrZero(lineArr[++col]);                // 8行目
                        section.r = Util.ParseDoubleOrZero(lineArr[++col]);                 // 9行目
                        section.UnitWeight = Util.ParseDoubleOrZero(lineArr[++col]);       // 10行目:単位重量
                        section.Ky = Util.ParseDoubleOrZero(lineArr[++col]);               // 11行目: せん断断面積比y
                        section.Kz = Util.ParseDoubleOrZero(lineArr[++col]);               // 12行目: せん断断面積比z
                        section.PhiY = Util.ParseDoubleOrZero(lineArr[++col]);             // 13行目
                        section.PhiZ = Util.ParseDoubleOrZero(lineArr[++col]);             // 14行目
                        // Zy and Zz use the ParseErrorReturnNull helper instead of the OrZero
                        // helper used for the other section values.
                        section.Zy = Util.ParseDoubleOrNull_ParseErrorReturnNull(lineArr[++col]); // 15行目: 断面係数y
                        section.Zz = Util.ParseDoubleOrNull_ParseErrorReturnNull(lineArr[++col]); // 16行目: 断面係数z
                        section.ConsiderAxialDisplacement = Util.ParseIntOrNull(lineArr[++col]); // 17行目: 部材の伸び縮みを考慮する
                                                                                                   // 18 行目: 描画断面記号
                        section.DrawSectionNo = Util.EnumParseFromIntStr<datDraw_SectionProportionType>(lineArr[++col]);
                        section.DrawP1 = Util.ParseDoubleOrZero(lineArr[++col]);            // 19行目
                        section.DrawP2 = Util.ParseDoubleOrZero(lineArr[++col]);            // 20行目
                        section.DrawP3 = Util.ParseDoubleOrZero(lineArr[++col]);            // 21行目
                        section.DrawP4 = Util.ParseDoubleOrZero(lineArr[++col]);            // 22行目
                        // Because the whole line was split on commas, only the text up to the next
                        // comma ends up in Comment. Any further parts are extra fields and are
                        // ignored.
                        section.Comment = lineArr[++col];            // 23行目: 解説文

                        // Sections are kept as a list in file order. Nothing here checks whether
                        // the same 断面ID appears more than once.
                        datFile.Sections.Add(section);
                        break;

                    // One row per M_Section with 51 fields. Apart from the first field, every
                    // field goes through a Util helper rather than int.Parse or double.Parse.
                    case DatFile.CommandType.M_Section:
                        StanModel_M_Section msection = new StanModel_M_Section();
                        msection.断面ID = lineArr[col];                                       // 1行目: 断面名 (ID)
                        msection.部材種別 = Util.EnumParseFromIntStr<CrossSectionElementType>(lineArr[++col]); // 2行目
                        msection.Prop3 = Util.ParseIntOrNull(lineArr[++col]);               // 3行目
                        msection.Prop4 = Util.ParseDoubleOrNull(lineArr[++col]);            // 4行目
                        msection.Prop5 = Util.ParseDoubleOrNull(lineArr[++col]);            // 5行目
                        msection.Prop6 = Util.ParseDoubleOrNull(lineArr[++col]);            // 6行目
                        msection.Prop7 = Util.ParseDoubleOrNull(lineArr[++col]);            // 7行目
                        msection.Prop8 = Util.ParseDoubleOrNull(lineArr[++col]);            // 8行目
                        msection.Prop9 = Util.ParseIntOrNull(lineArr[++col]);               // 9行目
                        msection.Prop10 = Util.ParseIntOrNull(lineArr[++col]);               // 10行目
                        msection.Prop11 = Util.ParseIntOrNull(lineArr[++col]);               // 11行目
                        msection.Prop12 = Util.ParseDoubleOrNull(lineArr[++col]);            // 12行目
                        msection.Prop13 = Util.ParseIntOrNull(lineArr[++col]);               // 13行目
                        msection.Prop14 = Util.ParseIntOrNull(lineArr[++col]);               // 14行目
                        msection.Prop15 = Util.ParseIntOrNull(lineArr[++col]);               // 15行目
                        msection.Prop16 = Util.ParseIntOrNull(lineArr[++col]);               // 16行目
                        msection.Prop17 = Util.ParseDoubleOrNull(lineArr[++col]);            // 17行目
                        msection.Prop18 = Util.ParseDoubleOrNull(lineArr[++col]);            // 18行目
                        msection.Prop19 = Util.ParseDoubleOrNull(lineArr[++col]);            // 19行目
                        // The two steel-type fields use the OrNull enum helper, whereas M_Material
                        // uses the helper that takes a SteelType.Noset argument.
                        msection.フランジ鋼材種別 = Util.EnumParseOrNullFromIntStr<SteelType>(lineArr[++col]);  // フランジ鋼材種別
                        msection.ウェブ鋼材種別 = Util.EnumParseOrNullFromIntStr<SteelType>(lineArr[++col]);   // ウェブ鋼材種別
                        msection.断面形状 = Util.EnumParseFromIntStr<mr_input_SectionProportionType>(lineArr[++col]);                    // 23行目: 断面形状番号
                        msection.HX = Util.ParseDoubleOrNull(lineArr[++col]);                 // 24行目: H (x方向)
                        msection.BX = Util.ParseDoubleOrNull(lineArr[++col]);                 // 25行目: B (x方向)
                        msection.TwX = Util.ParseDoubleOrNull(lineArr[++col]);                // 26行目: tw (x方向)
                        msection.TfX = Util.ParseDoubleOrNull(lineArr[++col]);                // 27行目: tf (x方向)
                        msection.RX = Util.ParseDoubleOrNull(lineArr[++col]);                 // 28行目: r (x方向)
                        msection.Prop28 = Util.ParseDoubleOrNull(lineArr[++col]);            // 29行目
                        msection.Prop29 = Util.ParseDoubleOrNull(lineArr[++col]);            // 30行目
                        msection.Prop30 = Util.ParseIntOrNull(lineArr[++col]);               // 31行目
                        msection.Prop31 = Util.ParseDoubleOrNull(lineArr[++col]);            // 32行目
                        msection.Prop32 = Util.ParseDoubleOrNull(lineArr[++col]);            // 33行目
                        msection.Prop33 = Util.ParseDoubleOrNull(lineArr[++col]);            // 34行目
                        msection.Prop34 = Util.ParseDoubleOrNull(lineArr[++col]);            // 35行目
                        msection.Prop35 = Util.ParseDoubleOrNull(lineArr[++col]);            // 36行目
                        msection.Prop36 = Util.ParseDoubleOrNull(lineArr[++col]);            // 37行目
                        msection.Prop37 = Util.ParseDoubleOrNull(lineArr[++col]);            // 38行目
                        msection.直接入力_A = Util.ParseDoubleOrNull(lineArr[++col]);         // 39行目: (直接入力時)A
                        msection.直接入力_ZX = Util.ParseDoubleOrNull(lineArr[++col]);        // 40行目: (直接入力時)Zx
                        msection.直接入力_ZY = Util.ParseDoubleOrNull(lineArr[++col]);        // 41行目: (直接入力時)Zy
                        msection.直接入力_AsX = Util.ParseDoubleOrNull(lineArr[++col]);       // 42行目: (直接入力時)Asx
                        msection.直接入力_AsY = Util.ParseDoubleOrNull(lineArr[++col]);       // 43行目: (直接入力時)Asy
                        msection.直接入力_iX = Util.ParseDoubleOrNull(lineArr[++col]);        // 44行目: (直接入力時)ix
                        msection.直接入力_iY = Util.ParseDoubleOrNull(lineArr[++col]);        // 45行目: (直接入力時)iy
                        // The helper is given TensionElementType.Normal as its second argument.
                        msection.TensionElement = Util.EnumParseFromIntStr<TensionElementType>(lineArr[++col], TensionElementType.Normal);  // 46行目: 柱材
                        msection.Prop46 = Util.ParseIntOrNull(lineArr[++col]);               // 47行目
                        msection.Prop47 = Util.ParseDoubleOrNull(lineArr[++col]);            // 48行目
                        msection.Prop48 = Util.ParseDoubleOrNull(lineArr[++col]);            // 49行目
                        msection.Prop49 = Util.ParseDoubleOrNull(lineArr[++col]);            // 50行目
                        msection.Prop50 = Util.ParseDoubleOrNull(lineArr[++col]);            // 51行目
                        datFile.M_Sections.Add(msection);
                        break;

                    // One row per rigid zone with five fields. Only the zone number is read with
                    // int.Parse.
                    case DatFile.CommandType.RigidZone:
                        StanModel_RigidZone rigid = new StanModel_RigidZone();
                        rigid.剛域番号 = int.Parse(lineArr[col]);            // 1行目
                        rigid.yi = Util.ParseDoubleOrNull(lineArr[++col]);   // 2行目
                        rigid.yj = Util.ParseDoubleOrNull(lineArr[++col]);   // 3行目
                        rigid.zi = Util.ParseDoubleOrNull(lineArr[++col]);   // 4行目
                        rigid.zj = Util.ParseDoubleOrNull(lineArr[++col]);   // 5行目
                        datFile.RigidZones.Add(rigid);
                        break;

                    // One row per member with 30 fields. The member number and both node numbers
                    // are required integers. Whether the nodes and the section named by 断面ID exist
                    // is not checked here.
                    case DatFile.CommandType.Member:
                        StanModel_Member member = new StanModel_Member();
                        member.部材番号 = int.Parse(lineArr[col]);          //   1行目
                        member.NodeNoI = int.Parse(lineArr[++col]);         //   2行目
                        member.NodeNoJ = int.Parse(lineArr[++col]);         //   3行目
                        // Fields 4 to 9 are kept as raw strings and are not converted to numbers.
                        member.Ix = lineArr[++col];       //   4行目
                        member.Iy = lineArr[++col];       //   5行目
                        member.Iz = lineArr[++col];       //   6行目
                        member.Jx = lineArr[++col];       //   7行目
                        member.Jy = lineArr[++col];       //   8行目
                        member.Jz = lineArr[++col];       //   9行目
                        member.断面ID = lineArr[++col];   //  10行目
                        member.RigidNo = Util.ParseIntOrNull(lineArr[++col]);     //  11行目
                        member.Axis = Util.ParseIntOrNull(lineArr[++col]); // 12行目
                        member.P1 = Util.ParseDoubleOrZero(lineArr[++col]);       //  13行目
                        member.P2 = Util.ParseDoubleOrZero(lineArr[++col]);       //  14行目
                        member.P3 = Util.ParseDoubleOrZero(lineArr[++col]);       //  15行目
                        member.DrawSizeI = Util.ParseDoubleOrZero(lineArr[++col]);   //  16行目
                        member.DrawSizeJ = Util.ParseDoubleOrZero(lineArr[++col]);   //  17行目
                        // The five M_Section names are stored as text. No lookup against
                        // M_Sections happens while reading.
                        member.M_SectionNameI = lineArr[++col];    //  18行目
                        member.M_SectionNameJ = lineArr[++col];    //  19行目
                        member.M_SectionNameC = lineArr[++col];    //  20行目
                        member.M_SectionNameJointI = lineArr[++col];    //  21行目
                        member.M_SectionNameJointJ = lineArr[++col];    //  22行目
                        member.M_FaceIx = Util.ParseDoubleOrNull(lineArr[++col]);     //  23行目
                        member.M_FaceIy = Util.ParseDoubleOrNull(lineArr[++col]);     //  24行目
                        member.M_FaceJx = Util.ParseDoubleOrNull(lineArr[++col]);     //  25行目
                        member.M_FaceJy = Util.ParseDoubleOrNull(lineArr[++col]);     //  26行目
                        member.M_JointI = Util.ParseDoubleOrNull(lineArr[++col]);     //  27行目
                        member.M_JointJ = Util.ParseDoubleOrNull(lineArr[++col]);     //  28行目
                        member.BucklingMagnificationX = Util.ParseDoubleOrNull(lineArr[++col]);     //  29行目
                        member.BucklingMagnificationY = Util.ParseDoubleOrNull(lineArr[++col]);     //  30行目
                        datFile.Members.Add(member);
                        break;

                    // One row per truss with ten fields. The member number and node numbers are
                    // required, and Type goes through ParseIntOrDefault with 0.
                    case DatFile.CommandType.Truss:
                        StanModel_Truss truss = new StanModel_Truss();
                        truss.部材番号 = int.Parse(lineArr[col]);          //   1行目
                        truss.NodeNoI = int.Parse(lineArr[++col]);         //   2行目
                        truss.NodeNoJ = int.Parse(lineArr[++col]);         //   3行目
                        truss.断面ID = lineArr[++col];   //   4行目
                        truss.Type = Util.ParseIntOrDefault(lineArr[++col], 0);       //   5行目
                        truss.DrawSizeI = Util.ParseDoubleOrNull(lineArr[++col]);    //   6行目
                        truss.DrawSizeJ = Util.ParseDoubleOrNull(lineArr[++col]);    //   7行目
                        truss.M_SectionName = lineArr[++col];  //   8行目
                        truss.BucklingMagnificationX = Util.ParseDoubleOrNull(lineArr[++col]); //   9行目
                        truss.BucklingMagnificationY = Util.ParseDoubleOrNull(lineArr[++col]); // 10行目
                        datFile.Trusses.Add(truss);
                        break;

                    // One row per calculation case with four fields. No, BoundaryNo and UpliftType
                    // are read with int.Parse, and Name is kept as raw text.
                    case DatFile.CommandType.CalculationCase:
                        StanModel_Calculation_Case calcCase = new StanModel_Calculation_Case();
                        calcCase.No = int.Parse(lineArr[col]);               // 1行目
                        calcCase.Name = lineArr[++col];       // 2行目（ケース名）
                        calcCase.BoundaryNo = int.Parse(lineArr[++col]);    // 3行目（境界条件番号）
                        calcCase.UpliftType = int.Parse(lineArr[++col]);    // 4行目（浮き上がり取り扱い区分）
                        datFile.CalculationCases.Add(calcCase);
                        break;

                    // Data rows that come before any command name, or after a one-field line that
                    // is not a command name, land here and are skipped without error.
                    case DatFile.CommandType.NOSET:
                        //特に意味のない条件分岐
                        break;

                    // Any CommandType value that has no case of its own aborts the load with a
                    // message.
                    default:
                        UIUtil.ShowMessageBox("規定されていない動作です");
                        datFile = null;
                        break;
                }
            }
            catch
            {
                // The reported row and column are 1-based, for example col 4 on file line 10
                // gives "10行, 5列". The column points to the field being parsed when the exception
                // occurred.
                UIUtil.ShowMessageBox("{0}読み込みエラー: {1}行, {2}列", Common.DAT_FILE_EXP, lineIndex + 1, col + 1);
                // The whole load is aborted, because getDatFile stops as soon as this method
                // returns null.
                datFile = null;
            }

            // This is the datFile that was passed in when the row was accepted, or null after a
            // failure or an unhandled command.
            return datFile;
        }

        /// <summary>
        /// 鋼材断面計算用のチェック
        /// </summary>
        /// <param name="datFile"></param>
        /// <param name="mr_inputFile"></param>
        /// <returns></returns>
        public static string CheckMRValidFile_Steel(DatFile datFile, MR_inputFile mr_inputFile)
        {
            // Every check appends its messages to this builder, so one call reports all problems
            // together instead of stopping at the first one. The steel check runs the unit system,
            // calculation settings, material, section list and single-element checks in that
            // order.
            StringBuilder sb = new StringBuilder();

            //■単位系
            //  単位系→  (常に0が格納されていることとしてよい)
            //      0   MKS 重力単位系
            //      1   STAN 単位系
            //      2   cgs 単位系
            //      3   MKS 単位系
            //      4   無単位系
            if (datFile.Control.Prop4 == (int)UnitUtil.UnitCombination.StanUnitCategory.STAN_Unit || datFile.Control.Prop4 == (int)UnitUtil.UnitCombination.StanUnitCategory.None_Unit)
            {
                // Prop4 of the Control row is compared against the STAN and no-unit categories of
                // StanUnitCategory. The message is added, but the remaining checks still run.
                sb.AppendLine("単位系にSTAN系、無単位系が設定されています。断面算定ではこの単位系は対象外です。");
            }
            //■.dat内に必要なデータ
            //計算設定
            SectionCalcSettingForm.CheckMR_Control(datFile, mr_inputFile.MR_Control, sb);
            //材料設定
            MaterialSettingForm.CheckMR_Material(mr_inputFile.MR_Material, sb);

            //断面リスト
            // 本数=0 : NG
            // 上記チェック後
            SectionDataForm.CheckSection_MR_Section_Steel(datFile, mr_inputFile.MR_Sections, sb);

            //続けて計算が可能か?.
            string msg;
            // This check reports through an out string rather than the shared builder, so its text
            // is merged in below.
            SingleElementForm.CheckValidSingleElement(mr_inputFile.MR_SingleElements, datFile, out msg);
            if (msg != Common.EMPTY)
            {
                // Append adds no line break of its own, unlike the AppendLine used for the unit
                // message.
                sb.Append(msg);
            }

            // An empty string here means no check added any text.
            return sb.ToString();
        }

        /// <summary>
        /// 木材断面計算用のチェック
        /// </summary>
        /// <param name="datFile"></param>
        /// <param name="mr_inputFile"></param>
        /// <returns></returns>
        public static string CheckMRValidFile_Wood(DatFile datFile, MR_inputFile mr_inputFile)
        {
            // The wood check runs only the unit system check and the wood section list check. The
            // calculation settings, material and single-element checks are not part of it.
            StringBuilder sb = new StringBuilder();

            //■単位系
            //  単位系→  (常に0が格納されていることとしてよい)
            //      0   MKS 重力単位系
            //      1   STAN 単位系
            //      2   cgs 単位系
            //      3   MKS 単位系
            //      4   無単位系
            if (datFile.Control.Prop4 == (int)UnitUtil.UnitCombination.StanUnitCategory.STAN_Unit || datFile.Control.Prop4 == (int)UnitUtil.UnitCombination.StanUnitCategory.None_Unit)
            {
                sb.AppendLine("単位系にSTAN系、無単位系が設定されています。断面算定ではこの単位系は対象外です。");
            }

            //断面リスト
            // 本数=0 : NG
            // 上記チェック後
            SectionDataForm.CheckSection_MR_Section_Wood(datFile, mr_inputFile.MR_Sections_Wood, sb);


            // An empty string here means neither of the two checks added any text.
            return sb.ToString();
        }
    }
}
