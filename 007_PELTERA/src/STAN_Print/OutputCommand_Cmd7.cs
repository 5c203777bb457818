
/*
 * Lets the user edit the Z axis lines in a dialog and, on OK, merges the result into NrPost.AxisZs
 * by axis number and saves the axis file. Axes whose numbers left the list are removed, matches
 * are updated, new numbers are appended, and both street lists are reset.
 */
using PELTERA.Post;


using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;



namespace PELTERA.STAN_Print
{
	public class OutputCommand_Cmd7: Commands.CommandBase
	{
		public OutputCommand_Cmd7() { }

		public override bool Do()
		{
			var manager = Manager.GetInstance();
			// Needs a loaded StanModel, since Control.Prop4 is read before the dialog opens.
			var unitSystem = manager.StanModel.Control.Prop4;
			NrPost post = NrPost.GetInstance();

			List<AxisItem> items = new List<AxisItem>();

			foreach (var item in post.AxisZs)
			{
				items.Add(new AxisItem(AxisType.Z, item.No, item.Text, item.Coord, item.IsPrint, item.PaperSize, item.ConsiderRange));
			}

			using (EditAxisForm frm = new EditAxisForm(AxisType.Z, unitSystem))
			{
				frm.SetAxes(items);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					items = frm.GetAxes();

					// 削除
					for (int i = 0; i < post.AxisZs.Count; i++)
					{
						// Stepping i back after RemoveAt keeps the axis that slid into slot i from
						// being skipped; for 1, 2, 3 edited to 1, 3, number 3 is checked at i = 1
						// again.
						int number = post.AxisZs[i].No;
						var find = items.Where(p => p.Number == number);
						if (find.Count() == 0)
						{
							post.AxisZs.RemoveAt(i);
							i--;
						}
					}

					// 更新
					foreach (var editAxis in items)
					{
						// New axes keep the dialog's number and get direction Z; existing ones
						// keep their own Dir.
						var item = post.AxisZs.FirstOrDefault(p => p.No == editAxis.Number);
						if (item == null)
						{
							item = new NrAxis();
							item.Dir = eDirection.Z;
							item.No = editAxis.Number;
							post.AxisZs.Add(item);
						}
						item.Text = (editAxis.Name ?? string.Empty).Trim(); // a row added in the dialog and left unnamed has none
						item.Coord = editAxis.Coord;
						item.IsPrint = editAxis.IsPrint;
						item.PaperSize = editAxis.PaperSize;
						item.ConsiderRange = editAxis.ConsiderRange;
					}

					// ストリートリストをクリアする
					post.StressStreets = new List<NrStreetPrint>();
					post.TestStreets = new List<NrStreetPrint>();

					var csv = new AxisFileWriter();


					// A failed save only shows a message, and Do returns true whether the dialog
					// was accepted, cancelled or the save failed.
					if (csv.SaveFile(manager) == false)
					{
						MessageBox.Show("通り軸、部材ファイルデータのファイル出力処理時エラーが発生しました。");

					}
				}
			}

			foreach (var item in items)
			{
				System.Diagnostics.Trace.WriteLine(item.dump());
			}

			return true;
		}
	}
}
