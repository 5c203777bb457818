/*
 * Drives a section-calculation workflow around a dat file and its companion MR_input file.
 * COM-visible methods open editing dialogs, run external solver executables, save, reload and
 * delete the derived files. All state is static: the loaded DatFile and MR_inputFile, the output
 * folder and the base file name are shared by every instance and call. Each entry point first
 * calls setDatFile or sets OutputDirPath and BaseFileName itself, and getFilePath builds every
 * companion path from those two values. Dialog methods copy a dialog's results into MR_inputFile
 * and set IsEdit. ExecXSectionSolver rebuilds and saves MR_input, then runs a steel or wood
 * pipeline that converts inputs to files, runs a solver process, and turns its output into PLM and
 * lst files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PELTERA.Stan;
using LM;

namespace PELTERA.XSection
{
	/// <summary>
	/// MAIN-断面算定用クラスです。
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class XSectionMainInterface
	{
		#region プロパティ
		/// <summary>
		/// datファイルクラスを取得します。
		/// </summary>
		public static DatFile DatFile { get; set; }

		/// <summary>
		/// MR_inputファイルクラスを取得します。
		/// </summary>
		public static MR_inputFile MR_inputFile { get; set; }

		/// <summary>
		/// 一時編集状態を取得します。
		/// </summary>
		private static bool IsEdit { get; set; }

		/// <summary>
		/// 出力フォルダパスを取得します。
		/// </summary>
		public static string OutputDirPath { get; private set; }

		/// <summary>
		/// ベースになるファイル名を取得します。
		/// </summary>
		public static string BaseFileName { get; private set; }
		#endregion

		#region  コンストラクタです。
		/// <summary>
		/// コンストラクタです。
		/// </summary>
		public XSectionMainInterface()
		{
			// Resets all shared static state, so constructing a new instance discards whatever an
			// earlier instance loaded. ErrorManager.Init is also called.
			DatFile = null;
			MR_inputFile = null;
			OutputDirPath = Common.EMPTY;
			BaseFileName = Common.EMPTY;
			IsEdit = false;
			ErrorManager.Init();
		}
		#endregion

		#region 終了処理です。
		/// <summary>
		/// Runs when the garbage collector finalizes an instance. ReturnLicense is called only when
		/// m_lmInterface has been set, and a message box is shown when that call returns false.
		/// </summary>
		~XSectionMainInterface()
		{
			if (m_lmInterface != null && !m_lmInterface.ReturnLicense())
			{
				UIUtil.ShowMessageBox("Webライセンス解放に成功しました。");
			}
		}
		#endregion

		#region  入力ダイアログを開く処理です。
		/// <summary>
		/// 断面算定条件設定ダイアログを開きます。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		public bool ShowSectionCalcSettingForm(string datFilePath)
		{
			// ファイル設定処理
			if (!setDatFile(datFilePath)) { return false; }
			// setMR_inputFile reuses an MR_inputFile already in memory, so edits confirmed in an
			// earlier dialog in the same session carry over instead of being re-read from disk.
			if (!setMR_inputFile(datFilePath)) { return false; }

			SectionCalcSettingForm frm = new SectionCalcSettingForm();
			frm.SetFile(MR_inputFile, DatFile);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				// Only these three members of MR_inputFile are replaced. The changes stay in
				// memory until SaveMR_inputFile, or a solver run through makeAndReadMR_inputFile,
				// writes them out.
				MR_inputFile.MR_AnalysisCases = frm.MR_AnalysisCaseResult;
				MR_inputFile.MR_AnalysisCases_Wood = frm.MR_AnalysisCaseResult_Wood;
				MR_inputFile.MR_Control_Wood = frm.MR_ControlResult_Wood;
				IsEdit = true;
			}

			// IsEdit is static and only the constructor resets it. After any confirmed dialog,
			// this returns true even when this particular dialog is cancelled.
			return IsEdit;
		}

		/// <summary>
		/// 材料条件指定ダイアログを開きます。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		public bool ShowMaterialSettingForm(string datFilePath)
		{
			// ファイル設定処理
			if (!setDatFile(datFilePath)) { return false; }
			// Same loading order as the condition dialog: the dat file first, because setDatFile
			// sets the folder and base name that the MR_input path is built from.
			if (!setMR_inputFile(datFilePath)) { return false; }

			MaterialSettingForm frm = new MaterialSettingForm();
			frm.SetFile(MR_inputFile, DatFile);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				// Only the wood material list is taken from this dialog; all other MR_input
				// members are left as they were.
				MR_inputFile.MR_Material_Wood = frm.MR_Material_Wood_Result;
				IsEdit = true;
			}

			return IsEdit;
		}

		/// <summary>
		/// 部材別設定ダイアログを開きます。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		public bool ShowSectionDataForm(string datFilePath)
		{
			// ファイル設定処理
			if (!setDatFile(datFilePath)) { return false; }
			if (!setMR_inputFile(datFilePath)) { return false; }

			SectionDataForm frm = new SectionDataForm();
			// This form's SetFile takes the dat file first, the reverse of the argument order used
			// by the two dialogs above.
			frm.SetFile(DatFile, MR_inputFile);
			if (frm.ShowDialog() == DialogResult.OK)
			{
				MR_inputFile.MR_Sections_Wood = frm.M_Sections_Wood_Result;
				IsEdit = true;
			}

			return IsEdit;
		}

		/// <summary>
		/// 単体設定ダイアログを開きます。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		public bool ShowSingleElementForm(string datFilePath)
		{
			try
			{
				// ファイル設定処理
				if (!setDatFile(datFilePath)) { return false; }
				// Unlike the three dialogs above, this regenerates MR_input from the dat file on
				// every call. Only the members that makeAndReadMR_inputFile carries over are kept.
				if (!makeAndReadMR_inputFile(datFilePath)) { return false; }

				SingleElementForm frm = new SingleElementForm();
				frm.SetFile(MR_inputFile, DatFile);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// MR_SingleElements is one of the members makeAndReadMR_inputFile preserves,
					// so this result survives the rebuild done by later calls.
					MR_inputFile.MR_SingleElements = frm.MR_singleElementResults;
					IsEdit = true;
				}
				return IsEdit;
			}
			catch
			{
				// Any exception from loading or from the dialog ends here. The message is shown
				// and the shared IsEdit is returned, which can still be true from earlier edits.
				UIUtil.ShowMessageBox("断面算定 一本部材指定画面を開く際にエラーが発生しました。");
				return IsEdit;
			}
		}

		/// <summary>
		/// 骨組部材別設定ダイアログを開きます。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <param name="isReadOnly">業務排他の設定</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		public bool ShowMemberForm(string datFilePath, bool isReadOnly)
		{
			try
			{
				// ファイル設定処理
				if (!setDatFile(datFilePath)) { return false; }
				if (!makeAndReadMR_inputFile(datFilePath)) { return false; }

				// isReadOnly goes straight to the form's constructor; this method applies no
				// restriction of its own.
				MemberForm frm = new MemberForm(isReadOnly);
				frm.SetFile(DatFile, MR_inputFile);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// MR_Members_Wood is preserved by makeAndReadMR_inputFile, so this edit is
					// kept when the next dialog or solver run rebuilds MR_input.
					MR_inputFile.MR_Members_Wood = frm.MR_Members_Wood_Result;
					IsEdit = true;
				}
				return IsEdit;
			}
			catch
			{
				UIUtil.ShowMessageBox("断面算定 骨組部材別設定画面を開く際にエラーが発生しました。");
				return IsEdit;
			}
		}

		/// <summary>
		/// トラス部材別設定ダイアログを開きます。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <param name="isReadOnly">業務排他の設定</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		public bool ShowTrussForm(string datFilePath, bool isReadOnly)
		{
			try
			{
				// ファイル設定処理
				if (!setDatFile(datFilePath)) { return false; }
				if (!makeAndReadMR_inputFile(datFilePath)) { return false; }

				TrussForm frm = new TrussForm(isReadOnly);
				frm.SetFile(DatFile, MR_inputFile);
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// Trusses follow the same pattern as members: the list is preserved across
					// rebuilds and only marked as edited when the dialog returns OK.
					MR_inputFile.MR_Trusses_Wood = frm.MR_Trusses_Wood_Result;
					IsEdit = true;
				}
				return IsEdit;
			}
			catch
			{
				UIUtil.ShowMessageBox("断面算定 トラス部材別設定画面を開く際にエラーが発生しました。");
				return IsEdit;
			}
		}

		/// <summary>
		/// 断面算定結果ダイアログを開きます。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		public bool ShowSectionCalcResultForm(string datFilePath)
		{
			try
			{
				// ファイル設定処理
				if (!setDatFile(datFilePath)) { return false; }
				// No MR_input is loaded here. The result screen only needs the lst file named
				// after the dat file's base name, which setDatFile has just set.
				string lstFilePath = getFilePath(Common.M_LST_EXT);

				// lstファイル取得
				SectionCalcResultForm frm = new SectionCalcResultForm();
				// The CSV rows are handed to the form as read. Any exception while reading or
				// showing the form ends in the catch below and returns false.
				frm.SetCsvDatas(Util.ReadCsv(lstFilePath));

				// 表示
				frm.ShowDialog();

				return true;
			}
			catch
			{
				UIUtil.ShowMessageBox("断面算定 結果表示画面を開く際にエラーが発生しました。");
				return false;
			}
		}

		#endregion

		#region  断面算定を実行処理です。
		/// <summary>
		/// 断面算定計算を実行します。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <param name="xsectionType">断面算定タイプ</param>
		/// <param name="windowHandle">親Window</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		public bool ExecXSectionSolver(string datFilePath, XSectionType xsectionType, IntPtr windowHandle)
		{
			// Keeps the completion or failure message box switched on for callers that use the
			// short overload.
			return ExecXSectionSolver(datFilePath, xsectionType, windowHandle, true);
		}

		/// <summary>
		/// 断面算定計算を実行します。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <param name="xsectionType">断面算定タイプ</param>
		/// <param name="windowHandle">親Window</param>
		/// <param name="displayOKMessageBox">処理終了時にOKメッセージを表示するか 表示する:true</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		public bool ExecXSectionSolver(string datFilePath, XSectionType xsectionType, IntPtr windowHandle, bool displayOKMessageBox)
		{
			// Loop時の更新をコントロールするためのビジーフォームを開く
			bool ret = false;
			// The busy form is shown modelessly, owned by the caller's window, before any work
			// starts. Refresh paints it at once, because the rest of this method runs
			// synchronously on the same thread.
			DuringForm frm = new DuringForm();
			IWin32Window ownerWindow = FormUtils.GetWindowFromHandle(windowHandle);
			FormUtils.CenterParent(windowHandle, frm.Handle);	// Formを親Windowの中央に配置
			frm.Show(ownerWindow);
			frm.Refresh();

			try
			{
				// ファイル設定処理
				if (!setDatFile(datFilePath)) { frm.Close(); return false; }
				// Rebuilds MR_input from the current dat file while keeping the user's settings,
				// so the converters below read data that matches the dat model.
				if (!makeAndReadMR_inputFile(datFilePath)) { frm.Close(); return false; }
				SaveMR_inputFile();
  
				// 断面算定処理（S造）
				// 鋼材のみ（のSRCは可能となる）
				if (xsectionType == XSectionType.S)
				{
					// Only S and W are handled. Any other XSectionType runs nothing, leaves ret
					// false, and ends in the failure branch.
					ret = execXSectionSolver_Steel(datFilePath);
				}
					// 断面算定処理（W造）
					else if (xsectionType == XSectionType.W)
				{
					ret = execXSectionSolver_Wood(datFilePath);
				}
			}
			catch
			{
				// Exceptions from loading, saving or either pipeline end here. ret is still false,
				// the busy form is closed, and false is returned.
				UIUtil.ShowMessageBox("断面算定実行時にエラーが発生しました。: " + datFilePath);
				frm.Close();
				return ret;
			}

			// 処理の終了メッセージ
			if (ret)
			{
				// Passing false suppresses both the completion and the failure message here.
				// Messages shown inside the pipelines still appear.
				if (displayOKMessageBox)
				{
					UIUtil.ShowMessageBox("断面算定処理が完了しました。");
				}
				frm.Close();
				return ret;
			}
			else
			{
				if (displayOKMessageBox)
				{
					UIUtil.ShowMessageBox("断面算定処理に失敗しました。" + datFilePath);
				}
				frm.Close();
				return ret;
			}
		}

		/// <summary>
		/// 中間及び生成物ファイルの削除を行います。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		/// <remarks>洗い替えデータを作る場合にてつかいます。</remarks>
		public bool DeleteXSectionDataFile(string datFilePath)
		{
			try
			{
				// ファイル削除
				OutputDirPath = Path.GetDirectoryName(datFilePath);
				// Unlike the other entry points, this sets the shared folder and base name
				// directly without reading or checking the dat file, so every path below comes
				// from datFilePath alone.
				BaseFileName = Path.GetFileNameWithoutExtension(datFilePath);
				string m_LoadCasePath;

				// 中間ファイルの削除
				// 鉄骨用
				m_LoadCasePath = getFilePath(Common.M_LOADCASE_EXT);
				string propertyPath = getFilePath(Common.M_PROPERTY_EXT);
				string m_PS_OUTPath = getFilePath(Common.M_PS_OUT_EXT);
				string plmPath = getFilePath(Common.PLM_EXT);
				string m_LSTPath = getFilePath(Common.M_LST_EXT);

				// 木用
				string m_W_PropertyPath = getFilePath(Common.M_W_PROPERTY_EXT);
				// Wood files cover both the normal and the burn variants. The flexure and
				// frequency files are not part of this list.
				string m_W_LoadCasePath = getFilePath(Common.M_W_LOADCASE_EXT);
				string m_W_PS_OutPath = getFilePath(Common.M_W_PS_OUT_EXT);
				string m_W_burn_PropertyPath = getFilePath(Common.M_W_burn_PROPERTY_EXT);
				string m_W_burn_LoadCasePath = getFilePath(Common.M_W_burn_LOADCASE_EXT);
				string m_W_burn_PS_OutPath = getFilePath(Common.M_W_burn_PS_OUT_EXT);
				string m_W_LSTPath = getFilePath(Common.M_W_LST_EXT);
				string m_W_MemberLSTPath = getFilePath(Common.M_W_MemberLST_EXT);
				string m_W_burn_MemberLSTPath = getFilePath(Common.M_W_MemberLST_burn_EXT);
				string m_W_burn_LSTPath = getFilePath(Common.M_W_burn_LST_EXT);
				string m_W_burn_plmPath = getFilePath(Common.PLM_burn_EXT);

				// ファイル削除
				File.Delete(m_LoadCasePath);
				// File.Delete does not throw for a file that is absent, so missing files are fine.
				// A missing directory or a locked file throws and lands in the catch.
				File.Delete(propertyPath);
				File.Delete(m_PS_OUTPath);
				File.Delete(plmPath);
				File.Delete(m_LSTPath);

				File.Delete(m_W_PropertyPath);
				File.Delete(m_W_LoadCasePath);
				File.Delete(m_W_PS_OutPath);
				File.Delete(m_W_burn_PropertyPath);
				File.Delete(m_W_burn_LoadCasePath);
				File.Delete(m_W_burn_PS_OutPath);
				File.Delete(m_W_LSTPath);
				File.Delete(m_W_MemberLSTPath);
				File.Delete(m_W_burn_MemberLSTPath);
				File.Delete(m_W_burn_LSTPath);
				File.Delete(m_W_burn_plmPath);

				// ファイルのチェック
				if (File.Exists(m_LoadCasePath))
				{
					// Each path is checked again after deleting. The method returns false at the
					// first file that still exists, without checking the remaining ones.
					return false;
				}
				if (File.Exists(propertyPath))
				{
					return false;
				}
				if (File.Exists(m_PS_OUTPath))
				{
					return false;
				}
				if (File.Exists(plmPath))
				{
					return false;
				}
				if (File.Exists(m_LSTPath))
				{
					return false;
				}
				if (File.Exists(m_W_PropertyPath))
				{
					return false;
				}
				if (File.Exists(m_W_LoadCasePath))
				{
					return false;
				}
				if (File.Exists(m_W_PS_OutPath))
				{
					return false;
				}
				if (File.Exists(m_W_burn_PropertyPath))
				{
					return false;
				}
				if (File.Exists(m_W_burn_LoadCasePath))
				{
					return false;
				}
				if (File.Exists(m_W_burn_PS_OutPath))
				{
					return false;
				}
				if (File.Exists(m_W_LSTPath))
				{
					return false;
				}
				if (File.Exists(m_W_MemberLSTPath))
				{
					return false;
				}
				if (File.Exists(m_W_burn_MemberLSTPath))
				{
					return false;
				}
				if (File.Exists(m_W_burn_LSTPath))
				{
					return false;
				}
				if (File.Exists(m_W_burn_plmPath))
				{
					return false;
				}

				return true;
			}
			catch
			{
				UIUtil.ShowMessageBox("断面算定のファイルを削除する際にエラーが発生しました。");
				// Both pipelines call this before converting and show their own message as well
				// when it returns false.
				return false;
			}
		}

		/// <summary>
		/// 中間生成物ファイルの削除を行います。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		private bool deleteIntermediateFile(string datFilePath)
		{
			// Removes only the converted inputs and the raw solver output of each run, and keeps
			// the PLM and lst results. Paths come from the shared OutputDirPath and BaseFileName,
			// not from datFilePath.
			try
			{
				// 中間ファイル
				// S造
				string m_LoadCasePath = getFilePath(Common.M_LOADCASE_EXT);
				string m_PropertyPath = getFilePath(Common.M_PROPERTY_EXT);
				string m_PS_OUTPath = getFilePath(Common.M_PS_OUT_EXT);

				// W造
				string m_W_PropertyPath = getFilePath(Common.M_W_PROPERTY_EXT);
				string m_W_LoadCasePath = getFilePath(Common.M_W_LOADCASE_EXT);
				string m_W_PS_OutPath = getFilePath(Common.M_W_PS_OUT_EXT);
				string m_W_burn_PropertyPath = getFilePath(Common.M_W_burn_PROPERTY_EXT);
				string m_W_burn_LoadCasePath = getFilePath(Common.M_W_burn_LOADCASE_EXT);
				string m_W_burn_PS_OutPath = getFilePath(Common.M_W_burn_PS_OUT_EXT);

				// たわみ検定
				string m_W_flexurePropertyPath = getFilePath(Common.M_W_flexure_PROPERTY_EXT);
				// The flexure and frequency runs each leave these three files; their lst results
				// are not deleted here.
				string m_W_flexureLoadCasePath = getFilePath(Common.M_W_flexure_LOADCASE_EXT);
				string m_W_flexurePS_OutPath = getFilePath(Common.M_W_flexure_PS_OUT_EXT);

				// 振動数検定
				string m_W_frequencyPropertyPath = getFilePath(Common.M_W_frequency_PROPERTY_EXT);
				string m_W_frequencyLoadCasePath = getFilePath(Common.M_W_frequency_LOADCASE_EXT);
				string m_W_frequencyPS_OutPath = getFilePath(Common.M_W_frequency_PS_OUT_EXT);

				// ファイル削除
				File.Delete(m_LoadCasePath);
				File.Delete(m_PropertyPath);
				File.Delete(m_PS_OUTPath);
				File.Delete(m_W_PropertyPath);
				File.Delete(m_W_LoadCasePath);
				File.Delete(m_W_PS_OutPath);
				File.Delete(m_W_burn_PropertyPath);
				File.Delete(m_W_burn_LoadCasePath);
				File.Delete(m_W_burn_PS_OutPath);
				File.Delete(m_W_flexurePropertyPath);
				File.Delete(m_W_flexureLoadCasePath);
				File.Delete(m_W_flexurePS_OutPath);
				File.Delete(m_W_frequencyPropertyPath);
				File.Delete(m_W_frequencyLoadCasePath);
				File.Delete(m_W_frequencyPS_OutPath);

				// ファイルのチェック
				if (File.Exists(m_LoadCasePath))
				{
					return false;
				}
				if (File.Exists(m_PropertyPath))
				{
					return false;
				}
				if (File.Exists(m_PS_OUTPath))
				{
					return false;
				}
				if (File.Exists(m_W_PropertyPath))
				{
					return false;
				}
				if (File.Exists(m_W_LoadCasePath))
				{
					return false;
				}
				if (File.Exists(m_W_PS_OutPath))
				{
					return false;
				}
				if (File.Exists(m_W_burn_PropertyPath))
				{
					return false;
				}
				if (File.Exists(m_W_burn_LoadCasePath))
				{
					return false;
				}
				if (File.Exists(m_W_burn_PS_OutPath))
				{
					return false;
				}
				if (File.Exists(m_W_flexurePropertyPath))
				{
					return false;
				}
				if (File.Exists(m_W_flexureLoadCasePath))
				{
					return false;
				}
				if (File.Exists(m_W_flexurePS_OutPath))
				{
					return false;
				}
				if (File.Exists(m_W_frequencyPropertyPath))
				{
					return false;
				}
				if (File.Exists(m_W_frequencyLoadCasePath))
				{
					return false;
				}
				if (File.Exists(m_W_frequencyPS_OutPath))
				{
					return false;
				}

				return true;
			}
			catch
			{
				// Unlike DeleteXSectionDataFile, this shows no message; both callers report the
				// failure themselves.
				return false;
			}
		}

		/// <summary>
		/// MR_inputファイルを保存します。
		/// </summary>
		public void SaveMR_inputFile()
		{
			try
			{
				// Does nothing while no MR_input is loaded. The target name comes from the shared
				// folder and base name, so setDatFile must already have run for the intended dat
				// file.
				if (MR_inputFile != null)
				{
					MR_inputFileManager.WriteFile(getFilePath(Common.M_INPUT_EXT), MR_inputFile);
				}
			}
			catch
			{
				// A write failure is only shown, not returned, so ExecXSectionSolver goes on to
				// the solver after a failed save.
				UIUtil.ShowMessageBox("断面算定ファイルを保存する際にエラーが発生しました。");
			}
		}

		/// <summary>
		/// MR_inputファイルを名前をつけて保存します。
		/// </summary>
		/// <param name="renameDatPath">新規datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		public bool RenameSaveMR_inputFile(string renameDatPath)
		{
			try
			{
				// Writes the in-memory MR_input next to the new dat path without changing
				// OutputDirPath or BaseFileName, so later saves still go to the old name.
				string dirPath = Path.GetDirectoryName(renameDatPath);
				string baseFileName = Path.GetFileNameWithoutExtension(renameDatPath);
				string filePath;

				// GetDirectoryName returns null for a root path, and Path.Combine throws on null.
				// The Common.EMPTY fallback avoids that.
				filePath = Path.Combine(dirPath ?? Common.EMPTY, baseFileName + Common.M_INPUT_EXT);

				try
				{
					// A write failure returns false without a message. Only exceptions while
					// building the path reach the outer message box.
					MR_inputFileManager.WriteFile(filePath, MR_inputFile);
				}
				catch
				{
					return false;
				}

				return true;
			}
			catch
			{
				UIUtil.ShowMessageBox("断面算定ファイルを名前をつけて保存する際にエラーが発生しました。");
				return false;
			}
		}

		/// <summary>
		/// 断面算定で使用しているdatファイルとMR_inputファイルの再取得を行います。
		/// </summary>
		/// <param name="datFilePath">datファイルのパス。</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		public bool ReloadDatFileAndMR_input(string datFilePath)
		{
			try
			{
				// ファイル設定処理
				DatFile = null;
				// All shared state is cleared first. If the dat file then fails to load, nothing
				// is left loaded.
				MR_inputFile = null;
				OutputDirPath = Common.EMPTY;
				BaseFileName = Common.EMPTY;

				// datファイルの再読み込み
				if (!setDatFile(datFilePath)) { return false; }

				// MR_inputにファイルがなければ読み込まない
				string m_inputFilePath = getFilePath(Common.M_INPUT_EXT);
				// A missing MR_input is not an error. The method returns true with MR_inputFile
				// left null, and the next dialog that calls setMR_inputFile will offer to make or
				// copy one.
				if (File.Exists(m_inputFilePath))
				{
					// MR_inputファイルを作り直す
					MR_inputFile = MR_inputFileManager.ReadFile(m_inputFilePath);

					if (MR_inputFile == null)
					{
						// A file that exists but cannot be read returns false, with DatFile
						// already reloaded and MR_inputFile left null.
						UIUtil.ShowMessageBox("{0}の読み込みに失敗しました。", Common.M_INPUT_FILE_EXP);
						return false;
					}
				}

				return true;
			}
			catch
			{
				UIUtil.ShowMessageBox("断面算定ファイルを再読み込みする際にエラーが発生しました。");
				return false;
			}
		}
		#endregion

		#region private処理
		/// <summary>
		/// datファイルを読み込みます。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		private bool setDatFile(string datFilePath)
		{
			if (!File.Exists(datFilePath))
			{
				UIUtil.ShowMessageBox("datファイルが存在しません。ファイルの保存を行って下さい。");
				return false;
			}
			// Set before the read below, so the folder and base name change even if the read
			// fails. Example: work\a.dat gives folder work and base name a.
			OutputDirPath = Path.GetDirectoryName(datFilePath);
			BaseFileName = Path.GetFileNameWithoutExtension(datFilePath);
			DatFile = DatFileManager.ReadFile(datFilePath);

			if (DatFile == null)
			{
				UIUtil.ShowMessageBox("datファイルの読み込みに失敗しました。");
				return false;
			}

			return true;
		}

		/// <summary>
		/// MR_inputファイルを取得して設定します。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		private bool setMR_inputFile(string datFilePath)
		{
			// A loaded MR_inputFile is reused as it is. The disk is consulted only when nothing is
			// loaded.
			if (MR_inputFile != null)
			{
				return true;
			}

			return makecopyAndReadMR_inputFile(datFilePath);
		}

		/// <summary>
		/// コピーかMRinput作成を行いMR_inputファイルを取得して設定します。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		private bool makecopyAndReadMR_inputFile(string datFilePath)
		{
			// MR_inputファイルを取得して設定を行う
			string m_inputFilePath = getFilePath(Common.M_INPUT_EXT);
			// Repeats until the file exists. Make either creates the file or returns, and Copy
			// returns when no file results, so only an OK with neither choice shows the prompt
			// again.
			while (!File.Exists(m_inputFilePath))
			{
				// m_inputがなければ、ファイル作成またはコピー
				MakeOrCopyMessageBox makecopy = new MakeOrCopyMessageBox();

				if (makecopy.ShowDialog() == DialogResult.OK)
				{
					if (makecopy.MakeOrCopyMessageBoxResult == MakeOrCopyMessageBoxResult.Make)
					{
						// Generates a fresh MR_input from the dat file at the expected path.
						MR_inputFileManager.MakeMR_inputFile(datFilePath, m_inputFilePath);

						// ファイルが作成されていない場合は終了
						if (!File.Exists(m_inputFilePath))
						{
							UIUtil.ShowMessageBox("MR_inputファイルの作成に失敗しました。");
							return false;
						}
					}
					else if(makecopy.MakeOrCopyMessageBoxResult == MakeOrCopyMessageBoxResult.Copy)
					{
						OpenFileDialog ofd = new OpenFileDialog();

						ofd.InitialDirectory = OutputDirPath;
						ofd.Filter = "TXTファイル(*.txt)|*.txt|すべてのファイル(*.*)|*.*";
						ofd.FilterIndex = 1;
						ofd.Title = "開くファイルを選択してください";
						ofd.RestoreDirectory = true;

						if (ofd.ShowDialog() == DialogResult.OK)
						{
							// The picked file is copied under the MR_input name, and overwrite is
							// enabled. That copy is what gets read below, not the picked original.
							File.Copy(ofd.FileName, m_inputFilePath, true);
						}

						// ファイルが作成されていない場合は終了
						if (!File.Exists(m_inputFilePath))
						{
							return false;
						}
					}
				}
				else
				{
					// Cancelling the make-or-copy prompt abandons loading and leaves MR_inputFile
					// null.
					return false;
				}
			}

			// MR_inputファイルを開く
			MR_inputFile = MR_inputFileManager.ReadFile(m_inputFilePath);
			if (MR_inputFile == null)
			{
				UIUtil.ShowMessageBox("MR_inputファイルの読み込みに失敗しました。");
				return false;
			}

			return true;
		}

		/// <summary>
		/// MR_inputファイルの再作成を行い取得して設定します。
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		/// <remarks>すでに存在していればデータ待避して戻す。</remarks>
		private bool makeAndReadMR_inputFile(string datFilePath)
		{
			// MR_inputファイルを取得して設定を行う
			string m_inputFilePath = getFilePath(Common.M_INPUT_EXT);

			// m_inputがある場合は残しておくデータを定義
			List<MR_SingleElement> mrSingleElements = new List<MR_SingleElement>();
			// These defaults are fresh empty objects. When no MR_input exists yet, the empty lists
			// replace the generated ones when they are restored below.
			MR_Control mr_Control = new MR_Control();
			List<MR_AnalysisCase> mr_AnalysisCases = new List<MR_AnalysisCase>();

			List<MR_AnalysisCase_Wood> m_AnalysisCases_Wood = new List<MR_AnalysisCase_Wood>();
			MR_Control_Wood mr_Control_Wood = new MR_Control_Wood();
			List<MR_Section_Wood> mr_Sections_Wood = new List<MR_Section_Wood>();
			List<MR_Material_Wood> mr_Material_Wood = new List<MR_Material_Wood>();
			List<MR_Member_Wood> mr_Members_Wood = new List<MR_Member_Wood>();
			List<MR_Truss_Wood> mr_Trusses_Wood = new List<MR_Truss_Wood>();

			// ＭＲinputがある場合は現在保持している値を取得して戻す
			if (File.Exists(m_inputFilePath))
			{
				// An in-memory MR_inputFile takes priority over the file, so unsaved dialog edits
				// are what get carried over.
				if (MR_inputFile == null)
				{
					// ファイルから取得する
					MR_inputFile = MR_inputFileManager.ReadFile(m_inputFilePath);
				}
				
				// Only these eight members survive the rebuild. Everything else in MR_input is
				// regenerated from the dat file by MakeMR_inputFile.
				mrSingleElements = MR_inputFile.MR_SingleElements;
				mr_AnalysisCases = MR_inputFile.MR_AnalysisCases;
				m_AnalysisCases_Wood = MR_inputFile.MR_AnalysisCases_Wood;
				mr_Control_Wood = MR_inputFile.MR_Control_Wood;
				mr_Material_Wood = MR_inputFile.MR_Material_Wood;
				mr_Sections_Wood = MR_inputFile.MR_Sections_Wood;
				mr_Members_Wood = MR_inputFile.MR_Members_Wood;
				mr_Trusses_Wood = MR_inputFile.MR_Trusses_Wood;
			}

			// 既にファイルがあるものは削除
			if (File.Exists(m_inputFilePath))
			{
				// The old file is removed so that the File.Exists check after MakeMR_inputFile
				// shows a new file was actually written.
				File.Delete(m_inputFilePath);
			}

			// 存在してなければ一から作成
			MR_inputFileManager.MakeMR_inputFile(datFilePath, m_inputFilePath);

			// ファイルが作成されていない場合は終了
			if (!File.Exists(m_inputFilePath))
			{
				UIUtil.ShowMessageBox("{0}の作成に失敗しました。", Common.M_INPUT_FILE_EXP);
				return false;
			}

			// MR_inputファイルを開く
			MR_inputFile = MR_inputFileManager.ReadFile(m_inputFilePath);
			// Reaching here without a file leaves MR_inputFile null, so the next dialog through
			// setMR_inputFile will prompt to make or copy one.
			if (MR_inputFile == null)
			{
				UIUtil.ShowMessageBox("{0}の読み込みに失敗しました。", Common.M_INPUT_FILE_EXP);
				return false;
			}

			// 残したいもののみ戻す
			MR_inputFile.MR_SingleElements = mrSingleElements;
			MR_inputFile.MR_AnalysisCases = mr_AnalysisCases;
			MR_inputFile.MR_AnalysisCases_Wood = m_AnalysisCases_Wood;
			MR_inputFile.MR_Control_Wood = mr_Control_Wood;
			MR_inputFile.MR_Material_Wood = mr_Material_Wood;
			MR_inputFile.MR_Sections_Wood = mr_Sections_Wood;
			MR_inputFile.MR_Members_Wood = mr_Members_Wood;
			MR_inputFile.MR_Trusses_Wood = mr_Trusses_Wood;

			// MR_inputを開いた段階で一度保存しておく
			SaveMR_inputFile();

			return true;
		}

		/// <summary>
		/// 出力された断面算定用のファイルパスを返す
		/// </summary>
		/// <param name="extension">拡張子</param>
		/// <returns>ファイルパス</returns>
		private static string getFilePath(string extension)
		{
			// Example: folder work, base name a, and an extension constant appended directly give
			// work\a followed by that constant. Any separator it needs must be part of the
			// constant.
			return GetFilePath(OutputDirPath, BaseFileName, extension);
		}

		/// <summary>
		/// 出力された断面算定用のファイルパスを返す
		/// </summary>
		/// <param name="dirPath">出力フォルダパス</param>
		/// <param name="baseFileName">出力ファイルベース名称</param>
		/// <param name="extension">拡張子</param>
		/// <returns>ファイルパス</returns>
		public static string GetFilePath(string dirPath, string baseFileName, string extension)
		{
			try
			{
				string fileName = baseFileName + extension;
				// Path.Combine throws on a null folder. The catch then shows a message and callers
				// receive Common.EMPTY as the path.
				return Path.Combine(dirPath, fileName);
			}
			catch
			{
				UIUtil.ShowMessageBox("断面算定ファイルを参照する際にエラーが発生しました。");
				return Common.EMPTY;
			}
		}

		/// <summary>
		/// 断面算定を実行する（S造）
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		private bool execXSectionSolver_Steel(string datFilePath)
		{
			// 断面算定実施前のチェック処理
			//　チェック対象は以下の点
			//　・断面算定液ではサポートしない荷重が指定されている
			//　・断面算定液ではサポートしない部材に対して設計を行なっている
			//　・その他整合が取れていないため処理が正しく行えない恐れがある
			string message = DatFileManager.CheckMRValidFile_Steel(DatFile, MR_inputFile);

			// Any non-empty message from the validity check stops the run before any file is
			// deleted or written.
			if (message.Length > 0)
			{
				UIUtil.ShowMessageBox(message);
				return false;
			}
			
			// 応力解析結果ファイルの存在確認処理
			string pltFilePath = getFilePath(Common.PLT_EXT);
			// The plt file from a prior stress analysis is required. Without it, existing results
			// are left untouched.
			if(!File.Exists(pltFilePath))
			{
				UIUtil.ShowMessageBox("{0}がありません。応力解析を行って下さい。", Common.PLT_FILE_EXP);
				return false;
			}

			// プロットファイル取得
			PltFile pltFile = PltFileManager.ReadFile(pltFilePath);

			// 中間ファイルの削除
			if (!DeleteXSectionDataFile(datFilePath))
			{
				UIUtil.ShowMessageBox("断面算定用ファイルが削除できませんでした。", Common.M_LOADCASE_FILE_EXP);
				return false;
			}

			// コントロールのlstファイル削除
			File.Delete(getFilePath(Common.LST_EXT));

			// 断面算定用ファイル出力先ファイルパス
			string m_loadCasePath = getFilePath(Common.M_LOADCASE_EXT);
			string m_propertyPath = getFilePath(Common.M_PROPERTY_EXT);
			string m_PS_OUTPath = getFilePath(Common.M_PS_OUT_EXT);
			string plmPath = getFilePath(Common.PLM_EXT);
			string m_LSTPath = getFilePath(Common.M_LST_EXT);

			// 条件ファイルコンバート処理
			MR_loadcaseFile m_loadCaseFile = MR_loadcaseFileManager.ConvertFile(DatFile, MR_inputFile, pltFile);
			// Each converted file is written and then checked on disk. A missing file is the
			// failure signal and ends the run, leaving earlier outputs in place.
			MR_loadcaseFileManager.WriteFile(m_loadCasePath, m_loadCaseFile);

			// エラーが発生した場合は終了
			if (!File.Exists(m_loadCasePath))
			{
				UIUtil.ShowMessageBox("断面算定で、{0}のコンバート処理に失敗しました。", Common.M_LOADCASE_FILE_EXP);
				return false;
			}

			// ファイルコンバート処理
			MR_propertyFile m_propertyFile = MR_propertyFileManager.ConvertFile(DatFile, pltFile, MR_inputFile);
			// The property file object is kept because the lst conversion further down also needs
			// it.
			MR_propertyFileManager.WriteFile(m_propertyPath, m_propertyFile);
			
			// エラーが発生した場合は終了
			if (!File.Exists(m_propertyPath))
			{
				UIUtil.ShowMessageBox("断面算定で、{0}のコンバート処理に失敗しました。", Common.M_PROPERTY_FILE_EXP);
				return false;
			}

			// 断面算定実施処理
			if (Util.ExecProcess(Common.XSECTION_SOLVEREXE, m_propertyPath, m_loadCasePath, m_PS_OUTPath) != 0 || !File.Exists(m_PS_OUTPath))
			{
				// Reached when the solver exits with a nonzero code or exits without writing the
				// PS_OUT file.
				UIUtil.ShowMessageBox("断面算定で、断面算定実施処理に失敗しました。");
				return false;
			}

			// 出力ファイル取得
			MR_PS_OUTFile m_ps_outFile = MR_PS_OUTFileManager.ReadFile(m_PS_OUTPath);

			// PLMファイルのコンバート処理
			//　計算結果ファイルより作成を行う
			PLMFile plmFile = MR_PLMFileManager.ConvertFile(m_ps_outFile, MR_inputFile, DatFile);
			// The PLM result combines the solver output with MR_input and the dat model.
			MR_PLMFileManager.WriteFile(plmPath, plmFile);
			// エラーが発生した場合は終了
			if (!File.Exists(plmPath))
			{
				UIUtil.ShowMessageBox("断面算定で、{0}のコンバート処理に失敗しました。", Common.M_PLM_FILE_EXP);
				return false;
			}

			// MR断面算定から出力されるにbinファイルからコンバートしたlstファイルのコンバート処理
			// 計算結果ファイルの値以外にモデルの情報をもとに出力を行うので情報を渡す
			MR_LSTFile mr_lstFile = MR_LSTFileManager.ConvertFile(m_ps_outFile, DatFile, pltFile, MR_inputFile, datFilePath, m_propertyFile);
			// The lst result is written as CSV rows built from the solver output, the model, the
			// plt data and the property file.
			Util.WriteCsv(m_LSTPath, mr_lstFile.CsvDatas);
			
			// エラーが発生した場合は終了
			if (!File.Exists(m_LSTPath))
			{
				UIUtil.ShowMessageBox("断面算定で、{0}のコンバート処理に失敗しました。", Common.M_LST_FILE_EXP);
				return false;
			}

			// 中間ファイルの削除
			if (!deleteIntermediateFile(datFilePath))
			{
				// Intermediates are removed only after both results exist. A failure here still
				// returns false, even though the PLM and lst files were written.
				UIUtil.ShowMessageBox("断面算定で、中間ファイルの削除処理に失敗しました。");
				return false;
			}

			return true;
		}

		/// <summary>
		/// 断面算定を実行する（W造）
		/// </summary>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		private bool execXSectionSolver_Wood(string datFilePath)
		{
			// 断面算定実施前のチェック処理
			//　チェック対象は以下の点
			//　・断面算定液ではサポートしない荷重が指定されている
			//　・断面算定液ではサポートしない部材に対して設計を行なっている
			//　・その他整合が取れていないため処理が正しく行えない恐れがある
			string message = DatFileManager.CheckMRValidFile_Wood(DatFile, MR_inputFile);

			// Same pre-check as the steel path, but with the wood validity rules.
			if (message.Length > 0)
			{
				UIUtil.ShowMessageBox(message);
				return false;
			}

			// 応力解析結果ファイルの存在確認処理
			string pltFilePath = getFilePath(Common.PLT_EXT);
			if (!File.Exists(pltFilePath))
			{
				UIUtil.ShowMessageBox("{0}がありません。応力解析を行って下さい。", Common.PLT_FILE_EXP);
				return false;
			}

			// プロットファイル取得
			PltFile pltFile = PltFileManager.ReadFile(pltFilePath);

			// 中間ファイルの削除
			if (!DeleteXSectionDataFile(datFilePath))
			{
				// Clears both the steel and the wood results of earlier runs before any wood check
				// runs.
				UIUtil.ShowMessageBox("断面算定用ファイルが削除できませんでした。", Common.M_LOADCASE_FILE_EXP);
				return false;
			}

			// コントロールのlstファイル削除
			File.Delete(getFilePath(Common.LST_EXT));

			// 許容応力度検定の実施
			if (MR_inputFile.MR_AnalysisCases_Wood.Any(x => x.EnableAllowableStressVerification))
			{
				// 断面算定実施処理
				if (!execAllowableStressVerification(pltFile, datFilePath, false))
				{
					// The allowable-stress routine shows its own messages, so nothing more is
					// shown here. Flexure and frequency failures are reported below.
					return false;
				}
			}

			// 被害想定時検定の実施
			if (MR_inputFile.MR_AnalysisCases_Wood.Any(x => x.EnableBurnMarginVerification))
			{
				// 断面算定実施処理
				if (!execAllowableStressVerification(pltFile, datFilePath, true))
				{
					// The burn run uses the same routine with isCalcBurn true and writes to
					// burn-specific paths, so both results can exist side by side. Checks run in
					// the order allowable stress, burn, flexure, frequency, and the first failure
					// stops the rest.
					return false;
				}
			}

			// たわみ検定の実施
			if (MR_inputFile.MR_AnalysisCases_Wood.Any(x => x.EnableFlexureVerification))
			{
				// 断面算定実施処理
				if (!execFlexureVerification(pltFile, datFilePath))
				{
					// execFlexureVerification shows no message of its own, so the failure is
					// reported here.
					UIUtil.ShowMessageBox("たわみ検定実施処理に失敗しました。");
					return false;
				}
			}

			// 振動数検定の実施
			if (MR_inputFile.MR_AnalysisCases_Wood.Any(x => x.EnableFrequencyVerification))
			{
				// 断面算定実施処理
				if (!execFrequencyVerification(pltFile, datFilePath))
				{
					// Like flexure, the frequency routine returns false silently and relies on
					// this message.
					UIUtil.ShowMessageBox("振動数検定実施処理に失敗しました。");
					return false;
				}
			}

			// 中間ファイルの削除
			if (!deleteIntermediateFile(datFilePath))
			{
				UIUtil.ShowMessageBox("断面算定で、中間ファイルの削除処理に失敗しました。");
				return false;
			}

			// If no wood case enables any check, nothing is computed and the run still reports
			// success.
			return true;
		}

		/// <summary>
		/// 断面算定を実行する（W造）
		/// 許容応力度検定（被害想定時検定も）
		/// </summary>
		/// <param name="pltFile">プロットファイル</param>
		/// <param name="datFilePath">datファイルパス</param>
		/// <param name="isCalcBurn">被害想定時の計算を行うか</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		private static bool execAllowableStressVerification(PltFile pltFile, string datFilePath, bool isCalcBurn)
		{
			// 断面算定用ファイル出力先ファイルパス
			string plmPath = isCalcBurn ? getFilePath(Common.PLM_burn_EXT) : getFilePath(Common.PLM_EXT);
			// isCalcBurn selects the burn set of paths for every output, so a burn run never
			// overwrites the normal results. The error log path is the same for both.
			string m_W_LoadCasePath = isCalcBurn ? getFilePath(Common.M_W_burn_LOADCASE_EXT) : getFilePath(Common.M_W_LOADCASE_EXT);
			string m_W_PropertyPath = isCalcBurn ? getFilePath(Common.M_W_burn_PROPERTY_EXT) : getFilePath(Common.M_W_PROPERTY_EXT);
			string m_W_PS_OutPath = isCalcBurn ? getFilePath(Common.M_W_burn_PS_OUT_EXT) : getFilePath(Common.M_W_PS_OUT_EXT);
			string m_LSTPath = isCalcBurn ? getFilePath(Common.M_W_burn_LST_EXT) : getFilePath(Common.M_W_LST_EXT);
			string m_MemberLSTPath = isCalcBurn ? getFilePath(Common.M_W_MemberLST_burn_EXT) : getFilePath(Common.M_W_MemberLST_EXT);
			string errLogPath = getFilePath(Common.LOG_EXT);
			string errLogFileName = Path.GetFileName(errLogPath);

			// W_propertyファイルコンバート処理
			MR_W_propertyFile m_W_propertyFile = MR_W_propertyFileManager.ConvertFile(DatFile, pltFile, MR_inputFile, isCalcBurn);
			MR_W_propertyFileManager.WriteFile(m_W_PropertyPath, m_W_propertyFile);
			
			// エラーが発生した場合は終了
			if (!File.Exists(m_W_PropertyPath))
			{
				UIUtil.ShowMessageBox("断面算定で、{0}のコンバート処理に失敗しました。", Common.M_PROPERTY_FILE_EXP);
				return false;
			}

			// エラー処理
			if (ErrorManager.HasError())
			{
				// Errors collected in ErrorManager during the property conversion are shown and
				// written to the log in Shift_JIS, but the run continues.
				UIUtil.ShowMessageBox(ErrorManager.GetTakeStr(20, errLogFileName));
				File.WriteAllText(errLogPath, ErrorManager.GetAllStr(), Common.SHIFT_JIS);
			}

			// W_loadcaseファイルコンバート処理
			VerificationType verificationType = isCalcBurn ? VerificationType.BurnMargin : VerificationType.AllowableStress;
			// verificationType tells the loadcase converter whether this is the normal or the burn
			// case.
			MR_W_loadcaseFile m_W_loadCaseFile = MR_W_loadcaseFileManager.ConvertFile(DatFile, MR_inputFile, pltFile, verificationType);
			MR_W_loadcaseFileManager.WriteFile(m_W_LoadCasePath, m_W_loadCaseFile);

			// エラーが発生した場合は終了
			if (!File.Exists(m_W_LoadCasePath))
			{
				UIUtil.ShowMessageBox("断面算定で、{0}のコンバート処理に失敗しました。", Common.M_PROPERTY_FILE_EXP);
				return false;
			}
			
			// 断面算定実施処理
			if (Util.ExecProcess(Common.W_XSECTION_SOLVEREXE, m_W_PropertyPath, m_W_LoadCasePath, m_W_PS_OutPath) != 0 || !File.Exists(m_W_PS_OutPath))
			{
				// Reached on a nonzero solver exit code or a missing PS_OUT file.
				UIUtil.ShowMessageBox("断面算定で、断面算定実施処理に失敗しました。");
				return false;
			}

			// 出力ファイル取得
			MR_PS_OUTFile_Wood m_W_ps_outFile = MR_PS_OUTFileManager_Wood.ReadFile(m_W_PS_OutPath);

			// lstファイルの作成
			MR_LSTFile_Wood lstFile = MR_W_LSTFileManager.ConvertFile(m_W_ps_outFile, DatFile, pltFile, MR_inputFile, datFilePath, m_W_propertyFile, isCalcBurn);
			// The lst rows depend on isCalcBurn as well as on the solver output, the model and the
			// property file.
			Util.WriteCsv(m_LSTPath, lstFile.CsvDatas);

			// エラーが発生した場合は終了
			if (!File.Exists(m_LSTPath))
			{
				UIUtil.ShowMessageBox("断面算定で、{0}のコンバート処理に失敗しました。", Common.M_W_LST_FILE_EXP);
				return false;
			}

			// WMemberLSTファイルの作成
			MR_W_MemberLSTFile m_W_MemberLSTFile = MR_W_MenberLSTFileManager.ConvertFile(m_W_ps_outFile);
			// The member lst is built from the solver output alone.
			MR_W_MenberLSTFileManager.WriteFile(m_MemberLSTPath, m_W_MemberLSTFile);

			// エラーが発生した場合は終了
			if (!File.Exists(m_MemberLSTPath))
			{
				UIUtil.ShowMessageBox("断面算定で、{0}のコンバート処理に失敗しました。", Common.M_W_MEMBER_LST_FILE_EXP);
				return false;
			}

			// PLMファイルのコンバート処理
			//　計算結果ファイルより作成を行う
			PLMFile plmFile = MR_W_PLMFileManager.ConvertFile(m_W_ps_outFile, MR_inputFile, DatFile);
			// The wood PLM is converted by MR_W_PLMFileManager but written by MR_PLMFileManager,
			// which takes the same PLMFile type.
			MR_PLMFileManager.WriteFile(plmPath, plmFile);
			// エラーが発生した場合は終了
			if (!File.Exists(plmPath))
			{
				UIUtil.ShowMessageBox("断面算定で、{0}のコンバート処理に失敗しました。", Common.M_PLM_FILE_EXP);
				return false;
			}

			return true;
		}

		/// <summary>
		/// 断面算定を実行する（W造）
		/// たわみ検定を行う。
		/// </summary>
		/// <param name="pltFile">プロットファイル</param>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		private static bool execFlexureVerification(PltFile pltFile, string datFilePath)
		{
			// 断面算定用ファイル出力先ファイルパス
			string m_W_LoadCasePath = getFilePath(Common.M_W_flexure_LOADCASE_EXT);
			string m_W_PropertyPath = getFilePath(Common.M_W_flexure_PROPERTY_EXT);
			string m_W_PS_OutPath = getFilePath(Common.M_W_flexure_PS_OUT_EXT);
			string m_LSTPath = getFilePath(Common.M_W_flexure_LST_EXT);

			// W_loadcaseファイルコンバート処理
			VerificationType verificationType = VerificationType.Flexure;
			MR_W_loadcase_edgeFile m_W_loadCaseFile = MR_W_loadcase_edgeFileManager.ConvertFile(DatFile, MR_inputFile, pltFile, verificationType);
			// Unlike the allowable-stress routine, these inputs are written with
			// File.WriteAllLines in Shift_JIS and not checked on disk. Only the solver result and
			// the lst file are checked.
			File.WriteAllLines(m_W_LoadCasePath, m_W_loadCaseFile.FileLines, Common.SHIFT_JIS);

			// W_propertyファイルコンバート処理
			MR_W_property_flexureFile m_W_flexurepropertyFile = MR_W_property_flexureFileManager.ConvertFile(DatFile, pltFile, MR_inputFile);
			File.WriteAllLines(m_W_PropertyPath, m_W_flexurepropertyFile.FileLines, Common.SHIFT_JIS);
			
			// 断面算定実施処理
			if (Util.ExecProcess(Common.W_FLEXURE_SOLVEREXE, m_W_PropertyPath, m_W_LoadCasePath, m_W_PS_OutPath) != 0 || !File.Exists(m_W_PS_OutPath))
			{
				// Returns false without a message; execXSectionSolver_Wood shows it.
				return false;
			}

			// 出力ファイル取得
			MR_PS_OUT_flexureFile m_W_ps_outFile = MR_PS_OUT_flexureFileManager.ReadFile(m_W_PS_OutPath);

			// lstファイルの作成
			List<List<string>> csvDatas = MR_W_LST_flexureFileManager.ConvertFile(MR_inputFile, m_W_ps_outFile);
			// The flexure lst is built from MR_input and the solver output only.
			Util.WriteCsv(m_LSTPath, csvDatas);

			// エラーが発生した場合は終了
			if (!File.Exists(m_LSTPath))
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// 断面算定を実行する（W造）
		/// 振動数検定を行う。
		/// </summary>
		/// <param name="pltFile">プロットファイル</param>
		/// <param name="datFilePath">datファイルパス</param>
		/// <returns>True : 処理成功, False : 処理失敗</returns>
		private static bool execFrequencyVerification(PltFile pltFile, string datFilePath)
		{
			// 断面算定用ファイル出力先ファイルパス
			string m_W_LoadCasePath = getFilePath(Common.M_W_frequency_LOADCASE_EXT);
			// Mirrors execFlexureVerification, using the frequency paths, the frequency solver and
			// VerificationType.Frequency.
			string m_W_PropertyPath = getFilePath(Common.M_W_frequency_PROPERTY_EXT);
			string m_W_PS_OutPath = getFilePath(Common.M_W_frequency_PS_OUT_EXT);
			string m_LSTPath = getFilePath(Common.M_W_frequency_LST_EXT);

			// W_loadcaseファイルコンバート処理
			VerificationType verificationType = VerificationType.Frequency;
			MR_W_loadcase_edgeFile m_W_loadCaseFile = MR_W_loadcase_edgeFileManager.ConvertFile(DatFile, MR_inputFile, pltFile, verificationType);
			File.WriteAllLines(m_W_LoadCasePath, m_W_loadCaseFile.FileLines, Common.SHIFT_JIS);

			// W_propertyファイルコンバート処理
			MR_W_property_frequencyFile m_W_frequencypropertyFile = MR_W_property_frequencyFileManager.ConvertFile(DatFile, pltFile, MR_inputFile);
			File.WriteAllLines(m_W_PropertyPath, m_W_frequencypropertyFile.FileLines, Common.SHIFT_JIS);
			
			// 断面算定実施処理
			if (Util.ExecProcess(Common.W_FREQUENCY_SOLVEREXE, m_W_PropertyPath, m_W_LoadCasePath, m_W_PS_OutPath) != 0 || !File.Exists(m_W_PS_OutPath))
			{
				// Silent failure; the caller shows the frequency failure message.
				return false;
			}

			// 出力ファイル取得
			MR_PS_OUT_frequencyFile m_W_ps_outFile = MR_PS_OUT_frequencyFileManager.ReadFile(m_W_PS_OutPath);

			// lstファイルの作成
			List<List<string>> csvDatas =  MR_W_LST_frequencyFileManager.ConvertFile(MR_inputFile, m_W_ps_outFile);
			// The frequency lst comes from MR_input and the solver output, and its existence on
			// disk is the only success check.
			Util.WriteCsv(m_LSTPath, csvDatas);

			// エラーが発生した場合は終了
			if (!File.Exists(m_LSTPath))
			{
				return false;
			}

			return true;
		}
		#endregion

		private static readonly int m_ProductFamilyID = 1;
		private static readonly int m_ProductID = 6;
		private static readonly int m_ItemID = 9;
		/// <summary>
		/// Static and shared by all instances. The finalizer calls ReturnLicense on it only when it
		/// is not null.
		/// </summary>
		private static LMInterface m_lmInterface = null;
	}
}
