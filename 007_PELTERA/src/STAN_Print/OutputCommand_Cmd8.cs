/*
 * Lets the user edit the member-file axis list held by the NrPost singleton, then brings that list
 * in line with the dialog result and writes it out. An imported STAN model is required. Each entry
 * is numbered and shown in EditAxisForm. On OK, entries whose number is gone are dropped, the
 * remaining and new rows take the edited values, and each row's file is reloaded and its element
 * numbers are checked against the model. AxisFileWriter then saves the result whether or not the
 * dialog was confirmed.
 */
using PELTERA.Post;
using PELTERA.STAN_Print;
using PELTERA.STAN_Print.Commands;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PELTERA.STAN_Print
{
    /// <summary>
    /// 通り軸・部材ファイル出力
    /// </summary>
    public class OutputCommand_Cmd8 : CommandBase
    {
        public OutputCommand_Cmd8() : base() { }

        /// <summary>
        /// 通り軸・部材ファイル出力
        /// </summary>
        /// <returns></returns>
        public override bool Do()
        {
            var man = Manager.GetInstance();
            var model = man.StanModel;
            // Every element check below looks numbers up in this model, so without it the command
            // stops before any dialog is shown.
            if (model == null)
            {
                MessageBox.Show("STANデータインポートする必要があります。処理を中止します");
                return false;
            }
            //単位系
            int unitSystem = man.StanModel.Control.Prop4;


            // memDatas is the shared list that both the dialog result and AxisFileWriter work
            // from.
            var nrpost = NrPost.GetInstance();
            var axes = new List<AxisItem>();
            int no = 0;
            foreach (var memData in nrpost.memDatas)
            {
                var filepath = memData.filePath;
                var name = memData.Text;

                // Entries are renumbered from 1 on every run, so No is the only key that ties a
                // dialog row back to its entry. For example, three entries become 1, 2 and 3.
                memData.No = ++no;
                int dir = (int)memData.Dir;   // 描画方向
                double angle = memData.Angle; // 描画角度
                axes.Add(new AxisItem(AxisType.File, no, name, filepath,
                    dir, angle, memData.IsPrint, memData.PaperSize));

            }

            // unitSystem comes from the model's control data (Prop4) and is passed to the dialog.
            using (var dlg = new EditAxisForm(AxisType.File, unitSystem))
            {
                dlg.SetAxes(axes);

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // If the dialog is cancelled, axes keeps the list built above, and only the
                    // trace and the save below run.
                    axes = dlg.GetAxes();
                    //UI側の値を反映する
                    //　消えたものを除く
                    for(int i = 0; i < nrpost.memDatas.Count; i++)
                    {
                        // An entry survives only if some returned axis carries its number. For
                        // example, if row 2 was deleted in the dialog, entry 2 is removed.
                        var edit_no = nrpost.memDatas[i].No;
                        var isAlive = axes.Any(p => p.Number == edit_no);
                        if (!isAlive)
                        {
                            nrpost.memDatas.RemoveAt(i);
                            // RemoveAt shifts the next entry down into slot i, so i is stepped
                            // back to check that entry too.
                            i--;
                        }
                    }


                    //　編集された
                    foreach (var editAxis in axes)
                    {
                        // A row whose number matches no remaining entry, such as one added in the
                        // dialog, gets a new NrMemFileData with that number.
                        var aMemData = nrpost.memDatas.FirstOrDefault(p => p.No == editAxis.Number);
                        if (aMemData == null)
                        {
                            aMemData = new NrMemFileData();
                            aMemData.No = editAxis.Number;
                            nrpost.memDatas.Add(aMemData);
                        }

                        aMemData.Text = (editAxis.Name ?? string.Empty).Trim(); // a row added in the dialog and left unnamed has none

                        aMemData.filePath = editAxis.FilePath;
                        aMemData.Dir = (eDirection)editAxis.Dir;
                        aMemData.Angle = editAxis.Angle;
                        aMemData.IsPrint = editAxis.IsPrint;
                        aMemData.PaperSize = editAxis.PaperSize;

                        // The file is reloaded after its path is updated, so MemDatas always
                        // reflects the file the row now names.
                        aMemData.LoadMemFileData(aMemData.filePath);
                        string msg = string.Empty;
                        //部材モデルと一致しない番号をとりのぞく
                        for (int i = aMemData.MemDatas.Count - 1; i >= 0; i--)
                        {
                            //骨組み、トラス、壁エレメントのいずれかの中にあれば許容する
                            var mem = aMemData.MemDatas[i];
                            // Iterating from the end lets RemoveAt(i) run without shifting
                            // elements that have not been checked yet.
                            if (mem.memType == eElementType.Member)
                            {
                                var stanMember = model.Members.FirstOrDefault(p => p.No == mem.No);
                                if (stanMember == null)
                                {
                                    msg += string.Format("指定された部材番号{0}はSTAN骨組みデータには存在しません。\n", mem.No.ToString());
                                }

                                // A frame member is dropped if it is missing, which is reported,
                                // or if its section is judged a dummy, which is removed with no
                                // message.
                                if (stanMember == null  ||
                                    Stan.Convert.NrCalcUtility.JudgeDummyMember(stanMember.SectionName))
                                {
                                    //指定された部材番号はSTAN骨組みデータには存在しません。
                                    // または、ダミー部材です。削除対象
                                    aMemData.MemDatas.RemoveAt(i);
                                }
                            }
                            else if (mem.memType == eElementType.Truss)
                            {
                                // Trusses and walls are removed only when their number is missing
                                // from the model, and each removal is reported.
                                var stanTruss = model.Trusses.FirstOrDefault(p => p.No == mem.No);
                                if (stanTruss == null)
                                {
                                    msg += string.Format("指定された部材番号{0}はSTANトラスデータには存在しません。\n", mem.No.ToString());
                                    //指定された部材番号はSTANトラスデータには存在しません。
                                    //削除対象
                                    aMemData.MemDatas.RemoveAt(i);
                                }
                            }
                            else if (mem.memType == eElementType.Wall)
                            {
                                var stanWall = model.Walls.FirstOrDefault(p => p.No == mem.No);
                                if (stanWall == null)
                                {
                                    msg += string.Format("指定された部材番号{0}はSTAN壁エレメントデータには存在しません。\n", mem.No.ToString());
                                    //指定された部材番号はSTAN壁エレメントデータには存在しません。
                                    //削除対象
                                    aMemData.MemDatas.RemoveAt(i);
                                }
                            }
                        }

                        //ストリートリストをクリアする
                        nrpost.StressStreets = new List<NrStreetPrint>();
                        // Both street lists are replaced after each edited row, so printing data
                        // from earlier runs is discarded.
                        nrpost.TestStreets = new List<NrStreetPrint>();
                        
                        //メッセージ出力
                        if (string.IsNullOrEmpty(msg) == false)
                        {
                            // One message box is shown per file that had removals, with the file
                            // name added so the user can tell which file they came from.
                            MessageBox.Show("ファイル名=" + Path.GetFileName(editAxis.FilePath) + "\n" + msg);
                        }
                    }
                }
            }

            //デバグ出力
            foreach (var item in axes)
            {
                // Writes every axis to the trace output, whether it came from the dialog or from
                // the unedited list.
                System.Diagnostics.Trace.WriteLine(item.dump());
            }


            //ファイル出力
            var wr = new AxisFileWriter();
            // The writer takes the whole Manager rather than axes, so what it saves depends on
            // state held elsewhere.
            if (!wr.SaveFile(man))
            {
                MessageBox.Show("通り軸、部材ファイルデータのファイル出力処理時エラーが発生しました。");
            }

            // A failed save is only reported, and the command still returns true.
            return true;

        }
    }
}
