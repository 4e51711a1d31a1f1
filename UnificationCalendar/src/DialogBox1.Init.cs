/*
 * Builds the calendar dialog's screens in code and lays them out. The constructor fixes the data
 * folder and today's date, loads schedules and settings, runs the six LoadDialog1_ builders and
 * shows the month canvas. Every control goes through AddControl, which registers its name in its
 * canvas's own name scope and copies it into a same-named public field, so later code reaches a
 * control by field or by FindName. Controls start at fixed or zero positions, and SizeChangEvent
 * resizes all seven canvases together and recomputes every grid, chart and list from the new size.
 * SaveSDF writes the check boxes and canvas size to std.sdf, and the constructor reads that size
 * back as the next starting size.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.Xml.Serialization;

internal partial class DialogBox1 : Window, IDisposable
{
	/// <summary>
	/// プライベートモードのカレンダー：PFN はユーザーファイル、WriteCount は PrivateData の番号
	/// </summary>
	public DialogBox1(string PFN, int WriteCount)
	{
		// Must be set first, because every PrivateData lookup below and in the builders indexes by
		// it.
		this.WriteCount = WriteCount;
		// データはユーザーファイルのあるフォルダに置く
		WPFData.PrivateData[WriteCount].PMFN = PFN;
		// PMF keeps a trailing backslash, because file paths are built by appending "Unification
		// calendar\\" and a file name directly to it.
		WPFData.PrivateData[WriteCount].PMF = System.IO.Path.GetDirectoryName(PFN) + "\\";

		// SelectDay is also stored in the shared PrivateData entry. The selected day and the shown
		// month (CalendarDay) both start at today.
		SelectDay = WPFData.PrivateData[WriteCount].SelectDay = new CalendarSelect();
		CalendarDay = new CalendarSelect();
		SelectDay.Year = CalendarDay.Year = DateTime.Now.Year;
		SelectDay.Month = CalendarDay.Month = DateTime.Now.Month;
		SelectDay.Day = CalendarDay.Day = DateTime.Now.Day;

		// スケジュールを読み込む（std.sdf もここで読む）
		LoadScheduleFile();
		SD sd = WPFData.PrivateData[WriteCount].STData;
		// A saved size of zero or less, as in settings never written, falls back to a 360 by 440
		// client area.
		double ClientWidth = sd.W > 0 ? sd.W : 360.0;
		double ClientHeight = sd.H > 0 ? sd.H : 440.0;

		// BeginInit and EndInit batch these window property changes into one initialization.
		BeginInit();
		Title = "Unification calendar - " + WPFData.PrivateData[WriteCount].PData.A1;
		Icon = BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		FontFamily = WPFData.WindowData.UIFontFamily;
		FontSize = 12;
		EndInit();

		// The builders run in this order, and all of them must finish before SizeChangEvent runs,
		// because it touches every canvas and control they create.
		LoadDialog1_1(ClientWidth, ClientHeight);
		LoadDialog1_2(ClientWidth, ClientHeight);
		LoadDialog1_3(ClientWidth, ClientHeight);
		LoadDialog1_4(ClientWidth, ClientHeight);
		LoadDialog1_5(ClientWidth, ClientHeight);
		LoadDialog1_6(ClientWidth, ClientHeight);

		// WindowCanvas is created by LoadDialog1_1. The other screens are swapped in later by
		// assigning Content.
		Content = WindowCanvas;
		// The window then sizes itself to the explicit Width and Height of the canvas.
		SizeToContent = SizeToContent.WidthAndHeight;
	}

	/// <summary>
	/// Names, places and adds a control and returns it typed, so a caller can chain one property
	/// set. RegisterName throws on a name already used in the same canvas's scope, so each name
	/// must be unique per canvas.
	/// </summary>
	private T AddControl<T>(Canvas TargetCanvas, T Control, string Name, double X, double Y) where T : FrameworkElement
	{
		Control.Name = Name;
		TargetCanvas.RegisterName(Name, Control);
		Canvas.SetLeft(Control, X);
		Canvas.SetTop(Control, Y);
		TargetCanvas.Children.Add(Control);
		// Reflection stores the control in a public field of exactly the same name, which is how
		// fields such as LabelText1 or Day32 are usable right after. With no such public field
		// nothing is set, and only FindName reaches the control.
		GetType().GetField(Name)?.SetValue(this, Control);
		return Control;
	}

	private Button AddButton(Canvas TargetCanvas, string Name, object Text, string Tip, double X, double Y, double Width, RoutedEventHandler Handler)
	{
		Button button = AddControl(TargetCanvas, new Button(), Name, X, Y);
		button.Content = Text;
		button.ToolTip = Tip;
		button.Width = Width;
		// Narrow icon buttons get height 25 and wider text buttons 23: width 25 gives 25, and
		// width 50 gives 23.
		button.Height = Width < 30 ? 25 : 23;
		// A null handler leaves the button without a click handler, which is how WPF4Button4 is
		// created.
		if (Handler != null)
			button.Click += Handler;
		return button;
	}

	private static BitmapImage LoadBitmap(string ResourceName)
	{
		BitmapImage bitmap = new BitmapImage();
		bitmap.BeginInit();
		bitmap.StreamSource = System.Reflection.Assembly.GetEntryAssembly().GetManifestResourceStream(ResourceName);
		// OnLoad reads the whole resource stream during EndInit, so the image does not depend on
		// the stream afterwards.
		bitmap.CacheOption = BitmapCacheOption.OnLoad;
		bitmap.EndInit();
		return bitmap;
	}

	private static Image Picture(string ResourceName)
	{
		Image image = new Image();
		image.Source = Module1.Init_Picture(null, ResourceName, null);
		return image;
	}

	private static Canvas NewCanvas(double ClientWidth, double ClientHeight)
	{
		Canvas canvas = new Canvas();
		// Each canvas gets its own NameScope, so names are unique per canvas only, and FindName on
		// a canvas resolves only its own controls.
		NameScope.SetNameScope(canvas, new NameScope());
		canvas.Width = ClientWidth;
		canvas.Height = ClientHeight;
		canvas.Background = SystemColors.MenuBarBrush;
		return canvas;
	}

	#region WPF1 月のカレンダーと設定画面 -------------------------------------------------------

	public void LoadDialog1_1(double ClientWidth, double ClientHeight)
	{
		WindowCanvas = NewCanvas(ClientWidth, ClientHeight);

		AddControl(WindowCanvas, new Label(), "LabelText1", 10, 0).FontSize = 24;
		AddControl(WindowCanvas, new Label(), "LabelText2", 110, 0).FontSize = 24;
		LabelText1.FontWeight = LabelText2.FontWeight = FontWeights.Bold;
		AddButton(WindowCanvas, "Button2", "◀", "前の月", 190, 10, 25, Button2Event);
		AddButton(WindowCanvas, "Button1", "▶", "次の月", 220, 10, 25, Button1Event);
		AddControl(WindowCanvas, new Label(), "SettingLabel", 255, 8).Content = "設定";
		SettingLabel.Cursor = System.Windows.Input.Cursors.Hand;
		SettingLabel.MouseLeftButtonUp += SettingEvent;

		// The white background, the 16 grid lines, the weekday labels and the day cells all start
		// at 0,0. MoveLine and MoveDay place them when SizeChangEvent runs.
		AddControl(WindowCanvas, new Rectangle(), "WhiteBack", 0, 0).Fill = Brushes.White;
		for (int i = 1; i <= 16; i++)
		{
			Line line = AddControl(WindowCanvas, new Line(), "Line" + i, 0, 0);
			line.Stroke = Brushes.Gray;
			line.StrokeThickness = 1;
		}
		string[] WeekName = { "日", "月", "火", "水", "木", "金", "土" };
		for (int i = 1; i <= 7; i++)
			AddControl(WindowCanvas, new Label(), "Week" + i, 0, 0).Content = WeekName[i - 1];
		// Day1 to Day31 show their number. Day32 stays blank and becomes the whole-month field in
		// MoveDay.
		for (int i = 1; i <= 32; i++)
		{
			Label day = AddControl(WindowCanvas, new Label(), "Day" + i, 0, 0);
			day.Content = i < 32 ? "" + i : "";
			day.Background = Brushes.White;
			day.VerticalContentAlignment = VerticalAlignment.Top;
			day.MouseLeftButtonUp += ClickDay;
		}
		// DayH and DayT overlay each day cell with transparent backgrounds and also send clicks to
		// ClickDay, so a click anywhere in the cell reaches the same handler.
		for (int i = 1; i <= 31; i++)
		{
			Label dayH = AddControl(WindowCanvas, new Label(), "DayH" + i, 0, 0);
			dayH.FontSize = 9;
			dayH.Foreground = Brushes.Red;
			dayH.Background = Brushes.Transparent;
			dayH.MouseLeftButtonUp += ClickDay;
			Label dayT = AddControl(WindowCanvas, new Label(), "DayT" + i, 0, 0);
			dayT.FontSize = 10;
			dayT.Background = Brushes.Transparent;
			dayT.MouseLeftButtonUp += ClickDay;
		}
		AddControl(WindowCanvas, new Border(), "TodayLine", 0, 0).BorderBrush = Brushes.Orange;
		AddControl(WindowCanvas, new Border(), "SelectLine1", 0, 0).BorderBrush = Brushes.Blue;
		AddControl(WindowCanvas, new Border(), "SelectLine2", 0, 0).BorderBrush = Brushes.Blue;
		TodayLine.BorderThickness = SelectLine1.BorderThickness = SelectLine2.BorderThickness = new Thickness(1);
		// The outline borders ignore hit testing, so clicks pass through to the day labels beneath
		// them.
		TodayLine.IsHitTestVisible = SelectLine1.IsHitTestVisible = SelectLine2.IsHitTestVisible = false;

		// 日付を 2 回クリックしたときのボタン
		AddControl(WindowCanvas, new Label(), "ClickBlock", 0, 0).Background = Brushes.Transparent;
		ClickBlock.Visibility = Visibility.Hidden;
		ClickBlock.MouseLeftButtonUp += ClickBlockEvent;
		Bitmap1 = LoadBitmap("pic1.bmp");
		Bitmap2 = LoadBitmap("pic2.bmp");
		Bitmap3 = LoadBitmap("pic3.bmp");
		Bitmap4 = LoadBitmap("pic4.bmp");
		Bitmap5 = LoadBitmap("pic5.bmp");
		Bitmap6 = LoadBitmap("pic6.bmp");
		string[] PicTip = { "書き込み・色", "スケジュール", "メモ帳" };
		// Only Bitmap4 to Bitmap6 are used here, for the three hidden 100 by 100 pictures.
		BitmapImage[] PicSource = { Bitmap4, Bitmap5, Bitmap6 };
		for (int i = 1; i <= 3; i++)
		{
			Image pic = AddControl(WindowCanvas, new Image(), "Pic" + i, 0, 0);
			pic.Source = PicSource[i - 1];
			pic.ToolTip = PicTip[i - 1];
			pic.Width = pic.Height = 100;
			pic.Visibility = Visibility.Hidden;
			pic.MouseLeftButtonUp += ClickPic;
			pic.MouseEnter += MouseEnterPic;
			pic.MouseLeave += MouseLeavePic;
		}

		// 設定画面
		SettingCanvas = NewCanvas(ClientWidth, ClientHeight);
		AddControl(SettingCanvas, new Label(), "SLabelText1", 10, 0).Content = "設定";
		SLabelText1.FontSize = 24;
		SLabelText1.FontWeight = FontWeights.Bold;
		SD sd = WPFData.PrivateData[WriteCount].STData;
		// Check boxes 1 to 7 map C1 to C7 to Sunday through Saturday, and the eighth maps C8 to
		// holidays. SaveSDF reads them back in the same order.
		bool[] Checked = { sd.C1, sd.C2, sd.C3, sd.C4, sd.C5, sd.C6, sd.C7, sd.C8 };
		for (int i = 1; i <= 8; i++)
		{
			// The boxes stack 25 apart from y 55 to y 230, above the OK button at 280.
			CheckBox check = AddControl(SettingCanvas, new CheckBox(), "SCheck" + i, 20, 30 + 25 * i);
			check.Content = i < 8 ? WeekName[i - 1] + "曜日を赤くする" : "祝日を表示する";
			check.IsChecked = Checked[i - 1];
		}
		AddButton(SettingCanvas, "SButton1", "OK", null, 20, 280, 95, Button3Event);
	}

	/// <summary>
	/// 表示中の月（CalendarDay）の日付をマス目に並べる。月にない日は隠す
	/// </summary>
	public void MoveDay()
	{
		// First is the weekday of day 1, from 0 for Sunday to 6 for Saturday, so day i goes to
		// grid cell First + i - 1. For a month starting on a Wednesday, day 1 is cell 3 and day 5
		// is cell 7.
		int First = (int)new DateTime(CalendarDay.Year, CalendarDay.Month, 1).DayOfWeek;
		int Last = DateTime.DaysInMonth(CalendarDay.Year, CalendarDay.Month);
		for (int i = 1; i <= 31; i++)
		{
			Label day = WindowCanvas.FindName("Day" + i) as Label;
			Label dayH = WindowCanvas.FindName("DayH" + i) as Label;
			Label dayT = WindowCanvas.FindName("DayT" + i) as Label;
			// Days past the month's length are hidden: in a 30-day month, Day31 and its overlays
			// disappear.
			Visibility visible = i <= Last ? Visibility.Visible : Visibility.Hidden;
			day.Visibility = dayH.Visibility = dayT.Visibility = visible;
			day.Width = dayH.Width = dayT.Width = DayWidth;
			day.Height = DayHeight;
			dayH.Height = 20;
			// DayT starts 32 below the cell top, under the number and DayH. Its height is clamped
			// at zero because WPF rejects a negative Height. With a DayHeight of 56 it gets 24.
			dayT.Height = Math.Max(0, DayHeight - 32);
			Canvas.SetLeft(day, Xpoint(First + i - 1));
			Canvas.SetTop(day, Ypoint(First + i - 1));
			Canvas.SetLeft(dayH, Xpoint(First + i - 1));
			Canvas.SetTop(dayH, Ypoint(First + i - 1) + 16);
			Canvas.SetLeft(dayT, Xpoint(First + i - 1));
			Canvas.SetTop(dayT, Ypoint(First + i - 1) + 32);
		}
		// 32 番目は月全体の書き込み欄（最終行の右 5 マス）
		Day32.Width = DayWidth * 5 + 8;
		Day32.Height = DayHeight;
		Canvas.SetLeft(Day32, Line3.X1 + 1);
		Canvas.SetTop(Day32, Line15.Y1 + 1);
	}

	/// <summary>
	/// 設定（std.sdf）を保存する：曜日ごとの赤、祝日の表示、ウインドウの大きさ
	/// </summary>
	public void SaveSDF()
	{
		SD sd = WPFData.PrivateData[WriteCount].STData;
		// IsChecked is nullable, so comparing it with true stores an unset box as false.
		sd.C1 = SCheck1.IsChecked == true;
		sd.C2 = SCheck2.IsChecked == true;
		sd.C3 = SCheck3.IsChecked == true;
		sd.C4 = SCheck4.IsChecked == true;
		sd.C5 = SCheck5.IsChecked == true;
		sd.C6 = SCheck6.IsChecked == true;
		sd.C7 = SCheck7.IsChecked == true;
		sd.C8 = SCheck8.IsChecked == true;
		// The canvas size saved here becomes the constructor's starting size next time.
		sd.W = WindowCanvas.Width;
		sd.H = WindowCanvas.Height;
		// CreateDirectory does nothing when the folder already exists. FileMode.Create then
		// replaces any earlier std.sdf.
		Directory.CreateDirectory(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\");
		XmlSerializer xmlSerializer = new XmlSerializer(typeof(SD));
		FileStream fileStream = new FileStream(WPFData.PrivateData[WriteCount].PMF + "Unification calendar\\" + "std.sdf", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
		xmlSerializer.Serialize(fileStream, sd);
		fileStream.Close();
	}

	#endregion

	#region WPF3 日のスケジュール -----------------------------------------------------------------

	public void LoadDialog1_3(double ClientWidth, double ClientHeight)
	{
		WindowCanvas3 = NewCanvas(ClientWidth, ClientHeight);
		// The canvas starts hidden. Becoming visible raises WPF3VisibleEvent, which the delete
		// handlers also call directly to reload.
		WindowCanvas3.Visibility = Visibility.Hidden;
		WindowCanvas3.IsVisibleChanged += WPF3VisibleEvent;

		AddControl(WindowCanvas3, new Label(), "WPF3LabelText1", 10, 0).FontSize = 30;
		WPF3LabelText1.FontWeight = FontWeights.Bold;
		AddButton(WindowCanvas3, "WPF3Button1", Picture("icon4.ico"), "戻る", 285, 13, 25, WPF3Button1Event);
		AddButton(WindowCanvas3, "WPF3Button8", "比較", "前後 15 日のチャート", 245, 13, 35, WPF3Button8Event);

		// 10 分単位 144 コマのチャート（1 行 6 時間）
		DayChart = new ChartClass();
		// The 144 cells are 24 hours in 10-minute steps. SizeChangEvent lays them out in four rows
		// of 36, six hours per row.
		DayChart.Body = new Label[144];
		DayChart.Text = new TextBlock[24];
		DayChart.ChartThread = new System.Threading.Thread[144];
		DayChart.ChartColor = new Brush[144];
		DayChart.SearchNumber = new string[144];
		for (int i = 0; i < 144; i++)
		{
			DayChart.Body[i] = AddControl(WindowCanvas3, new Label(), "WPF3ChartBody" + i, 0, 0);
			// Foreground matches background, so any cell content is invisible while the cell stays
			// white.
			DayChart.Body[i].Foreground = DayChart.Body[i].Background = Brushes.White;
			DayChart.Body[i].BorderBrush = Brushes.LightGray;
			DayChart.Body[i].BorderThickness = new Thickness(0.5);
			DayChart.Body[i].Height = 20;
			DayChart.Body[i].MouseLeftButtonUp += WPF3ChartClick;
		}
		for (int i = 0; i < 24; i++)
			AddControl(WindowCanvas3, new TextBlock(), "WPF3ChartText" + i, 0, 0).Text = "" + i;

		string[] ListType = { "指定", "年一", "月一", "週一", "毎日", "検索" };
		for (int n = 1; n <= 2; n++)
		{
			// Pair 1 is the plus list and pair 2 the minus list: the delete handlers read
			// WPF3Listview1 for plus and WPF3Listview2 for minus.
			ComboBox combo = AddControl(WindowCanvas3, new ComboBox(), "WPF3Combo" + n, 10, 0);
			combo.Width = 60;
			foreach (string type in ListType)
				Module1.Add_ComboBoxItem(combo, type);
			combo.SelectionChanged += WPF3ComboSelectChange;
			ListView list = AddControl(WindowCanvas3, new ListView(), "WPF3Listview" + n, 10, 0);
			GridView view = Module1.Init_GridView(null, false);
			// The binding paths must match the ListClass2 property names Type, ListData1,
			// ListData2 and ListData3.
			view.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas3, "WPF3Column" + n + "_1", "Type", "種類", 40));
			view.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas3, "WPF3Column" + n + "_2", "ListData1", "開始", 110));
			view.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas3, "WPF3Column" + n + "_3", "ListData2", "終了", 110));
			view.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas3, "WPF3Column" + n + "_4", "ListData3", "予定", 150));
			list.View = view;
			list.SelectionMode = SelectionMode.Single;
		}
		WPF3Listview1.MouseDoubleClick += WPF3ListDoubleClick1;
		WPF3Listview2.MouseDoubleClick += WPF3ListDoubleClick2;
		// プラス スケジュール：追加、削除、選択したマイナスの元を検索
		AddButton(WindowCanvas3, "WPF3Button2", "追加", "プラス スケジュール の追加", 80, 0, 50, WPF3Button2Event);
		AddButton(WindowCanvas3, "WPF3Button3", "削除", "プラス スケジュール の削除", 135, 0, 50, WPF3Button3Event);
		AddButton(WindowCanvas3, "WPF3Button4", "検索", "選択した マイナス スケジュール の プラス スケジュール", 190, 0, 50, WPF3Button4Event);
		// マイナス スケジュール：追加、削除、選択したプラスに対するマイナスを検索
		AddButton(WindowCanvas3, "WPF3Button5", "追加", "選択した プラス スケジュール に対する マイナス スケジュール の追加", 80, 0, 50, WPF3Button5Event);
		AddButton(WindowCanvas3, "WPF3Button6", "削除", "マイナス スケジュール の削除", 135, 0, 50, WPF3Button6Event);
		AddButton(WindowCanvas3, "WPF3Button7", "検索", "選択した プラス スケジュール に対する マイナス スケジュール", 190, 0, 50, WPF3Button7Event);
	}

	#endregion

	#region WPF4 メモ帳 ---------------------------------------------------------------------------

	public void LoadDialog1_4(double ClientWidth, double ClientHeight)
	{
		WindowCanvas4 = NewCanvas(ClientWidth, ClientHeight);
		WindowCanvas4.Visibility = Visibility.Hidden;
		WindowCanvas4.IsVisibleChanged += WPF4VisibleEvent;

		AddControl(WindowCanvas4, new Label(), "WPF4LabelText1", 10, 0).FontSize = 30;
		WPF4LabelText1.FontWeight = FontWeights.Bold;
		AddButton(WindowCanvas4, "WPF4Button1", Picture("icon4.ico"), "戻る", 285, 13, 25, WPF4Button1Event);

		WPF4Listview1 = AddControl(WindowCanvas4, new ListView(), "WPF4Listview1", 10, 85);
		GridView view = Module1.Init_GridView(null, false);
		WPF4GridViewColumn1 = Module1.Init_GridViewColumn(WindowCanvas4, "WPF4GridViewColumn1", "ListData1", "メモ帳", ClientWidth - 30);
		view.Columns.Add(WPF4GridViewColumn1);
		WPF4Listview1.View = view;
		WPF4Listview1.SelectionMode = SelectionMode.Single;
		// The list shows ListCollection1 directly, so RemoveAt in WPF4Button4Event updates it
		// without resetting ItemsSource.
		WPF4Listview1.ItemsSource = WPFData.PrivateData[WriteCount].ListCollection1;
		WPF4Listview1.MouseDoubleClick += WPF4ListDoubleClick;

		WPF4Textbox1 = AddControl(WindowCanvas4, new TextBox(), "WPF4Textbox1", 10, 110);
		WPF4Textbox1.FontFamily = WPFData.WindowData.GothicFontFamily;
		WPF4Textbox1.AcceptsReturn = true;
		WPF4Textbox1.AcceptsTab = true;
		WPF4Textbox1.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;
		// The text box starts hidden, so the screen opens on the memo list.
		WPF4Textbox1.Visibility = Visibility.Hidden;

		WPF4Pic1 = Picture("pic8.bmp");
		WPF4Pic2 = Picture("pic9.bmp");
		WPF4Pic3 = Picture("pic10.bmp");
		WPF4Pic4 = Picture("pic11.bmp");
		AddButton(WindowCanvas4, "WPF4Button2", WPF4Pic1, "新規作成", 10, 55, 25, WPF4Button2Event);
		AddButton(WindowCanvas4, "WPF4Button3", WPF4Pic4, "保存", 40, 55, 25, WPF4Button3Event);
		AddButton(WindowCanvas4, "WPF4Button4", "×", "削除", 70, 55, 25, null);
		AddButton(WindowCanvas4, "WPF4Button5", "▲", "上へ", 100, 55, 25, WPF4Button5Event);
		AddButton(WindowCanvas4, "WPF4Button6", "▼", "下へ", 130, 55, 25, WPF4Button6Event);
		// 一覧の表示にする（削除ボタンのハンドラもここで付く）
		WPF4Button4Event2(null, null);
	}

	#endregion

	/// <summary>
	/// ウインドウの大きさに合わせて各画面を並べ直す
	/// </summary>
	public void SizeChangEvent(object sender, SizeChangedEventArgs args)
	{
		double cw = WindowCanvas.Width;
		double ch = WindowCanvas.Height;
		// On a real resize, where PreviousSize is non-zero, the canvas grows or shrinks by the
		// window's change, clamped at 320 by 380. For example, a 360-wide canvas becomes 460 when
		// the window goes from 376 to 476. With null args or on the first sizing, the current
		// canvas size is kept.
		if (args != null && args.PreviousSize.Width > 0)
		{
			cw = Math.Max(320, cw + args.NewSize.Width - args.PreviousSize.Width);
			ch = Math.Max(380, ch + args.NewSize.Height - args.PreviousSize.Height);
		}
		// All seven canvases share one size, so every builder must have run first; a null canvas
		// here throws.
		foreach (Canvas canvas in new Canvas[] { WindowCanvas, SettingCanvas, WindowCanvas2, WindowCanvas3, WindowCanvas4, WindowCanvas5, WindowCanvas6 })
		{
			canvas.Width = cw;
			canvas.Height = ch;
		}

		// WPF1 マス目
		LeaveSpace = 10;
		YearMonthSpace = 45;
		WeekSpace = 30;
		// With cw 360 and ch 440, DayWidth is floor(324 / 7) = 46 and DayHeight is floor(339 / 6)
		// = 56.
		DayWidth = Math.Floor((cw - LeaveSpace * 2 - 16) / 7);
		DayHeight = Math.Floor((ch - YearMonthSpace - WeekSpace - 26) / 6);
		// MoveLine runs before MoveDay because Day32 is placed from the line positions.
		MoveLine();
		MoveDay();
		TodaySelectLine();

		// WPF2、WPF5 の入力欄
		WPF2Textbox1.Width = cw - 20;
		WPF2Textbox1.Height = ch - 230;
		WPF5Textbox11.Width = cw - 20;
		WPF5Textbox11.Height = ch - 290;
		Canvas.SetLeft(WPF5Button2, cw - 105);
		Canvas.SetTop(WPF5Button2, ch - 33);

		// WPF3 チャートと一覧
		double w = (cw - 20) / 36;
		for (int i = 0; i < 144; i++)
		{
			DayChart.Body[i].Width = w;
			Canvas.SetLeft(DayChart.Body[i], 10 + (i % 36) * w);
			Canvas.SetTop(DayChart.Body[i], 70 + (i / 36) * 36);
		}
		for (int i = 0; i < 24; i++)
		{
			TextBlock text = WindowCanvas3.FindName("WPF3ChartText" + i) as TextBlock;
			// Hour labels mark every sixth cell, 15 above its row: hour 7 is in row 1 at column 6,
			// with top 91.
			Canvas.SetLeft(text, 10 + (i % 6) * 6 * w);
			Canvas.SetTop(text, 55 + (i / 6) * 36);
		}
		// The two lists share what remains below y 200 after 60 is set aside for the combo rows
		// and gaps. With ch 440, half is 90, so the rows start at 200 and 320 and the lists at 226
		// and 346.
		double half = (ch - 200 - 60) / 2;
		double[] Top = { 200, 200 + 30 + half };
		for (int n = 1; n <= 2; n++)
		{
			Canvas.SetTop(WindowCanvas3.FindName("WPF3Combo" + n) as UIElement, Top[n - 1]);
			for (int b = 0; b < 3; b++)
				Canvas.SetTop(WindowCanvas3.FindName("WPF3Button" + (n * 3 - 1 + b)) as UIElement, Top[n - 1]);
			ListView list = WindowCanvas3.FindName("WPF3Listview" + n) as ListView;
			list.Width = cw - 20;
			list.Height = half;
			Canvas.SetTop(list, Top[n - 1] + 26);
		}

		// WPF4 メモ帳
		WPF4Listview1.Width = WPF4Textbox1.Width = cw - 20;
		WPF4Listview1.Height = ch - 95;
		WPF4Textbox1.Height = ch - 120;

		// WPF6 前後 15 日のチャート（30 分ごとの線と枠）
		WPF6ScrollViewer.Width = cw;
		WPF6ScrollViewer.Height = ch - 55;
		WPF6ScrollCanvas.Width = cw - 20;
		// A day's 144 cells fit into cw minus 40, so cw 360 gives about 2.22 per cell.
		double w6 = (cw - 40) / 144;
		// There are 31 rows, one per day. Each row keeps the top already set on its first cell, so
		// only widths and horizontal positions change here.
		for (int i = 0; i < 31; i++)
		{
			double top = Canvas.GetTop(CompChart[i].Body[0]);
			Canvas.SetLeft(CompChart[i].Title, 10);
			for (int j = 0; j < 144; j++)
			{
				CompChart[i].Body[j].Width = w6;
				Canvas.SetLeft(CompChart[i].Body[j], 10 + j * w6);
			}
			// Borders 0 to 48 are ticks 1 wide at every third cell, which is every 30 minutes.
			// They are 25 tall on even x (the hour) and 10 on odd x (the half hour). Border 49 is
			// a full-width frame, 25 high, at the row's left.
			for (int x = 0; x < 50; x++)
			{
				CompChart[i].Line[x].Width = x < 49 ? 1 : 144 * w6;
				CompChart[i].Line[x].Height = x < 49 && x % 2 == 1 ? 10 : 25;
				CompChart[i].Line[x].IsHitTestVisible = false;
				Canvas.SetLeft(CompChart[i].Line[x], 10 + (x < 49 ? x * 3 * w6 : 0));
				Canvas.SetTop(CompChart[i].Line[x], top);
			}
			for (int y = 0; y < 24; y++)
				Canvas.SetLeft(CompChart[i].Text[y], 10 + y * 6 * w6);
		}
	}
}
