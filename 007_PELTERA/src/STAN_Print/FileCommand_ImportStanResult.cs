/*
 * Imports a STAN analysis result set for the current data file and turns it into the post data
 * used for printing. Do builds one base path from the manager's data file and then runs a fixed
 * chain: the axis file, the STAN input data, the plt results, the member lists, and the NrPost
 * fill. In test-value mode it also adds PLM crack data. A failed step shows a message box and ends
 * the command. The new model and results go back into the Manager only after every step has
 * passed.
 */
using System;
using System.IO;
using System.Windows.Forms;

using PELTERA.STAN_Print;
using PELTERA.STAN_Print.Commands;


using PELTERA.Stan;
using PELTERA.Stan.Convert;

using PELTERA.Post;

namespace PELTERA.STAN_Print
{


    public class FileCommand_ImportStanResult : CommandBase
    {


        public FileCommand_ImportStanResult()
        {
            
        }

        /// <summary>
        /// Returns true only when every stage succeeds and errorMsg is still empty at the end.
        /// </summary>
        public override bool Do()
        {
            string errorMsg = string.Empty;

            try
            {
                Manager manager = Manager.GetInstance();
                string stanPath = "";

                PELTERA.Stan.StanModel stan = manager.StanModel;
                PELTERA.Stan.Convert.NrResult nrResult = manager.NrResult;

                // The base path is the data file's path without its extension. For example,
                // work/house1.dat gives work/house1, and every later step receives this same base.
                stanPath = Path.Combine(Path.GetDirectoryName(manager.GetDataFilePath()),
                    Path.GetFileNameWithoutExtension(manager.GetDataFilePath()));

                manager.StanDataFilePath = stanPath;

                //data change
                PELTERA.Post.NrPost nrpost = PELTERA.Post.NrPost.GetInstance();

                //--- set name 
                nrpost.HouseName = Path.GetFileNameWithoutExtension(stanPath);

                // With the base work/house1, this is work/house1.axs.
                string axsPath = Path.ChangeExtension(stanPath, ".axs");

                if (File.Exists(axsPath))
                {
                    //このファイル出力により追加された通り線軸データを、Post用Dataにセットする
                    var csv = new AxisDataCreator();
                    // An axis file that exists but cannot be read always stops the import,
                    // whatever the mode.
                    if (csv.ReadFile(axsPath) == false)
                    {
                        MessageBox.Show("通り軸ファイルの読み込みに失敗しました。");
                        return false;
                    }
                }
                else
                {
                    // A missing axis file is fatal only in the two print modes. In any other mode
                    // the import goes on without axis data.
                    if (manager.AppMode == Common.AppMode.PrintNormal
                        || manager.AppMode == Common.AppMode.PrintTestValue)
                    {
                        //axsがない場合はNG
                        MessageBox.Show("通り軸が未入力です。X軸通り、Y軸通り、Z軸通りを入力してください。\n また、各軸通は2通り以上を入力してください。");
                        return false;
                    }


                }

                // stan and nrResult start as the Manager's current objects and are passed by ref,
                // so the steps may replace them; that is why both are written back at the end.
                PELTERA.Stan.Convert.ConvertAnalysisBatch_ImportStanDataFile action = new PELTERA.Stan.Convert.ConvertAnalysisBatch_ImportStanDataFile();

                //stan input data
                if (action.Run(ref errorMsg, ref stan, stanPath) == false)
                {
                    MessageBox.Show("STAN 入力データのインポート処理時エラーが発生しました。\n 処理を終了します。");

                    return false;
                }


                // The message shown is the text the step left in errorMsg.
                ConvertAnalysisBatch_ImportStanPltFile action2 = new ConvertAnalysisBatch_ImportStanPltFile();
                if (!action2.Run(ref errorMsg, ref nrResult, stanPath, stan))
                {
                    MessageBox.Show(errorMsg);
                    return false;
                }

                // The wood member lists that XSection writes beside the model fill the section
                // checks; the plt step above has just replaced nrResult, so they follow it.
                SetMemberLSTFile.Exec(stanPath, nrResult, stan);


                //------------------  post data ------------------
                bool isTest = false;
                if (manager.AppMode == Common.AppMode.PrintTestValue)
                {
                    isTest = true;
                }

                PELTERA.Post.NrPost post = PELTERA.Post.NrPost.GetInstance();
                // The PLM converter is prepared before Excec runs so that the burn flag below can
                // be set on both converters first.
                PELTERA.Stan.Convert.SetNrPostFromNrResult action4 = new PELTERA.Stan.Convert.SetNrPostFromNrResult(stan, nrResult, isTest);

                //ひび割れ解析用Plmの読み込み


                PELTERA.Stan.PLMFile plmFile = null;
                PELTERA.Stan.Convert.SetNrPostFromPlmFile act4plm = null;

                // Only test-value mode reads the PLM files and builds the second converter, so
                // act4plm stays null in every other mode.
                if (manager.AppMode == Common.AppMode.PrintTestValue)
                {
                    plmFile = new PELTERA.Stan.PLMFile();
                    PELTERA.Stan.Convert.ConvertAnalysisBatch_ImportStanAllPlmFile setPlm = new PELTERA.Stan.Convert.ConvertAnalysisBatch_ImportStanAllPlmFile();
                    if (!setPlm.setPlmData(ref errorMsg, stanPath, ref plmFile))
                    {
                        MessageBox.Show("STAN PLMファイルのインポート処理時エラーが発生しました。\n 処理を終了します。");
                        return false;
                    }

                    act4plm = new PELTERA.Stan.Convert.SetNrPostFromPlmFile(plmFile, nrResult, true);
                }

                // The burn file is the base plus "_burn", given the PLM extension. act4plm is only
                // touched inside the same mode check that created it, so it is never null there.
                if (File.Exists(Path.ChangeExtension(stanPath + "_burn", Common.PLM_EXT)))
                {
                    action4.burnPlmExist = true;
                    if (manager.AppMode == Common.AppMode.PrintTestValue)
                    {
                        act4plm.burnPlmExist = true;
                    }

                }

                // Excec reports failure as a count above zero; zero means the post data was
                // filled.
                if (action4.Excec(ref errorMsg, ref post) > 0)
                {
                    MessageBox.Show("Postデータセット処理時エラーが発生しました。\n 処理を終了します。");
                    return false;
                }
                if (manager.AppMode == Common.AppMode.PrintTestValue)
                {
                    // The PLM data is added only after the nrResult fill has passed, and its
                    // return value does not stop the command.
                    act4plm.Excec(ref errorMsg, ref post);
                }

                // The Manager's model and result references change only on this success path,
                // while StanDataFilePath and the house name were already set before any step could
                // fail.
                manager.StanModel = stan;
                manager.NrResult = nrResult;
            }
            catch (Exception e)
            {
                // Exceptions share the single error exit below with the messages the steps leave
                // in errorMsg.
                errorMsg = e.Message;
            }

            // A run that finishes the try but leaves text in errorMsg also returns false here.
            if (string.IsNullOrEmpty(errorMsg) == false)
            {
                MessageBox.Show(errorMsg);
                return false;
            }

            return true;
        }

    }
}
