/*
 * Reduces wood check results to one row per member, element type, section symbol and calculation
 * case, keeping the largest stresses, allowable stresses and check ratios. It then writes that
 * table as comma-separated text and can read it back. ConvertFile builds the keyed dictionary.
 * WriteFile passes that dictionary to getStrData, which produces a header and one sorted line per
 * key. ReadMR_W_MemberLSTFile rebuilds a dictionary from such a file. The dictionary, held in
 * MR_W_MemberLSTFile.MR_W_MemberLSTDataDic, is what passes between these steps, so its keys and
 * column layout must agree on both the writing and reading sides.
 */
using PELTERA.XSection;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PELTERA.XSection
{
    /// <summary>
    /// The identity fields 部材種別, 要素種別, 部材番号 and 断面ID can only be set through the constructor, while
    /// RmMax, RsMax and RMRSMax stay publicly writable after creation.
    /// </summary>
    internal class SectionMaxData_Wood
    {
        public CrossSectionElementType 部材種別 { get; private set; }
        public MemberTrussType 要素種別 { get; private set; }
        public int 部材番号 { get; private set; }
        public string 断面ID { get; private set; }

        public double RmMax { get; set; }
        public double RsMax { get; set; }
        public double RMRSMax { get; set; }

        public SectionMaxData_Wood(
            CrossSectionElementType 部材種別, MemberTrussType 要素種別, int 部材番号,
            string 断面ID, double rmMax, double rsMax, double rmRsMax)
        {
            this.部材種別 = 部材種別;
            this.要素種別 = 要素種別;
            this.部材番号 = 部材番号;
            this.断面ID = 断面ID;
            RmMax = rmMax;
            RsMax = rsMax;
            RMRSMax = rmRsMax;
        }
    }

    /// <summary>
    /// 部材の節点情報
    /// </summary>
    public class NodeSet_Wood
    {
        /// <summary>
        /// 始端ノード番号
        /// </summary>
        public int NodeI { get; set; }

        /// <summary>
        /// 終端ノード番号
        /// </summary>
        public int NodeJ { get; set; }

        /// <summary>
        /// 部材長
        /// </summary>
        public double Length { get; set; }

        /// <summary>
        /// Stores the two end node numbers and the length exactly as given; the constructor does
        /// not check that the nodes differ or that the length is positive.
        /// </summary>
        public NodeSet_Wood(int nodeI, int nodeJ, double length)
        {
            NodeI = nodeI;
            NodeJ = nodeJ;
            Length = length;
        }
    }


    /// <summary>
    /// MR_W_MemberLSTFileを作成する一連のメソッドを持つ
    /// </summary>
    public static class MR_W_MenberLSTFileManager
    {
        /// <summary>
        /// .outファイルを.lst用に変換する
        /// </summary>
        /// <param name="mr_ps_outFile_wood">変換するoutFile</param>
        /// <returns>変換した.lstファイル</returns>
        public static MR_W_MemberLSTFile ConvertFile(MR_PS_OUTFile_Wood mr_ps_outFile_wood)
        {
            MR_W_MemberLSTFile mr_w_groupLSTFile = new MR_W_MemberLSTFile();

            // 変換したControlDataを追加
            Dictionary<MR_W_MemberKey, MR_W_MemberLSTData> mr_w_memberLSTDataDic = new Dictionary<MR_W_MemberKey, MR_W_MemberLSTData>(new MR_W_MemberKeyComparer());

            // Records are folded into the dictionary by key, and key equality comes from
            // MR_W_MemberKeyComparer; each record either starts a new entry or updates the one
            // already stored for its key.
            foreach (MR_PS_OUTData_Wood mr_ps_outData_wood in mr_ps_outFile_wood.Datas)
            {
                MR_W_MemberLSTData mr_w_memberLSTData;
                // The key combines member number, element type, section symbol and calculation
                // case, so the same member under two load cases yields two separate rows.
                MR_W_MemberKey mr_w_memberKey = new MR_W_MemberKey(mr_ps_outData_wood.部材番号, mr_ps_outData_wood.要素種別, mr_ps_outData_wood.断面記号, mr_ps_outData_wood.CalculationCaseNo);
                if (mr_w_memberLSTDataDic.ContainsKey(mr_w_memberKey))
                {
                    mr_w_memberLSTData = mr_w_memberLSTDataDic[mr_w_memberKey];
                }
                else
                {
                    mr_w_memberLSTData = new MR_W_MemberLSTData();
                }

                // Each allowable stress, each check ratio, σb and τ keep the largest value seen
                // for the key, the first comparison being against the new entry's initial value;
                // for example fb values 2.1 then 1.8 leave 2.1.
                if (mr_w_memberLSTData.fb < mr_ps_outData_wood.fb)
                {
                    mr_w_memberLSTData.fb = mr_ps_outData_wood.fb;
                }
                if (mr_w_memberLSTData.fc < mr_ps_outData_wood.fc)
                {
                    mr_w_memberLSTData.fc = mr_ps_outData_wood.fc;
                }
                if (mr_w_memberLSTData.fs < mr_ps_outData_wood.fs)
                {
                    mr_w_memberLSTData.fs = mr_ps_outData_wood.fs;
                }
                if (mr_w_memberLSTData.ft < mr_ps_outData_wood.ft)
                {
                    mr_w_memberLSTData.ft = mr_ps_outData_wood.ft;
                }
                if (mr_w_memberLSTData.αb < mr_ps_outData_wood.αb)
                {
                    mr_w_memberLSTData.αb = mr_ps_outData_wood.αb;
                }
                if (mr_w_memberLSTData.αc < mr_ps_outData_wood.αc)
                {
                    mr_w_memberLSTData.αc = mr_ps_outData_wood.αc;
                }
                if (mr_w_memberLSTData.αcb < mr_ps_outData_wood.αcb)
                {
                    mr_w_memberLSTData.αcb = mr_ps_outData_wood.αcb;
                }
                if (mr_w_memberLSTData.αs < mr_ps_outData_wood.αs)
                {
                    mr_w_memberLSTData.αs = mr_ps_outData_wood.αs;
                }
                if (mr_w_memberLSTData.αt < mr_ps_outData_wood.αt)
                {
                    mr_w_memberLSTData.αt = mr_ps_outData_wood.αt;
                }
                if (mr_w_memberLSTData.αtb < mr_ps_outData_wood.αtb)
                {
                    mr_w_memberLSTData.αtb = mr_ps_outData_wood.αtb;
                }
                if (mr_w_memberLSTData.σb < mr_ps_outData_wood.σb)
                {
                    mr_w_memberLSTData.σb = mr_ps_outData_wood.σb;
                }
                // σct is compared by magnitude but stored with its sign, so readings of -5.0 then
                // 3.0 keep -5.0, while a later 6.0 would replace it.
                if (Math.Abs(mr_w_memberLSTData.σct) < Math.Abs(mr_ps_outData_wood.σct))
                {
                    mr_w_memberLSTData.σct = mr_ps_outData_wood.σct;
                }
                if (mr_w_memberLSTData.τ < mr_ps_outData_wood.τ)
                {
                    mr_w_memberLSTData.τ = mr_ps_outData_wood.τ;
                }
                // Buckling lengths, λ and η are not maximised: every record overwrites them, so
                // the entry ends with the values of the last record read for its key.
                mr_w_memberLSTData.Lk = mr_ps_outData_wood.Lk;
                mr_w_memberLSTData.Lk_orthogonal = mr_ps_outData_wood.Lk_orthogonal;
                mr_w_memberLSTData.λ = mr_ps_outData_wood.λ;
                mr_w_memberLSTData.η = mr_ps_outData_wood.η;

                // Assigning through the indexer adds the entry the first time the key appears and
                // otherwise stores the updated object back under the same key.
                mr_w_memberLSTDataDic[mr_w_memberKey] = mr_w_memberLSTData;
            }
            // The file object receives the whole dictionary together with its comparer, so later
            // lookups in it use the same key equality.
            mr_w_groupLSTFile.MR_W_MemberLSTDataDic = mr_w_memberLSTDataDic;
            return mr_w_groupLSTFile;
        }


        /// <summary>
        /// MR_W_MemberLSTFileを作成し、出力する
        /// </summary>
        /// <param name="filePath">出力するファイルパス</param>
        /// <param name="mr_w_groupLSTFile">作成する元となるファイル</param>
        public static void WriteFile(string filePath, MR_W_MemberLSTFile mr_w_groupLSTFile)
        {
            // ファイル内容を書く
            List<string> fileLines = getStrData(mr_w_groupLSTFile.MR_W_MemberLSTDataDic);

            // WriteAllLines creates or overwrites the target file and writes the header and data
            // lines with the encoding held in Common.SHIFT_JIS; an unwritable path surfaces as an
            // exception from this call.
            System.IO.File.WriteAllLines(
                filePath,
                fileLines,
                Common.SHIFT_JIS
                );
        }

        /// <summary>
        /// .lstファイルを読み込む
        /// </summary>
        /// <param name="filePath">.lstファイルのパス</param>
        /// <returns>.lstファイル（失敗した時はnull）</returns>
        public static MR_W_MemberLSTFile ReadMR_W_MemberLSTFile(string filePath)
        {
            MR_W_MemberLSTFile mr_w_memberLSTFile = new MR_W_MemberLSTFile();

            // Each record is a list of column strings, and the first record is the header line
            // that getStrData writes.
            var records = Util.ReadCsv(filePath);

            // 先頭行は無視する
            for (int i = 0; i < records.Count; i++)
            {
                if (i == 0) continue;
                // ヘッダー行は無視する

                List<string> record = records[i];
                // Columns 0 to 3 rebuild the key: member number and case go through int.Parse, and
                // the element type is parsed from the enum name, which is how getStrData writes
                // it.
                MR_W_MemberKey mr_w_memberKey = new MR_W_MemberKey(int.Parse(record[0]), Util.EnumParseFromStr<MemberTrussType>(record[1]), record[2], int.Parse(record[3]));
                // A row with fewer than the 21 written columns, or a key that was already read,
                // makes the whole read return null and discards every row collected so far.
                if (record.Count < 21 || mr_w_memberLSTFile.MR_W_MemberLSTDataDic.ContainsKey(mr_w_memberKey))
                {
                    // 足りない行があるか、すでに一度同じ断面記号が読まれている場合はnullを返して処理終了
                    // ここで処理するのはすごく微妙
                    return null;
                }
                else
                {
                    // Only columns 8 to 20 are parsed, so Lk, Lk_orthogonal, λ and η in the
                    // rebuilt data keep whatever a new MR_W_MemberLSTData starts with.
                    MR_W_MemberLSTData mr_w_memberLSTData = new MR_W_MemberLSTData();

                    // Column 3 is the analysis case in the key; the parse offsets here follow the
                    // header order written by getStrData, which places Lkx, Lky, λ and η before
                    // σct.
                    mr_w_memberLSTData.σct = double.Parse(record[8]);
                    mr_w_memberLSTData.σb = double.Parse(record[9]);
                    mr_w_memberLSTData.τ = double.Parse(record[10]);
                    mr_w_memberLSTData.fc = double.Parse(record[11]);
                    mr_w_memberLSTData.ft = double.Parse(record[12]);
                    mr_w_memberLSTData.fb = double.Parse(record[13]);
                    mr_w_memberLSTData.fs = double.Parse(record[14]);
                    mr_w_memberLSTData.αc = double.Parse(record[15]);
                    mr_w_memberLSTData.αt = double.Parse(record[16]);
                    mr_w_memberLSTData.αb = double.Parse(record[17]);
                    mr_w_memberLSTData.αs = double.Parse(record[18]);
                    mr_w_memberLSTData.αcb = double.Parse(record[19]);
                    mr_w_memberLSTData.αtb = double.Parse(record[20]);

                    // Add cannot meet a repeated key here, because the check above has already
                    // returned null for one.
                    mr_w_memberLSTFile.MR_W_MemberLSTDataDic.Add(mr_w_memberKey, mr_w_memberLSTData);
                }
            }

            // A file holding only the header yields an object with an empty dictionary rather than
            // null.
            return mr_w_memberLSTFile;
        }


        /// <summary>
        /// .lst内の文字列リストを得る
        /// </summary>
        /// <param name="mr_w_memberLSTDataDic">ファイルのデータ</param>
        /// <returns>ファイルに書く文字列リスト</returns>
        private static List<string> getStrData(Dictionary<MR_W_MemberKey, MR_W_MemberLSTData> mr_w_memberLSTDataDic)
        {
            List<string> fileLines = new List<string>();

            // These 21 header columns fix the positions that ReadMR_W_MemberLSTFile parses, so any
            // change to the order here must be matched there.
            string header = string.Join(
                Common.COMMA,
                "部材番号",
                "要素種別",
                "断面記号",
                "解析ケース番号",
                "Lkx",
                "Lky",
                "λ",
                "η",
                "σct (N/mm2)",
                "σb (N/mm2)",
                "τ (N/mm2)",
                "fc (N/mm2)",
                "ft (N/mm2)",
                "fb (N/mm2)",
                "fs (N/mm2)",
                "圧縮検定αc",
                "引張検定αt",
                "曲げ検定αb",
                "せん断検定αs",
                "曲げ+圧縮検定αcb",
                "曲げ+引張検定αtb");

            fileLines.Add(header);

            // Rows are sorted by member number, then by element type; OrderBy and ThenBy are
            // stable, so keys that differ only in section or case keep the dictionary's
            // enumeration order.
            foreach (KeyValuePair<MR_W_MemberKey, MR_W_MemberLSTData> expMxData in mr_w_memberLSTDataDic.OrderBy(x => x.Key.MemberNo).ThenBy(x => x.Key.MemberTrussType))
            {
                MR_W_MemberKey mr_w_memberKey = expMxData.Key;
                MR_W_MemberLSTData mr_w_memberLSTData = expMxData.Value;

                // Values are joined through their default ToString, so doubles follow the current
                // culture, as double.Parse does when the file is read back.
                string line = string.Join(
                    Common.COMMA,
                    mr_w_memberKey.MemberNo,
                    mr_w_memberKey.MemberTrussType,
                    mr_w_memberKey.SectionName,
                    mr_w_memberKey.AnalysisCase,
                    mr_w_memberLSTData.Lk,
                    mr_w_memberLSTData.Lk_orthogonal,
                    mr_w_memberLSTData.λ,
                    mr_w_memberLSTData.η,
                    mr_w_memberLSTData.σct,
                    mr_w_memberLSTData.σb,
                    mr_w_memberLSTData.τ,
                    mr_w_memberLSTData.fc,
                    mr_w_memberLSTData.ft,
                    mr_w_memberLSTData.fb,
                    mr_w_memberLSTData.fs,
                    mr_w_memberLSTData.αc,
                    mr_w_memberLSTData.αt,
                    mr_w_memberLSTData.αb,
                    mr_w_memberLSTData.αs,
                    mr_w_memberLSTData.αcb,
                    mr_w_memberLSTData.αtb);
                fileLines.Add(line);
            }
            return fileLines;
        }
    }
}
