/*
 * Runs a WPF scheduling calendar. Main starts the application and its main window, and the static
 * helpers below search, add and delete schedule entries stored as serialized arrays in per-day
 * files and in one list file per repeat kind. The shared-mode methods work on WPFData's own
 * arrays, which are serialized through WPFData.BFormatter under the roaming ApplicationData
 * folder. The PM variants work on one PrivateData slot chosen by WriteCount, using XmlSerializer
 * under that slot's PMF folder. Each kind of entry is kept in three places that must agree: an
 * array with its own counter, a file, and an ObservableCollection of ListClass2 rows. SetTimerData
 * and TimeChecker form a one-shot millisecond timer over a raw TimerData block.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Serialization;

internal static partial class Module1
{
	/// <summary>
	/// WPF requires the UI thread to be a single-threaded apartment; without this attribute,
	/// creating the Application or any window on this thread throws.
	/// </summary>
	[STAThread]
	internal static void Main()
	{
		// The Application is created before any window, so the window built in CreateWPF belongs
		// to it. Run then pumps messages and blocks until the application shuts down.
		Application application = new Application();
		// The window's left edge is at 100 and its top at 50, with a 740 by 640 client area.
		// CreateWPF also stores the window in WPFData.WindowData, which ShowMessageDialog checks.
		CreateWPF("Unification calendar", 100.0, 50.0, 740.0, 640.0);
		application.Run();
	}

	/// <summary>
	/// Builds a digit string from the current UTC time: the year, then month, day, hour, minute and
	/// second padded to two digits, then the millisecond padded to three. For example, month 3,
	/// second 9 and millisecond 45 become 03, 09 and 045, giving seventeen digits for a four-digit
	/// year. Every field after the year has a fixed width, so strings built this way sort in time
	/// order. Two calls in the same millisecond return the same string.
	/// </summary>
	internal static string CreateScheduleNumber()
	{
		string text = "";
		// Converting to UTC keeps local time-zone and daylight-saving shifts out of the digits.
		DateTime universalTime = DateTime.Now.ToUniversalTime();
		text = universalTime.Year.ToString();
		// Each two-digit field gets a leading zero below 10, so 7 becomes 07 while 12 stays 12.
		if (universalTime.Month < 10)
		{
			text += "0";
		}
		text += universalTime.Month.ToString();
		if (universalTime.Day < 10)
		{
			text += "0";
		}
		text += universalTime.Day.ToString();
		if (universalTime.Hour < 10)
		{
			text += "0";
		}
		text += universalTime.Hour.ToString();
		if (universalTime.Minute < 10)
		{
			text += "0";
		}
		text += universalTime.Minute.ToString();
		if (universalTime.Second < 10)
		{
			text += "0";
		}
		text += universalTime.Second.ToString();
		// Milliseconds run from 0 to 999, so one or two zeros may be needed: 7 becomes 007, 45
		// becomes 045 and 123 is unchanged.
		if (universalTime.Millisecond < 10)
		{
			text += "00";
		}
		else if (universalTime.Millisecond < 100)
		{
			text += "0";
		}
		return text + universalTime.Millisecond.ToString();
	}

	/// <summary>
	/// Opens the private-mode dialog for the file PFN, or raises the window if one already shows
	/// that file. Otherwise it picks the first PrivateData slot without a dialog, growing the array
	/// by one when every slot is taken. It then loads PM from PFN as XML, allocates the slot's
	/// collections and arrays, and creates a DialogBox1 given the slot index, so later calls that
	/// pass WriteCount address this slot.
	/// </summary>
	internal static void ShowDialogBox1(string PFN)
	{
		// First pass: look for a slot that already has an open dialog for PFN.
		int num = 0;
		if (0 < WPFData.PrivateData.Length)
		{
			do
			{
				// A slot counts as open only when it holds a Dialog. PMFN is compared with PFN
				// using the culture-sensitive, case-sensitive string.Compare.
				if (WPFData.PrivateData[num]?.Dialog != null && string.Compare(PFN, WPFData.PrivateData[num].PMFN) == 0)
				{
					// Setting Topmost to true and then back to false raises the existing window
					// above the others without leaving it pinned on top.
					WPFData.PrivateData[num].Dialog.Topmost = true;
					WPFData.PrivateData[num].Dialog.Topmost = false;
					return;
				}
				num++;
			}
			while (num < WPFData.PrivateData.Length);
		}
		// The serializer reads the whole file as a single PM object.
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(PM));
		// The file is opened before a slot is chosen and is closed by the using block after
		// deserialization. ReadWrite sharing lets other handles to the same file stay open.
		FileStream fileStream = new FileStream(PFN, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
		int WriteCount = 0;
		// A slot is free when its entry is null or its Dialog is null. With slots [open, null,
		// open], the new data goes to index 1.
		while (WriteCount < WPFData.PrivateData.Length && WPFData.PrivateData[WriteCount]?.Dialog != null)
		{
			WriteCount++;
		}
		// With no free slot, the array grows by one and the new last index is used: a length of 3
		// becomes 4, and WriteCount becomes 3.
		if (WriteCount >= WPFData.PrivateData.Length)
		{
			WriteCount = WPFData.PrivateData.Length;
			Array.Resize(ref WPFData.PrivateData, WriteCount + 1);
		}
		// A fresh PrivateModeClass replaces whatever data a closed slot still held.
		WPFData.PrivateData[WriteCount] = new PrivateModeClass();
		using (fileStream)
		{
			// The as cast leaves PData null if the deserialized object is not a PM.
			WPFData.PrivateData[WriteCount].PData = xmlSerializer.Deserialize(fileStream) as PM;
		}
		// Every bound collection starts empty. The search, delete and AddScheduleListPM methods in
		// this class add rows to them and remove rows from them.
		WPFData.PrivateData[WriteCount].ListCollection1 = new ObservableCollection<ListClass1>();
		WPFData.PrivateData[WriteCount].ListCollectionPSyear = new ObservableCollection<ListClass2>();
		WPFData.PrivateData[WriteCount].ListCollectionPSmonth = new ObservableCollection<ListClass2>();
		WPFData.PrivateData[WriteCount].ListCollectionPSweek = new ObservableCollection<ListClass2>();
		WPFData.PrivateData[WriteCount].ListCollectionPSday = new ObservableCollection<ListClass2>();
		WPFData.PrivateData[WriteCount].ListCollectionPSselect = new ObservableCollection<ListClass2>();
		WPFData.PrivateData[WriteCount].ListCollectionPSsearch = new ObservableCollection<ListClass2>();
		WPFData.PrivateData[WriteCount].ListCollectionMSyear = new ObservableCollection<ListClass2>();
		WPFData.PrivateData[WriteCount].ListCollectionMSmonth = new ObservableCollection<ListClass2>();
		WPFData.PrivateData[WriteCount].ListCollectionMSweek = new ObservableCollection<ListClass2>();
		WPFData.PrivateData[WriteCount].ListCollectionMSday = new ObservableCollection<ListClass2>();
		WPFData.PrivateData[WriteCount].ListCollectionMSselect = new ObservableCollection<ListClass2>();
		WPFData.PrivateData[WriteCount].ListCollectionMSsearch = new ObservableCollection<ListClass2>();
		// CalendarTextData holds 32 strings and CalendarColorData holds 33. The loop below sets
		// indices 0 to 31 of both.
		WPFData.PrivateData[WriteCount].CalendarTextData = new string[32];
		WPFData.PrivateData[WriteCount].CalendarColorData = new string[33];
		WPFData.PrivateData[WriteCount].MemoData = new string[1];
		// Each schedule array starts with one null slot. AddScheduleListPM resizes a list to its
		// counter plus one, so with a counter of 0 the first added entry takes that slot.
		WPFData.PrivateData[WriteCount].PSyear = new PMSD[1];
		WPFData.PrivateData[WriteCount].PSmonth = new PMSD[1];
		WPFData.PrivateData[WriteCount].PSweek = new PMSD[1];
		WPFData.PrivateData[WriteCount].PSday = new PMSD[1];
		WPFData.PrivateData[WriteCount].PSselect = new PMSD[1];
		WPFData.PrivateData[WriteCount].MSyear = new PMSD[1];
		WPFData.PrivateData[WriteCount].MSmonth = new PMSD[1];
		WPFData.PrivateData[WriteCount].MSweek = new PMSD[1];
		WPFData.PrivateData[WriteCount].MSday = new PMSD[1];
		WPFData.PrivateData[WriteCount].MSselect = new PMSD[1];
		// Every calendar cell starts with empty text and the same colour string that is used for
		// CopyCalendarColorData.
		int num3 = 0;
		do
		{
			WPFData.PrivateData[WriteCount].CalendarTextData[num3] = "";
			WPFData.PrivateData[WriteCount].CalendarColorData[num3] = "0.0.0.255.255.255.255.255.255.";
			num3++;
		}
		while (num3 < 32);
		WPFData.PrivateData[WriteCount].CopyCalendarColorData = "0.0.0.255.255.255.255.255.255.";
		// All 31 CompData entries are created first, because InitCompDataPM dereferences each one.
		WPFData.PrivateData[WriteCount].CompData = new CompDataClassPM[31];
		int num4 = 0;
		do
		{
			WPFData.PrivateData[WriteCount].CompData[num4] = new CompDataClassPM();
			num4++;
		}
		while (num4 < 31);
		// Replaces every array in the 31 entries with an empty array.
		InitCompDataPM(WriteCount);
		// The dialog receives the slot index, which ties it to PrivateData[WriteCount]. A later
		// call for the same PFN finds this Dialog in the first pass and only raises it.
		WPFData.PrivateData[WriteCount].Dialog = new DialogBox1(PFN, WriteCount);
		// The private-mode window can be resized, unlike the message dialog, which uses NoResize.
		WPFData.PrivateData[WriteCount].Dialog.ResizeMode = ResizeMode.CanResize;
		WPFData.PrivateData[WriteCount].Dialog.DialogShow();
	}

	/// <summary>
	/// Shows a message and returns 1 for OK or Yes, 2 for No, and 0 otherwise. When the main window
	/// exists, a custom MessageDialog is used, and the result is whatever MessageDialogReturn holds
	/// after DialogShow returns. Before the main window exists, the standard MessageBox is used,
	/// with the button and icon names mapped to WPF enums.
	/// </summary>
	internal static int ShowMessageDialog(Window Owner, string WindowTitle, string WindowMessage, string icon, string WindowButton)
	{
		// MessageDialogReturn is reset first, so a path that never assigns it reports 0.
		MessageDialogReturn = 0;
		// WindowData is set in CreateWPF, so only messages shown before the main window is created
		// take the MessageBox path.
		if (WPFData.WindowData != null)
		{
			MessageDialog messageDialog = new MessageDialog(Owner, WindowTitle, WindowMessage, icon, WindowButton);
			messageDialog.ResizeMode = ResizeMode.NoResize;
			messageDialog.DialogShow();
		}
		else
		{
			// Unknown button names fall back to a single OK button. The comparison is
			// case-sensitive, so "Ok" also gives OK, while "OKCancel" gives OKCancel.
			MessageBoxButton messageBoxButton = MessageBoxButton.OK;
			if (string.Compare(WindowButton, "OK") == 0)
			{
				messageBoxButton = MessageBoxButton.OK;
			}
			else if (string.Compare(WindowButton, "OKCancel") == 0)
			{
				messageBoxButton = MessageBoxButton.OKCancel;
			}
			else if (string.Compare(WindowButton, "YesNo") == 0)
			{
				messageBoxButton = MessageBoxButton.YesNo;
			}
			else if (string.Compare(WindowButton, "YesNoCancel") == 0)
			{
				messageBoxButton = MessageBoxButton.YesNoCancel;
			}
			// Hand, Asterisk and Exclamation are the enum's names for the error, information and
			// warning images. An unknown icon name shows no image.
			MessageBoxImage messageBoxImage = MessageBoxImage.None;
			if (string.Compare(icon, "Error") == 0)
			{
				messageBoxImage = MessageBoxImage.Hand;
			}
			else if (string.Compare(icon, "Information") == 0)
			{
				messageBoxImage = MessageBoxImage.Asterisk;
			}
			else if (string.Compare(icon, "Question") == 0)
			{
				messageBoxImage = MessageBoxImage.Question;
			}
			else if (string.Compare(icon, "Warning") == 0)
			{
				messageBoxImage = MessageBoxImage.Exclamation;
			}
			// OK and Yes both give 1 and No gives 2. Cancel and any other result fall to the
			// default and give 0, the same as the reset value.
			switch (MessageBox.Show(WindowMessage, WindowTitle, messageBoxButton, messageBoxImage))
			{
			case MessageBoxResult.OK:
			case MessageBoxResult.Yes:
				MessageDialogReturn = 1;
				break;
			case MessageBoxResult.No:
				MessageDialogReturn = 2;
				break;
			default:
				MessageDialogReturn = 0;
				break;
			}
		}
		return MessageDialogReturn;
	}

	/// <summary>
	/// Empties the ten schedule arrays in each of the 31 shared WPFData.CompData entries.
	/// Array.Resize to length 0 replaces each array, whether null or filled, with a new zero-length
	/// array. WPFData.CompData must hold at least 31 non-null entries.
	/// </summary>
	internal static void InitCompData()
	{
		int num = 0;
		do
		{
			Array.Resize(ref WPFData.CompData[num].PSyear, 0);
			Array.Resize(ref WPFData.CompData[num].PSmonth, 0);
			Array.Resize(ref WPFData.CompData[num].PSweek, 0);
			Array.Resize(ref WPFData.CompData[num].PSday, 0);
			Array.Resize(ref WPFData.CompData[num].PSselect, 0);
			Array.Resize(ref WPFData.CompData[num].MSyear, 0);
			Array.Resize(ref WPFData.CompData[num].MSmonth, 0);
			Array.Resize(ref WPFData.CompData[num].MSweek, 0);
			Array.Resize(ref WPFData.CompData[num].MSday, 0);
			Array.Resize(ref WPFData.CompData[num].MSselect, 0);
			num++;
		}
		while (num < 31);
	}

	/// <summary>
	/// Applies the same reset as InitCompData to PrivateData[WriteCount].CompData. ShowDialogBox1
	/// creates those 31 entries just before calling this.
	/// </summary>
	internal static void InitCompDataPM(int WriteCount)
	{
		int num = 0;
		do
		{
			Array.Resize(ref WPFData.PrivateData[WriteCount].CompData[num].PSyear, 0);
			Array.Resize(ref WPFData.PrivateData[WriteCount].CompData[num].PSmonth, 0);
			Array.Resize(ref WPFData.PrivateData[WriteCount].CompData[num].PSweek, 0);
			Array.Resize(ref WPFData.PrivateData[WriteCount].CompData[num].PSday, 0);
			Array.Resize(ref WPFData.PrivateData[WriteCount].CompData[num].PSselect, 0);
			Array.Resize(ref WPFData.PrivateData[WriteCount].CompData[num].MSyear, 0);
			Array.Resize(ref WPFData.PrivateData[WriteCount].CompData[num].MSmonth, 0);
			Array.Resize(ref WPFData.PrivateData[WriteCount].CompData[num].MSweek, 0);
			Array.Resize(ref WPFData.PrivateData[WriteCount].CompData[num].MSday, 0);
			Array.Resize(ref WPFData.PrivateData[WriteCount].CompData[num].MSselect, 0);
			num++;
		}
		while (num < 31);
	}

	/// <summary>
	/// Appends to ListCollectionPSsearch a row for each entry whose number occurs as a substring of
	/// SN. It scans the select, day, week, month and year arrays in that order and reads only the
	/// first Counter elements of each. The collection is not cleared here and duplicates are not
	/// skipped, so repeated calls add rows again unless the caller clears it.
	/// </summary>
	internal static void SearchPSExecution(string SN)
	{
		// PSselect holds whichever day was last loaded into it, so only that day's entries are
		// searched here.
		for (int i = 0; i < WPFData.PSselectCounter; i++)
		{
			SCHEDULEDATA item = WPFData.PSselect[i];
			// The test asks whether SN contains the item's number, not the reverse, so one SN
			// string can match several entries.
			if (SN.Contains(item.number))
			{
				// The list shows only the memo's first line: the text up to the first CRLF or, if
				// there is none, up to the first LF. For example, "Lunch\r\nRoom 2" shows as
				// "Lunch".
				string text = item.memo;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				// Each row is built from number, owner, type, Sstring, Estring and the trimmed
				// memo.
				WPFData.ListCollectionPSsearch.Add(new ListClass2(item.number, item.owner, item.type, item.Sstring, item.Estring, text));
			}
		}
		// The every-day entries use the same match and trimming.
		for (int i = 0; i < WPFData.PSdayCounter; i++)
		{
			SCHEDULEDATA item = WPFData.PSday[i];
			if (SN.Contains(item.number))
			{
				string text = item.memo;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.ListCollectionPSsearch.Add(new ListClass2(item.number, item.owner, item.type, item.Sstring, item.Estring, text));
			}
		}
		// The weekly entries are next.
		for (int i = 0; i < WPFData.PSweekCounter; i++)
		{
			SCHEDULEDATA item = WPFData.PSweek[i];
			if (SN.Contains(item.number))
			{
				string text = item.memo;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.ListCollectionPSsearch.Add(new ListClass2(item.number, item.owner, item.type, item.Sstring, item.Estring, text));
			}
		}
		// The monthly entries are next.
		for (int i = 0; i < WPFData.PSmonthCounter; i++)
		{
			SCHEDULEDATA item = WPFData.PSmonth[i];
			if (SN.Contains(item.number))
			{
				string text = item.memo;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.ListCollectionPSsearch.Add(new ListClass2(item.number, item.owner, item.type, item.Sstring, item.Estring, text));
			}
		}
		// The yearly entries come last, so the rows appear in the order select, day, week, month,
		// year.
		for (int i = 0; i < WPFData.PSyearCounter; i++)
		{
			SCHEDULEDATA item = WPFData.PSyear[i];
			if (SN.Contains(item.number))
			{
				string text = item.memo;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.ListCollectionPSsearch.Add(new ListClass2(item.number, item.owner, item.type, item.Sstring, item.Estring, text));
			}
		}
	}

	/// <summary>
	/// Searches the MS entries the same way, except that an entry matches when its owner, not its
	/// number, occurs in SN. After the four repeating arrays, it also walks every year folder from
	/// 1 to 9999 and month folder from 1 to 12 under the calendar data folder, reading each ms*.psd
	/// day file. Entries from those files are added only when their number is not already listed,
	/// so an entry stored in several day files appears once. This walk leaves WPFData.MSselect and
	/// MSselectCounter holding the last file read.
	/// </summary>
	internal static void SearchMSExecution(string SN)
	{
		// Unlike the PS search, the in-memory MSselect array is not scanned; the selected-day
		// entries come from the file walk below.
		for (int i = 0; i < WPFData.MSdayCounter; i++)
		{
			SCHEDULEDATA item = WPFData.MSday[i];
			if (SN.Contains(item.owner))
			{
				string text = item.memo;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.ListCollectionMSsearch.Add(new ListClass2(item.number, item.owner, item.type, item.Sstring, item.Estring, text));
			}
		}
		for (int i = 0; i < WPFData.MSweekCounter; i++)
		{
			SCHEDULEDATA item = WPFData.MSweek[i];
			if (SN.Contains(item.owner))
			{
				string text = item.memo;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.ListCollectionMSsearch.Add(new ListClass2(item.number, item.owner, item.type, item.Sstring, item.Estring, text));
			}
		}
		for (int i = 0; i < WPFData.MSmonthCounter; i++)
		{
			SCHEDULEDATA item = WPFData.MSmonth[i];
			if (SN.Contains(item.owner))
			{
				string text = item.memo;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.ListCollectionMSsearch.Add(new ListClass2(item.number, item.owner, item.type, item.Sstring, item.Estring, text));
			}
		}
		for (int i = 0; i < WPFData.MSyearCounter; i++)
		{
			SCHEDULEDATA item = WPFData.MSyear[i];
			if (SN.Contains(item.owner))
			{
				string text = item.memo;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.ListCollectionMSsearch.Add(new ListClass2(item.number, item.owner, item.type, item.Sstring, item.Estring, text));
			}
		}
		// Year and month folder names are unpadded numbers, matching the paths the delete methods
		// build. A missing year or month folder is skipped.
		for (int year = 1; year < 10000; year++)
		{
			string yearFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\" + year + "\\";
			if (!Directory.Exists(yearFolder))
			{
				continue;
			}
			for (int month = 1; month < 13; month++)
			{
				if (!Directory.Exists(yearFolder + month + "\\"))
				{
					continue;
				}
				// Only MS day files are read; their names start with ms followed by the day
				// number.
				string[] files = Directory.GetFiles(yearFolder + month, "ms*.psd");
				for (int i = 0; i < files.Length; i++)
				{
					// Each file is opened, read and closed before its records are examined.
					using (FileStream fileStream = new FileStream(files[i], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
					{
						// Deserialization replaces the shared MSselect array itself, once per
						// file.
						WPFData.MSselect = WPFData.BFormatter.Deserialize(fileStream) as SCHEDULEDATA[];
					}
					// The counter is taken from the array length, so the whole file is scanned.
					WPFData.MSselectCounter = WPFData.MSselect.Length;
					for (int j = 0; j < WPFData.MSselectCounter; j++)
					{
						SCHEDULEDATA item = WPFData.MSselect[j];
						// Only entries whose owner occurs in SN are considered.
						if (!SN.Contains(item.owner))
						{
							continue;
						}
						// Duplicate check by number against every row already listed, including
						// rows added earlier in this call and rows present before it.
						bool listed = false;
						for (int k = 0; k < WPFData.ListCollectionMSsearch.Count; k++)
						{
							if (string.Compare(item.number, WPFData.ListCollectionMSsearch[k].Number) == 0)
							{
								listed = true;
							}
						}
						if (listed)
						{
							continue;
						}
						string text = item.memo;
						if (text.IndexOf("\r\n") != -1)
						{
							text = text.Substring(0, text.IndexOf("\r\n"));
						}
						else if (text.IndexOf("\n") != -1)
						{
							text = text.Substring(0, text.IndexOf("\n"));
						}
						// The row has the same shape as those added by the loops above.
						WPFData.ListCollectionMSsearch.Add(new ListClass2(item.number, item.owner, item.type, item.Sstring, item.Estring, text));
					}
				}
			}
		}
	}

	/// <summary>
	/// Removes the entry named by TempListData from storage and from the visible lists, choosing
	/// the store by TempListData.Type. For 指定, it rewrites every day file from the start date in
	/// ListData1 to the end date in ListData2. For 毎日, 週一, 月一 and 年一, it removes the entry from the
	/// in-memory array and rewrites psday.dsd, psweek.wsd, psmonth.msd or psyear.ysd. A Type
	/// matching none of these changes no store, but the matching row is still removed from
	/// ListCollectionPSsearch.
	/// </summary>
	internal static void DeletePSExecution(ListClass2 TempListData)
	{
		FileStream fileStream;
		string text;
		if (string.Compare(TempListData.Type, "指定") == 0)
		{
			// ListData1 and ListData2 must each start with a number, 年, a number, 月, a number and
			// 日, the form ScheduleTimeString produces for 指定. Text after 日, such as the time, is
			// ignored.
			text = TempListData.ListData1;
			int startYear = System.Convert.ToInt32(text.Substring(0, text.IndexOf("年")));
			text = text.Substring(text.IndexOf("年") + 1);
			int startMonth = System.Convert.ToInt32(text.Substring(0, text.IndexOf("月")));
			text = text.Substring(text.IndexOf("月") + 1);
			int startDay = System.Convert.ToInt32(text.Substring(0, text.IndexOf("日")));
			text = TempListData.ListData2;
			int endYear = System.Convert.ToInt32(text.Substring(0, text.IndexOf("年")));
			text = text.Substring(text.IndexOf("年") + 1);
			int endMonth = System.Convert.ToInt32(text.Substring(0, text.IndexOf("月")));
			text = text.Substring(text.IndexOf("月") + 1);
			int endDay = System.Convert.ToInt32(text.Substring(0, text.IndexOf("日")));
			// d starts as the start date but is set to the end date before each loop test, so the
			// days run from start to end inclusive. The do-while processes the start day even when
			// the end date is earlier.
			DateTime d = new DateTime(startYear, startMonth, startDay);
			DateTime value = d;
			do
			{
				// Every day in the range must already have its file, because FileMode.Open does
				// not create one.
				fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\" + value.Year + "\\" + value.Month + "\\ps" + value.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				WPFData.PSselect = WPFData.BFormatter.Deserialize(fileStream) as SCHEDULEDATA[];
				fileStream.Close();
				// The counter is reset from the file each day, so removals on one day do not
				// affect the next.
				WPFData.PSselectCounter = WPFData.PSselect.Length;
				// Linear search for the first record whose number equals the row's Number. If
				// index reaches the counter, the day does not contain the entry and its file is
				// left unchanged.
				int index = 0;
				while (index < WPFData.PSselectCounter && string.Compare(TempListData.Number, WPFData.PSselect[index].number) != 0)
				{
					index++;
				}
				if (index < WPFData.PSselectCounter)
				{
					// The tail is shifted left over the removed record: [a, b, c] with b at index
					// 1 becomes [a, c, c]. The counter then drops to 2 and the resize trims the
					// array to [a, c]. A match at the last index needs no shift.
					if (WPFData.PSselectCounter > 1)
					{
						int j = index;
						if (index < WPFData.PSselectCounter - 1)
						{
							do
							{
								WPFData.PSselect[j] = WPFData.PSselect[j + 1];
								j++;
							}
							while (j < WPFData.PSselectCounter - 1);
						}
					}
					WPFData.PSselectCounter--;
					// A day left with no entries loses its file instead of being saved as an empty
					// array.
					if (WPFData.PSselectCounter == 0)
					{
						File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\" + value.Year + "\\" + value.Month + "\\ps" + value.Day + ".psd");
					}
					else
					{
						Array.Resize(ref WPFData.PSselect, WPFData.PSselectCounter);
						fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\" + value.Year + "\\" + value.Month + "\\ps" + value.Day + ".psd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
						// FileVer is set to 1 on whichever record now sits at index 0 before the
						// array is saved.
						WPFData.PSselect[0].FileVer = 1;
						WPFData.BFormatter.Serialize(fileStream, WPFData.PSselect);
						fileStream.Close();
					}
				}
				// AddDays crosses month and year boundaries, so the day after a month's last day
				// opens a file in the next month's folder.
				value = value.AddDays(1.0);
				d = new DateTime(endYear, endMonth, endDay);
			}
			while (DateTime.Compare(value, d) <= 0);
			// The loop left PSselect holding the last day of the range. Reloading the day in
			// WPFData.SelectDay makes the shared array match the selected day again, with a
			// counter of 0 meaning that day has no file.
			WPFData.PSselectCounter = 0;
			if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\" + WPFData.SelectDay.Year + "\\" + WPFData.SelectDay.Month + "\\ps" + WPFData.SelectDay.Day + ".psd"))
			{
				fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\" + WPFData.SelectDay.Year + "\\" + WPFData.SelectDay.Month + "\\ps" + WPFData.SelectDay.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				WPFData.PSselect = WPFData.BFormatter.Deserialize(fileStream) as SCHEDULEDATA[];
				fileStream.Close();
				WPFData.PSselectCounter = WPFData.PSselect.Length;
			}
			else
			{
				// With no file for the selected day, the counter stays 0 and slot 0 is replaced by
				// a blank record.
				WPFData.PSselect[0] = new SCHEDULEDATA();
			}
			// Only the first row with this number is removed from the selected-day list.
			int row = 0;
			if (0 < WPFData.ListCollectionPSselect.Count)
			{
				do
				{
					if (string.Compare(TempListData.Number, WPFData.ListCollectionPSselect[row].Number) == 0)
					{
						WPFData.ListCollectionPSselect.RemoveAt(row);
						break;
					}
					row++;
				}
				while (row < WPFData.ListCollectionPSselect.Count);
			}
		}
		else if (string.Compare(TempListData.Type, "毎日") == 0)
		{
			// Every-day entries are removed from the first PSdayCounter elements of PSday, and the
			// list file is rewritten from the array. No file is read here.
			int index = 0;
			while (index < WPFData.PSdayCounter && string.Compare(TempListData.Number, WPFData.PSday[index].number) != 0)
			{
				index++;
			}
			if (index < WPFData.PSdayCounter)
			{
				// The shift, decrement and resize work as in the 指定 branch.
				if (WPFData.PSdayCounter > 1)
				{
					int j = index;
					if (index < WPFData.PSdayCounter - 1)
					{
						do
						{
							WPFData.PSday[j] = WPFData.PSday[j + 1];
							j++;
						}
						while (j < WPFData.PSdayCounter - 1);
					}
				}
				WPFData.PSdayCounter--;
				// The list file is deleted when no every-day entries remain.
				if (WPFData.PSdayCounter == 0)
				{
					File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\psday.dsd");
				}
				else
				{
					Array.Resize(ref WPFData.PSday, WPFData.PSdayCounter);
					fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\psday.dsd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PSday[0].FileVer = 1;
					WPFData.BFormatter.Serialize(fileStream, WPFData.PSday);
					fileStream.Close();
				}
				// The displayed row is removed only when the record was found in the array.
				int row = 0;
				if (0 < WPFData.ListCollectionPSday.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.ListCollectionPSday[row].Number) == 0)
						{
							WPFData.ListCollectionPSday.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.ListCollectionPSday.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "週一") == 0)
		{
			// Weekly entries follow the same pattern, with psweek.wsd as the file.
			int index = 0;
			while (index < WPFData.PSweekCounter && string.Compare(TempListData.Number, WPFData.PSweek[index].number) != 0)
			{
				index++;
			}
			if (index < WPFData.PSweekCounter)
			{
				if (WPFData.PSweekCounter > 1)
				{
					int j = index;
					if (index < WPFData.PSweekCounter - 1)
					{
						do
						{
							WPFData.PSweek[j] = WPFData.PSweek[j + 1];
							j++;
						}
						while (j < WPFData.PSweekCounter - 1);
					}
				}
				WPFData.PSweekCounter--;
				if (WPFData.PSweekCounter == 0)
				{
					File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\psweek.wsd");
				}
				else
				{
					Array.Resize(ref WPFData.PSweek, WPFData.PSweekCounter);
					fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\psweek.wsd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PSweek[0].FileVer = 1;
					WPFData.BFormatter.Serialize(fileStream, WPFData.PSweek);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.ListCollectionPSweek.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.ListCollectionPSweek[row].Number) == 0)
						{
							WPFData.ListCollectionPSweek.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.ListCollectionPSweek.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "月一") == 0)
		{
			// Monthly entries use psmonth.msd.
			int index = 0;
			while (index < WPFData.PSmonthCounter && string.Compare(TempListData.Number, WPFData.PSmonth[index].number) != 0)
			{
				index++;
			}
			if (index < WPFData.PSmonthCounter)
			{
				if (WPFData.PSmonthCounter > 1)
				{
					int j = index;
					if (index < WPFData.PSmonthCounter - 1)
					{
						do
						{
							WPFData.PSmonth[j] = WPFData.PSmonth[j + 1];
							j++;
						}
						while (j < WPFData.PSmonthCounter - 1);
					}
				}
				WPFData.PSmonthCounter--;
				if (WPFData.PSmonthCounter == 0)
				{
					File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\psmonth.msd");
				}
				else
				{
					Array.Resize(ref WPFData.PSmonth, WPFData.PSmonthCounter);
					fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\psmonth.msd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PSmonth[0].FileVer = 1;
					WPFData.BFormatter.Serialize(fileStream, WPFData.PSmonth);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.ListCollectionPSmonth.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.ListCollectionPSmonth[row].Number) == 0)
						{
							WPFData.ListCollectionPSmonth.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.ListCollectionPSmonth.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "年一") == 0)
		{
			// Yearly entries use psyear.ysd.
			int index = 0;
			while (index < WPFData.PSyearCounter && string.Compare(TempListData.Number, WPFData.PSyear[index].number) != 0)
			{
				index++;
			}
			if (index < WPFData.PSyearCounter)
			{
				if (WPFData.PSyearCounter > 1)
				{
					int j = index;
					if (index < WPFData.PSyearCounter - 1)
					{
						do
						{
							WPFData.PSyear[j] = WPFData.PSyear[j + 1];
							j++;
						}
						while (j < WPFData.PSyearCounter - 1);
					}
				}
				WPFData.PSyearCounter--;
				if (WPFData.PSyearCounter == 0)
				{
					File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\psyear.ysd");
				}
				else
				{
					Array.Resize(ref WPFData.PSyear, WPFData.PSyearCounter);
					fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\psyear.ysd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PSyear[0].FileVer = 1;
					WPFData.BFormatter.Serialize(fileStream, WPFData.PSyear);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.ListCollectionPSyear.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.ListCollectionPSyear[row].Number) == 0)
						{
							WPFData.ListCollectionPSyear.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.ListCollectionPSyear.Count);
				}
			}
		}
		// Runs for every Type: the first matching row is dropped from the search results so they
		// no longer show the deleted entry. An empty collection returns at once.
		int searchRow = 0;
		if (0 >= WPFData.ListCollectionPSsearch.Count)
		{
			return;
		}
		do
		{
			if (string.Compare(TempListData.Number, WPFData.ListCollectionPSsearch[searchRow].Number) == 0)
			{
				WPFData.ListCollectionPSsearch.RemoveAt(searchRow);
				break;
			}
			searchRow++;
		}
		while (searchRow < WPFData.ListCollectionPSsearch.Count);
	}

	/// <summary>
	/// Mirrors DeletePSExecution for MS entries. The day files are named ms&lt;day&gt;.psd, the
	/// arrays are MSselect, MSday, MSweek, MSmonth and MSyear, the list files start with ms, and
	/// rows are removed from the MS collections.
	/// </summary>
	internal static void DeleteMSExecution(ListClass2 TempListData)
	{
		FileStream fileStream;
		string text;
		if (string.Compare(TempListData.Type, "指定") == 0)
		{
			// Start and end dates are parsed from the 年, 月 and 日 markers, exactly as in
			// DeletePSExecution.
			text = TempListData.ListData1;
			int startYear = System.Convert.ToInt32(text.Substring(0, text.IndexOf("年")));
			text = text.Substring(text.IndexOf("年") + 1);
			int startMonth = System.Convert.ToInt32(text.Substring(0, text.IndexOf("月")));
			text = text.Substring(text.IndexOf("月") + 1);
			int startDay = System.Convert.ToInt32(text.Substring(0, text.IndexOf("日")));
			text = TempListData.ListData2;
			int endYear = System.Convert.ToInt32(text.Substring(0, text.IndexOf("年")));
			text = text.Substring(text.IndexOf("年") + 1);
			int endMonth = System.Convert.ToInt32(text.Substring(0, text.IndexOf("月")));
			text = text.Substring(text.IndexOf("月") + 1);
			int endDay = System.Convert.ToInt32(text.Substring(0, text.IndexOf("日")));
			// The start day is processed first, and the end date is re-created before each test,
			// so the range is inclusive.
			DateTime d = new DateTime(startYear, startMonth, startDay);
			DateTime value = d;
			do
			{
				// Each MS day file in the range must exist, and it is read into the shared
				// MSselect array.
				fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\" + value.Year + "\\" + value.Month + "\\ms" + value.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				WPFData.MSselect = WPFData.BFormatter.Deserialize(fileStream) as SCHEDULEDATA[];
				fileStream.Close();
				WPFData.MSselectCounter = WPFData.MSselect.Length;
				// The search matches on number, even though SearchMSExecution matched on owner.
				int index = 0;
				while (index < WPFData.MSselectCounter && string.Compare(TempListData.Number, WPFData.MSselect[index].number) != 0)
				{
					index++;
				}
				if (index < WPFData.MSselectCounter)
				{
					// The left shift followed by a resize drops the record at index while keeping
					// the order of the rest.
					if (WPFData.MSselectCounter > 1)
					{
						int j = index;
						if (index < WPFData.MSselectCounter - 1)
						{
							do
							{
								WPFData.MSselect[j] = WPFData.MSselect[j + 1];
								j++;
							}
							while (j < WPFData.MSselectCounter - 1);
						}
					}
					WPFData.MSselectCounter--;
					// A day file with no entries left is deleted rather than saved empty.
					if (WPFData.MSselectCounter == 0)
					{
						File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\" + value.Year + "\\" + value.Month + "\\ms" + value.Day + ".psd");
					}
					else
					{
						Array.Resize(ref WPFData.MSselect, WPFData.MSselectCounter);
						fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\" + value.Year + "\\" + value.Month + "\\ms" + value.Day + ".psd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
						// The new first record is marked with FileVer 1 before saving.
						WPFData.MSselect[0].FileVer = 1;
						WPFData.BFormatter.Serialize(fileStream, WPFData.MSselect);
						fileStream.Close();
					}
				}
				value = value.AddDays(1.0);
				d = new DateTime(endYear, endMonth, endDay);
			}
			while (DateTime.Compare(value, d) <= 0);
			// The selected day is reloaded into MSselect after the loop, and the counter stays 0
			// if that day has no file.
			WPFData.MSselectCounter = 0;
			if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\" + WPFData.SelectDay.Year + "\\" + WPFData.SelectDay.Month + "\\ms" + WPFData.SelectDay.Day + ".psd"))
			{
				fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\" + WPFData.SelectDay.Year + "\\" + WPFData.SelectDay.Month + "\\ms" + WPFData.SelectDay.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				WPFData.MSselect = WPFData.BFormatter.Deserialize(fileStream) as SCHEDULEDATA[];
				fileStream.Close();
				WPFData.MSselectCounter = WPFData.MSselect.Length;
			}
			else
			{
				WPFData.MSselect[0] = new SCHEDULEDATA();
			}
			// Only the first row with a matching Number is removed from the selected-day list.
			int row = 0;
			if (0 < WPFData.ListCollectionMSselect.Count)
			{
				do
				{
					if (string.Compare(TempListData.Number, WPFData.ListCollectionMSselect[row].Number) == 0)
					{
						WPFData.ListCollectionMSselect.RemoveAt(row);
						break;
					}
					row++;
				}
				while (row < WPFData.ListCollectionMSselect.Count);
			}
		}
		else if (string.Compare(TempListData.Type, "毎日") == 0)
		{
			// Every-day MS entries are removed from MSday and saved to msday.dsd.
			int index = 0;
			while (index < WPFData.MSdayCounter && string.Compare(TempListData.Number, WPFData.MSday[index].number) != 0)
			{
				index++;
			}
			if (index < WPFData.MSdayCounter)
			{
				if (WPFData.MSdayCounter > 1)
				{
					int j = index;
					if (index < WPFData.MSdayCounter - 1)
					{
						do
						{
							WPFData.MSday[j] = WPFData.MSday[j + 1];
							j++;
						}
						while (j < WPFData.MSdayCounter - 1);
					}
				}
				WPFData.MSdayCounter--;
				if (WPFData.MSdayCounter == 0)
				{
					File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\msday.dsd");
				}
				else
				{
					Array.Resize(ref WPFData.MSday, WPFData.MSdayCounter);
					fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\msday.dsd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.MSday[0].FileVer = 1;
					WPFData.BFormatter.Serialize(fileStream, WPFData.MSday);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.ListCollectionMSday.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.ListCollectionMSday[row].Number) == 0)
						{
							WPFData.ListCollectionMSday.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.ListCollectionMSday.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "週一") == 0)
		{
			// Weekly MS entries use msweek.wsd.
			int index = 0;
			while (index < WPFData.MSweekCounter && string.Compare(TempListData.Number, WPFData.MSweek[index].number) != 0)
			{
				index++;
			}
			if (index < WPFData.MSweekCounter)
			{
				if (WPFData.MSweekCounter > 1)
				{
					int j = index;
					if (index < WPFData.MSweekCounter - 1)
					{
						do
						{
							WPFData.MSweek[j] = WPFData.MSweek[j + 1];
							j++;
						}
						while (j < WPFData.MSweekCounter - 1);
					}
				}
				WPFData.MSweekCounter--;
				if (WPFData.MSweekCounter == 0)
				{
					File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\msweek.wsd");
				}
				else
				{
					Array.Resize(ref WPFData.MSweek, WPFData.MSweekCounter);
					fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\msweek.wsd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.MSweek[0].FileVer = 1;
					WPFData.BFormatter.Serialize(fileStream, WPFData.MSweek);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.ListCollectionMSweek.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.ListCollectionMSweek[row].Number) == 0)
						{
							WPFData.ListCollectionMSweek.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.ListCollectionMSweek.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "月一") == 0)
		{
			// Monthly MS entries use msmonth.msd.
			int index = 0;
			while (index < WPFData.MSmonthCounter && string.Compare(TempListData.Number, WPFData.MSmonth[index].number) != 0)
			{
				index++;
			}
			if (index < WPFData.MSmonthCounter)
			{
				if (WPFData.MSmonthCounter > 1)
				{
					int j = index;
					if (index < WPFData.MSmonthCounter - 1)
					{
						do
						{
							WPFData.MSmonth[j] = WPFData.MSmonth[j + 1];
							j++;
						}
						while (j < WPFData.MSmonthCounter - 1);
					}
				}
				WPFData.MSmonthCounter--;
				if (WPFData.MSmonthCounter == 0)
				{
					File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\msmonth.msd");
				}
				else
				{
					Array.Resize(ref WPFData.MSmonth, WPFData.MSmonthCounter);
					fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\msmonth.msd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.MSmonth[0].FileVer = 1;
					WPFData.BFormatter.Serialize(fileStream, WPFData.MSmonth);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.ListCollectionMSmonth.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.ListCollectionMSmonth[row].Number) == 0)
						{
							WPFData.ListCollectionMSmonth.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.ListCollectionMSmonth.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "年一") == 0)
		{
			// Yearly MS entries use msyear.ysd.
			int index = 0;
			while (index < WPFData.MSyearCounter && string.Compare(TempListData.Number, WPFData.MSyear[index].number) != 0)
			{
				index++;
			}
			if (index < WPFData.MSyearCounter)
			{
				if (WPFData.MSyearCounter > 1)
				{
					int j = index;
					if (index < WPFData.MSyearCounter - 1)
					{
						do
						{
							WPFData.MSyear[j] = WPFData.MSyear[j + 1];
							j++;
						}
						while (j < WPFData.MSyearCounter - 1);
					}
				}
				WPFData.MSyearCounter--;
				if (WPFData.MSyearCounter == 0)
				{
					File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\msyear.ysd");
				}
				else
				{
					Array.Resize(ref WPFData.MSyear, WPFData.MSyearCounter);
					fileStream = new FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\Unification calendar\\msyear.ysd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.MSyear[0].FileVer = 1;
					WPFData.BFormatter.Serialize(fileStream, WPFData.MSyear);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.ListCollectionMSyear.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.ListCollectionMSyear[row].Number) == 0)
						{
							WPFData.ListCollectionMSyear.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.ListCollectionMSyear.Count);
				}
			}
		}
		// The search results lose the deleted row whatever the Type was.
		int searchRow = 0;
		if (0 >= WPFData.ListCollectionMSsearch.Count)
		{
			return;
		}
		do
		{
			if (string.Compare(TempListData.Number, WPFData.ListCollectionMSsearch[searchRow].Number) == 0)
			{
				WPFData.ListCollectionMSsearch.RemoveAt(searchRow);
				break;
			}
			searchRow++;
		}
		while (searchRow < WPFData.ListCollectionMSsearch.Count);
	}

	/// <summary>
	/// Private-mode version of SearchPSExecution working on PrivateData[WriteCount]. It scans the
	/// same five arrays in the same order, matching SN against B1. Each match adds a row of B1, B2,
	/// B3, B4, B5 and the first line of B6 to that slot's ListCollectionPSsearch. Like the shared
	/// version, it neither clears the collection nor skips duplicates.
	/// </summary>
	internal static void SearchPSExecutionPM(int WriteCount, string SN)
	{
		for (int i = 0; i < WPFData.PrivateData[WriteCount].PSselectCounter; i++)
		{
			PMSD item = WPFData.PrivateData[WriteCount].PSselect[i];
			// B1 here fills the same place in the match and in the row that number fills in
			// SearchPSExecution.
			if (SN.Contains(item.B1))
			{
				// B6 is cut at the first CRLF or, if there is none, at the first LF, in the same
				// way as the memo in the shared search.
				string text = item.B6;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.PrivateData[WriteCount].ListCollectionPSsearch.Add(new ListClass2(item.B1, item.B2, item.B3, item.B4, item.B5, text));
			}
		}
		// The same slot's every-day array follows, then the weekly, monthly and yearly arrays.
		for (int i = 0; i < WPFData.PrivateData[WriteCount].PSdayCounter; i++)
		{
			PMSD item = WPFData.PrivateData[WriteCount].PSday[i];
			if (SN.Contains(item.B1))
			{
				string text = item.B6;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.PrivateData[WriteCount].ListCollectionPSsearch.Add(new ListClass2(item.B1, item.B2, item.B3, item.B4, item.B5, text));
			}
		}
		for (int i = 0; i < WPFData.PrivateData[WriteCount].PSweekCounter; i++)
		{
			PMSD item = WPFData.PrivateData[WriteCount].PSweek[i];
			if (SN.Contains(item.B1))
			{
				string text = item.B6;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.PrivateData[WriteCount].ListCollectionPSsearch.Add(new ListClass2(item.B1, item.B2, item.B3, item.B4, item.B5, text));
			}
		}
		for (int i = 0; i < WPFData.PrivateData[WriteCount].PSmonthCounter; i++)
		{
			PMSD item = WPFData.PrivateData[WriteCount].PSmonth[i];
			if (SN.Contains(item.B1))
			{
				string text = item.B6;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.PrivateData[WriteCount].ListCollectionPSsearch.Add(new ListClass2(item.B1, item.B2, item.B3, item.B4, item.B5, text));
			}
		}
		for (int i = 0; i < WPFData.PrivateData[WriteCount].PSyearCounter; i++)
		{
			PMSD item = WPFData.PrivateData[WriteCount].PSyear[i];
			if (SN.Contains(item.B1))
			{
				string text = item.B6;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.PrivateData[WriteCount].ListCollectionPSsearch.Add(new ListClass2(item.B1, item.B2, item.B3, item.B4, item.B5, text));
			}
		}
	}

	/// <summary>
	/// Private-mode version of SearchMSExecution. It matches SN against B2, where the PS search
	/// uses B1. After the four repeating arrays, it walks the slot's PMF folder for ms*.psd day
	/// files and reads them with XmlSerializer instead of BFormatter. The duplicate check compares
	/// B1 with each listed row's Number, and the walk leaves the slot's MSselect and
	/// MSselectCounter holding the last file read.
	/// </summary>
	internal static void SearchMSExecutionPM(int WriteCount, string SN)
	{
		for (int i = 0; i < WPFData.PrivateData[WriteCount].MSdayCounter; i++)
		{
			PMSD item = WPFData.PrivateData[WriteCount].MSday[i];
			if (SN.Contains(item.B2))
			{
				string text = item.B6;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.PrivateData[WriteCount].ListCollectionMSsearch.Add(new ListClass2(item.B1, item.B2, item.B3, item.B4, item.B5, text));
			}
		}
		for (int i = 0; i < WPFData.PrivateData[WriteCount].MSweekCounter; i++)
		{
			PMSD item = WPFData.PrivateData[WriteCount].MSweek[i];
			if (SN.Contains(item.B2))
			{
				string text = item.B6;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.PrivateData[WriteCount].ListCollectionMSsearch.Add(new ListClass2(item.B1, item.B2, item.B3, item.B4, item.B5, text));
			}
		}
		for (int i = 0; i < WPFData.PrivateData[WriteCount].MSmonthCounter; i++)
		{
			PMSD item = WPFData.PrivateData[WriteCount].MSmonth[i];
			if (SN.Contains(item.B2))
			{
				string text = item.B6;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.PrivateData[WriteCount].ListCollectionMSsearch.Add(new ListClass2(item.B1, item.B2, item.B3, item.B4, item.B5, text));
			}
		}
		for (int i = 0; i < WPFData.PrivateData[WriteCount].MSyearCounter; i++)
		{
			PMSD item = WPFData.PrivateData[WriteCount].MSyear[i];
			if (SN.Contains(item.B2))
			{
				string text = item.B6;
				if (text.IndexOf("\r\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\r\n"));
				}
				else if (text.IndexOf("\n") != -1)
				{
					text = text.Substring(0, text.IndexOf("\n"));
				}
				WPFData.PrivateData[WriteCount].ListCollectionMSsearch.Add(new ListClass2(item.B1, item.B2, item.B3, item.B4, item.B5, text));
			}
		}
		for (int year = 1; year < 10000; year++)
		{
			// PMF is joined directly to the folder name, so it must end with a path separator for
			// the path to fall inside it.
			string yearFolder = WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + year + "\\";
			if (!Directory.Exists(yearFolder))
			{
				continue;
			}
			for (int month = 1; month < 13; month++)
			{
				if (!Directory.Exists(yearFolder + month + "\\"))
				{
					continue;
				}
				// Only files starting with ms in an existing month folder are read.
				string[] files = Directory.GetFiles(yearFolder + month, "ms*.psd");
				for (int i = 0; i < files.Length; i++)
				{
					// A new serializer for PMSD arrays is built for each file, and the array read
					// replaces the slot's MSselect.
					XmlSerializer xmlSerializer = new XmlSerializer(typeof(PMSD[]));
					using (FileStream fileStream = new FileStream(files[i], FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
					{
						WPFData.PrivateData[WriteCount].MSselect = xmlSerializer.Deserialize(fileStream) as PMSD[];
					}
					WPFData.PrivateData[WriteCount].MSselectCounter = WPFData.PrivateData[WriteCount].MSselect.Length;
					for (int j = 0; j < WPFData.PrivateData[WriteCount].MSselectCounter; j++)
					{
						PMSD item = WPFData.PrivateData[WriteCount].MSselect[j];
						if (!SN.Contains(item.B2))
						{
							continue;
						}
						// A record already listed under the same number is skipped, so an entry
						// spanning several days is shown once.
						bool listed = false;
						for (int k = 0; k < WPFData.PrivateData[WriteCount].ListCollectionMSsearch.Count; k++)
						{
							if (string.Compare(item.B1, WPFData.PrivateData[WriteCount].ListCollectionMSsearch[k].Number) == 0)
							{
								listed = true;
							}
						}
						if (listed)
						{
							continue;
						}
						// The row keeps only the first line of B6, as in the loops above.
						string text = item.B6;
						if (text.IndexOf("\r\n") != -1)
						{
							text = text.Substring(0, text.IndexOf("\r\n"));
						}
						else if (text.IndexOf("\n") != -1)
						{
							text = text.Substring(0, text.IndexOf("\n"));
						}
						WPFData.PrivateData[WriteCount].ListCollectionMSsearch.Add(new ListClass2(item.B1, item.B2, item.B3, item.B4, item.B5, text));
					}
				}
			}
		}
	}

	/// <summary>
	/// Private-mode version of DeletePSExecution working on PrivateData[WriteCount]. Files are XML
	/// under PMF, records are matched by B1, and A1 on the first record is set to 1 before each
	/// save. After a 指定 delete, the slot's own SelectDay file is reloaded.
	/// </summary>
	internal static void DeletePSExecutionPM(int WriteCount, ListClass2 TempListData)
	{
		FileStream fileStream;
		XmlSerializer xmlSerializer;
		string text;
		if (string.Compare(TempListData.Type, "指定") == 0)
		{
			// ListData1 and ListData2 are parsed with the same 年, 月 and 日 splitting as in the
			// shared delete methods.
			text = TempListData.ListData1;
			int startYear = System.Convert.ToInt32(text.Substring(0, text.IndexOf("年")));
			text = text.Substring(text.IndexOf("年") + 1);
			int startMonth = System.Convert.ToInt32(text.Substring(0, text.IndexOf("月")));
			text = text.Substring(text.IndexOf("月") + 1);
			int startDay = System.Convert.ToInt32(text.Substring(0, text.IndexOf("日")));
			text = TempListData.ListData2;
			int endYear = System.Convert.ToInt32(text.Substring(0, text.IndexOf("年")));
			text = text.Substring(text.IndexOf("年") + 1);
			int endMonth = System.Convert.ToInt32(text.Substring(0, text.IndexOf("月")));
			text = text.Substring(text.IndexOf("月") + 1);
			int endDay = System.Convert.ToInt32(text.Substring(0, text.IndexOf("日")));
			// The loop runs from the start date to the end date inclusive and always handles at
			// least the start day.
			DateTime d = new DateTime(startYear, startMonth, startDay);
			DateTime value = d;
			do
			{
				xmlSerializer = new XmlSerializer(typeof(PMSD[]));
				// The day file must exist under the slot's PMF folder, because FileMode.Open does
				// not create it.
				fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + value.Year + "\\" + value.Month + "\\ps" + value.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				WPFData.PrivateData[WriteCount].PSselect = xmlSerializer.Deserialize(fileStream) as PMSD[];
				fileStream.Close();
				WPFData.PrivateData[WriteCount].PSselectCounter = WPFData.PrivateData[WriteCount].PSselect.Length;
				// The search stops at the first record whose B1 equals the row's Number.
				int index = 0;
				while (index < WPFData.PrivateData[WriteCount].PSselectCounter && string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].PSselect[index].B1) != 0)
				{
					index++;
				}
				if (index < WPFData.PrivateData[WriteCount].PSselectCounter)
				{
					// The shift-left, decrement and resize remove exactly one record: with three
					// records and a match at index 0, [a, b, c] becomes [b, c].
					if (WPFData.PrivateData[WriteCount].PSselectCounter > 1)
					{
						int j = index;
						if (index < WPFData.PrivateData[WriteCount].PSselectCounter - 1)
						{
							do
							{
								WPFData.PrivateData[WriteCount].PSselect[j] = WPFData.PrivateData[WriteCount].PSselect[j + 1];
								j++;
							}
							while (j < WPFData.PrivateData[WriteCount].PSselectCounter - 1);
						}
					}
					WPFData.PrivateData[WriteCount].PSselectCounter--;
					// A day left empty has its file deleted.
					if (WPFData.PrivateData[WriteCount].PSselectCounter == 0)
					{
						File.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + value.Year + "\\" + value.Month + "\\ps" + value.Day + ".psd");
					}
					else
					{
						Array.Resize(ref WPFData.PrivateData[WriteCount].PSselect, WPFData.PrivateData[WriteCount].PSselectCounter);
						xmlSerializer = new XmlSerializer(typeof(PMSD[]));
						fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + value.Year + "\\" + value.Month + "\\ps" + value.Day + ".psd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
						// A1 on the first record is the flag AddScheduleExecutionPM checks. When
						// it reads a day file whose first record's A1 is not 1, it discards that
						// file's contents.
						WPFData.PrivateData[WriteCount].PSselect[0].A1 = 1;
						xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].PSselect);
						fileStream.Close();
					}
				}
				// Advancing with AddDays moves into the next month's folder after a month's last
				// day.
				value = value.AddDays(1.0);
				d = new DateTime(endYear, endMonth, endDay);
			}
			while (DateTime.Compare(value, d) <= 0);
			// The slot's PSselect is reloaded from its selected day, so it no longer holds the
			// last day of the deleted range.
			WPFData.PrivateData[WriteCount].PSselectCounter = 0;
			if (File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + WPFData.PrivateData[WriteCount].SelectDay.Year + "\\" + WPFData.PrivateData[WriteCount].SelectDay.Month + "\\ps" + WPFData.PrivateData[WriteCount].SelectDay.Day + ".psd"))
			{
				xmlSerializer = new XmlSerializer(typeof(PMSD[]));
				fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + WPFData.PrivateData[WriteCount].SelectDay.Year + "\\" + WPFData.PrivateData[WriteCount].SelectDay.Month + "\\ps" + WPFData.PrivateData[WriteCount].SelectDay.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				WPFData.PrivateData[WriteCount].PSselect = xmlSerializer.Deserialize(fileStream) as PMSD[];
				fileStream.Close();
				WPFData.PrivateData[WriteCount].PSselectCounter = WPFData.PrivateData[WriteCount].PSselect.Length;
			}
			else
			{
				// With no file for the selected day, the counter stays 0 and slot 0 becomes a
				// blank PMSD.
				WPFData.PrivateData[WriteCount].PSselect[0] = new PMSD();
			}
			// Only the first matching row leaves the selected-day list.
			int row = 0;
			if (0 < WPFData.PrivateData[WriteCount].ListCollectionPSselect.Count)
			{
				do
				{
					if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionPSselect[row].Number) == 0)
					{
						WPFData.PrivateData[WriteCount].ListCollectionPSselect.RemoveAt(row);
						break;
					}
					row++;
				}
				while (row < WPFData.PrivateData[WriteCount].ListCollectionPSselect.Count);
			}
		}
		else if (string.Compare(TempListData.Type, "毎日") == 0)
		{
			// Every-day entries are deleted from the slot's PSday array and psday.dsd is rewritten
			// from it, or deleted when empty.
			int index = 0;
			while (index < WPFData.PrivateData[WriteCount].PSdayCounter && string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].PSday[index].B1) != 0)
			{
				index++;
			}
			if (index < WPFData.PrivateData[WriteCount].PSdayCounter)
			{
				if (WPFData.PrivateData[WriteCount].PSdayCounter > 1)
				{
					int j = index;
					if (index < WPFData.PrivateData[WriteCount].PSdayCounter - 1)
					{
						do
						{
							WPFData.PrivateData[WriteCount].PSday[j] = WPFData.PrivateData[WriteCount].PSday[j + 1];
							j++;
						}
						while (j < WPFData.PrivateData[WriteCount].PSdayCounter - 1);
					}
				}
				WPFData.PrivateData[WriteCount].PSdayCounter--;
				if (WPFData.PrivateData[WriteCount].PSdayCounter == 0)
				{
					File.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\psday.dsd");
				}
				else
				{
					Array.Resize(ref WPFData.PrivateData[WriteCount].PSday, WPFData.PrivateData[WriteCount].PSdayCounter);
					xmlSerializer = new XmlSerializer(typeof(PMSD[]));
					fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\psday.dsd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					// The first remaining record is marked with A1 set to 1 before the list is
					// saved.
					WPFData.PrivateData[WriteCount].PSday[0].A1 = 1;
					xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].PSday);
					fileStream.Close();
				}
				// The bound row is removed only when the record was found.
				int row = 0;
				if (0 < WPFData.PrivateData[WriteCount].ListCollectionPSday.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionPSday[row].Number) == 0)
						{
							WPFData.PrivateData[WriteCount].ListCollectionPSday.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.PrivateData[WriteCount].ListCollectionPSday.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "週一") == 0)
		{
			// Weekly entries use psweek.wsd under PMF.
			int index = 0;
			while (index < WPFData.PrivateData[WriteCount].PSweekCounter && string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].PSweek[index].B1) != 0)
			{
				index++;
			}
			if (index < WPFData.PrivateData[WriteCount].PSweekCounter)
			{
				if (WPFData.PrivateData[WriteCount].PSweekCounter > 1)
				{
					int j = index;
					if (index < WPFData.PrivateData[WriteCount].PSweekCounter - 1)
					{
						do
						{
							WPFData.PrivateData[WriteCount].PSweek[j] = WPFData.PrivateData[WriteCount].PSweek[j + 1];
							j++;
						}
						while (j < WPFData.PrivateData[WriteCount].PSweekCounter - 1);
					}
				}
				WPFData.PrivateData[WriteCount].PSweekCounter--;
				if (WPFData.PrivateData[WriteCount].PSweekCounter == 0)
				{
					File.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\psweek.wsd");
				}
				else
				{
					Array.Resize(ref WPFData.PrivateData[WriteCount].PSweek, WPFData.PrivateData[WriteCount].PSweekCounter);
					xmlSerializer = new XmlSerializer(typeof(PMSD[]));
					fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\psweek.wsd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PrivateData[WriteCount].PSweek[0].A1 = 1;
					xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].PSweek);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.PrivateData[WriteCount].ListCollectionPSweek.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionPSweek[row].Number) == 0)
						{
							WPFData.PrivateData[WriteCount].ListCollectionPSweek.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.PrivateData[WriteCount].ListCollectionPSweek.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "月一") == 0)
		{
			// Monthly entries use psmonth.msd under PMF.
			int index = 0;
			while (index < WPFData.PrivateData[WriteCount].PSmonthCounter && string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].PSmonth[index].B1) != 0)
			{
				index++;
			}
			if (index < WPFData.PrivateData[WriteCount].PSmonthCounter)
			{
				if (WPFData.PrivateData[WriteCount].PSmonthCounter > 1)
				{
					int j = index;
					if (index < WPFData.PrivateData[WriteCount].PSmonthCounter - 1)
					{
						do
						{
							WPFData.PrivateData[WriteCount].PSmonth[j] = WPFData.PrivateData[WriteCount].PSmonth[j + 1];
							j++;
						}
						while (j < WPFData.PrivateData[WriteCount].PSmonthCounter - 1);
					}
				}
				WPFData.PrivateData[WriteCount].PSmonthCounter--;
				if (WPFData.PrivateData[WriteCount].PSmonthCounter == 0)
				{
					File.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\psmonth.msd");
				}
				else
				{
					Array.Resize(ref WPFData.PrivateData[WriteCount].PSmonth, WPFData.PrivateData[WriteCount].PSmonthCounter);
					xmlSerializer = new XmlSerializer(typeof(PMSD[]));
					fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\psmonth.msd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PrivateData[WriteCount].PSmonth[0].A1 = 1;
					xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].PSmonth);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.PrivateData[WriteCount].ListCollectionPSmonth.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionPSmonth[row].Number) == 0)
						{
							WPFData.PrivateData[WriteCount].ListCollectionPSmonth.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.PrivateData[WriteCount].ListCollectionPSmonth.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "年一") == 0)
		{
			// Yearly entries use psyear.ysd under PMF.
			int index = 0;
			while (index < WPFData.PrivateData[WriteCount].PSyearCounter && string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].PSyear[index].B1) != 0)
			{
				index++;
			}
			if (index < WPFData.PrivateData[WriteCount].PSyearCounter)
			{
				if (WPFData.PrivateData[WriteCount].PSyearCounter > 1)
				{
					int j = index;
					if (index < WPFData.PrivateData[WriteCount].PSyearCounter - 1)
					{
						do
						{
							WPFData.PrivateData[WriteCount].PSyear[j] = WPFData.PrivateData[WriteCount].PSyear[j + 1];
							j++;
						}
						while (j < WPFData.PrivateData[WriteCount].PSyearCounter - 1);
					}
				}
				WPFData.PrivateData[WriteCount].PSyearCounter--;
				if (WPFData.PrivateData[WriteCount].PSyearCounter == 0)
				{
					File.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\psyear.ysd");
				}
				else
				{
					Array.Resize(ref WPFData.PrivateData[WriteCount].PSyear, WPFData.PrivateData[WriteCount].PSyearCounter);
					xmlSerializer = new XmlSerializer(typeof(PMSD[]));
					fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\psyear.ysd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PrivateData[WriteCount].PSyear[0].A1 = 1;
					xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].PSyear);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.PrivateData[WriteCount].ListCollectionPSyear.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionPSyear[row].Number) == 0)
						{
							WPFData.PrivateData[WriteCount].ListCollectionPSyear.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.PrivateData[WriteCount].ListCollectionPSyear.Count);
				}
			}
		}
		// The slot's search results lose the deleted row regardless of Type.
		int searchRow = 0;
		if (0 >= WPFData.PrivateData[WriteCount].ListCollectionPSsearch.Count)
		{
			return;
		}
		do
		{
			if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionPSsearch[searchRow].Number) == 0)
			{
				WPFData.PrivateData[WriteCount].ListCollectionPSsearch.RemoveAt(searchRow);
				break;
			}
			searchRow++;
		}
		while (searchRow < WPFData.PrivateData[WriteCount].ListCollectionPSsearch.Count);
	}

	/// <summary>
	/// Private-mode version of DeleteMSExecution working on PrivateData[WriteCount]. It uses
	/// ms&lt;day&gt;.psd day files and the ms list files under PMF, matches records by B1, and
	/// reloads the slot's SelectDay file into MSselect after a 指定 delete.
	/// </summary>
	internal static void DeleteMSExecutionPM(int WriteCount, ListClass2 TempListData)
	{
		FileStream fileStream;
		XmlSerializer xmlSerializer;
		string text;
		if (string.Compare(TempListData.Type, "指定") == 0)
		{
			text = TempListData.ListData1;
			int startYear = System.Convert.ToInt32(text.Substring(0, text.IndexOf("年")));
			text = text.Substring(text.IndexOf("年") + 1);
			int startMonth = System.Convert.ToInt32(text.Substring(0, text.IndexOf("月")));
			text = text.Substring(text.IndexOf("月") + 1);
			int startDay = System.Convert.ToInt32(text.Substring(0, text.IndexOf("日")));
			text = TempListData.ListData2;
			int endYear = System.Convert.ToInt32(text.Substring(0, text.IndexOf("年")));
			text = text.Substring(text.IndexOf("年") + 1);
			int endMonth = System.Convert.ToInt32(text.Substring(0, text.IndexOf("月")));
			text = text.Substring(text.IndexOf("月") + 1);
			int endDay = System.Convert.ToInt32(text.Substring(0, text.IndexOf("日")));
			// The range of days is inclusive and the start day is always processed.
			DateTime d = new DateTime(startYear, startMonth, startDay);
			DateTime value = d;
			do
			{
				xmlSerializer = new XmlSerializer(typeof(PMSD[]));
				// Each day's MS file in the range must exist under PMF.
				fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + value.Year + "\\" + value.Month + "\\ms" + value.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				WPFData.PrivateData[WriteCount].MSselect = xmlSerializer.Deserialize(fileStream) as PMSD[];
				fileStream.Close();
				WPFData.PrivateData[WriteCount].MSselectCounter = WPFData.PrivateData[WriteCount].MSselect.Length;
				int index = 0;
				while (index < WPFData.PrivateData[WriteCount].MSselectCounter && string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].MSselect[index].B1) != 0)
				{
					index++;
				}
				// If no record matches, the day file is left unchanged.
				if (index < WPFData.PrivateData[WriteCount].MSselectCounter)
				{
					if (WPFData.PrivateData[WriteCount].MSselectCounter > 1)
					{
						int j = index;
						if (index < WPFData.PrivateData[WriteCount].MSselectCounter - 1)
						{
							do
							{
								WPFData.PrivateData[WriteCount].MSselect[j] = WPFData.PrivateData[WriteCount].MSselect[j + 1];
								j++;
							}
							while (j < WPFData.PrivateData[WriteCount].MSselectCounter - 1);
						}
					}
					WPFData.PrivateData[WriteCount].MSselectCounter--;
					// The day file is deleted when its last entry is removed.
					if (WPFData.PrivateData[WriteCount].MSselectCounter == 0)
					{
						File.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + value.Year + "\\" + value.Month + "\\ms" + value.Day + ".psd");
					}
					else
					{
						Array.Resize(ref WPFData.PrivateData[WriteCount].MSselect, WPFData.PrivateData[WriteCount].MSselectCounter);
						xmlSerializer = new XmlSerializer(typeof(PMSD[]));
						fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + value.Year + "\\" + value.Month + "\\ms" + value.Day + ".psd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
						// The array is saved as XML with A1 set to 1 on its first record.
						WPFData.PrivateData[WriteCount].MSselect[0].A1 = 1;
						xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].MSselect);
						fileStream.Close();
					}
				}
				// The loop moves one calendar day at a time until it passes the end date.
				value = value.AddDays(1.0);
				d = new DateTime(endYear, endMonth, endDay);
			}
			while (DateTime.Compare(value, d) <= 0);
			// The selected day is reloaded so the slot's MSselect matches it again.
			WPFData.PrivateData[WriteCount].MSselectCounter = 0;
			if (File.Exists(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + WPFData.PrivateData[WriteCount].SelectDay.Year + "\\" + WPFData.PrivateData[WriteCount].SelectDay.Month + "\\ms" + WPFData.PrivateData[WriteCount].SelectDay.Day + ".psd"))
			{
				xmlSerializer = new XmlSerializer(typeof(PMSD[]));
				fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + WPFData.PrivateData[WriteCount].SelectDay.Year + "\\" + WPFData.PrivateData[WriteCount].SelectDay.Month + "\\ms" + WPFData.PrivateData[WriteCount].SelectDay.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
				WPFData.PrivateData[WriteCount].MSselect = xmlSerializer.Deserialize(fileStream) as PMSD[];
				fileStream.Close();
				WPFData.PrivateData[WriteCount].MSselectCounter = WPFData.PrivateData[WriteCount].MSselect.Length;
			}
			else
			{
				// With no selected-day file, the counter stays 0 and slot 0 becomes a blank PMSD.
				WPFData.PrivateData[WriteCount].MSselect[0] = new PMSD();
			}
			int row = 0;
			if (0 < WPFData.PrivateData[WriteCount].ListCollectionMSselect.Count)
			{
				do
				{
					if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionMSselect[row].Number) == 0)
					{
						WPFData.PrivateData[WriteCount].ListCollectionMSselect.RemoveAt(row);
						break;
					}
					row++;
				}
				while (row < WPFData.PrivateData[WriteCount].ListCollectionMSselect.Count);
			}
		}
		else if (string.Compare(TempListData.Type, "毎日") == 0)
		{
			// Every-day MS entries use the slot's MSday array and msday.dsd.
			int index = 0;
			while (index < WPFData.PrivateData[WriteCount].MSdayCounter && string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].MSday[index].B1) != 0)
			{
				index++;
			}
			if (index < WPFData.PrivateData[WriteCount].MSdayCounter)
			{
				if (WPFData.PrivateData[WriteCount].MSdayCounter > 1)
				{
					int j = index;
					if (index < WPFData.PrivateData[WriteCount].MSdayCounter - 1)
					{
						do
						{
							WPFData.PrivateData[WriteCount].MSday[j] = WPFData.PrivateData[WriteCount].MSday[j + 1];
							j++;
						}
						while (j < WPFData.PrivateData[WriteCount].MSdayCounter - 1);
					}
				}
				WPFData.PrivateData[WriteCount].MSdayCounter--;
				if (WPFData.PrivateData[WriteCount].MSdayCounter == 0)
				{
					File.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\msday.dsd");
				}
				else
				{
					Array.Resize(ref WPFData.PrivateData[WriteCount].MSday, WPFData.PrivateData[WriteCount].MSdayCounter);
					xmlSerializer = new XmlSerializer(typeof(PMSD[]));
					fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\msday.dsd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PrivateData[WriteCount].MSday[0].A1 = 1;
					xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].MSday);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.PrivateData[WriteCount].ListCollectionMSday.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionMSday[row].Number) == 0)
						{
							WPFData.PrivateData[WriteCount].ListCollectionMSday.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.PrivateData[WriteCount].ListCollectionMSday.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "週一") == 0)
		{
			// Weekly MS entries use msweek.wsd.
			int index = 0;
			while (index < WPFData.PrivateData[WriteCount].MSweekCounter && string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].MSweek[index].B1) != 0)
			{
				index++;
			}
			if (index < WPFData.PrivateData[WriteCount].MSweekCounter)
			{
				if (WPFData.PrivateData[WriteCount].MSweekCounter > 1)
				{
					int j = index;
					if (index < WPFData.PrivateData[WriteCount].MSweekCounter - 1)
					{
						do
						{
							WPFData.PrivateData[WriteCount].MSweek[j] = WPFData.PrivateData[WriteCount].MSweek[j + 1];
							j++;
						}
						while (j < WPFData.PrivateData[WriteCount].MSweekCounter - 1);
					}
				}
				WPFData.PrivateData[WriteCount].MSweekCounter--;
				if (WPFData.PrivateData[WriteCount].MSweekCounter == 0)
				{
					File.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\msweek.wsd");
				}
				else
				{
					Array.Resize(ref WPFData.PrivateData[WriteCount].MSweek, WPFData.PrivateData[WriteCount].MSweekCounter);
					xmlSerializer = new XmlSerializer(typeof(PMSD[]));
					fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\msweek.wsd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PrivateData[WriteCount].MSweek[0].A1 = 1;
					xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].MSweek);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.PrivateData[WriteCount].ListCollectionMSweek.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionMSweek[row].Number) == 0)
						{
							WPFData.PrivateData[WriteCount].ListCollectionMSweek.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.PrivateData[WriteCount].ListCollectionMSweek.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "月一") == 0)
		{
			// Monthly MS entries use msmonth.msd.
			int index = 0;
			while (index < WPFData.PrivateData[WriteCount].MSmonthCounter && string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].MSmonth[index].B1) != 0)
			{
				index++;
			}
			if (index < WPFData.PrivateData[WriteCount].MSmonthCounter)
			{
				if (WPFData.PrivateData[WriteCount].MSmonthCounter > 1)
				{
					int j = index;
					if (index < WPFData.PrivateData[WriteCount].MSmonthCounter - 1)
					{
						do
						{
							WPFData.PrivateData[WriteCount].MSmonth[j] = WPFData.PrivateData[WriteCount].MSmonth[j + 1];
							j++;
						}
						while (j < WPFData.PrivateData[WriteCount].MSmonthCounter - 1);
					}
				}
				WPFData.PrivateData[WriteCount].MSmonthCounter--;
				if (WPFData.PrivateData[WriteCount].MSmonthCounter == 0)
				{
					File.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\msmonth.msd");
				}
				else
				{
					Array.Resize(ref WPFData.PrivateData[WriteCount].MSmonth, WPFData.PrivateData[WriteCount].MSmonthCounter);
					xmlSerializer = new XmlSerializer(typeof(PMSD[]));
					fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\msmonth.msd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PrivateData[WriteCount].MSmonth[0].A1 = 1;
					xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].MSmonth);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.PrivateData[WriteCount].ListCollectionMSmonth.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionMSmonth[row].Number) == 0)
						{
							WPFData.PrivateData[WriteCount].ListCollectionMSmonth.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.PrivateData[WriteCount].ListCollectionMSmonth.Count);
				}
			}
		}
		else if (string.Compare(TempListData.Type, "年一") == 0)
		{
			// Yearly MS entries use msyear.ysd.
			int index = 0;
			while (index < WPFData.PrivateData[WriteCount].MSyearCounter && string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].MSyear[index].B1) != 0)
			{
				index++;
			}
			if (index < WPFData.PrivateData[WriteCount].MSyearCounter)
			{
				if (WPFData.PrivateData[WriteCount].MSyearCounter > 1)
				{
					int j = index;
					if (index < WPFData.PrivateData[WriteCount].MSyearCounter - 1)
					{
						do
						{
							WPFData.PrivateData[WriteCount].MSyear[j] = WPFData.PrivateData[WriteCount].MSyear[j + 1];
							j++;
						}
						while (j < WPFData.PrivateData[WriteCount].MSyearCounter - 1);
					}
				}
				WPFData.PrivateData[WriteCount].MSyearCounter--;
				if (WPFData.PrivateData[WriteCount].MSyearCounter == 0)
				{
					File.Delete(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\msyear.ysd");
				}
				else
				{
					Array.Resize(ref WPFData.PrivateData[WriteCount].MSyear, WPFData.PrivateData[WriteCount].MSyearCounter);
					xmlSerializer = new XmlSerializer(typeof(PMSD[]));
					fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\msyear.ysd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
					WPFData.PrivateData[WriteCount].MSyear[0].A1 = 1;
					xmlSerializer.Serialize(fileStream, WPFData.PrivateData[WriteCount].MSyear);
					fileStream.Close();
				}
				int row = 0;
				if (0 < WPFData.PrivateData[WriteCount].ListCollectionMSyear.Count)
				{
					do
					{
						if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionMSyear[row].Number) == 0)
						{
							WPFData.PrivateData[WriteCount].ListCollectionMSyear.RemoveAt(row);
							break;
						}
						row++;
					}
					while (row < WPFData.PrivateData[WriteCount].ListCollectionMSyear.Count);
				}
			}
		}
		// The first matching row is also removed from the slot's MS search results.
		int searchRow = 0;
		if (0 >= WPFData.PrivateData[WriteCount].ListCollectionMSsearch.Count)
		{
			return;
		}
		do
		{
			if (string.Compare(TempListData.Number, WPFData.PrivateData[WriteCount].ListCollectionMSsearch[searchRow].Number) == 0)
			{
				WPFData.PrivateData[WriteCount].ListCollectionMSsearch.RemoveAt(searchRow);
				break;
			}
			searchRow++;
		}
		while (searchRow < WPFData.PrivateData[WriteCount].ListCollectionMSsearch.Count);
	}

	/// <summary>
	/// Arms the timer block at CheckTime. It stores Time as the target at byte offset 8, zeroes the
	/// elapsed total at offset 16, and records the current Environment.TickCount at offset 24. Only
	/// then does it set the int at offset 0 to 1, which marks the block as running for TimeChecker.
	/// Time is compared with sums of TickCount differences, so it is in milliseconds. The pointer
	/// must address at least 32 bytes laid out this way.
	/// </summary>
	internal unsafe static void SetTimerData(APPDATA.TimerData* CheckTime, ulong Time)
	{
		*(long*)((nint)CheckTime + 8) = (long)Time;
		*(long*)((nint)CheckTime + 16) = 0L;
		*(long*)((nint)CheckTime + 24) = Environment.TickCount;
		*(int*)CheckTime = 1;
	}

	/// <summary>
	/// Polls a timer armed by SetTimerData. It returns 0 while the timer is idle or not yet due,
	/// and returns 1 once when the elapsed total reaches the target, clearing the running flag so
	/// later calls return 0 until it is armed again. Each call adds the milliseconds since the
	/// previous call, so it must be called repeatedly. For example, a 5000 ms target armed at tick
	/// 1000 gives 0 at tick 3000 (total 2000) and 1 at tick 6500 (total 5500).
	/// </summary>
	internal unsafe static int TimeChecker(APPDATA.TimerData* CheckTime)
	{
		// A block whose flag is 0 was never armed or has already fired.
		if (*(int*)CheckTime == 0)
		{
			return 0;
		}
		// The interval is measured from the stored tick, which is then replaced by the current
		// tick, so each call counts only the time since the last call or since arming.
		long num = Environment.TickCount - *(long*)((nint)CheckTime + 24);
		*(long*)((nint)CheckTime + 24) = Environment.TickCount;
		// TickCount is a 32-bit value that wraps from its maximum to its minimum, which makes the
		// difference negative, and adding 2^32 restores the true interval. For example, a stored
		// 2147483000 and a current -2147483000 give -4294966000, plus 4294967296, which is 1296
		// ms.
		if (num < 0)
		{
			num += 4294967296L;
		}
		*(long*)((nint)CheckTime + 16) += num;
		// Both values are compared as unsigned. The timer is not due while the target is still
		// greater than the total, so equality counts as due.
		if ((ulong)(*(long*)((nint)CheckTime + 8)) > (ulong)(*(long*)((nint)CheckTime + 16)))
		{
			return 0;
		}
		*(int*)CheckTime = 0;
		// The flag is cleared before returning 1, so the timer fires only once per SetTimerData
		// call.
		return 1;
	}

	/// <summary>
	/// Creates the main window and stores it in WPFData.WindowData before showing it, then enables
	/// resizing and shows it with the requested client size. ShowMessageDialog checks WindowData to
	/// choose between its custom dialog and MessageBox.
	/// </summary>
	internal static void CreateWPF(string WindowTitle, double WindowX, double WindowY, double ClientWidth, double ClientHeight)
	{
		WPFData.WindowData = new WPF(WindowTitle, WindowX, WindowY, ClientWidth, ClientHeight);
		WPFData.WindowData.ResizeMode = ResizeMode.CanResize;
		WPFData.WindowData.MainWindowShow(ClientWidth, ClientHeight);
	}

	/// <summary>
	/// プライベートモードのスケジュールを書き込む（Head は "ps" か "ms"）。指定は開始日から終了日までの
	/// 日ファイル、ほかは繰り返しの一覧ファイル。どちらも先頭レコードの A1 を 1 にして保存する
	/// </summary>
	internal static void AddScheduleExecutionPM(int WriteCount, string Head, PMSD Data)
	{
		// privateData refers to the object held in the array, so the ref arguments below write
		// directly into the fields of PrivateData[WriteCount].
		PrivateModeClass privateData = WPFData.PrivateData[WriteCount];
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(PMSD[]));
		// 指定 entries go into one file per day, and every other type goes into a single list file
		// chosen by the switch below.
		if (string.Compare(Data.B3, "指定") == 0)
		{
			// D1, D2 and D3 are passed to DateTime as year, month and day, and E1, E2 and E3
			// likewise give the end. Every day in between, inclusive, receives a reference to the
			// same Data object.
			DateTime value = new DateTime(Data.D1, Data.D2, Data.D3);
			do
			{
				string folder = privateData.PMF + "Unification calendar\\" + value.Year + "\\" + value.Month + "\\";
				PMSD[] array = new PMSD[0];
				// An existing day file is extended, and a missing one starts from an empty array.
				if (File.Exists(folder + Head + value.Day + ".psd"))
				{
					FileStream fileStream = new FileStream(folder + Head + value.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
					array = xmlSerializer.Deserialize(fileStream) as PMSD[];
					fileStream.Close();
					// If the stored first record's A1 is not 1, the old contents are dropped and
					// the file is rebuilt with only the new entry.
					if (array[0].A1 != 1)
					{
						array = new PMSD[0];
					}
				}
				// One slot is appended, so a day file of two records becomes three with Data last.
				Array.Resize(ref array, array.Length + 1);
				array[array.Length - 1] = Data;
				// The year and month folders are created if needed; nothing happens if they
				// already exist.
				Directory.CreateDirectory(folder);
				FileStream fileStream2 = new FileStream(folder + Head + value.Day + ".psd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
				// A1 is forced to 1 at index 0. When the file was new, index 0 is Data itself, so
				// Data.A1 is also 1 for every later day in the range.
				array[0].A1 = 1;
				xmlSerializer.Serialize(fileStream2, array);
				fileStream2.Close();
				// The loop moves one calendar day forward and stops after writing the end date's
				// file.
				value = value.AddDays(1.0);
			}
			while (DateTime.Compare(value, new DateTime(Data.E1, Data.E2, Data.E3)) <= 0);
			return;
		}
		// The key joins Head and the repeat type: Head "ms" with B3 "週一" selects the MS weekly
		// list. Any other combination saves nothing.
		switch (Head + Data.B3)
		{
		case "ps毎日":
			AddScheduleListPM(privateData, ref privateData.PSday, ref privateData.PSdayCounter, privateData.ListCollectionPSday, "psday.dsd", Data);
			break;
		case "ps週一":
			AddScheduleListPM(privateData, ref privateData.PSweek, ref privateData.PSweekCounter, privateData.ListCollectionPSweek, "psweek.wsd", Data);
			break;
		case "ps月一":
			AddScheduleListPM(privateData, ref privateData.PSmonth, ref privateData.PSmonthCounter, privateData.ListCollectionPSmonth, "psmonth.msd", Data);
			break;
		case "ps年一":
			AddScheduleListPM(privateData, ref privateData.PSyear, ref privateData.PSyearCounter, privateData.ListCollectionPSyear, "psyear.ysd", Data);
			break;
		case "ms毎日":
			AddScheduleListPM(privateData, ref privateData.MSday, ref privateData.MSdayCounter, privateData.ListCollectionMSday, "msday.dsd", Data);
			break;
		case "ms週一":
			AddScheduleListPM(privateData, ref privateData.MSweek, ref privateData.MSweekCounter, privateData.ListCollectionMSweek, "msweek.wsd", Data);
			break;
		case "ms月一":
			AddScheduleListPM(privateData, ref privateData.MSmonth, ref privateData.MSmonthCounter, privateData.ListCollectionMSmonth, "msmonth.msd", Data);
			break;
		case "ms年一":
			AddScheduleListPM(privateData, ref privateData.MSyear, ref privateData.MSyearCounter, privateData.ListCollectionMSyear, "msyear.ysd", Data);
			break;
		}
	}

	/// <summary>
	/// Appends Data to one repeating list, saves the whole list as XML under PMF, and adds its row
	/// to the bound collection. The array is resized to Counter + 1, not to its length plus one, so
	/// any slots beyond the counter are cut off. For example, with Counter 0 and the one-slot array
	/// made by ShowDialogBox1, Data lands in slot 0 and Counter becomes 1.
	/// </summary>
	internal static void AddScheduleListPM(PrivateModeClass privateData, ref PMSD[] List, ref int Counter, ObservableCollection<ListClass2> ListCollection, string FileName, PMSD Data)
	{
		Array.Resize(ref List, Counter + 1);
		List[Counter] = Data;
		Counter++;
		// Index 0 of the saved list always carries A1 = 1, as the day files do.
		List[0].A1 = 1;
		// Only the base folder is needed, because list files are not stored in year or month
		// subfolders.
		Directory.CreateDirectory(privateData.PMF + "Unification calendar\\");
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(PMSD[]));
		// FileMode.Create overwrites the previous list file with the full updated array.
		FileStream fileStream = new FileStream(privateData.PMF + "Unification calendar\\" + FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
		xmlSerializer.Serialize(fileStream, List);
		fileStream.Close();
		// The row shows only the first line of B6, cut at the first CRLF or, if there is none, at
		// the first LF.
		string text = Data.B6;
		if (text.IndexOf("\r\n") != -1)
		{
			text = text.Substring(0, text.IndexOf("\r\n"));
		}
		else if (text.IndexOf("\n") != -1)
		{
			text = text.Substring(0, text.IndexOf("\n"));
		}
		ListCollection.Add(new ListClass2(Data.B1, Data.B2, Data.B3, Data.B4, Data.B5, text));
	}

	/// <summary>
	/// 一覧に出す開始・終了の文字列（指定は「年月日」で始まる。DeletePSExecutionPM がこれを読む）
	/// </summary>
	internal static string ScheduleTimeString(string Type, int Year, int Month, int Day, int Week, int Hour, int Minute)
	{
		// Week is used as an index into these seven names, so it must be 0 to 6, with 0 giving 日曜.
		string[] WeekName = { "日曜", "月曜", "火曜", "水曜", "木曜", "金曜", "土曜" };
		// Hours and minutes are not padded: 9 and 5 give 9時5分.
		string text = Hour + "時" + Minute + "分";
		if (string.Compare(Type, "指定") == 0)
		{
			// Only this form carries the year-年, month-月, day-日 prefix that the delete methods
			// parse back to find the range of day files.
			return Year + "年" + Month + "月" + Day + "日 " + text;
		}
		if (string.Compare(Type, "週一") == 0)
		{
			// A weekly entry shows the weekday name followed by a space and the time.
			return WeekName[Week] + " " + text;
		}
		if (string.Compare(Type, "月一") == 0)
		{
			// A monthly entry shows the day followed by 日 and the time, so 15 with 7 and 30 gives
			// 15日 7時30分.
			return Day + "日 " + text;
		}
		if (string.Compare(Type, "年一") == 0)
		{
			// A yearly entry shows month and day, so 4 and 15 with 7 and 30 give 4月15日 7時30分.
			return Month + "月" + Day + "日 " + text;
		}
		// 毎日 and any unrecognised type show the time alone.
		return text;
	}
}
