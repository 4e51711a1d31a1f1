/*
 * Fills the schedule editor panel when WindowCanvas5 is visible, choosing one of four presets by
 * WPF5ExecutionType. Every preset first resets both field groups (Textbox1–5 and Textbox6–10) from
 * SelectDay and the WPF5FirstSet values, clears Textbox11 and WPF5Combo1, and disables the two
 * weekday combos. Type 1 offers all five frequencies. Type 2 looks up the plus entry selected in
 * WPF3Listview1 and offers only the frequencies allowed by that parent. Types 3 and 4 look up the
 * selected plus or minus entry by Number in the list named by its Type and copy its fields in for
 * editing.
 */
using System;
using System.Windows;

internal partial class DialogBox1 : Window, IDisposable
{
	/// <summary>
	/// Tests WindowCanvas5.IsVisible rather than the event arguments, so a call while the canvas is
	/// hidden returns without touching any control.
	/// </summary>
	public void WPF5VisibleEvent(object e, DependencyPropertyChangedEventArgs t)
	{
		if (WindowCanvas5.IsVisible)
		{
			// The handler is detached before the items are cleared and refilled, so these changes
			// do not run WPF5ComboSelectChange against a half-built list. Pairing this -= with the
			// += in each case keeps at most one subscription, however often the panel is shown.
			WPF5Combo1.SelectionChanged -= WPF5ComboSelectChange;
			WPF5Combo1.Items.Clear();
			// Both groups start with the same values: Textbox1–3 and Textbox6–8 get SelectDay's
			// year, month and day, and Textbox4/5 and Textbox9/10 get WPF5FirstSetHour and
			// WPF5FirstSetMinute. The branches below overwrite only the fields they find in a
			// stored entry, so any field they skip keeps these values.
			WPF5Textbox1.Text = SelectDay.Year.ToString();
			WPF5Textbox2.Text = SelectDay.Month.ToString();
			WPF5Textbox3.Text = SelectDay.Day.ToString();
			WPF5Textbox4.Text = WPF5FirstSetHour;
			WPF5Textbox5.Text = WPF5FirstSetMinute;
			WPF5Textbox6.Text = SelectDay.Year.ToString();
			WPF5Textbox7.Text = SelectDay.Month.ToString();
			WPF5Textbox8.Text = SelectDay.Day.ToString();
			WPF5Textbox9.Text = WPF5FirstSetHour;
			WPF5Textbox10.Text = WPF5FirstSetMinute;
			// Cleared so text from a previous opening of the panel does not carry over; only cases
			// 3 and 4 refill it, from B6.
			WPF5Textbox11.Text = "";
			// Both weekday combos stay disabled unless a weekly branch below enables them.
			WPF5Combo2.IsEnabled = false;
			WPF5Combo3.IsEnabled = false;
			// Both combos point at SelectDay.Week until a weekly entry in case 3 or 4 replaces
			// them with its D4 and E4.
			WPF5Combo2.SelectedIndex = SelectDay.Week;
			WPF5Combo3.SelectedIndex = SelectDay.Week;
			// Cases 3 and 4 change this caption to "保存"; cases 1 and 2 keep "追加".
			WPF5Button2.Content = "追加";
			switch (WPF5ExecutionType)
			{
			case 1:
			{
				// The four leading newlines put this title on the fifth line. The labels in the
				// other cases also end on a fifth line: three data lines, a blank line, then their
				// closing phrase.
				WPF5LabelText1.Content = "\n\n\n\nプラス スケジュール の追加";
				// Items go in a fixed order, so index 0, chosen below, is "指定".
				Module1.Add_ComboBoxItem(WPF5Combo1, "指定");
				Module1.Add_ComboBoxItem(WPF5Combo1, "毎日");
				Module1.Add_ComboBoxItem(WPF5Combo1, "週一");
				Module1.Add_ComboBoxItem(WPF5Combo1, "月一");
				Module1.Add_ComboBoxItem(WPF5Combo1, "年一");
				// Reattached before SelectedIndex is set: Items.Clear left the selection at -1, so
				// moving to 0 is a real change and the handler runs once for the first choice.
				WPF5Combo1.SelectionChanged += WPF5ComboSelectChange;
				WPF5Combo1.SelectedIndex = 0;
				return;
			}
			case 2:
			{
				// Requires a ListClass2 item selected in WPF3Listview1. Otherwise the as cast
				// gives null and the label line below throws a NullReferenceException.
				WPFData.PrivateData[WriteCount].TempScheduleData = WPF3Listview1.SelectedItem as ListClass2;
				WPF5LabelText1.Content = "開始時刻 ： " + WPFData.PrivateData[WriteCount].TempScheduleData.ListData1 + "\n終了時刻 ： " + WPFData.PrivateData[WriteCount].TempScheduleData.ListData2 + "\n　予　　定　 ： " + WPFData.PrivateData[WriteCount].TempScheduleData.ListData3 + "\n\nに対する マイナス スケジュール の追加";
				// found becomes 1 once the parent entry has been found in one list. Later lists are
				// then skipped, so the search order is one-off, daily, weekly, monthly, yearly,
				// and the first list that holds the number decides the offered choices.
				int found = 0;
				// A matching one-off entry copies D1–D3, D5 and D6 into both groups, so
				// Textbox6–10 start as an exact copy of Textbox1–5.
				int num2 = 0;
				if (num2 < WPFData.PrivateData[WriteCount].PSselectCounter)
				{
					do
					{
						if (string.Compare(WPFData.PrivateData[WriteCount].PSselect[num2].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
						{
							// Every matching entry in the list is copied in, so the last match
							// wins. Each match also adds another "指定" item.
							WPF5Textbox1.Text = WPFData.PrivateData[WriteCount].PSselect[num2].D1.ToString();
							WPF5Textbox2.Text = WPFData.PrivateData[WriteCount].PSselect[num2].D2.ToString();
							WPF5Textbox3.Text = WPFData.PrivateData[WriteCount].PSselect[num2].D3.ToString();
							WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].PSselect[num2].D5.ToString();
							WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].PSselect[num2].D6.ToString();
							WPF5Textbox6.Text = WPFData.PrivateData[WriteCount].PSselect[num2].D1.ToString();
							WPF5Textbox7.Text = WPFData.PrivateData[WriteCount].PSselect[num2].D2.ToString();
							WPF5Textbox8.Text = WPFData.PrivateData[WriteCount].PSselect[num2].D3.ToString();
							WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].PSselect[num2].D5.ToString();
							WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].PSselect[num2].D6.ToString();
							// A one-off parent allows only the one-off choice for its minus entry.
							Module1.Add_ComboBoxItem(WPF5Combo1, "指定");
							found = 1;
						}
						num2++;
					}
					while (num2 < WPFData.PrivateData[WriteCount].PSselectCounter);
				}
				// Each later list is searched only while found is still 0. The counter check before
				// each do-while keeps an empty list from being indexed at all.
				int num3 = 0;
				if (found == 0 && num3 < WPFData.PrivateData[WriteCount].PSdayCounter)
				{
					do
					{
						if (string.Compare(WPFData.PrivateData[WriteCount].PSday[num3].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
						{
							// A daily match overwrites only Textbox4/5 and Textbox9/10, from D5
							// and D6. The date boxes keep SelectDay's year, month and day.
							WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].PSday[num3].D5.ToString();
							WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].PSday[num3].D6.ToString();
							WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].PSday[num3].D5.ToString();
							WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].PSday[num3].D6.ToString();
							// Offers the parent's own frequency and every less frequent one, with
							// "指定" last. A daily parent offers all five choices, and index 0
							// selects "毎日".
							Module1.Add_ComboBoxItem(WPF5Combo1, "毎日");
							Module1.Add_ComboBoxItem(WPF5Combo1, "週一");
							Module1.Add_ComboBoxItem(WPF5Combo1, "月一");
							Module1.Add_ComboBoxItem(WPF5Combo1, "年一");
							Module1.Add_ComboBoxItem(WPF5Combo1, "指定");
							found = 1;
						}
						num3++;
					}
					while (num3 < WPFData.PrivateData[WriteCount].PSdayCounter);
				}
				int num4 = 0;
				if (found == 0 && num4 < WPFData.PrivateData[WriteCount].PSweekCounter)
				{
					do
					{
						if (string.Compare(WPFData.PrivateData[WriteCount].PSweek[num4].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
						{
							// A weekly match sets the same four boxes as the daily branch. Date
							// boxes keep SelectDay.
							WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].PSweek[num4].D5.ToString();
							WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].PSweek[num4].D6.ToString();
							WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].PSweek[num4].D5.ToString();
							WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].PSweek[num4].D6.ToString();
							// For a weekly parent the list is 週一, 月一, 年一, 指定, so index 0 selects
							// 週一.
							Module1.Add_ComboBoxItem(WPF5Combo1, "週一");
							Module1.Add_ComboBoxItem(WPF5Combo1, "月一");
							Module1.Add_ComboBoxItem(WPF5Combo1, "年一");
							Module1.Add_ComboBoxItem(WPF5Combo1, "指定");
							// Only here in case 2 are the weekday combos enabled. Their
							// SelectedIndex stays at SelectDay.Week, because this branch does not
							// read D4.
							WPF5Combo2.IsEnabled = true;
							WPF5Combo3.IsEnabled = true;
							found = 1;
						}
						num4++;
					}
					while (num4 < WPFData.PrivateData[WriteCount].PSweekCounter);
				}
				int num5 = 0;
				if (found == 0 && num5 < WPFData.PrivateData[WriteCount].PSmonthCounter)
				{
					do
					{
						if (string.Compare(WPFData.PrivateData[WriteCount].PSmonth[num5].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
						{
							// A monthly match also fixes the day box in both groups. For example,
							// D3 of 15 puts 15 in Textbox3 and Textbox8, while Textbox1/2 and
							// Textbox6/7 keep SelectDay's year and month.
							WPF5Textbox3.Text = WPFData.PrivateData[WriteCount].PSmonth[num5].D3.ToString();
							WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].PSmonth[num5].D5.ToString();
							WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].PSmonth[num5].D6.ToString();
							WPF5Textbox8.Text = WPFData.PrivateData[WriteCount].PSmonth[num5].D3.ToString();
							WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].PSmonth[num5].D5.ToString();
							WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].PSmonth[num5].D6.ToString();
							Module1.Add_ComboBoxItem(WPF5Combo1, "月一");
							Module1.Add_ComboBoxItem(WPF5Combo1, "年一");
							Module1.Add_ComboBoxItem(WPF5Combo1, "指定");
							found = 1;
						}
						num5++;
					}
					while (num5 < WPFData.PrivateData[WriteCount].PSmonthCounter);
				}
				int num6 = 0;
				if (found == 0 && num6 < WPFData.PrivateData[WriteCount].PSyearCounter)
				{
					do
					{
						if (string.Compare(WPFData.PrivateData[WriteCount].PSyear[num6].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
						{
							// A yearly match fixes month and day in both groups from D2 and D3,
							// and only the year boxes keep SelectDay.Year. No check reads found
							// after this last list.
							WPF5Textbox2.Text = WPFData.PrivateData[WriteCount].PSyear[num6].D2.ToString();
							WPF5Textbox3.Text = WPFData.PrivateData[WriteCount].PSyear[num6].D3.ToString();
							WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].PSyear[num6].D5.ToString();
							WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].PSyear[num6].D6.ToString();
							WPF5Textbox7.Text = WPFData.PrivateData[WriteCount].PSyear[num6].D2.ToString();
							WPF5Textbox8.Text = WPFData.PrivateData[WriteCount].PSyear[num6].D3.ToString();
							WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].PSyear[num6].D5.ToString();
							WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].PSyear[num6].D6.ToString();
							Module1.Add_ComboBoxItem(WPF5Combo1, "年一");
							Module1.Add_ComboBoxItem(WPF5Combo1, "指定");
						}
						num6++;
					}
					while (num6 < WPFData.PrivateData[WriteCount].PSyearCounter);
				}
				// Same reattach-then-select step as case 1. Index 0 is the parent's own frequency,
				// or "指定" for a one-off parent. If no list matched, the combo is empty and index 0
				// does not exist.
				WPF5Combo1.SelectionChanged += WPF5ComboSelectChange;
				WPF5Combo1.SelectedIndex = 0;
				return;
			}
			case 3:
			{
				// Same precondition as case 2: a ListClass2 item must be selected in
				// WPF3Listview1, or the label line throws.
				WPFData.PrivateData[WriteCount].TempScheduleData = WPF3Listview1.SelectedItem as ListClass2;
				WPF5LabelText1.Content = "開始時刻 ： " + WPFData.PrivateData[WriteCount].TempScheduleData.ListData1 + "\n終了時刻 ： " + WPFData.PrivateData[WriteCount].TempScheduleData.ListData2 + "\n　予　　定　 ： " + WPFData.PrivateData[WriteCount].TempScheduleData.ListData3 + "\n\n上記 プラス スケジュール の編集";
				// The entry's Type string picks the one plus list to search. A Type equal to none
				// of the five strings searches no list and leaves every field at its reset value.
				if (string.Compare(WPFData.PrivateData[WriteCount].TempScheduleData.Type, "指定") == 0)
				{
					int num7 = 0;
					if (num7 < WPFData.PrivateData[WriteCount].PSselectCounter)
					{
						do
						{
							if (string.Compare(WPFData.PrivateData[WriteCount].PSselect[num7].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
							{
								// When editing, the first group comes from the D fields and the
								// second group from the E fields, so the two groups can differ. B6
								// fills Textbox11.
								WPF5Textbox1.Text = WPFData.PrivateData[WriteCount].PSselect[num7].D1.ToString();
								WPF5Textbox2.Text = WPFData.PrivateData[WriteCount].PSselect[num7].D2.ToString();
								WPF5Textbox3.Text = WPFData.PrivateData[WriteCount].PSselect[num7].D3.ToString();
								WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].PSselect[num7].D5.ToString();
								WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].PSselect[num7].D6.ToString();
								WPF5Textbox6.Text = WPFData.PrivateData[WriteCount].PSselect[num7].E1.ToString();
								WPF5Textbox7.Text = WPFData.PrivateData[WriteCount].PSselect[num7].E2.ToString();
								WPF5Textbox8.Text = WPFData.PrivateData[WriteCount].PSselect[num7].E3.ToString();
								WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].PSselect[num7].E5.ToString();
								WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].PSselect[num7].E6.ToString();
								WPF5Textbox11.Text = WPFData.PrivateData[WriteCount].PSselect[num7].B6;
								// break stops at the first entry whose B1 equals Number, so later
								// entries with the same Number are never loaded. An entry with no
								// match leaves the reset values in place.
								break;
							}
							num7++;
						}
						while (num7 < WPFData.PrivateData[WriteCount].PSselectCounter);
					}
				}
				else if (string.Compare(WPFData.PrivateData[WriteCount].TempScheduleData.Type, "毎日") == 0)
				{
					int num8 = 0;
					if (num8 < WPFData.PrivateData[WriteCount].PSdayCounter)
					{
						do
						{
							if (string.Compare(WPFData.PrivateData[WriteCount].PSday[num8].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
							{
								// The daily edit loads only the four time boxes, plus Textbox11.
								// The date boxes keep SelectDay.
								WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].PSday[num8].D5.ToString();
								WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].PSday[num8].D6.ToString();
								WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].PSday[num8].E5.ToString();
								WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].PSday[num8].E6.ToString();
								WPF5Textbox11.Text = WPFData.PrivateData[WriteCount].PSday[num8].B6;
								break;
							}
							num8++;
						}
						while (num8 < WPFData.PrivateData[WriteCount].PSdayCounter);
					}
				}
				else if (string.Compare(WPFData.PrivateData[WriteCount].TempScheduleData.Type, "週一") == 0)
				{
					int num9 = 0;
					if (num9 < WPFData.PrivateData[WriteCount].PSweekCounter)
					{
						do
						{
							if (string.Compare(WPFData.PrivateData[WriteCount].PSweek[num9].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
							{
								// D4 and E4 are used directly as item indexes of WPF5Combo2 and
								// WPF5Combo3.
								WPF5Combo2.SelectedIndex = WPFData.PrivateData[WriteCount].PSweek[num9].D4;
								WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].PSweek[num9].D5.ToString();
								WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].PSweek[num9].D6.ToString();
								WPF5Combo3.SelectedIndex = WPFData.PrivateData[WriteCount].PSweek[num9].E4;
								WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].PSweek[num9].E5.ToString();
								WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].PSweek[num9].E6.ToString();
								WPF5Textbox11.Text = WPFData.PrivateData[WriteCount].PSweek[num9].B6;
								// Enabled only when a weekly entry is found. If no entry matches,
								// both combos stay disabled at SelectDay.Week.
								WPF5Combo2.IsEnabled = true;
								WPF5Combo3.IsEnabled = true;
								break;
							}
							num9++;
						}
						while (num9 < WPFData.PrivateData[WriteCount].PSweekCounter);
					}
				}
				else if (string.Compare(WPFData.PrivateData[WriteCount].TempScheduleData.Type, "月一") == 0)
				{
					int num10 = 0;
					if (num10 < WPFData.PrivateData[WriteCount].PSmonthCounter)
					{
						do
						{
							if (string.Compare(WPFData.PrivateData[WriteCount].PSmonth[num10].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
							{
								// Monthly edit: the day comes from D3 for the first group and from
								// E3 for the second group. Year and month boxes keep SelectDay.
								WPF5Textbox3.Text = WPFData.PrivateData[WriteCount].PSmonth[num10].D3.ToString();
								WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].PSmonth[num10].D5.ToString();
								WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].PSmonth[num10].D6.ToString();
								WPF5Textbox8.Text = WPFData.PrivateData[WriteCount].PSmonth[num10].E3.ToString();
								WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].PSmonth[num10].E5.ToString();
								WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].PSmonth[num10].E6.ToString();
								WPF5Textbox11.Text = WPFData.PrivateData[WriteCount].PSmonth[num10].B6;
								break;
							}
							num10++;
						}
						while (num10 < WPFData.PrivateData[WriteCount].PSmonthCounter);
					}
				}
				else if (string.Compare(WPFData.PrivateData[WriteCount].TempScheduleData.Type, "年一") == 0)
				{
					int num11 = 0;
					if (num11 < WPFData.PrivateData[WriteCount].PSyearCounter)
					{
						do
						{
							if (string.Compare(WPFData.PrivateData[WriteCount].PSyear[num11].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
							{
								// Yearly edit: month and day come from D2/D3 and E2/E3. Only the
								// year boxes keep SelectDay.Year.
								WPF5Textbox2.Text = WPFData.PrivateData[WriteCount].PSyear[num11].D2.ToString();
								WPF5Textbox3.Text = WPFData.PrivateData[WriteCount].PSyear[num11].D3.ToString();
								WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].PSyear[num11].D5.ToString();
								WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].PSyear[num11].D6.ToString();
								WPF5Textbox7.Text = WPFData.PrivateData[WriteCount].PSyear[num11].E2.ToString();
								WPF5Textbox8.Text = WPFData.PrivateData[WriteCount].PSyear[num11].E3.ToString();
								WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].PSyear[num11].E5.ToString();
								WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].PSyear[num11].E6.ToString();
								WPF5Textbox11.Text = WPFData.PrivateData[WriteCount].PSyear[num11].B6;
								break;
							}
							num11++;
						}
						while (num11 < WPFData.PrivateData[WriteCount].PSyearCounter);
					}
				}
				// The combo holds only the entry's own Type, so editing cannot change its
				// frequency. Index 0 below selects that single item.
				Module1.Add_ComboBoxItem(WPF5Combo1, WPFData.PrivateData[WriteCount].TempScheduleData.Type);
				// The "保存" caption marks case 3 (and case 4) as editing an existing entry; cases 1
				// and 2 keep "追加" for adding one.
				WPF5Button2.Content = "保存";
				WPF5Combo1.SelectionChanged += WPF5ComboSelectChange;
				WPF5Combo1.SelectedIndex = 0;
				return;
			}
			case 4:
			{
				// Case 4 reads WPF3Listview2 instead of WPF3Listview1, and needs a ListClass2 item
				// selected there for the label line not to throw.
				WPFData.PrivateData[WriteCount].TempScheduleData = WPF3Listview2.SelectedItem as ListClass2;
				WPF5LabelText1.Content = "開始時刻 ： " + WPFData.PrivateData[WriteCount].TempScheduleData.ListData1 + "\n終了時刻 ： " + WPFData.PrivateData[WriteCount].TempScheduleData.ListData2 + "\n　予　　定　 ： " + WPFData.PrivateData[WriteCount].TempScheduleData.ListData3 + "\n\n上記 マイナス スケジュール の編集";
				// Mirrors case 3 step for step, but searches the MS lists and their counters
				// instead of the PS ones.
				if (string.Compare(WPFData.PrivateData[WriteCount].TempScheduleData.Type, "指定") == 0)
				{
					int num12 = 0;
					if (num12 < WPFData.PrivateData[WriteCount].MSselectCounter)
					{
						do
						{
							if (string.Compare(WPFData.PrivateData[WriteCount].MSselect[num12].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
							{
								// Same field mapping as the plus edit: D fields fill the first
								// group, E fields the second, and B6 fills Textbox11. The first
								// match ends the search.
								WPF5Textbox1.Text = WPFData.PrivateData[WriteCount].MSselect[num12].D1.ToString();
								WPF5Textbox2.Text = WPFData.PrivateData[WriteCount].MSselect[num12].D2.ToString();
								WPF5Textbox3.Text = WPFData.PrivateData[WriteCount].MSselect[num12].D3.ToString();
								WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].MSselect[num12].D5.ToString();
								WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].MSselect[num12].D6.ToString();
								WPF5Textbox6.Text = WPFData.PrivateData[WriteCount].MSselect[num12].E1.ToString();
								WPF5Textbox7.Text = WPFData.PrivateData[WriteCount].MSselect[num12].E2.ToString();
								WPF5Textbox8.Text = WPFData.PrivateData[WriteCount].MSselect[num12].E3.ToString();
								WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].MSselect[num12].E5.ToString();
								WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].MSselect[num12].E6.ToString();
								WPF5Textbox11.Text = WPFData.PrivateData[WriteCount].MSselect[num12].B6;
								break;
							}
							num12++;
						}
						while (num12 < WPFData.PrivateData[WriteCount].MSselectCounter);
					}
				}
				else if (string.Compare(WPFData.PrivateData[WriteCount].TempScheduleData.Type, "毎日") == 0)
				{
					int num13 = 0;
					if (num13 < WPFData.PrivateData[WriteCount].MSdayCounter)
					{
						do
						{
							if (string.Compare(WPFData.PrivateData[WriteCount].MSday[num13].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
							{
								// Daily minus edit: only the time boxes and Textbox11 change.
								WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].MSday[num13].D5.ToString();
								WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].MSday[num13].D6.ToString();
								WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].MSday[num13].E5.ToString();
								WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].MSday[num13].E6.ToString();
								WPF5Textbox11.Text = WPFData.PrivateData[WriteCount].MSday[num13].B6;
								break;
							}
							num13++;
						}
						while (num13 < WPFData.PrivateData[WriteCount].MSdayCounter);
					}
				}
				else if (string.Compare(WPFData.PrivateData[WriteCount].TempScheduleData.Type, "週一") == 0)
				{
					int num14 = 0;
					if (num14 < WPFData.PrivateData[WriteCount].MSweekCounter)
					{
						do
						{
							if (string.Compare(WPFData.PrivateData[WriteCount].MSweek[num14].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
							{
								// As in the plus weekly edit, D4 and E4 become combo indexes, and
								// both weekday combos are enabled only on a match.
								WPF5Combo2.SelectedIndex = WPFData.PrivateData[WriteCount].MSweek[num14].D4;
								WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].MSweek[num14].D5.ToString();
								WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].MSweek[num14].D6.ToString();
								WPF5Combo3.SelectedIndex = WPFData.PrivateData[WriteCount].MSweek[num14].E4;
								WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].MSweek[num14].E5.ToString();
								WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].MSweek[num14].E6.ToString();
								WPF5Textbox11.Text = WPFData.PrivateData[WriteCount].MSweek[num14].B6;
								WPF5Combo2.IsEnabled = true;
								WPF5Combo3.IsEnabled = true;
								break;
							}
							num14++;
						}
						while (num14 < WPFData.PrivateData[WriteCount].MSweekCounter);
					}
				}
				else if (string.Compare(WPFData.PrivateData[WriteCount].TempScheduleData.Type, "月一") == 0)
				{
					int num15 = 0;
					if (num15 < WPFData.PrivateData[WriteCount].MSmonthCounter)
					{
						do
						{
							if (string.Compare(WPFData.PrivateData[WriteCount].MSmonth[num15].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
							{
								// Monthly minus edit loads the day boxes from D3 and E3, plus the
								// times.
								WPF5Textbox3.Text = WPFData.PrivateData[WriteCount].MSmonth[num15].D3.ToString();
								WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].MSmonth[num15].D5.ToString();
								WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].MSmonth[num15].D6.ToString();
								WPF5Textbox8.Text = WPFData.PrivateData[WriteCount].MSmonth[num15].E3.ToString();
								WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].MSmonth[num15].E5.ToString();
								WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].MSmonth[num15].E6.ToString();
								WPF5Textbox11.Text = WPFData.PrivateData[WriteCount].MSmonth[num15].B6;
								break;
							}
							num15++;
						}
						while (num15 < WPFData.PrivateData[WriteCount].MSmonthCounter);
					}
				}
				else if (string.Compare(WPFData.PrivateData[WriteCount].TempScheduleData.Type, "年一") == 0)
				{
					int num16 = 0;
					if (num16 < WPFData.PrivateData[WriteCount].MSyearCounter)
					{
						do
						{
							if (string.Compare(WPFData.PrivateData[WriteCount].MSyear[num16].B1, WPFData.PrivateData[WriteCount].TempScheduleData.Number) == 0)
							{
								// Yearly minus edit loads month and day from D2/D3 and E2/E3, plus
								// the times.
								WPF5Textbox2.Text = WPFData.PrivateData[WriteCount].MSyear[num16].D2.ToString();
								WPF5Textbox3.Text = WPFData.PrivateData[WriteCount].MSyear[num16].D3.ToString();
								WPF5Textbox4.Text = WPFData.PrivateData[WriteCount].MSyear[num16].D5.ToString();
								WPF5Textbox5.Text = WPFData.PrivateData[WriteCount].MSyear[num16].D6.ToString();
								WPF5Textbox7.Text = WPFData.PrivateData[WriteCount].MSyear[num16].E2.ToString();
								WPF5Textbox8.Text = WPFData.PrivateData[WriteCount].MSyear[num16].E3.ToString();
								WPF5Textbox9.Text = WPFData.PrivateData[WriteCount].MSyear[num16].E5.ToString();
								WPF5Textbox10.Text = WPFData.PrivateData[WriteCount].MSyear[num16].E6.ToString();
								WPF5Textbox11.Text = WPFData.PrivateData[WriteCount].MSyear[num16].B6;
								break;
							}
							num16++;
						}
						while (num16 < WPFData.PrivateData[WriteCount].MSyearCounter);
					}
				}
				// The combo gets only the entry's own Type, so the frequency is fixed while
				// editing.
				Module1.Add_ComboBoxItem(WPF5Combo1, WPFData.PrivateData[WriteCount].TempScheduleData.Type);
				WPF5Button2.Content = "保存";
				WPF5Combo1.SelectionChanged += WPF5ComboSelectChange;
				WPF5Combo1.SelectedIndex = 0;
				return;
			}
			// For any other WPF5ExecutionType the controls keep their reset values, WPF5Combo1
			// stays empty, and WPF5ComboSelectChange is not reattached.
			default:
			{
				return;
			}
			}
		}
	}
}
