using System.Text;

namespace PELTERA.XSection
{
    /// <summary>
    /// DatFileManagerのうち、設定画面のチェックを呼ぶ部分
    /// </summary>
    public static partial class DatFileManager
    {
        /// <summary>
        /// 鋼材断面計算用のチェック
        /// </summary>
        /// <param name="datFile"></param>
        /// <param name="mr_inputFile"></param>
        /// <returns></returns>
        public static string CheckMRValidFile_Steel(DatFile datFile, MR_inputFile mr_inputFile)
        {
            // All problems are collected rather than stopping at the first, and an empty result
            // string means no issues were found.
            StringBuilder sb = new StringBuilder();

            //■単位系
            //  単位系→  (常に0が格納されていることとしてよい)
            //      0   MKS 重力単位系
            //      1   STAN 単位系
            //      2   cgs 単位系
            //      3   MKS 単位系
            //      4   無単位系
            if (datFile.Control.Prop4 == 1 || datFile.Control.Prop4 == 4)
            {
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
            // The single-element check reports through msg rather than through sb, so its text is
            // appended here.
            SingleElementForm.CheckValidSingleElement(mr_inputFile.MR_SingleElements, datFile, out msg);
            if (msg != Common.EMPTY)
            {
                // Append, not AppendLine: msg is added exactly as returned.
                sb.Append(msg);
            }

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
            StringBuilder sb = new StringBuilder();

            //■単位系
            //  単位系→  (常に0が格納されていることとしてよい)
            //      0   MKS 重力単位系
            //      1   STAN 単位系
            //      2   cgs 単位系
            //      3   MKS 単位系
            //      4   無単位系
            if (datFile.Control.Prop4 == 1 || datFile.Control.Prop4 == 4)
            {
                sb.AppendLine("単位系にSTAN系、無単位系が設定されています。断面算定ではこの単位系は対象外です。");
            }

            //断面リスト
            // 本数=0 : NG
            // 上記チェック後
            SectionDataForm.CheckSection_MR_Section_Wood(datFile, mr_inputFile.MR_Sections_Wood, sb);


            return sb.ToString();
        }
    }
}
