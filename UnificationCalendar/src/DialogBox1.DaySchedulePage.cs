/*
 * Drives the day-schedule page (WindowCanvas3) and the memo page (WindowCanvas4) of the dialog,
 * with state shared through WPFData.PrivateData[WriteCount] and the SelectDay date. When the day
 * page becomes visible, it reads that day's plus and minus schedule XML files, shows the first
 * line of each entry in two sorted list views, and fills a 144-slot day chart using one background
 * thread per slot. Combo boxes switch which stored collection each list shows, and search actions
 * refill the search collections through Module1. Buttons, list double-clicks and chart clicks set
 * WPF5ExecutionType and a start time, switch Content to WindowCanvas5, and raise WPF3RenewalCancel
 * so the next showing of the day page skips one reload. The memo page loads the day's memo file
 * into ListCollection1, and that list is cleared when the page is left.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Xml.Serialization;
using Microsoft.VisualBasic.CompilerServices;
internal partial class DialogBox1 : Window
{
	/// <summary>
	/// Runs on every visibility change of the day page but does work only when the page has become
	/// visible. The date label is always refreshed. The files, lists and chart are rebuilt only
	/// when WPF3RenewalCancel is false.
	/// </summary>
	public void WPF3VisibleEvent(object e, DependencyPropertyChangedEventArgs t)
	{
		if (WindowCanvas3.IsVisible)
		{
			CalendarSelect selectDay = SelectDay;
			WPF3LabelText1.Content = selectDay.Year + "年" + selectDay.Month + "月" + selectDay.Day + "日";
			if (!WPF3RenewalCancel)
			{
				// The counter is reset before the file check so that a day with no
				// plus-schedule file ends up with a count of zero.
				WPFData.PrivateData[WriteCount].PSselectCounter = 0;
				CalendarSelect calendarSelect;
				SortDescriptionCollection listCollectionPSselect;
				SortDescriptionCollection listCollectionMSselect;
				FileStream fileStream;
				int i2;
				string data1;
				string data2;
				// The plus-schedule path is PMF + "Unification
				// calendar\<Year>\<Month>\ps<Day>.psd", with the numbers written unpadded. The
				// file holds an XML-serialized PMSD array.
				if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + (calendarSelect = SelectDay).Year + "\\" + calendarSelect.Month + "\\ps" + calendarSelect.Day + ".psd"))
				{
					PMSD[] pSselect;
					int num;
					int num3;
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(PMSD[]));
					calendarSelect = SelectDay;
					// FileShare.ReadWrite lets the file open even while another handle has it
					// open, and the stream is closed as soon as the array has been read.
					fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + calendarSelect.Year + "\\" + calendarSelect.Month + "\\ps" + calendarSelect.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PrivateData[WriteCount].PSselect = (PMSD[])xmlSerializer.Deserialize(fileStream);
					fileStream.Close();
					// Only a value of 1 in A1 of the first element makes the entries get listed.
					// For any other value the counter stays at 0 and ListCollectionPSselect is
					// left unchanged.
					if (WPFData.PrivateData[WriteCount].PSselect[0].A1 == 1)
					{
						num = WPFData.PrivateData[WriteCount].PSselect.Length;
						WPFData.PrivateData[WriteCount].PSselectCounter = num;
						int num2 = 0;
						if (num2 < WPFData.PrivateData[WriteCount].PSselectCounter)
						{
							do
							{
								// Only the first line of B6 is shown. "\r\n" is tested first so a
								// Windows line ending is cut before its "\r", and a lone "\n" is
								// tested next. For example, "Meeting\r\nRoom 2" becomes "Meeting",
								// while text with no break is used whole.
								if (WPFData.PrivateData[WriteCount].PSselect[num2].B6.IndexOf("\r\n") == -1)
								{
									if (WPFData.PrivateData[WriteCount].PSselect[num2].B6.IndexOf("\n") == -1)
									{
										pSselect = WPFData.PrivateData[WriteCount].PSselect;
										i2 = num2;
										data1 = pSselect[i2].B6;
									}
									else
									{
										pSselect = WPFData.PrivateData[WriteCount].PSselect;
										i2 = num2;
										data1 = pSselect[i2].B6.Substring(0, WPFData.PrivateData[WriteCount].PSselect[num2].B6.IndexOf("\n"));
									}
								}
								else
								{
									pSselect = WPFData.PrivateData[WriteCount].PSselect;
									i2 = num2;
									data1 = pSselect[i2].B6.Substring(0, WPFData.PrivateData[WriteCount].PSselect[num2].B6.IndexOf("\r\n"));
								}
								// Rows are appended to ListCollectionPSselect and are not cleared
								// here. WPF3Button1Event empties this collection when the page is
								// left.
								WPFData.PrivateData[WriteCount].ListCollectionPSselect.Add(new ListClass2(WPFData.PrivateData[WriteCount].PSselect[num2].B1, WPFData.PrivateData[WriteCount].PSselect[num2].B2, WPFData.PrivateData[WriteCount].PSselect[num2].B3, WPFData.PrivateData[WriteCount].PSselect[num2].B4, WPFData.PrivateData[WriteCount].PSselect[num2].B5, data1));
								num3 = num2 + 1;
								num2 = num3;
							}
							while (num3 < WPFData.PrivateData[WriteCount].PSselectCounter);
						}
					}
				}
				else
				{
					// With no file, only element 0 of the existing array is replaced by a new
					// PMSD. The array keeps its length, and any later elements stay as they were.
					WPFData.PrivateData[WriteCount].PSselect[0] = new PMSD();
				}
				// Sort descriptions belong to the view and not to the collection, so every new
				// view needs its own three keys: Type, then ListData1, then ListData2, all
				// ascending. WPF3ComboSelectChange repeats the same three keys.
				ListCollectionView listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionPSselect);
				listCollectionPSselect = listCollectionView.SortDescriptions;
				SortDescription item = new SortDescription("Type", ListSortDirection.Ascending);
				listCollectionPSselect.Add(item);
				SortDescription item2 = new SortDescription("ListData1", ListSortDirection.Ascending);
				listCollectionPSselect.Add(item2);
				SortDescription item3 = new SortDescription("ListData2", ListSortDirection.Ascending);
				listCollectionPSselect.Add(item3);
				WPF3Listview1.ItemsSource = listCollectionView;
				// The minus-schedule file for the day uses the "ms" prefix and the ".psd"
				// extension. It is read and trimmed exactly like the plus one above.
				WPFData.PrivateData[WriteCount].MSselectCounter = 0;
				calendarSelect = SelectDay;
				if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + calendarSelect.Year + "\\" + calendarSelect.Month + "\\ms" + calendarSelect.Day + ".psd"))
				{
					PMSD[] mSselect;
					int num4;
					int num5;
					XmlSerializer xmlSerializer2 = new XmlSerializer(typeof(PMSD[]));
					calendarSelect = SelectDay;
					fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + calendarSelect.Year + "\\" + calendarSelect.Month + "\\ms" + calendarSelect.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PrivateData[WriteCount].MSselect = (PMSD[])xmlSerializer2.Deserialize(fileStream);
					fileStream.Close();
					if (WPFData.PrivateData[WriteCount].MSselect[0].A1 == 1)
					{
						num4 = WPFData.PrivateData[WriteCount].MSselect.Length;
						WPFData.PrivateData[WriteCount].MSselectCounter = num4;
						int num2 = 0;
						if (num2 < WPFData.PrivateData[WriteCount].MSselectCounter)
						{
							do
							{
								if (WPFData.PrivateData[WriteCount].MSselect[num2].B6.IndexOf("\r\n") == -1)
								{
									if (WPFData.PrivateData[WriteCount].MSselect[num2].B6.IndexOf("\n") == -1)
									{
										mSselect = WPFData.PrivateData[WriteCount].MSselect;
										i2 = num2;
										data2 = mSselect[i2].B6;
									}
									else
									{
										mSselect = WPFData.PrivateData[WriteCount].MSselect;
										i2 = num2;
										data2 = mSselect[i2].B6.Substring(0, WPFData.PrivateData[WriteCount].MSselect[num2].B6.IndexOf("\n"));
									}
								}
								else
								{
									mSselect = WPFData.PrivateData[WriteCount].MSselect;
									i2 = num2;
									data2 = mSselect[i2].B6.Substring(0, WPFData.PrivateData[WriteCount].MSselect[num2].B6.IndexOf("\r\n"));
								}
								WPFData.PrivateData[WriteCount].ListCollectionMSselect.Add(new ListClass2(WPFData.PrivateData[WriteCount].MSselect[num2].B1, WPFData.PrivateData[WriteCount].MSselect[num2].B2, WPFData.PrivateData[WriteCount].MSselect[num2].B3, WPFData.PrivateData[WriteCount].MSselect[num2].B4, WPFData.PrivateData[WriteCount].MSselect[num2].B5, data2));
								num5 = num2 + 1;
								num2 = num5;
							}
							while (num5 < WPFData.PrivateData[WriteCount].MSselectCounter);
						}
					}
				}
				else
				{
					WPFData.PrivateData[WriteCount].MSselect[0] = new PMSD();
				}
				ListCollectionView listCollectionView2 = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionMSselect);
				listCollectionMSselect = listCollectionView2.SortDescriptions;
				SortDescription item4 = new SortDescription("Type", ListSortDirection.Ascending);
				listCollectionMSselect.Add(item4);
				SortDescription item5 = new SortDescription("ListData1", ListSortDirection.Ascending);
				listCollectionMSselect.Add(item5);
				SortDescription item6 = new SortDescription("ListData2", ListSortDirection.Ascending);
				listCollectionMSselect.Add(item6);
				WPF3Listview2.ItemsSource = listCollectionView2;
				// Both combo boxes go back to their first item each time the lists are rebuilt.
				WPF3Combo1.SelectedIndex = 0;
				WPF3Combo2.SelectedIndex = 0;
				int num6 = 0;
				do
				{
					// Starts one background thread per ten-minute slot, 144 in total, and each
					// thread gets its own ChartThreadclassPM holding WriteCount and the slot
					// index. IsBackground means these threads do not keep the process alive.
					DayChart.ChartThread[num6] = new System.Threading.Thread(new System.Threading.ThreadStart(new ChartThreadclassPM(WriteCount, num6).ChartRenewalPM));
					DayChart.ChartThread[num6].IsBackground = true;
					DayChart.ChartThread[num6].Start();
					num6++;
				}
				while (num6 < 144);
				// The UI thread polls each slot's thread in order with 1 ms sleeps until it ends,
				// so the page is blocked until all 144 have finished. Reading a slot before its
				// thread ends could pick up ChartColor and SearchNumber values that are not yet
				// written.
				int j = 0;
				do
				{
					if (DayChart.ChartThread[j].IsAlive)
					{
						while (DayChart.ChartThread[j].IsAlive)
						{
							System.Threading.Thread.Sleep(1);
						}
					}
					// Foreground and Background get the same brush, so the SearchNumber placed in
					// Content is drawn invisibly. WPF3ChartClick later reads it back from Content
					// as the search text.
					DayChart.Body[j].Foreground = DayChart.ChartColor[j];
					DayChart.Body[j].Background = DayChart.ChartColor[j];
					DayChart.Body[j].Content = DayChart.SearchNumber[j];
					j++;
				}
				while (j < 144);
			}
			// Cleared only on a visible showing, so a cancel flag raised while leaving the page
			// survives until the page is shown again, and exactly one reload is skipped.
			WPF3RenewalCancel = false;
		}
	}
	/// <summary>
	/// Rebinds the plus list (WPF3Listview1) or the minus list (WPF3Listview2) to one of six stored
	/// collections, chosen by the text of the combo item that is now selected.
	/// </summary>
	public void WPF3ComboSelectChange(object sender, SelectionChangedEventArgs e)
	{
		ListCollectionView listCollectionView = null;
		// The sender is compared by reference with each combo box, so only WPF3Combo1 and
		// WPF3Combo2 lead to a rebind.
		object combo = sender as System.Windows.Controls.ComboBox;
		ComboBox wPF3Combo = WPF3Combo1;
		if (combo == wPF3Combo)
		{
			System.Windows.Controls.ComboBoxItem comboBoxItem = wPF3Combo.SelectedItem as System.Windows.Controls.ComboBoxItem;
			// CompareString with false does an exact binary match. The items map in order to the
			// select, year, month, week, day and search collections.
			if (Operators.CompareString(comboBoxItem.Content as string, "指定", false) == 0)
			{
				listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionPSselect);
			}
			else if (Operators.CompareString(comboBoxItem.Content as string, "年一", false) == 0)
			{
				listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionPSyear);
			}
			else if (Operators.CompareString(comboBoxItem.Content as string, "月一", false) == 0)
			{
				listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionPSmonth);
			}
			else if (Operators.CompareString(comboBoxItem.Content as string, "週一", false) == 0)
			{
				listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionPSweek);
			}
			else if (Operators.CompareString(comboBoxItem.Content as string, "毎日", false) == 0)
			{
				listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionPSday);
			}
			else if (Operators.CompareString(comboBoxItem.Content as string, "検索", false) == 0)
			{
				listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionPSsearch);
			}
			// A view exists here only when the item text matched one of the six strings. A fresh
			// view is made on every change, so the sort keys are added again.
			SortDescriptionCollection sortDescriptions = listCollectionView.SortDescriptions;
			SortDescription item = new SortDescription("Type", ListSortDirection.Ascending);
			sortDescriptions.Add(item);
			SortDescription item2 = new SortDescription("ListData1", ListSortDirection.Ascending);
			sortDescriptions.Add(item2);
			SortDescription item3 = new SortDescription("ListData2", ListSortDirection.Ascending);
			sortDescriptions.Add(item3);
			WPF3Listview1.ItemsSource = listCollectionView;
		}
		else
		{
			ComboBox wPF3Combo2 = WPF3Combo2;
			if (combo == wPF3Combo2)
			{
				System.Windows.Controls.ComboBoxItem comboBoxItem2 = wPF3Combo2.SelectedItem as System.Windows.Controls.ComboBoxItem;
				if (Operators.CompareString(comboBoxItem2.Content as string, "指定", false) == 0)
				{
					listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionMSselect);
				}
				else if (Operators.CompareString(comboBoxItem2.Content as string, "年一", false) == 0)
				{
					listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionMSyear);
				}
				else if (Operators.CompareString(comboBoxItem2.Content as string, "月一", false) == 0)
				{
					listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionMSmonth);
				}
				else if (Operators.CompareString(comboBoxItem2.Content as string, "週一", false) == 0)
				{
					listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionMSweek);
				}
				else if (Operators.CompareString(comboBoxItem2.Content as string, "毎日", false) == 0)
				{
					listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionMSday);
				}
				else if (Operators.CompareString(comboBoxItem2.Content as string, "検索", false) == 0)
				{
					listCollectionView = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollectionMSsearch);
				}
				// Same three sort keys as the plus list, applied to the new view over the chosen
				// minus collection.
				SortDescriptionCollection sortDescriptions2 = listCollectionView.SortDescriptions;
				SortDescription item4 = new SortDescription("Type", ListSortDirection.Ascending);
				sortDescriptions2.Add(item4);
				SortDescription item5 = new SortDescription("ListData1", ListSortDirection.Ascending);
				sortDescriptions2.Add(item5);
				SortDescription item6 = new SortDescription("ListData2", ListSortDirection.Ascending);
				sortDescriptions2.Add(item6);
				WPF3Listview2.ItemsSource = listCollectionView;
			}
		}
	}
	public void WPF3Button1Event(object e, RoutedEventArgs t)
	{
		// Returns to the main canvas and empties both "select" collections. This is what lets the
		// next reload of the day page start from empty lists, because the reload only appends.
		Content = WindowCanvas;
		WindowCanvas3.Visibility = Visibility.Hidden;
		WPFData.PrivateData[WriteCount].ListCollectionPSselect.Clear();
		WPFData.PrivateData[WriteCount].ListCollectionMSselect.Clear();
	}
	public void WPF3Button2Event(object e, RoutedEventArgs t)
	{
		// WPF5ExecutionType tells the editor page how it was opened. Here 1 is used with time
		// 0:00. Slot clicks also use 1, with the slot's time; 2 and 3 come from the plus list,
		// and 4 from the minus list.
		WPF5ExecutionType = 1;
		WPF5FirstSetHour = "0";
		WPF5FirstSetMinute = "0";
		Content = WindowCanvas5;
		WindowCanvas5.Visibility = Visibility.Visible;
		// Leaving for the editor hides this page, and the raised flag makes the next showing of
		// this page keep its current lists and chart instead of reloading them.
		WPF3RenewalCancel = true;
	}
	public void WPF3Button4Event(object e, RoutedEventArgs t)
	{
		if (WPF3Listview2.SelectedIndex > -1)
		{
			// Index 5 is the search item, given the item order matched in WPF3ComboSelectChange.
			// The PS search collection is then cleared and refilled for the selected minus entry's
			// Owner.
			WPF3Combo1.SelectedIndex = 5;
			WPFData.PrivateData[WriteCount].ListCollectionPSsearch.Clear();
			ListClass2 listClass = WPF3Listview2.SelectedItem as ListClass2;
			Module1.SearchPSExecutionPM(WriteCount, listClass.Owner);
		}
	}
	public void WPF3Button5Event(object e, RoutedEventArgs t)
	{
		if (WPF3Listview1.SelectedIndex > -1)
		{
			// The plus list needs a selection, and type 2 tells the editor that it was opened from
			// the plus list with time 0:00.
			WPF5ExecutionType = 2;
			WPF5FirstSetHour = "0";
			WPF5FirstSetMinute = "0";
			Content = WindowCanvas5;
			WindowCanvas5.Visibility = Visibility.Visible;
			WPF3RenewalCancel = true;
		}
	}
	public void WPF3Button7Event(object e, RoutedEventArgs t)
	{
		if (WPF3Listview1.SelectedIndex > -1)
		{
			// The minus list is switched to its search view, searched by the selected plus
			// entry's Number, and the day's minus file is then reread only to reset
			// MSselectCounter.
			WPF3Combo2.SelectedIndex = 5;
			WPFData.PrivateData[WriteCount].ListCollectionMSsearch.Clear();
			ListClass2 listClass = WPF3Listview1.SelectedItem as ListClass2;
			Module1.SearchMSExecutionPM(WriteCount, listClass.Number);
			// Unlike the reload on showing the page, the counter here is set to the array length
			// without checking A1 of the first element. It stays 0 when no file exists.
			WPFData.PrivateData[WriteCount].MSselectCounter = 0;
			CalendarSelect selectDay = SelectDay;
			if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + selectDay.Year + "\\" + selectDay.Month + "\\ms" + selectDay.Day + ".psd"))
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(PMSD[]));
				CalendarSelect selectDay2 = SelectDay;
				FileStream fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + selectDay2.Year + "\\" + selectDay2.Month + "\\ms" + selectDay2.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				WPFData.PrivateData[WriteCount].MSselect = (PMSD[])xmlSerializer.Deserialize(fileStream);
				fileStream.Close();
				WPFData.PrivateData[WriteCount].MSselectCounter = WPFData.PrivateData[WriteCount].MSselect.Length;
			}
			else
			{
				// With no file, only element 0 of the existing MSselect array is replaced by a new
				// PMSD.
				WPFData.PrivateData[WriteCount].MSselect[0] = new PMSD();
			}
		}
	}
	public void WPF3Button8Event(object e, RoutedEventArgs t)
	{
		// Opens WindowCanvas6. WindowCanvas3 is not hidden explicitly here.
		Content = WindowCanvas6;
		WindowCanvas6.Visibility = Visibility.Visible;
	}
	/// <summary>
	/// Finds which of the 144 chart labels was clicked, then either opens the editor at that slot's
	/// start time or searches the plus schedules by the slot's hidden number.
	/// </summary>
	public void WPF3ChartClick(object sender, MouseButtonEventArgs e)
	{
		System.Windows.Controls.Label label = sender as System.Windows.Controls.Label;
		System.Windows.Controls.Label[] body = DayChart.Body;
		int i = 0;
		bool found = false;
		do
		{
			if (body[i] == label)
			{
				found = true;
				break;
			}
			i++;
		}
		while (i < 144);
		// A sender that is not one of the labels leaves found false. It then falls through to the
		// search branch with data 0, so slot 0's text is searched.
		int data = found ? i : 0;
		int data2;
		int data3;
		// A slot opens the entry editor only when its background is exactly Brushes.White. Any
		// other colour runs a plus-schedule search on the label's text instead.
		if (found && body[i].Background == System.Windows.Media.Brushes.White)
		{
			// Each slot index i maps to hour i / 6 and minute (i % 6) * 10. For example, slot 75
			// gives 75 / 6 = 12 and 75 % 6 = 3, so the time is 12:30.
			switch (i)
			{
			case 0:
				data2 = 0;
				data3 = 0;
				break;
			case 1:
				data2 = 0;
				data3 = 10;
				break;
			case 2:
				data2 = 0;
				data3 = 20;
				break;
			case 3:
				data2 = 0;
				data3 = 30;
				break;
			case 4:
				data2 = 0;
				data3 = 40;
				break;
			case 5:
				data2 = 0;
				data3 = 50;
				break;
			case 6:
				data2 = 1;
				data3 = 0;
				break;
			case 7:
				data2 = 1;
				data3 = 10;
				break;
			case 8:
				data2 = 1;
				data3 = 20;
				break;
			case 9:
				data2 = 1;
				data3 = 30;
				break;
			case 10:
				data2 = 1;
				data3 = 40;
				break;
			case 11:
				data2 = 1;
				data3 = 50;
				break;
			case 12:
				data2 = 2;
				data3 = 0;
				break;
			case 13:
				data2 = 2;
				data3 = 10;
				break;
			case 14:
				data2 = 2;
				data3 = 20;
				break;
			case 15:
				data2 = 2;
				data3 = 30;
				break;
			case 16:
				data2 = 2;
				data3 = 40;
				break;
			case 17:
				data2 = 2;
				data3 = 50;
				break;
			case 18:
				data2 = 3;
				data3 = 0;
				break;
			case 19:
				data2 = 3;
				data3 = 10;
				break;
			case 20:
				data2 = 3;
				data3 = 20;
				break;
			case 21:
				data2 = 3;
				data3 = 30;
				break;
			case 22:
				data2 = 3;
				data3 = 40;
				break;
			case 23:
				data2 = 3;
				data3 = 50;
				break;
			case 24:
				data2 = 4;
				data3 = 0;
				break;
			case 25:
				data2 = 4;
				data3 = 10;
				break;
			case 26:
				data2 = 4;
				data3 = 20;
				break;
			case 27:
				data2 = 4;
				data3 = 30;
				break;
			case 28:
				data2 = 4;
				data3 = 40;
				break;
			case 29:
				data2 = 4;
				data3 = 50;
				break;
			case 30:
				data2 = 5;
				data3 = 0;
				break;
			case 31:
				data2 = 5;
				data3 = 10;
				break;
			case 32:
				data2 = 5;
				data3 = 20;
				break;
			case 33:
				data2 = 5;
				data3 = 30;
				break;
			case 34:
				data2 = 5;
				data3 = 40;
				break;
			case 35:
				data2 = 5;
				data3 = 50;
				break;
			case 36:
				data2 = 6;
				data3 = 0;
				break;
			case 37:
				data2 = 6;
				data3 = 10;
				break;
			case 38:
				data2 = 6;
				data3 = 20;
				break;
			case 39:
				data2 = 6;
				data3 = 30;
				break;
			case 40:
				data2 = 6;
				data3 = 40;
				break;
			case 41:
				data2 = 6;
				data3 = 50;
				break;
			case 42:
				data2 = 7;
				data3 = 0;
				break;
			case 43:
				data2 = 7;
				data3 = 10;
				break;
			case 44:
				data2 = 7;
				data3 = 20;
				break;
			case 45:
				data2 = 7;
				data3 = 30;
				break;
			case 46:
				data2 = 7;
				data3 = 40;
				break;
			case 47:
				data2 = 7;
				data3 = 50;
				break;
			case 48:
				data2 = 8;
				data3 = 0;
				break;
			case 49:
				data2 = 8;
				data3 = 10;
				break;
			case 50:
				data2 = 8;
				data3 = 20;
				break;
			case 51:
				data2 = 8;
				data3 = 30;
				break;
			case 52:
				data2 = 8;
				data3 = 40;
				break;
			case 53:
				data2 = 8;
				data3 = 50;
				break;
			case 54:
				data2 = 9;
				data3 = 0;
				break;
			case 55:
				data2 = 9;
				data3 = 10;
				break;
			case 56:
				data2 = 9;
				data3 = 20;
				break;
			case 57:
				data2 = 9;
				data3 = 30;
				break;
			case 58:
				data2 = 9;
				data3 = 40;
				break;
			case 59:
				data2 = 9;
				data3 = 50;
				break;
			case 60:
				data2 = 10;
				data3 = 0;
				break;
			case 61:
				data2 = 10;
				data3 = 10;
				break;
			case 62:
				data2 = 10;
				data3 = 20;
				break;
			case 63:
				data2 = 10;
				data3 = 30;
				break;
			case 64:
				data2 = 10;
				data3 = 40;
				break;
			case 65:
				data2 = 10;
				data3 = 50;
				break;
			case 66:
				data2 = 11;
				data3 = 0;
				break;
			case 67:
				data2 = 11;
				data3 = 10;
				break;
			case 68:
				data2 = 11;
				data3 = 20;
				break;
			case 69:
				data2 = 11;
				data3 = 30;
				break;
			case 70:
				data2 = 11;
				data3 = 40;
				break;
			case 71:
				data2 = 11;
				data3 = 50;
				break;
			case 72:
				data2 = 12;
				data3 = 0;
				break;
			case 73:
				data2 = 12;
				data3 = 10;
				break;
			case 74:
				data2 = 12;
				data3 = 20;
				break;
			case 75:
				data2 = 12;
				data3 = 30;
				break;
			case 76:
				data2 = 12;
				data3 = 40;
				break;
			case 77:
				data2 = 12;
				data3 = 50;
				break;
			case 78:
				data2 = 13;
				data3 = 0;
				break;
			case 79:
				data2 = 13;
				data3 = 10;
				break;
			case 80:
				data2 = 13;
				data3 = 20;
				break;
			case 81:
				data2 = 13;
				data3 = 30;
				break;
			case 82:
				data2 = 13;
				data3 = 40;
				break;
			case 83:
				data2 = 13;
				data3 = 50;
				break;
			case 84:
				data2 = 14;
				data3 = 0;
				break;
			case 85:
				data2 = 14;
				data3 = 10;
				break;
			case 86:
				data2 = 14;
				data3 = 20;
				break;
			case 87:
				data2 = 14;
				data3 = 30;
				break;
			case 88:
				data2 = 14;
				data3 = 40;
				break;
			case 89:
				data2 = 14;
				data3 = 50;
				break;
			case 90:
				data2 = 15;
				data3 = 0;
				break;
			case 91:
				data2 = 15;
				data3 = 10;
				break;
			case 92:
				data2 = 15;
				data3 = 20;
				break;
			case 93:
				data2 = 15;
				data3 = 30;
				break;
			case 94:
				data2 = 15;
				data3 = 40;
				break;
			case 95:
				data2 = 15;
				data3 = 50;
				break;
			case 96:
				data2 = 16;
				data3 = 0;
				break;
			case 97:
				data2 = 16;
				data3 = 10;
				break;
			case 98:
				data2 = 16;
				data3 = 20;
				break;
			case 99:
				data2 = 16;
				data3 = 30;
				break;
			case 100:
				data2 = 16;
				data3 = 40;
				break;
			case 101:
				data2 = 16;
				data3 = 50;
				break;
			case 102:
				data2 = 17;
				data3 = 0;
				break;
			case 103:
				data2 = 17;
				data3 = 10;
				break;
			case 104:
				data2 = 17;
				data3 = 20;
				break;
			case 105:
				data2 = 17;
				data3 = 30;
				break;
			case 106:
				data2 = 17;
				data3 = 40;
				break;
			case 107:
				data2 = 17;
				data3 = 50;
				break;
			case 108:
				data2 = 18;
				data3 = 0;
				break;
			case 109:
				data2 = 18;
				data3 = 10;
				break;
			case 110:
				data2 = 18;
				data3 = 20;
				break;
			case 111:
				data2 = 18;
				data3 = 30;
				break;
			case 112:
				data2 = 18;
				data3 = 40;
				break;
			case 113:
				data2 = 18;
				data3 = 50;
				break;
			case 114:
				data2 = 19;
				data3 = 0;
				break;
			case 115:
				data2 = 19;
				data3 = 10;
				break;
			case 116:
				data2 = 19;
				data3 = 20;
				break;
			case 117:
				data2 = 19;
				data3 = 30;
				break;
			case 118:
				data2 = 19;
				data3 = 40;
				break;
			case 119:
				data2 = 19;
				data3 = 50;
				break;
			case 120:
				data2 = 20;
				data3 = 0;
				break;
			case 121:
				data2 = 20;
				data3 = 10;
				break;
			case 122:
				data2 = 20;
				data3 = 20;
				break;
			case 123:
				data2 = 20;
				data3 = 30;
				break;
			case 124:
				data2 = 20;
				data3 = 40;
				break;
			case 125:
				data2 = 20;
				data3 = 50;
				break;
			case 126:
				data2 = 21;
				data3 = 0;
				break;
			case 127:
				data2 = 21;
				data3 = 10;
				break;
			case 128:
				data2 = 21;
				data3 = 20;
				break;
			case 129:
				data2 = 21;
				data3 = 30;
				break;
			case 130:
				data2 = 21;
				data3 = 40;
				break;
			case 131:
				data2 = 21;
				data3 = 50;
				break;
			case 132:
				data2 = 22;
				data3 = 0;
				break;
			case 133:
				data2 = 22;
				data3 = 10;
				break;
			case 134:
				data2 = 22;
				data3 = 20;
				break;
			case 135:
				data2 = 22;
				data3 = 30;
				break;
			case 136:
				data2 = 22;
				data3 = 40;
				break;
			case 137:
				data2 = 22;
				data3 = 50;
				break;
			case 138:
				data2 = 23;
				data3 = 0;
				break;
			case 139:
				data2 = 23;
				data3 = 10;
				break;
			case 140:
				data2 = 23;
				data3 = 20;
				break;
			case 141:
				data2 = 23;
				data3 = 30;
				break;
			case 142:
				data2 = 23;
				data3 = 40;
				break;
			// Only index 143 reaches the default, because the search loop never yields a value
			// above 143. That gives 23:50.
			default:
				data2 = 23;
				data3 = 50;
				break;
			}
			WPF5ExecutionType = 1;
			// The editor receives unpadded strings, so slot 54 passes "9" and "0".
			WPF5FirstSetHour = Conversions.ToString(data2);
			WPF5FirstSetMinute = Conversions.ToString(data3);
			Content = WindowCanvas5;
			WindowCanvas5.Visibility = Visibility.Visible;
			WPF3RenewalCancel = true;
		}
		else
		{
			WPF3Combo1.SelectedIndex = 5;
			WPFData.PrivateData[WriteCount].ListCollectionPSsearch.Clear();
			// The label Content holds DayChart.SearchNumber, copied in when the page was last
			// shown, and the PS search collection is emptied before the search refills it.
			Module1.SearchPSExecutionPM(WriteCount, DayChart.Body[data].Content as string);
		}
	}
	public void WPF3ListDoubleClick1(object e, MouseButtonEventArgs t)
	{
		if (WPF3Listview1.SelectedIndex > -1)
		{
			// Type 3 marks a double-click in the plus list, as opposed to type 2 from the
			// plus-list button.
			WPF5ExecutionType = 3;
			WPF5FirstSetHour = "0";
			WPF5FirstSetMinute = "0";
			Content = WindowCanvas5;
			WindowCanvas5.Visibility = Visibility.Visible;
			WPF3RenewalCancel = true;
		}
	}
	public void WPF3ListDoubleClick2(object e, MouseButtonEventArgs t)
	{
		if (WPF3Listview2.SelectedIndex > -1)
		{
			// Type 4 marks a double-click in the minus list.
			WPF5ExecutionType = 4;
			WPF5FirstSetHour = "0";
			WPF5FirstSetMinute = "0";
			Content = WindowCanvas5;
			WindowCanvas5.Visibility = Visibility.Visible;
			WPF3RenewalCancel = true;
		}
	}
	/// <summary>
	/// Fills the memo page when it becomes visible. The label shows the selected day, and the first
	/// line of each stored memo is appended to ListCollection1.
	/// </summary>
	public void WPF4VisibleEvent(object e, DependencyPropertyChangedEventArgs t)
	{
		if (WindowCanvas4.IsVisible)
		{
			CalendarSelect selectDay = SelectDay;
			WPF4LabelText1.Content = selectDay.Year + "年" + selectDay.Month + "月" + selectDay.Day + "日";
			CalendarSelect calendarDay;
			// The memo path takes Year and Month from CalendarDay but Day from SelectDay, in the
			// form PMF + "Unification calendar\<Year>\<Month>\<Day>.mtd". The file holds an
			// XML-serialized string array.
			if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + (calendarDay = CalendarDay).Year + "\\" + calendarDay.Month + "\\" + SelectDay.Day + ".mtd"))
			{
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(string[]));
				CalendarSelect calendarDay2 = CalendarDay;
				FileStream fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + calendarDay2.Year + "\\" + calendarDay2.Month + "\\" + SelectDay.Day + ".mtd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				WPFData.PrivateData[WriteCount].MemoData = (string[])xmlSerializer.Deserialize(fileStream);
				fileStream.Close();
				int num = WPFData.PrivateData[WriteCount].MemoData.Length;
				// MemoCounter holds the number of memos read, and it is set to 0 when the file is
				// missing.
				MemoCounter = num;
				int i = 0;
				if (i < num)
				{
					do
					{
						// Same first-line rule as the schedule lists: cut at the first "\r\n",
						// otherwise at the first "\n", otherwise keep the whole memo.
						if (WPFData.PrivateData[WriteCount].MemoData[i].IndexOf("\r\n") == -1)
						{
							if (WPFData.PrivateData[WriteCount].MemoData[i].IndexOf("\n") == -1)
							{
								WPFData.PrivateData[WriteCount].ListCollection1.Add(new ListClass1(WPFData.PrivateData[WriteCount].MemoData[i]));
							}
							else
							{
								WPFData.PrivateData[WriteCount].ListCollection1.Add(new ListClass1(WPFData.PrivateData[WriteCount].MemoData[i].Substring(0, WPFData.PrivateData[WriteCount].MemoData[i].IndexOf("\n"))));
							}
						}
						else
						{
							WPFData.PrivateData[WriteCount].ListCollection1.Add(new ListClass1(WPFData.PrivateData[WriteCount].MemoData[i].Substring(0, WPFData.PrivateData[WriteCount].MemoData[i].IndexOf("\r\n"))));
						}
						i++;
					}
					while (i < MemoCounter);
				}
			}
			else
			{
				MemoCounter = 0;
			}
		}
	}
	/// <summary>
	/// Leaves the memo page for the main canvas. ListCollection1 is cleared on the way out, because
	/// WPF4VisibleEvent only appends.
	/// </summary>
	public void WPF4Button1Event(object e, RoutedEventArgs t)
	{
		// The tooltip text of WPF4Button4 serves as a state flag here. Only when it equals this
		// exact string is WPF4Button4Event2 run first, with null arguments.
		if (Operators.CompareString(Conversions.ToString(WPF4Button4.ToolTip), "保存しないで戻る", false) == 0)
		{
			WPF4Button4Event2(null, null);
		}
		WPFData.PrivateData[WriteCount].ListCollection1.Clear();
		Content = WindowCanvas;
		WindowCanvas4.Visibility = Visibility.Hidden;
	}
}
