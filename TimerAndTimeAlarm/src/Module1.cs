/*
 * Static helpers for a WPF timer and alarm window that keep most of their shared state in WPFData.
 * Main sets up the binary formatter, web client, usage table and IPC service, then builds the main
 * window and runs it. Options and window position go to registry keys under the current user.
 * Usage data, daily launch marks and the server list are files in the application folder.
 * SetTimerData and TimeChecker run a countdown on a raw TimerData block, and WriteUseConditions
 * fills a 13-week, per-second table. WPFData.BFormatter must be set before any binary load or
 * save, and WPFData.WindowData must exist before settings are applied to controls.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

internal static partial class Module1
{
	/// <summary>
	/// Builds a digit string from one UTC clock reading, in the order millisecond, hour, second,
	/// day, year, month, minute. Milliseconds are padded to three digits and every other part
	/// except the year to two, so milliseconds 7 become "007" and 45 become "045". With a
	/// four-digit year the result is always 17 characters long.
	/// </summary>
	internal static string BUI1()
	{
		string text = "";
		DateTime dateTime = DateTime.Now.ToUniversalTime();
		if (dateTime.Millisecond < 10)
		{
			text += "00";
		}
		else if (dateTime.Millisecond < 100)
		{
			text += "0";
		}
		text += dateTime.Millisecond;
		if (dateTime.Hour < 10)
		{
			text += "0";
		}
		text += dateTime.Hour;
		if (dateTime.Second < 10)
		{
			text += "0";
		}
		text += dateTime.Second;
		if (dateTime.Day < 10)
		{
			text += "0";
		}
		text += dateTime.Day;
		text += dateTime.Year;
		if (dateTime.Month < 10)
		{
			text += "0";
		}
		text += dateTime.Month;
		if (dateTime.Minute < 10)
		{
			text += "0";
		}
		return text + dateTime.Minute;
	}

	/// <summary>
	/// Same parts and padding as BUI1, from one UTC reading, but ordered minute, day, millisecond,
	/// hour, month, year, second.
	/// </summary>
	internal static string BUI2()
	{
		string text = "";
		DateTime dateTime = DateTime.Now.ToUniversalTime();
		if (dateTime.Minute < 10)
		{
			text += "0";
		}
		text += dateTime.Minute;
		if (dateTime.Day < 10)
		{
			text += "0";
		}
		text += dateTime.Day;
		if (dateTime.Millisecond < 10)
		{
			text += "00";
		}
		else if (dateTime.Millisecond < 100)
		{
			text += "0";
		}
		text += dateTime.Millisecond;
		if (dateTime.Hour < 10)
		{
			text += "0";
		}
		text += dateTime.Hour;
		if (dateTime.Month < 10)
		{
			text += "0";
		}
		text += dateTime.Month;
		text += dateTime.Year;
		if (dateTime.Second < 10)
		{
			text += "0";
		}
		return text + dateTime.Second;
	}

	/// <summary>
	/// Same parts and padding as BUI1, from one UTC reading, but ordered day, millisecond, minute,
	/// month, second, year, hour.
	/// </summary>
	internal static string BUI3()
	{
		string text = "";
		DateTime dateTime = DateTime.Now.ToUniversalTime();
		if (dateTime.Day < 10)
		{
			text += "0";
		}
		text += dateTime.Day;
		if (dateTime.Millisecond < 10)
		{
			text += "00";
		}
		else if (dateTime.Millisecond < 100)
		{
			text += "0";
		}
		text += dateTime.Millisecond;
		if (dateTime.Minute < 10)
		{
			text += "0";
		}
		text += dateTime.Minute;
		if (dateTime.Month < 10)
		{
			text += "0";
		}
		text += dateTime.Month;
		if (dateTime.Second < 10)
		{
			text += "0";
		}
		text += dateTime.Second;
		text += dateTime.Year;
		if (dateTime.Hour < 10)
		{
			text += "0";
		}
		return text + dateTime.Hour;
	}

	/// <summary>
	/// Same parts and padding as BUI1, from one UTC reading, but ordered hour, month, year, second,
	/// day, minute, millisecond.
	/// </summary>
	internal static string BUI4()
	{
		string text = "";
		DateTime dateTime = DateTime.Now.ToUniversalTime();
		if (dateTime.Hour < 10)
		{
			text += "0";
		}
		text += dateTime.Hour;
		if (dateTime.Month < 10)
		{
			text += "0";
		}
		text += dateTime.Month;
		text += dateTime.Year;
		if (dateTime.Second < 10)
		{
			text += "0";
		}
		text += dateTime.Second;
		if (dateTime.Day < 10)
		{
			text += "0";
		}
		text += dateTime.Day;
		if (dateTime.Minute < 10)
		{
			text += "0";
		}
		text += dateTime.Minute;
		if (dateTime.Millisecond < 10)
		{
			text += "00";
		}
		else if (dateTime.Millisecond < 100)
		{
			text += "0";
		}
		return text + dateTime.Millisecond;
	}

	/// <summary>
	/// Same parts and padding as BUI1, from one UTC reading, but ordered month, minute, day,
	/// millisecond, hour, second, year, so the unpadded year comes last.
	/// </summary>
	internal static string BUI5()
	{
		string text = "";
		DateTime dateTime = DateTime.Now.ToUniversalTime();
		if (dateTime.Month < 10)
		{
			text += "0";
		}
		text += dateTime.Month;
		if (dateTime.Minute < 10)
		{
			text += "0";
		}
		text += dateTime.Minute;
		if (dateTime.Day < 10)
		{
			text += "0";
		}
		text += dateTime.Day;
		if (dateTime.Millisecond < 10)
		{
			text += "00";
		}
		else if (dateTime.Millisecond < 100)
		{
			text += "0";
		}
		text += dateTime.Millisecond;
		if (dateTime.Hour < 10)
		{
			text += "0";
		}
		text += dateTime.Hour;
		if (dateTime.Second < 10)
		{
			text += "0";
		}
		text += dateTime.Second;
		return text + dateTime.Year;
	}

	internal static void ChangeLogo()
	{
		// Swaps the LogoPic image for bitmap5.bmp.
		Image_ChangePicture(null, "LogoPic", null, "bitmap5.bmp", null);
	}

	/// <summary>
	/// Fetches today's tab banner, whose text is expected as a link followed by
	/// "&lt;t&gt;title&lt;/t&gt;". It fills the four TabBanner fields in WPFData and then sets the
	/// tab's cursor, header and picture from those fields.
	/// </summary>
	internal static void TabBanner()
	{
		string text = null;
		string bannerName = "";
		if (DateTime.Now.Month < 10)
		{
			bannerName += "0";
		}
		// The number + string expression yields text, so month 3 becomes "03" followed by the
		// unpadded year. The padded day is then appended, all from local time.
		bannerName += DateTime.Now.Month + string.Concat(DateTime.Now.Year);

		if (DateTime.Now.Day < 10)
		{
			bannerName += "0";
		}
		bannerName += DateTime.Now.Day;
		try
		{
			text = System.Text.Encoding.Default.GetString(WPFData.WClient.DownloadData("http://banner.example/tab/" + bannerName + ".uri"));
			// A reply that starts with "<t>" has no link, so the URL is left empty. Otherwise
			// everything before the marker is the link.
			WPFData.TabBannerURL = ((!(text.IndexOf("<t>") == 0)) ? text.Substring(0, text.IndexOf("<t>")) : "");
			// Adding 3 skips the three-character "<t>" marker, so the title is read from just
			// after it up to "</t>".
			text = text.Substring(text.IndexOf("<t>") + 3);
			WPFData.TabBannerTitle = text.Substring(0, text.IndexOf("</t>"));
			// The picture uses the same date-based name with a .png extension, and TabBannerNumber
			// keeps that name.
			WPFData.TabBannerPic = "http://banner.example/tab/" + bannerName + ".png";
			WPFData.TabBannerNumber = bannerName;
		}
		// A reply without the title markers is treated like a failed download.
		catch (Exception ex) when (ex is System.Net.WebException || ex is ArgumentOutOfRangeException)
		{
			WPFData.TabBannerURL = "http://banner.example/tab/info.htm";
			WPFData.TabBannerTitle = "";
			WPFData.TabBannerPic = "";
			WPFData.TabBannerNumber = "blank";
		}
		// With no link the cursor is an arrow; any link gives a hand cursor.
		if (string.Compare(WPFData.TabBannerURL, "") == 0)
		{
			WPFData.WindowData.Tab8Pic.Cursor = System.Windows.Input.Cursors.Arrow;
		}
		else
		{
			WPFData.WindowData.Tab8Pic.Cursor = System.Windows.Input.Cursors.Hand;
		}
		// An empty title falls back to the fixed header text.
		if (string.Compare(WPFData.TabBannerTitle, "") == 0)
		{
			WPFData.WindowData.BannerTabItem.Header = "貸し看板";
		}
		else
		{
			WPFData.WindowData.BannerTabItem.Header = WPFData.TabBannerTitle;
		}
		// The blank picture is loaded by file name in the second argument, while a downloaded
		// banner is passed by address in the first.
		if (string.Compare(WPFData.TabBannerPic, "") == 0)
		{
			WPFData.WindowData.Tab8Pic.Source = Init_Picture(null, "blankbanner.png", null);
		}
		else
		{
			WPFData.WindowData.Tab8Pic.Source = Init_Picture(WPFData.TabBannerPic, null, null);
		}
	}

	/// <summary>
	/// Puts the tab into the same state as TabBanner's failure branch. Because that URL is not
	/// empty, the cursor is always the hand.
	/// </summary>
	internal static void BlankTabBanner()
	{
		WPFData.TabBannerURL = "http://banner.example/tab/info.htm";
		WPFData.TabBannerTitle = "";
		WPFData.TabBannerPic = "";
		WPFData.TabBannerNumber = "blank";
		WPFData.WindowData.Tab8Pic.Cursor = System.Windows.Input.Cursors.Hand;
		WPFData.WindowData.BannerTabItem.Header = "貸し看板";
		WPFData.WindowData.Tab8Pic.Source = Init_Picture(null, "blankbanner.png", null);
	}

	internal static void CloseWindow()
	{
		WPFData.WindowData.Close();
	}

	internal static void ShowDialogBox1()
	{
		// The news settings are read from the registry before the dialog is built, so the dialog
		// sees current values.
		DialogLoadNewsSetting();
		DialogBox1 val = new DialogBox1();
		val.ResizeMode = System.Windows.ResizeMode.NoResize;
		val.DialogShow();
	}

	internal static void ShowDialogBox2()
	{
		// Reloads ServerData and ListCollection from Spsama.sai before the dialog opens.
		LoadServerData();
		DialogBox2 val = new DialogBox2();
		val.ResizeMode = System.Windows.ResizeMode.NoResize;
		val.DialogShow();
	}

	internal static void ShowDialogBox4()
	{
		DialogBox4 val = new DialogBox4();
		val.ResizeMode = System.Windows.ResizeMode.NoResize;
		val.DialogShow();
	}

	internal static void ShowDialogBox6()
	{
		DialogBox6 val = new DialogBox6();
		val.ResizeMode = System.Windows.ResizeMode.NoResize;
		val.DialogShow();
	}

	/// <summary>
	/// Saves the option checkboxes and weather selections under the Data key, keeps the window on
	/// the primary screen, then stores its position under a second key. CreateSubKey creates either
	/// key if it is missing.
	/// </summary>
	internal static void SaveINIFile()
	{
		Microsoft.Win32.RegistryKey val;
		// Both branches open the same key, so val is set whichever way the box is checked.
		if (CheckBox_GetChecked(null, "Tab1_Check1") == true)
		{
			val = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Timer and Time Alarm\\Data");
			val.SetValue("MinimizedHidden", 1, RegistryValueKind.DWord);
		}
		else
		{
			val = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Timer and Time Alarm\\Data");
			val.SetValue("MinimizedHidden", 0, RegistryValueKind.DWord);
		}
		if (CheckBox_GetChecked(null, "Tab1_Check2") == true)
		{
			val.SetValue("NTP-HTTP", 1, RegistryValueKind.DWord);
		}
		else
		{
			val.SetValue("NTP-HTTP", 0, RegistryValueKind.DWord);
		}
		// The combos are stored by index, not by text, so their item order fixes what a saved
		// value means.
		val.SetValue("WeatherPrefecture", ComboBox_GetSelectedIndex(null, "Tab6_Combo1"), RegistryValueKind.DWord);
		val.SetValue("WeatherArea", ComboBox_GetSelectedIndex(null, "Tab6_Combo2"), RegistryValueKind.DWord);
		val.Close();
		// The left and top edges are clamped to zero first. The right and bottom edges are then
		// pulled back to GetSystemMetrics(0) and (1), the screen width and height. For example, a
		// screen width of 1920, Left 1800 and ActualWidth 360 give a right edge of 2160, so Left
		// becomes 1560.
		if (WPFData.WindowData.Left < 0.0)
		{
			WPFData.WindowData.Left = 0.0;
		}
		if (WPFData.WindowData.Top < 0.0)
		{
			WPFData.WindowData.Top = 0.0;
		}

		double right = WPFData.WindowData.Left + WPFData.WindowData.ActualWidth;
		if (right > GetSystemMetrics(0))
		{
			WPFData.WindowData.Left = GetSystemMetrics(0) - WPFData.WindowData.ActualWidth;
		}

		double bottom = WPFData.WindowData.Top + WPFData.WindowData.ActualHeight;
		if (bottom > GetSystemMetrics(1))
		{
			WPFData.WindowData.Top = GetSystemMetrics(1) - WPFData.WindowData.ActualHeight;
		}

		Microsoft.Win32.RegistryKey val2 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Timer and Time Alarm\\Timer and Time Alarm");
		// The int casts drop any fraction, so a Top of 12.7 is stored as 12.
		val2.SetValue("WindowTop", (int)WPFData.WindowData.Top, RegistryValueKind.DWord);
		val2.SetValue("WindowLeft", (int)WPFData.WindowData.Left, RegistryValueKind.DWord);
		val2.Close();
	}

	/// <summary>
	/// Shows a message and returns 1 for OK or Yes, 2 for No, and 0 otherwise. The custom
	/// MessageDialog is used once the main window exists, and the stock MessageBox is used before
	/// that.
	/// </summary>
	internal static int ShowMessageDialog(System.Windows.Window Owner, string WindowTitle, string WindowMessage, string icon, string WindowButton)
	{
		// Reset first so a path that never sets the field returns 0.
		MessageDialogReturn = 0;
		if (WPFData.WindowData != null)
		{
			// On this path the result is whatever MessageDialogReturn holds when DialogShow
			// returns.
			MessageDialog val = new MessageDialog(Owner, WindowTitle, WindowMessage, icon, WindowButton);
			val.ResizeMode = System.Windows.ResizeMode.NoResize;
			val.DialogShow();
		}
		else
		{
			// A button string that matches none of the four names keeps OK, and an unknown icon
			// string keeps None.
			System.Windows.MessageBoxButton button = System.Windows.MessageBoxButton.OK;
			if (string.Compare(WindowButton, "OK") == 0)
			{
				button = System.Windows.MessageBoxButton.OK;
			}
			else if (string.Compare(WindowButton, "OKCancel") == 0)
			{
				button = System.Windows.MessageBoxButton.OKCancel;
			}
			else if (string.Compare(WindowButton, "YesNo") == 0)
			{
				button = System.Windows.MessageBoxButton.YesNo;
			}
			else if (string.Compare(WindowButton, "YesNoCancel") == 0)
			{
				button = System.Windows.MessageBoxButton.YesNoCancel;
			}

			System.Windows.MessageBoxImage image = System.Windows.MessageBoxImage.None;
			if (string.Compare(icon, "Error") == 0)
			{
				image = System.Windows.MessageBoxImage.Hand;
			}
			else if (string.Compare(icon, "Information") == 0)
			{
				image = System.Windows.MessageBoxImage.Asterisk;
			}
			else if (string.Compare(icon, "Question") == 0)
			{
				image = System.Windows.MessageBoxImage.Question;
			}
			else if (string.Compare(icon, "Warning") == 0)
			{
				image = System.Windows.MessageBoxImage.Exclamation;
			}

			// OK and Yes share 1, so callers cannot tell them apart. Cancel and closing the box
			// both give 0.
			switch (System.Windows.MessageBox.Show(WindowMessage, WindowTitle, button, image))
			{
			case System.Windows.MessageBoxResult.OK:
			case System.Windows.MessageBoxResult.Yes:
				MessageDialogReturn = 1;
				break;
			case System.Windows.MessageBoxResult.No:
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
	/// Ignores all of its arguments and only blocks the calling thread for 10 ms.
	/// </summary>
	internal unsafe static void TimerAPCProc(void* lpArg, uint dwTimerLowValue, uint dwTimerHighValue)
	{
		Thread.Sleep(10);
	}

	internal static void URLcopy(int DrawCounter, string URL)
	{
		// Counter values 0 to 9 fill NewsURL1 to NewsURL10. Any other value stores nothing.
		switch (DrawCounter)
		{
		case 0:
			WPFData.NewsURL1 = URL;
			break;
		case 1:
			WPFData.NewsURL2 = URL;
			break;
		case 2:
			WPFData.NewsURL3 = URL;
			break;
		case 3:
			WPFData.NewsURL4 = URL;
			break;
		case 4:
			WPFData.NewsURL5 = URL;
			break;
		case 5:
			WPFData.NewsURL6 = URL;
			break;
		case 6:
			WPFData.NewsURL7 = URL;
			break;
		case 7:
			WPFData.NewsURL8 = URL;
			break;
		case 8:
			WPFData.NewsURL9 = URL;
			break;
		case 9:
			WPFData.NewsURL10 = URL;
			break;
		}
	}


	/// <summary>
	/// Redraws the date and time label only when the second has changed since the last draw, which
	/// LastDrawnSecond holds. This keeps frequent calls cheap.
	/// </summary>
	internal static void SystemTimeDraw()
	{
		string text = "";
		DateTime now = DateTime.Now;
		if (LastDrawnSecond != now.Second)
		{
			// The year, month and day are written without padding.
			text = text + now.Year + "年 " + now.Month + "月 " + now.Day + "日 ";

			switch (now.DayOfWeek)
			{
			case DayOfWeek.Sunday:
				text += "(日)\n";
				break;
			case DayOfWeek.Monday:
				text += "(月)\n";
				break;
			case DayOfWeek.Tuesday:
				text += "(火)\n";
				break;
			case DayOfWeek.Wednesday:
				text += "(水)\n";
				break;
			case DayOfWeek.Thursday:
				text += "(木)\n";
				break;
			case DayOfWeek.Friday:
				text += "(金)\n";
				break;
			case DayOfWeek.Saturday:
				text += "(土)\n";
				break;
			}
			// Uses a 12-hour clock in which noon shows as 0. For example, 15:04:09 gives "午後 3時 4分
			// 9秒".
			if (now.Hour < 12)
			{
				text = text + "午前 " + now.Hour + "時 " + now.Minute + "分 " + now.Second + "秒";
			}
			else
			{
				text = text + "午後 " + (now.Hour - 12) + "時 " + now.Minute + "分 " + now.Second + "秒";
			}
			// Stored before the label is set, so the next call within the same second skips the
			// redraw.
			LastDrawnSecond = now.Second;
			Label_SetContent(null, "TimeText", text);
		}
	}

	/// <summary>
	/// Arms a countdown in the TimerData block laid out as a 4-byte active flag at offset 0, the
	/// target at 8, elapsed time at 16 and the last tick at 24. The unit is milliseconds, since
	/// elapsed time is built from Environment.TickCount differences. The flag is set last, after
	/// the other fields are ready.
	/// </summary>
	internal unsafe static void SetTimerData(APPDATA.TimerData* CheckTime, ulong Time)
	{
		*(long*)((byte*)CheckTime + 8) = (long)Time;
		*(long*)((byte*)CheckTime + 16) = 0L;
		*(long*)((byte*)CheckTime + 24) = Environment.TickCount;
		*(int*)CheckTime = 1;
	}

	/// <summary>
	/// Meant to be polled. Each call adds the milliseconds since the previous call to the elapsed
	/// total. It returns 1 exactly once, clearing the flag, when the total reaches the target.
	/// Otherwise, or when the block is inactive, it returns 0.
	/// </summary>
	internal unsafe static int TimeChecker(APPDATA.TimerData* CheckTime)
	{
		if (*(int*)CheckTime != 0)
		{
			long interval = Environment.TickCount - *(long*)((byte*)CheckTime + 24);

			*(long*)((byte*)CheckTime + 24) = Environment.TickCount;
			// TickCount is a signed 32-bit value that wraps, so a negative difference is corrected
			// by 2^32. For example, a last tick of 2147483000 and a current tick of -2147483000
			// give -4294966000, which corrects to 1296 ms.
			if (interval < 0)
			{
				interval += 4294967296L;
			}
			*(long*)((byte*)CheckTime + 16) = interval + *(long*)((byte*)CheckTime + 16);
			// Compared as unsigned, so a target of 0 fires on the first check.
			if ((ulong)(*(long*)((byte*)CheckTime + 8)) <= (ulong)(*(long*)((byte*)CheckTime + 16)))
			{
				*(int*)CheckTime = 0;
				return 1;
			}
		}
		return 0;
	}

	/// <summary>
	/// Marks today's day of the month as used in uauc.acd. The file's last-write date serves as the
	/// "already counted today" mark.
	/// </summary>
	internal static void ApplicationCounterTRUE()
	{
		System.IO.FileInfo fileInfo = new System.IO.FileInfo(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\" + "uauc.acd");
		fileInfo.Refresh();
		DateTime lastWriteTime = fileInfo.LastWriteTime;
		// If the file was already written on today's local date, nothing is done.
		if (fileInfo.Exists)
		{
			DateTime lastWriteDay = new DateTime(lastWriteTime.Year, lastWriteTime.Month, lastWriteTime.Day);
			DateTime today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
			if (DateTime.Compare(today, lastWriteDay) == 0)
			{
				return;
			}
		}
		// A fresh array of 31 slots, which is used as it is when no file exists yet.
		for (int i = 0; i < 31; i++)
		{
			WPFData.ACData[i] = new COUNTDATA();
		}
		int day;
		System.IO.FileStream fileStream;
		if (fileInfo.Exists)
		{
			using (fileStream = new System.IO.FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\" + "uauc.acd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
			{
				// The saved array replaces the fresh one.
				WPFData.ACData = (WPFData.BFormatter.Deserialize(fileStream) as COUNTDATA[]);
			}
		}
		day = DateTime.Now.Day;
		// Day 1 to 31 maps to index 0 to 30, so the same day number in different months shares one
		// slot.
		WPFData.ACData[(day - 1)].use = true;
		// FileMode.Create truncates the file, and the write moves its last-write date to today, so
		// later calls today return early.
		fileStream = new System.IO.FileStream(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Timer and Time Alarm\\" + "uauc.acd", System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);

		WPFData.BFormatter.Serialize(fileStream, WPFData.ACData);
		fileStream.Close();
	}

	internal static void VisibleMainWindow(int VisibleIndex)
	{
		// A negative index leaves the current tab selected.
		if (VisibleIndex > -1)
		{
			TabControl_SetSelectedIndex(null, "Tab", VisibleIndex);
		}
		// When Tab1_Check1 is set, a hidden window is brought back through Visibility. Otherwise a
		// minimized window is restored through WindowState. Turning Topmost on and then off brings
		// the window to the front without keeping it above other windows.
		if (CheckBox_GetChecked(null, "Tab1_Check1") == true)
		{
			if (WPFData.WindowData.IsVisible == true)
			{
				WPFData.WindowData.Focus();
				WPFData.WindowData.Topmost = true;
				WPFData.WindowData.Topmost = false;
			}
			else
			{
				WPFData.WindowData.Visibility = System.Windows.Visibility.Visible;
			}
		}
		else if (WPFData.WindowData.WindowState == System.Windows.WindowState.Normal)
		{
			WPFData.WindowData.Focus();
			WPFData.WindowData.Topmost = true;
			WPFData.WindowData.Topmost = false;
		}
		else
		{
			WPFData.WindowData.WindowState = System.Windows.WindowState.Normal;
		}
	}

	/// <summary>
	/// Returns the program path from the default value of the http open command, or null when the
	/// key is missing. The result starts one character before the first ':' and runs to three
	/// characters past the last '.'. For "C:\X\b.exe" followed by arguments, IndexOf(":") is 2 and
	/// LastIndexOf(".") is 7, so Substring(1, 10) yields C:\X\b.exe.
	/// </summary>
	internal static string GetDefaultBrowser()
	{
		string text = null;
		RegistryKey val = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("http\\shell\\open\\command", false);
		if (val != null)
		{
			// The Internet Explorer path is used only when the key exists but has no default
			// value.
			text = (string)val.GetValue("", "C:\\Program Files\\Internet Explorer\\iexplore.exe");
			int num = 5 - text.IndexOf(":");
			text = text.Substring(text.IndexOf(":") - 1, text.LastIndexOf(".") + num);
		}
		return text;
	}

	/// <summary>
	/// Each index from 0 to 70 gives its own fixed value, and any other index gives the same value
	/// as index 7.
	/// </summary>
	internal static sbyte fnrand(int rand)
	{
		switch (rand)
		{
		case 0:
			return 55;
		case 1:
			return 51;
		case 2:
			return 53;
		case 3:
			return 56;
		case 4:
			return 49;
		case 5:
			return 50;
		case 6:
			return 57;
		case 7:
			return 48;
		case 8:
			return 52;
		case 9:
			return 54;
		case 10:
			return 65;
		case 11:
			return 83;
		case 12:
			return 68;
		case 13:
			return 70;
		case 14:
			return 71;
		case 15:
			return 72;
		case 16:
			return 74;
		case 17:
			return 75;
		case 18:
			return 76;
		case 19:
			return 80;
		case 20:
			return 79;
		case 21:
			return 73;
		case 22:
			return 85;
		case 23:
			return 89;
		case 24:
			return 84;
		case 25:
			return 82;
		case 26:
			return 69;
		case 27:
			return 87;
		case 28:
			return 81;
		case 29:
			return 90;
		case 30:
			return 88;
		case 31:
			return 67;
		case 32:
			return 86;
		case 33:
			return 66;
		case 34:
			return 78;
		case 35:
			return 77;
		case 36:
			return 45;
		case 37:
			return 42;
		case 38:
			return 47;
		case 39:
			return 36;
		case 40:
			return 64;
		case 41:
			return 38;
		case 42:
			return 112;
		case 43:
			return 111;
		case 44:
			return 105;
		case 45:
			return 117;
		case 46:
			return 121;
		case 47:
			return 104;
		case 48:
			return 106;
		case 49:
			return 107;
		case 50:
			return 108;
		case 51:
			return 109;
		case 52:
			return 110;
		case 53:
			return 98;
		case 54:
			return 118;
		case 55:
			return 99;
		case 56:
			return 120;
		case 57:
			return 122;
		case 58:
			return 97;
		case 59:
			return 115;
		case 60:
			return 100;
		case 61:
			return 102;
		case 62:
			return 103;
		case 63:
			return 116;
		case 64:
			return 114;
		case 65:
			return 101;
		case 66:
			return 119;
		case 67:
			return 113;
		case 68:
			return 46;
		case 69:
			return 43;
		case 70:
			return 95;
		default:
			return 48;
		}
	}

	internal static void SaveUCData()
	{
		// FileMode.Create overwrites the whole file each time, and WPFData.BFormatter must already
		// be set.
		System.IO.FileStream fileStream = new System.IO.FileStream(SAppFolder() + "upuc.ucd", System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);

		WPFData.BFormatter.Serialize(fileStream, WPFData.UCData);
		fileStream.Close();
	}

	/// <summary>
	/// Writes Type into every per-second slot after the last written second, up to and including
	/// the current second. The slot's week position and weekday advance as days pass. When Save is
	/// false the change stays in memory only.
	/// </summary>
	internal static void WriteUseConditions([MarshalAs(UnmanagedType.U1)] bool Type, [MarshalAs(UnmanagedType.U1)] bool Save)
	{
		int hour = WPFData.UCData.LastWriteTime.Hour;
		int minute = WPFData.UCData.LastWriteTime.Minute;
		int second = WPFData.UCData.LastWriteTime.Second;
		DateTime now = DateTime.Now;
		DateTime dateTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
		// Counts whole seconds between both second-truncated times. A result of zero or less, from
		// the same second or a clock moved back, writes nothing and keeps LastWriteTime.
		long seconds = (dateTime.Ticks - WPFData.UCData.LastWriteTime.Ticks) / TimeSpan.TicksPerSecond;
		// 7862400 seconds is 91 days (13 weeks × 604800), the full span of the table. Gaps longer
		// than that would only overwrite the same slots again, so the loop is capped there and
		// starts 91 days before now, on that day's weekday and time.
		if (seconds > 7862400)
		{
			seconds = 7862400L;
			DateTime start = dateTime.AddSeconds(-seconds);
			hour = start.Hour;
			minute = start.Minute;
			second = start.Second;
			WPFData.UCData.LastWriteWeek = (int)start.DayOfWeek;
		}
		if (seconds > 0)
		{
			// The counter is advanced before each write. For example, a last write at 10:00:58 and
			// now at 10:01:01 give 3, filling seconds 59, 00 of minute 01, and 01.
			do
			{
				second++;
				if (second == 60)
				{
					second = 0;
					minute++;
					if (minute == 60)
					{
						minute = 0;
						hour++;
						if (hour == 24)
						{
							hour = 0;
							WPFData.UCData.LastWriteWeek++;
							if (WPFData.UCData.LastWriteWeek == 7)
							{
								WPFData.UCData.LastWriteWeek = 0;
							}
							// LastWritePosition counts the full weeks since StartWeek. Effective
							// turns on at 4 weeks, and at 13 the position wraps to 0 with
							// AllEffective set, so the table is a 13-week ring.
							if (WPFData.UCData.StartWeek == WPFData.UCData.LastWriteWeek)
							{
								WPFData.UCData.LastWritePosition++;
								if (WPFData.UCData.LastWritePosition == 4)
								{
									WPFData.UCData.Effective = true;
								}
								if (WPFData.UCData.LastWritePosition == 13)
								{
									WPFData.UCData.LastWritePosition = 0;
									WPFData.UCData.AllEffective = true;
								}
							}
						}
					}
				}
				// The index ranges are weekday 0–6, position 0–12, hour 0–23, and minute and
				// second 0–59.
				WPFData.UCData.Practicable[WPFData.UCData.LastWriteWeek, WPFData.UCData.LastWritePosition, hour, minute, second] = Type;
				seconds--;
			}
			while (seconds > 0);
			// Matches the last slot written, so the next call continues from the following second.
			WPFData.UCData.LastWriteTime = dateTime;
		}
		if (Save)
		{
			SaveUCData();
		}
	}

	/// <summary>
	/// Restarts the tracking counters from now and today's weekday, saves upuc.ucd, then sets
	/// UseConditionsTRUE to 0. The Practicable table itself is not cleared here.
	/// </summary>
	internal static void InitUseConditionsFile()
	{
		WPFData.UCData.Effective = false;
		WPFData.UCData.AllEffective = false;
		WPFData.UCData.StartWeek = (int)DateTime.Now.DayOfWeek;

		WPFData.UCData.LastWriteWeek = WPFData.UCData.StartWeek;
		WPFData.UCData.LastWritePosition = 0;
		DateTime now = DateTime.Now;
		// Truncated to whole seconds so WriteUseConditions works in whole-second differences.
		DateTime lastWriteTime = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
		WPFData.UCData.LastWriteTime = lastWriteTime;
		SaveUCData();
		Microsoft.Win32.RegistryKey val = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Timer and Time Alarm\\Data");
		val.SetValue("UseConditionsTRUE", 0, RegistryValueKind.DWord);
		val.Close();
	}

	internal static void GetCombo1SelectedIndex()
	{
		// Caches the prefecture combo's current index in a static field.
		Combo1SelectedIndex = ComboBox_GetSelectedIndex(null, "Tab6_Combo1");
	}

	/// <summary>
	/// Clears the listed Tab6 weather labels and resets the seven weather pictures to bitmap2.bmp.
	/// </summary>
	internal static void BlankWeather()
	{
		Label_SetContent(null, "Tab6_LabelText1", "");
		Label_SetContent(null, "Tab6_LabelText2", "");
		Label_SetContent(null, "Tab6_LabelText3", "");
		Label_SetContent(null, "Tab6_LabelText9", "");
		Label_SetContent(null, "Tab6_LabelText10", "");
		Label_SetContent(null, "Tab6_LabelText11", "");
		Label_SetContent(null, "Tab6_LabelText12", "");
		Label_SetContent(null, "Tab6_LabelText13", "");
		Label_SetContent(null, "Tab6_LabelText14", "");
		Label_SetContent(null, "Tab6_LabelText15", "");
		Label_SetContent(null, "Tab6_LabelText21", "");
		Label_SetContent(null, "Tab6_LabelText22", "");
		Label_SetContent(null, "Tab6_LabelText23", "");
		Label_SetContent(null, "Tab6_LabelText24", "");
		Label_SetContent(null, "Tab6_LabelText25", "");
		Label_SetContent(null, "Tab6_LabelText26", "");
		Label_SetContent(null, "Tab6_LabelText27", "");
		Label_SetContent(null, "Tab6_LabelText28", "");
		Label_SetContent(null, "Tab6_LabelText29", "");
		Label_SetContent(null, "Tab6_LabelText30", "");
		Label_SetContent(null, "Tab6_LabelText31", "");
		Label_SetContent(null, "Tab6_LabelText32", "");
		Label_SetContent(null, "Tab6_LabelText33", "");
		Label_SetContent(null, "Tab6_LabelText34", "");
		Image_ChangePicture(null, "Tab6_Pic1", null, "bitmap2.bmp", null);
		Image_ChangePicture(null, "Tab6_Pic2", null, "bitmap2.bmp", null);
		Image_ChangePicture(null, "Tab6_Pic3", null, "bitmap2.bmp", null);
		Image_ChangePicture(null, "Tab6_Pic4", null, "bitmap2.bmp", null);
		Image_ChangePicture(null, "Tab6_Pic5", null, "bitmap2.bmp", null);
		Image_ChangePicture(null, "Tab6_Pic6", null, "bitmap2.bmp", null);
		Image_ChangePicture(null, "Tab6_Pic7", null, "bitmap2.bmp", null);
	}

	internal static void GetCombo2SelectedIndex()
	{
		// Caches the area combo's current index in a static field.
		Combo2SelectedIndex = ComboBox_GetSelectedIndex(null, "Tab6_Combo2");
	}

	/// <summary>
	/// Refills the Tab6_Combo2 area list for the given area number from 0 to 46. Any other number
	/// leaves the list empty, and nothing happens before the main window exists. The selection is
	/// saved as WeatherArea by index, so reordering or inserting items changes what saved values
	/// mean.
	/// </summary>
	internal static void AreaComboSet(int area)
	{
		if (WPFData.WindowData != null)
		{
			System.Windows.Controls.ComboBox val = (System.Windows.Controls.ComboBox)WPFData.WindowData.WindowCanvas.FindName("Tab6_Combo2");
			val.Items.Clear();
			switch (area)
			{
			case 0:
				Add_ComboBoxItem(val, "上川地方");
				Add_ComboBoxItem(val, "北見地方");
				Add_ComboBoxItem(val, "十勝地方");
				Add_ComboBoxItem(val, "宗谷地方");
				Add_ComboBoxItem(val, "後志地方");
				Add_ComboBoxItem(val, "日高地方");
				Add_ComboBoxItem(val, "根室地方");
				Add_ComboBoxItem(val, "檜山地方");
				Add_ComboBoxItem(val, "渡島地方");
				Add_ComboBoxItem(val, "留萌地方");
				Add_ComboBoxItem(val, "石狩地方");
				Add_ComboBoxItem(val, "空知地方");
				Add_ComboBoxItem(val, "紋別地方");
				Add_ComboBoxItem(val, "網走地方");
				Add_ComboBoxItem(val, "胆振地方");
				Add_ComboBoxItem(val, "釧路地方");
				break;
			case 1:
				Add_ComboBoxItem(val, "三八上北");
				Add_ComboBoxItem(val, "下北");
				Add_ComboBoxItem(val, "津軽");
				break;
			case 2:
				Add_ComboBoxItem(val, "内陸");
				Add_ComboBoxItem(val, "沿岸北部");
				Add_ComboBoxItem(val, "沿岸南部");
				break;
			case 3:
				Add_ComboBoxItem(val, "東部");
				Add_ComboBoxItem(val, "西部");
				break;
			case 4:
				Add_ComboBoxItem(val, "内陸");
				Add_ComboBoxItem(val, "沿岸");
				break;
			case 5:
				Add_ComboBoxItem(val, "庄内");
				Add_ComboBoxItem(val, "最上");
				Add_ComboBoxItem(val, "村山");
				Add_ComboBoxItem(val, "置賜");
				break;
			case 6:
				Add_ComboBoxItem(val, "中通り");
				Add_ComboBoxItem(val, "会津");
				Add_ComboBoxItem(val, "浜通り");
				break;
			case 7:
				Add_ComboBoxItem(val, "伊豆諸島北部");
				Add_ComboBoxItem(val, "伊豆諸島南部");
				Add_ComboBoxItem(val, "小笠原諸島");
				Add_ComboBoxItem(val, "東京地方");
				break;
			case 8:
				Add_ComboBoxItem(val, "東部");
				Add_ComboBoxItem(val, "西部");
				break;
			case 9:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				Add_ComboBoxItem(val, "秩父地方");
				break;
			case 10:
				Add_ComboBoxItem(val, "北東部");
				Add_ComboBoxItem(val, "北西部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 11:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 12:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 13:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 14:
				Add_ComboBoxItem(val, "中・西部");
				Add_ComboBoxItem(val, "東部・富士五湖");
				break;
			case 15:
				Add_ComboBoxItem(val, "上越");
				Add_ComboBoxItem(val, "下越");
				Add_ComboBoxItem(val, "中越");
				Add_ComboBoxItem(val, "佐渡");
				break;
			case 16:
				Add_ComboBoxItem(val, "中部");
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 17:
				Add_ComboBoxItem(val, "東部");
				Add_ComboBoxItem(val, "西部");
				break;
			case 18:
				Add_ComboBoxItem(val, "加賀");
				Add_ComboBoxItem(val, "能登");
				break;
			case 19:
				Add_ComboBoxItem(val, "嶺北");
				Add_ComboBoxItem(val, "嶺南");
				break;
			case 20:
				Add_ComboBoxItem(val, "東部");
				Add_ComboBoxItem(val, "西部");
				break;
			case 21:
				Add_ComboBoxItem(val, "美濃地方");
				Add_ComboBoxItem(val, "飛騨地方");
				break;
			case 22:
				Add_ComboBoxItem(val, "中部");
				Add_ComboBoxItem(val, "伊豆");
				Add_ComboBoxItem(val, "東部");
				Add_ComboBoxItem(val, "西部");
				break;
			case 23:
				Add_ComboBoxItem(val, "北中部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 24:
				Add_ComboBoxItem(val, "大阪府");
				break;
			case 25:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 26:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 27:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 28:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 29:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 30:
				Add_ComboBoxItem(val, "中・西部");
				Add_ComboBoxItem(val, "東部");
				break;
			case 31:
				Add_ComboBoxItem(val, "東部");
				Add_ComboBoxItem(val, "西部");
				Add_ComboBoxItem(val, "隠岐");
				break;
			case 32:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 33:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 34:
				Add_ComboBoxItem(val, "中部");
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "東部");
				Add_ComboBoxItem(val, "西部");
				break;
			case 35:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 36:
				Add_ComboBoxItem(val, "香川県");
				break;
			case 37:
				Add_ComboBoxItem(val, "中予");
				Add_ComboBoxItem(val, "南予");
				Add_ComboBoxItem(val, "東予");
				break;
			case 38:
				Add_ComboBoxItem(val, "中部");
				Add_ComboBoxItem(val, "東部");
				Add_ComboBoxItem(val, "西部");
				break;
			case 39:
				Add_ComboBoxItem(val, "北九州地方");
				Add_ComboBoxItem(val, "福岡地方");
				Add_ComboBoxItem(val, "筑後地方");
				Add_ComboBoxItem(val, "筑豊地方");
				break;
			case 40:
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				break;
			case 41:
				Add_ComboBoxItem(val, "五島");
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				Add_ComboBoxItem(val, "壱岐・対馬");
				break;
			case 42:
				Add_ComboBoxItem(val, "天草・芦北地方");
				Add_ComboBoxItem(val, "熊本地方");
				Add_ComboBoxItem(val, "球磨地方");
				Add_ComboBoxItem(val, "阿蘇地方");
				break;
			case 43:
				Add_ComboBoxItem(val, "中部");
				Add_ComboBoxItem(val, "北部");
				Add_ComboBoxItem(val, "南部");
				Add_ComboBoxItem(val, "西部");
				break;
			case 44:
				Add_ComboBoxItem(val, "北部山沿い");
				Add_ComboBoxItem(val, "北部平野部");
				Add_ComboBoxItem(val, "南部山沿い");
				Add_ComboBoxItem(val, "南部平野部");
				break;
			case 45:
				Add_ComboBoxItem(val, "大隅地方");
				Add_ComboBoxItem(val, "奄美地方");
				Add_ComboBoxItem(val, "種子島地方・屋久島地方");
				Add_ComboBoxItem(val, "薩摩地方");
				break;
			case 46:
				Add_ComboBoxItem(val, "与那国島地方");
				Add_ComboBoxItem(val, "久米島");
				Add_ComboBoxItem(val, "大東島地方");
				Add_ComboBoxItem(val, "宮古島地方");
				Add_ComboBoxItem(val, "本島中南部");
				Add_ComboBoxItem(val, "本島北部");
				Add_ComboBoxItem(val, "石垣島地方");
				break;
			}
			// Each rebuild selects the first entry, replacing any earlier choice.
			val.SelectedIndex = 0;
		}
	}

	internal static void WindowFirstPosition()
	{
		// Places the window 70 units in from the right and bottom screen edges. ActualWidth and
		// ActualHeight are set by WPF only after layout.
		WPFData.WindowData.Left = GetSystemMetrics(0) - 70 - (int)WPFData.WindowData.ActualWidth;
		WPFData.WindowData.Top = GetSystemMetrics(1) - 70 - (int)WPFData.WindowData.ActualHeight;
	}

	/// <summary>
	/// The window must be assigned to WPFData.WindowData before LoadINIFile2, because that method
	/// writes its controls and position, and both happen before it is shown.
	/// </summary>
	internal static void CreateWPF(string WindowTitle, double WindowX, double WindowY, double ClientWidth, double ClientHeight)
	{
		WPFData.WindowData = new WPF(WindowTitle, WindowX, WindowY, ClientWidth, ClientHeight);
		WPFData.WindowData.ResizeMode = System.Windows.ResizeMode.CanMinimize;
		LoadINIFile2();
		WPFData.WindowData.MainWindowShow(ClientWidth, ClientHeight);
	}

	[STAThread]
	internal static void Main()
	{
		// WPF needs the STA thread marked above and an Application object before any window is
		// created.
		System.Windows.Application app = new System.Windows.Application();
		// The folder must exist before LoadUCData can create upuc.ucd in it.
		System.IO.Directory.CreateDirectory(SAppFolder());
		// The formatter must be set before LoadUCData and ApplicationCounterTRUE use it.
		WPFData.BFormatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
		WPFData.WClient = new System.Net.WebClient();
		LoadUCData();
		RegisterRUCD();
		CreateWPF("Timer and Time Alarm", 0.0, 0.0, 360.0, 300.0);
		ApplicationCounterTRUE();
		// Blocks until the application shuts down.
		app.Run(WPFData.WindowData);
	}

	// 前回描いた秒
	internal static int LastDrawnSecond = -1;
	/// <summary>
	/// Set by GetCombo1SelectedIndex.
	/// </summary>
	internal static int Combo1SelectedIndex;
	/// <summary>
	/// Set by GetCombo2SelectedIndex.
	/// </summary>
	internal static int Combo2SelectedIndex;

	/// <summary>
	/// Reads back what SaveINIFile writes. The window position is set only when it was saved.
	/// </summary>
	internal static void LoadINIFile2()
	{
		// CreateSubKey makes sure the key exists. Missing values read as 0, which gives unchecked
		// boxes and the first combo entries. The int casts expect DWord values like those
		// SaveINIFile writes.
		RegistryKey val = Registry.CurrentUser.CreateSubKey("Software\\Timer and Time Alarm\\Data");
		CheckBox_SetChecked(null, "Tab1_Check1", (int)val.GetValue("MinimizedHidden", 0) == 1);
		CheckBox_SetChecked(null, "Tab1_Check2", (int)val.GetValue("NTP-HTTP", 0) == 1);
		ComboBox_SetSelectedIndex(null, "Tab6_Combo1", (int)val.GetValue("WeatherPrefecture", 0));
		ComboBox_SetSelectedIndex(null, "Tab6_Combo2", (int)val.GetValue("WeatherArea", 0));
		val.Close();
		// Opened read-only; the result is null until SaveINIFile has stored a position.
		val = Registry.CurrentUser.OpenSubKey("Software\\Timer and Time Alarm\\Timer and Time Alarm", false);
		if (val != null)
		{
			WPFData.WindowData.Top = (int)val.GetValue("WindowTop", 0);
			WPFData.WindowData.Left = (int)val.GetValue("WindowLeft", 0);
			val.Close();
		}
	}

	// ニュースの設定：速報する・しない (Radio1-2)、速報の種類 (Radio3-6)、Check1-12、ニュースのジャンル (Radio7-17)
	internal static readonly string[] NewsSettingName = { "NewsPrompt", "NewsPromptType", "NewsCheck1", "NewsCheck2", "NewsCheck3", "NewsCheck4", "NewsCheck5", "NewsCheck6", "NewsCheck7", "NewsCheck8", "NewsCheck9", "NewsCheck10", "NewsCheck11", "NewsCheck12", "NewsGenre" };
	/// <summary>
	/// Index-aligned with NewsSettingName. Both loops use a literal 15, so both arrays must keep 15
	/// entries.
	/// </summary>
	internal static int[] NewsSetting = new int[15];

	internal static void DialogLoadNewsSetting()
	{
		// Any setting missing from the registry reads as 0.
		RegistryKey val = Registry.CurrentUser.CreateSubKey("Software\\Timer and Time Alarm\\Data");
		for (int i = 0; i < 15; i++)
			NewsSetting[i] = (int)val.GetValue(NewsSettingName[i], 0);
		val.Close();
	}

	internal static void SaveNewsSetting()
	{
		RegistryKey val = Registry.CurrentUser.CreateSubKey("Software\\Timer and Time Alarm\\Data");
		// All 15 values are written back as DWords, matching the casts in DialogLoadNewsSetting.
		for (int i = 0; i < 15; i++)
			val.SetValue(NewsSettingName[i], NewsSetting[i], RegistryValueKind.DWord);
		val.Close();
	}

	/// <summary>
	/// The password text as kept in Spsama.sai: Base64 of its UTF-8 bytes (Mail Barrier reads it back).
	/// </summary>
	internal static string Convertpsd(System.Windows.Controls.Canvas WindowCanvas, string name)
	{
		// Decoding the Base64 and then the UTF-8 returns exactly the text typed in the box.
		return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(TextBox_GetText(WindowCanvas, name)));
	}

	// 登録したサーバーを Spsama.sai から読む
	internal static void LoadServerData()
	{
		// Starts empty, so a missing file gives an empty list.
		WPFData.ServerData = new SPSD[0];
		if (System.IO.File.Exists(SAppFolder() + "Spsama.sai"))
		{
			System.IO.FileStream fs = new System.IO.FileStream(SAppFolder() + "Spsama.sai", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
			// The file holds an XML-serialized SPSD array.
			WPFData.ServerData = new System.Xml.Serialization.XmlSerializer(typeof(SPSD[])).Deserialize(fs) as SPSD[];
			fs.Close();
		}
		// A new collection is built on each call, holding each server's A1 in file order.
		WPFData.ListCollection = new System.Collections.ObjectModel.ObservableCollection<ListData>();
		foreach (SPSD data in WPFData.ServerData)
			WPFData.ListCollection.Add(new ListData(data.A1));
	}

	// ユーザー作成：保存先のフォルダーを選んで開く
	internal static void ShowDialogBox5()
	{
		// Asks for a folder first. Cancelling ends here without loading data or opening a dialog.
		System.Windows.Forms.FolderBrowserDialog folder = new System.Windows.Forms.FolderBrowserDialog();
		folder.Description = "ユーザー情報（PrivateMode.uii）の保存先";
		if (folder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			LoadServerData();
			// TrimEnd and a single added backslash give exactly one trailing separator, so both
			// "D:\Data" and "D:\Data\" become "D:\Data\", and a root "C:\" stays "C:\".
			DialogBox5 val = new DialogBox5(folder.SelectedPath.TrimEnd('\\') + "\\");
			val.ResizeMode = System.Windows.ResizeMode.NoResize;
			val.DialogShow();
		}
	}

	// 学習機能のデータを読む（無ければ作る）
	internal static void LoadUCData()
	{
		// Needs WPFData.BFormatter and the application folder, both of which Main sets up before
		// calling this.
		if (System.IO.File.Exists(SAppFolder() + "upuc.ucd"))
		{
			System.IO.FileStream fs = new System.IO.FileStream(SAppFolder() + "upuc.ucd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
			WPFData.UCData = WPFData.BFormatter.Deserialize(fs) as UseConditions;
			fs.Close();
		}
		else
		{
			// A first run starts a new table, and InitUseConditionsFile saves it at once so the
			// file exists from then on.
			WPFData.UCData = new UseConditions();
			InitUseConditionsFile();
		}
	}

	// RUCD を ipc://TimerAndTimeAlarm/RUCD で公開する
	internal static void RegisterRUCD()
	{
		// Registers an IPC channel under the name TimerAndTimeAlarm for this process.
		System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(new System.Runtime.Remoting.Channels.Ipc.IpcChannel("TimerAndTimeAlarm"), false);
		// In Singleton mode one RUCD instance serves every client call.
		System.Runtime.Remoting.RemotingConfiguration.RegisterWellKnownServiceType(typeof(RUCD), "RUCD", System.Runtime.Remoting.WellKnownObjectMode.Singleton);
	}
}
