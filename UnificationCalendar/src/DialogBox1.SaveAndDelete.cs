/*
 * Saves entries from the schedule input screen and deletes plus schedules, minus schedules and
 * memos. Schedule changes go through Module1's PM routines, keyed by WriteCount. The cached select
 * collections are cleared before the day screen is shown again, either by calling WPF3VisibleEvent
 * directly or by switching Content back to WindowCanvas3. Memo deletion keeps MemoData,
 * MemoCounter and the bound ListCollection1 in step by index, then rewrites or removes the day's
 * .mtd file.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

internal partial class DialogBox1 : Window, IDisposable
{
	/// <summary>
	/// 追加／保存：1 プラス追加、2 選択したプラスに対するマイナス追加、3 プラス編集、4 マイナス編集。
	/// 入力欄は WPF5TextBoxLostFocusEvent と同じ確認をしてから書き込み、日のスケジュールに戻る
	/// </summary>
	public void WPF5Button2Event(object sender, RoutedEventArgs e)
	{
		foreach (TextBox textBox in new TextBox[] { WPF5Textbox1, WPF5Textbox2, WPF5Textbox3, WPF5Textbox4, WPF5Textbox5, WPF5Textbox6, WPF5Textbox7, WPF5Textbox8, WPF5Textbox9, WPF5Textbox10 })
		{
			WPF5TextBoxLostFocusEvent(textBox, null);
		}
		ListClass2 tempScheduleData = WPFData.PrivateData[WriteCount].TempScheduleData;
		PMSD data = new PMSD();
		// Edits (types 3 and 4) keep the row's number so the replacement takes its place. Adds get
		// a new number.
		data.B1 = WPF5ExecutionType > 2 ? tempScheduleData.Number : Module1.CreateScheduleNumber();
		// A type 1 plus has no owner, and a type 2 minus is owned by the selected plus through its
		// Number. Edits keep the row's Owner.
		data.B2 = WPF5ExecutionType == 1 ? "" : (WPF5ExecutionType == 2 ? tempScheduleData.Number : tempScheduleData.Owner);
		data.B3 = (WPF5Combo1.SelectedItem as ComboBoxItem).Content as string;
		data.B6 = WPF5Textbox11.Text;
		data.D1 = Convert.ToInt32(WPF5Textbox1.Text);
		data.D2 = Convert.ToInt32(WPF5Textbox2.Text);
		data.D3 = Convert.ToInt32(WPF5Textbox3.Text);
		data.D4 = WPF5Combo2.SelectedIndex;
		data.D5 = Convert.ToInt32(WPF5Textbox4.Text);
		data.D6 = Convert.ToInt32(WPF5Textbox5.Text);
		data.E1 = Convert.ToInt32(WPF5Textbox6.Text);
		data.E2 = Convert.ToInt32(WPF5Textbox7.Text);
		data.E3 = Convert.ToInt32(WPF5Textbox8.Text);
		data.E4 = WPF5Combo3.SelectedIndex;
		data.E5 = Convert.ToInt32(WPF5Textbox9.Text);
		data.E6 = Convert.ToInt32(WPF5Textbox10.Text);
		// B4 and B5 are derived strings, so they are recomputed from the stored fields on every
		// save.
		data.B4 = Module1.ScheduleTimeString(data.B3, data.D1, data.D2, data.D3, data.D4, data.D5, data.D6);
		data.B5 = Module1.ScheduleTimeString(data.B3, data.E1, data.E2, data.E3, data.E4, data.E5, data.E6);

		// 編集は前のものを消してから同じ番号で書き込む
		if (WPF5ExecutionType == 3)
		{
			Module1.DeletePSExecutionPM(WriteCount, tempScheduleData);
		}
		else if (WPF5ExecutionType == 4)
		{
			Module1.DeleteMSExecutionPM(WriteCount, tempScheduleData);
		}
		// Odd types (1 and 3) write to "ps" and even types (2 and 4) to "ms". For example, type 4
		// deletes the old minus and then adds the new one to "ms".
		Module1.AddScheduleExecutionPM(WriteCount, WPF5ExecutionType % 2 == 1 ? "ps" : "ms", data);

		WPF3RenewalCancel = false;
		WPFData.PrivateData[WriteCount].ListCollectionPSselect.Clear();
		WPFData.PrivateData[WriteCount].ListCollectionMSselect.Clear();
		Content = WindowCanvas3;
		WindowCanvas5.Visibility = Visibility.Hidden;
	}

	/// <summary>
	/// 選択した プラス スケジュール を削除して、日のスケジュールを読み直す
	/// </summary>
	public void WPF3Button3Event(object e, RoutedEventArgs t)
	{
		// SelectedIndex is -1 when nothing is selected, in which case nothing happens.
		if (WPF3Listview1.SelectedIndex > -1)
		{
			Module1.DeletePSExecutionPM(WriteCount, WPF3Listview1.SelectedItem as ListClass2);
			WPFData.PrivateData[WriteCount].ListCollectionPSsearch.Clear();
			WPFData.PrivateData[WriteCount].ListCollectionPSselect.Clear();
			WPFData.PrivateData[WriteCount].ListCollectionMSselect.Clear();
			// WPF3VisibleEvent is called directly with empty args, because the canvas stays
			// visible and no visibility change would fire it.
			WPF3VisibleEvent(null, new DependencyPropertyChangedEventArgs());
		}
	}

	/// <summary>
	/// 選択した マイナス スケジュール を削除して、日のスケジュールを読み直す
	/// </summary>
	public void WPF3Button6Event(object e, RoutedEventArgs t)
	{
		if (WPF3Listview2.SelectedIndex > -1)
		{
			Module1.DeleteMSExecutionPM(WriteCount, WPF3Listview2.SelectedItem as ListClass2);
			WPFData.PrivateData[WriteCount].ListCollectionMSsearch.Clear();
			WPFData.PrivateData[WriteCount].ListCollectionPSselect.Clear();
			WPFData.PrivateData[WriteCount].ListCollectionMSselect.Clear();
			// As with the plus delete, the reload is called directly because visibility does not
			// change.
			WPF3VisibleEvent(null, new DependencyPropertyChangedEventArgs());
		}
	}

	/// <summary>
	/// 選択したメモを削除して、その日の .mtd を書き直す（メモがなくなればファイルを消す）
	/// </summary>
	public void WPF4Button4Event(object e, RoutedEventArgs t)
	{
		if (WPF4Listview1.SelectedIndex > -1)
		{
			int ListClick = WPF4Listview1.SelectedIndex;
			// Shifts later memos down by one. With three memos and index 0 selected, entries 1 and
			// 2 move to 0 and 1 and the array shrinks to two, matching RemoveAt on the bound list.
			for (int i = ListClick; i < MemoCounter - 1; i++)
			{
				WPFData.PrivateData[WriteCount].MemoData[i] = WPFData.PrivateData[WriteCount].MemoData[i + 1];
			}
			MemoCounter = MemoCounter - 1;
			Array.Resize(ref WPFData.PrivateData[WriteCount].MemoData, MemoCounter);
			WPFData.PrivateData[WriteCount].ListCollection1.RemoveAt(ListClick);

			string S = "\\";
			string FileName = WPFData.PrivateData[WriteCount].PMF + "Unification calendar" + "\\" + CalendarDay.Year + S + CalendarDay.Month + S + SelectDay.Day + ".mtd";
			// With no memos left the file is removed; File.Delete does not fail on a missing file.
			if (MemoCounter == 0)
			{
				File.Delete(FileName);
			}
			else
			{
				XmlSerializer SerializerMemoData = new XmlSerializer(typeof(String[]));
				// FileMode.Create truncates the old file before the shortened array is written.
				using (FileStream Fs = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
				{
					SerializerMemoData.Serialize(Fs, WPFData.PrivateData[WriteCount].MemoData);
				}
			}
		}
	}
}
