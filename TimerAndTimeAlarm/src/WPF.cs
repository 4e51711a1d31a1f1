/*
 * Builds and runs the main window of the timer program. The constructor lays out a clock label, a
 * logo and a tab control with option, weather, news and banner tabs, wiring each control to a
 * handler here. MainWindowShow then shows the window, adds a tray icon, starts a one-second clock
 * timer, draws the news and banner, and starts the timer that writes usage data. Most handlers
 * forward to Module1. TextFilter, used by DirectInputOnly and NumberOnly, narrows full-width input
 * and keeps only characters in a code range.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Win32;

//
// Timer and Time Alarm のメインウインドウ
//
internal partial class WPF : Window
{
	public Canvas WindowCanvas;
	public FontFamily UIFontFamily;
	public Image Tab8Pic;
	public TabItem BannerTabItem;
	public DispatcherTimer ClockTimer;
	public DispatcherTimer UCTimer;
	/// <summary>
	/// UCTime is the saved interval choice: 0 to 3 select 5, 15, 30 or 60 minutes, and 4 writes
	/// only at start and close.
	/// </summary>
	public int UCTime;
	public System.Windows.Forms.NotifyIcon Tray;

	// 天気の都道府県（Module1.AreaComboSet の番号順）
	static readonly string[] Prefecture = { "北海道", "青森県", "岩手県", "宮城県", "秋田県", "山形県", "福島県", "東京都", "神奈川県", "埼玉県", "千葉県", "茨城県", "栃木県", "群馬県", "山梨県", "新潟県", "長野県", "富山県", "石川県", "福井県", "愛知県", "岐阜県", "静岡県", "三重県", "大阪府", "兵庫県", "京都府", "滋賀県", "奈良県", "和歌山県", "鳥取県", "島根県", "岡山県", "広島県", "山口県", "徳島県", "香川県", "愛媛県", "高知県", "福岡県", "佐賀県", "長崎県", "熊本県", "大分県", "宮崎県", "鹿児島県", "沖縄県" };

	public WPF(string WindowTitle, double WindowX, double WindowY, double ClientWidth, double ClientHeight)
	{
		UIFontFamily = SystemFonts.MessageFontFamily;
		BeginInit();
		WindowCanvas = new Canvas();
		WindowCanvas.BeginInit();
		NameScope.SetNameScope(WindowCanvas, new NameScope());
		WindowCanvas.Width = ClientWidth;
		WindowCanvas.Height = ClientHeight;
		WindowCanvas.Background = SystemColors.MenuBarBrush;
		WindowCanvas.EndInit();
		Title = WindowTitle;
		Icon = BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		// The window opens at the given position rather than centred.
		Left = WindowX;
		Top = WindowY;
		FontFamily = UIFontFamily;
		FontSize = 12;
		Content = WindowCanvas;
		SizeToContent = SizeToContent.WidthAndHeight;
		EndInit();

		// 時計とロゴ
		Put(WindowCanvas, Module1.Init_Label(WindowCanvas, "TimeText"), 5, 5);
		Image LogoPic = Module1.Init_Image(WindowCanvas, "LogoPic");
		LogoPic.Width = 60;
		LogoPic.Height = 40;
		// The logo sits 65 pixels from the right edge, leaving a 5-pixel margin beside its
		// 60-pixel width.
		Put(WindowCanvas, LogoPic, ClientWidth - 65, 5);

		TabControl Tab = Module1.Init_TabControl(WindowCanvas, "Tab");
		Tab.Width = ClientWidth - 10;
		// The tab fills the client area below the top 55-pixel strip, with a 5-pixel margin.
		Tab.Height = ClientHeight - 60;
		Put(WindowCanvas, Tab, 5, 55);

		// オプション
		Canvas Tab1 = Module1.Init_Canvas(WindowCanvas, "Tab1");
		Module1.Add_TabItem(Tab, "オプション", Tab1);
		CheckBox Check1 = Module1.Init_CheckBox(WindowCanvas, "Tab1_Check1");
		Check1.Content = "最小化時にウインドウを隠す";
		Put(Tab1, Check1, 10, 10);
		CheckBox Check2 = Module1.Init_CheckBox(WindowCanvas, "Tab1_Check2");
		Check2.Content = "時刻合わせに NTP を使う（オフは HTTP）";
		Put(Tab1, Check2, 10, 35);
		string[] ButtonText = { "ニュースの設定", "サーバー登録", "学習機能の設定", "ユーザー作成", "Yahoo!辞書" };
		for (int i = 0; i < 5; i++)
		{
			Button B = Module1.Init_Button(WindowCanvas, "Tab1_Button" + (i + 1));
			B.Content = ButtonText[i];
			B.Width = 150;
			B.Height = 23;
			B.Click += Tab1ButtonClick;
			// The buttons fill two columns 160 apart: Tab1_Button1 at (10, 65), Button2 at (170,
			// 65), Button3 at (10, 95) and Button5 at (10, 125).
			Put(Tab1, B, 10 + 160 * (i % 2), 65 + 30 * (i / 2));
		}

		// 天気
		Canvas Tab6 = Module1.Init_Canvas(WindowCanvas, "Tab6");
		Module1.Add_TabItem(Tab, "天気", Tab6);
		ComboBox Combo1 = Module1.Init_ComboBox(WindowCanvas, "Tab6_Combo1");
		Combo1.Width = 120;
		foreach (string p in Prefecture) Module1.Add_ComboBoxItem(Combo1, p);
		Combo1.SelectionChanged += Combo1Change;
		Put(Tab6, Combo1, 5, 5);
		ComboBox Combo2 = Module1.Init_ComboBox(WindowCanvas, "Tab6_Combo2");
		Combo2.Width = 160;
		Combo2.SelectionChanged += Combo2Change;
		Put(Tab6, Combo2, 135, 5);
		for (int i = 0; i < WeatherData.ID_STATIC.Length; i++)
		{
			// 1-3 は見出し、9-15・21-27・28-34 は七日分の列
			int n = int.Parse(WeatherData.ID_STATIC[i].Substring(14));
			// n is the number after the first 14 characters of each label name. Headings 1-3 run
			// across y 32, 110 apart. Numbers 9 and up form rows of seven, 47 apart: at y 55 below
			// 21, y 120 for 21-27 and y 140 from 28, so n 23 goes to (99, 120) and n 28 to (5,
			// 140).
			Put(Tab6, Module1.Init_Label(WindowCanvas, WeatherData.ID_STATIC[i]), n < 9 ? 5 + 110 * (n - 1) : 5 + 47 * ((n < 21 ? n - 9 : n - 21) % 7), n < 9 ? 32 : n < 21 ? 55 : n < 28 ? 120 : 140);
		}
		for (int i = 0; i < 7; i++)
		{
			Image Pic = Module1.Init_Image(WindowCanvas, WeatherData.ID_IMAGE[i]);
			Pic.Width = 40;
			Pic.Height = 40;
			// The seven 40-pixel images sit at y 80 on the same 47-pixel columns as the day
			// labels.
			Put(Tab6, Pic, 5 + 47 * i, 80);
		}

		// ニュース
		Canvas Tab7 = Module1.Init_Canvas(WindowCanvas, "Tab7");
		Module1.Add_TabItem(Tab, "ニュース", Tab7);
		for (int i = 0; i < 10; i++)
		{
			Label L = Module1.Init_Label(WindowCanvas, NewsData.ID_STATIC[i]);
			L.Cursor = Cursors.Hand;
			L.Padding = new Thickness(2);
			L.MouseLeftButtonUp += NewsClick;
			// Each label is named from NewsData.ID_STATIC, which NewsClick uses to find its link.
			Put(Tab7, L, 5, 3 + 19 * i);
		}

		// 貸し看板
		Canvas Tab8 = Module1.Init_Canvas(WindowCanvas, "Tab8");
		// The banner TabItem is created directly and kept in BannerTabItem.
		BannerTabItem = new TabItem();
		BannerTabItem.Header = "貸し看板";
		BannerTabItem.Content = Tab8;
		Tab.Items.Add(BannerTabItem);
		Tab8Pic = Module1.Init_Image(WindowCanvas, "Tab8Pic");
		Tab8Pic.Width = Tab.Width - 10;
		Tab8Pic.Height = Tab.Height - 35;
		Tab8Pic.MouseLeftButtonUp += BannerClick;
		Put(Tab8, Tab8Pic, 0, 0);

		StateChanged += StateChange;
		Closing += CloseEvent;
	}

	private static void Put(Canvas Parent, FrameworkElement Item, double X, double Y)
	{
		Canvas.SetLeft(Item, X);
		Canvas.SetTop(Item, Y);
		// Unlike DialogBox1's Put, this calls EndInit only when the element isn't initialized yet.
		if (Item.IsInitialized == false) Item.EndInit();
		Parent.Children.Add(Item);
	}

	public void MainWindowShow(double ClientWidth, double ClientHeight)
	{
		// Show comes first; the window is moved to its first position only when the program's
		// registry key is missing.
		Show();
		// 初回はウインドウを右下に置く
		if (Registry.CurrentUser.OpenSubKey("Software\\Timer and Time Alarm\\Timer and Time Alarm", false) == null)
			Module1.WindowFirstPosition();

		Tray = new System.Windows.Forms.NotifyIcon();
		Tray.Icon = new System.Drawing.Icon(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		Tray.Text = Title;
		Tray.Click += TrayClick;
		// The tray icon is visible from here on and is disposed in CloseEvent.
		Tray.Visible = true;

		Module1.SystemTimeDraw();
		ClockTimer = new DispatcherTimer();
		ClockTimer.Interval = TimeSpan.FromSeconds(1);
		ClockTimer.Tick += ClockTimerTick;
		ClockTimer.Start();
		Module1.ChangeLogo();
		NewsData.DrawText();
		// The banner is fetched only when a network is available; otherwise a blank banner is
		// drawn.
		if (System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable())
			Module1.TabBanner();
		else
			Module1.BlankTabBanner();

		// 学習機能：電源 ON までの時間は未使用として書く
		UCTimer = new DispatcherTimer();
		UCTimer.Tick += UCTimerTick;
		SetUCTimer();
		Module1.WriteUseConditions(false, UCTime == 4);
	}

	// 学習機能のデータを保存する時間（5・15・30・60分毎、4 は電源 ON/OFF 時）
	public void SetUCTimer()
	{
		RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Timer and Time Alarm\\Data");
		// A missing value defaults to 1, which means every 15 minutes.
		UCTime = (int)key.GetValue("UseConditionsTime", 1);
		key.Close();
		// Stopping first lets this be called again after the setting changes; 4, or any value
		// outside 0-3, leaves the timer stopped.
		UCTimer.Stop();
		if (UCTime >= 0 && UCTime < 4)
		{
			UCTimer.Interval = TimeSpan.FromMinutes(new int[] { 5, 15, 30, 60 }[UCTime]);
			UCTimer.Start();
		}
	}

	public void OpenURL(string URL)
	{
		// Empty or null links are ignored; otherwise the default browser program is started with
		// the URL as its argument.
		if (!string.IsNullOrEmpty(URL))
			System.Diagnostics.Process.Start(Module1.GetDefaultBrowser(), URL);
	}

	// オプションのボタン Tab1_Button1..5
	public void Tab1ButtonClick(object sender, RoutedEventArgs args)
	{
		// The sender's Name picks the dialog, so the button names must match Tab1_Button1-5.
		switch (((Button)sender).Name)
		{
			case "Tab1_Button1": Module1.ShowDialogBox1(); break;
			case "Tab1_Button2": Module1.ShowDialogBox2(); break;
			case "Tab1_Button3": Module1.ShowDialogBox4(); break;
			case "Tab1_Button4": Module1.ShowDialogBox5(); break;
			case "Tab1_Button5": Module1.ShowDialogBox6(); break;
		}
	}

	// ニュースの見出し Tab7_LabelText1..10 のリンクを開く
	public void NewsClick(object sender, MouseButtonEventArgs args)
	{
		// The label's position in NewsData.ID_STATIC picks the URL, so the third label opens
		// NewsURL3.
		OpenURL(new string[] { WPFData.NewsURL1, WPFData.NewsURL2, WPFData.NewsURL3, WPFData.NewsURL4, WPFData.NewsURL5, WPFData.NewsURL6, WPFData.NewsURL7, WPFData.NewsURL8, WPFData.NewsURL9, WPFData.NewsURL10 }[Array.IndexOf(NewsData.ID_STATIC, ((Label)sender).Name)]);
	}

	public void BannerClick(object sender, MouseButtonEventArgs args)
	{
		OpenURL(WPFData.TabBannerURL);
	}

	public void TrayClick(object sender, EventArgs args)
	{
		Module1.VisibleMainWindow(-1);
	}

	public void ClockTimerTick(object sender, EventArgs args)
	{
		Module1.SystemTimeDraw();
	}

	public void UCTimerTick(object sender, EventArgs args)
	{
		Module1.WriteUseConditions(true, true);
	}

	public void Combo1Change(object sender, SelectionChangedEventArgs args)
	{
		Module1.GetCombo1SelectedIndex();
		// The stored index is refreshed before AreaComboSet runs with it.
		Module1.AreaComboSet(Module1.Combo1SelectedIndex);
	}

	public void Combo2Change(object sender, SelectionChangedEventArgs args)
	{
		Module1.GetCombo2SelectedIndex();
		// Changing the area stores the new index and blanks the weather shown.
		Module1.BlankWeather();
	}

	// 最小化時に隠す
	public void StateChange(object sender, EventArgs args)
	{
		if (WindowState == WindowState.Minimized && Module1.CheckBox_GetChecked(null, "Tab1_Check1") == true)
		{
			Hide();
			// The state is reset to Normal after hiding, so the window comes back unminimized when
			// shown again.
			WindowState = WindowState.Normal;
		}
	}

	public void CloseEvent(object sender, System.ComponentModel.CancelEventArgs args)
	{
		Module1.SaveINIFile();
		// With UCTime 4, usage data is written at close as well as at start.
		if (UCTime == 4)
			Module1.WriteUseConditions(true, true);
		Tray.Dispose();
	}

	// 直接入力（半角英数記号）のみ
	public void DirectInputOnly(object sender, TextChangedEventArgs args)
	{
		// 32 to 126 is printable ASCII: letters, digits, symbols and space.
		TextFilter(sender as TextBox, 32, 126);
	}

	// 数字のみ
	public void NumberOnly(object sender, TextChangedEventArgs args)
	{
		// 48 to 57 is the digits 0 to 9.
		TextFilter(sender as TextBox, 48, 57);
	}

	private static void TextFilter(TextBox Textbox, int Low, int High)
	{
		int caretIndex = Textbox.CaretIndex;
		// StrConv Narrow first turns full-width characters into half-width ones, so a full-width
		// digit still passes NumberOnly.
		string str = Microsoft.VisualBasic.Strings.StrConv(Textbox.Text, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
		System.Text.StringBuilder builder = new System.Text.StringBuilder(str.Length);
		for (int i = 0; i < str.Length; i++)
		{
			// Each character dropped before the caret moves it left by one; for example, 12a3 with
			// the caret at 4 under NumberOnly becomes 123 with the caret at 3.
			if (Low <= str[i] && str[i] <= High)
				builder.Append(str[i]);
			else if (i < Textbox.CaretIndex)
				--caretIndex;
		}
		// Text is set only when it changed, because setting it raises TextChanged again; the
		// second pass finds nothing to change and stops.
		if (Textbox.Text != builder.ToString())
		{
			Textbox.Text = builder.ToString();
			Textbox.CaretIndex = caretIndex;
		}
	}
}
