/*
 * Rebuilds NrResult.SectionVerificationts from the member list files beside a data file path,
 * turning each row into one NrSectionVerification that carries its stresses, allowables and
 * ratios. Exec reads the normal file and then the burn file. Only the normal pass clears the list,
 * so burn rows are appended after the normal ones and the call order matters.
 */
using System.Collections.Generic;
using PELTERA.Stan;
using PELTERA.Stan.Convert;

namespace PELTERA.STAN_Print
{
    //  部材リストファイル
    internal static class SetMemberLSTFile
    {
        //  部材リストファイルの読み込み
        public static bool Exec(
            string stanDataFilePath, NrResult nrResult, StanModel model)
        {
            string fileName;

            // The file path is the data path with an extension appended. If the file is missing,
            // nrResult is left untouched and Exec still reports success.
            fileName = stanDataFilePath + Common.M_W_MemberLST_EXT;
            if (!System.IO.File.Exists(fileName)) { return true; }

            setNrResult(
                MR_W_MenberLSTFileManager.ReadMR_W_MemberLSTFile(fileName),
                nrResult, model, false);

            // The burn file is only checked once the normal file exists, so without the normal
            // file no burn results are loaded either.
            fileName = stanDataFilePath + Common.M_W_MemberLST_burn_EXT;
            if (!System.IO.File.Exists(fileName)) { return true; }

            setNrResult(
                MR_W_MenberLSTFileManager.ReadMR_W_MemberLSTFile(fileName),
                nrResult, model, true);

            // Every path returns true, so the caller cannot tell a loaded file from a missing one.
            return true;
        }

        /// <summary>StanModel から削除したので必要なものを復活
        /// </summary>
        private static void setNrResult(
            MR_W_MemberLSTFile memberLSTFile,
            NrResult nrResult, StanModel stanModel, bool isburn)
        {
            // Because only the normal pass clears the list, the burn pass must run after it, or
            // its rows would be wiped.
            if (!isburn) { nrResult.SectionVerificationts.Clear(); }

            foreach (KeyValuePair<MR_W_MemberKey, MR_W_MemberLSTData> pair 
                in memberLSTFile.MR_W_MemberLSTDataDic)
            {
                MR_W_MemberKey key = pair.Key;
                MR_W_MemberLSTData data = pair.Value;

                // The section checks are kept and drawn by member number on the frame members
                // (NrPost.SectionVerificationts); truss rows, numbered on their own, have no place
                // there and would collide with the member of the same number.
                if (key.MemberTrussType == MemberTrussType.TRUSS) { continue; }

                eLoadCase loadCase;
                // Normal rows take their load case from the model's analysis-case mapping. Burn
                // rows are all set to Burn whatever case they store.
                if (isburn)
                {
                    loadCase = eLoadCase.Burn;
                }
                else
                {
                    loadCase = NrCalcUtility.GeteAnalysisCase(stanModel, key.AnalysisCase);
                    if (loadCase == eLoadCase.NotLoadCase) { continue; }
                }

                // The signed stress is split by sign, and zero counts as compression. σct = 5.0
                // gives Sigma_c 5.0 and Sigma_t 0; σct = -3.0 gives Sigma_c 0 and Sigma_t -3.0,
                // keeping the minus sign.
                double sigma_c = 0.0 <= data.σct ? data.σct : 0.0;
                double sigma_t = 0.0 > data.σct ? data.σct : 0.0;
                NrSectionVerification verification
                    = new NrSectionVerification();

                verification.MemberNum = key.MemberNo;
                verification.LoadCase = loadCase;
                verification.Lkx = data.Lk;
                verification.Lky = data.Lk_orthogonal;
                verification.Lambdax = data.λ;
                verification.Etax = data.η;

                verification.Sigma_c = sigma_c;
                verification._f_c = data.fc;
                verification.Ratio_c = data.αc;

                verification.Sigma_t = sigma_t;
                verification._f_t = data.ft;
                verification.Ratio_t = data.αt;

                verification.Sigma_b = data.σb;
                verification._f_b = data.fb;
                verification.Ratio_b = data.αb;

                verification.Sigma_s = data.τ;
                verification._f_s = data.fs;
                verification.Ratio_s = data.αs;

                verification.Ratio_b_c = data.αcb;
                verification.Ratio_b_t = data.αtb;

                nrResult.SectionVerificationts.Add(verification);
            }
        }
    }
}
