/*
 * Drives the shared-schedule main window. Picking a date on Calendar1 loads the year, month, week
 * and day schedule files, plus the file for the selected day, for both the PS and MS sides into
 * WPFData; ChartRenewal then colours a 144-slot day chart. Clicking a numbered slot passes its
 * number to Module1's search routines, which fill the two list views bound to WPFData's search
 * collections, and the delete buttons act on the selected entry and redraw the chart. The compare
 * button loads the same ten files for 31 days centred on the selected day into WPFData.CompData
 * and draws one 144-slot row per day. Slot values are worked out on worker threads, one per slot,
 * and copied onto the controls on the window thread after each Join.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

/// <summary>
/// メインウインドウ：共有スケジュール（Unification calendar）の日付選択、日チャート、比較チャート、
/// 検索と削除、プライベートモードのカレンダーを開く
/// </summary>
internal class WPF : Window
{
	public Canvas WindowCanvas;
	public FontFamily UIFontFamily = new FontFamily("Meiryo UI");
	public FontFamily GothicFontFamily = new FontFamily("MS Gothic");
	public CalendarSelect SelectDay = WPFData.SelectDay;
	/// <summary>
	/// One cell per 10 minutes of the day (144 slots), laid out in a single row of 25-pixel-high
	/// cells at y=200.
	/// </summary>
	public ChartClass DayChart = new ChartClass();
	/// <summary>
	/// One row per day of the comparison range, indexed from 15 days before the selected day, so
	/// row 15 is the selected day itself.
	/// </summary>
	public ChartCompClass[] CompChart = new ChartCompClass[31];
	public int WPF6ComparisonGroupNumber = -1;
	public Calendar Calendar1;
	public Label LabelText1;
	public ListView Listview1;
	public ListView Listview2;

	public WPF(string WindowTitle, double WindowX, double WindowY, double ClientWidth, double ClientHeight)
	{
		// The shared WPFData members are created before any control, because the list views bind
		// to these collections and LoadScheduleFile uses this formatter.
		WPFData.BFormatter = new BinaryFormatter();
		WPFData.randint = new Random();
		WPFData.ListCollection1 = new ObservableCollection<ListClass1>();
		WPFData.ListCollectionPSyear = new ObservableCollection<ListClass2>();
		WPFData.ListCollectionPSmonth = new ObservableCollection<ListClass2>();
		WPFData.ListCollectionPSweek = new ObservableCollection<ListClass2>();
		WPFData.ListCollectionPSday = new ObservableCollection<ListClass2>();
		WPFData.ListCollectionPSselect = new ObservableCollection<ListClass2>();
		WPFData.ListCollectionPSsearch = new ObservableCollection<ListClass2>();
		WPFData.ListCollectionMSyear = new ObservableCollection<ListClass2>();
		WPFData.ListCollectionMSmonth = new ObservableCollection<ListClass2>();
		WPFData.ListCollectionMSweek = new ObservableCollection<ListClass2>();
		WPFData.ListCollectionMSday = new ObservableCollection<ListClass2>();
		WPFData.ListCollectionMSselect = new ObservableCollection<ListClass2>();
		WPFData.ListCollectionMSsearch = new ObservableCollection<ListClass2>();
		// All 31 CompDataClass slots exist before Module1.InitCompData runs and before
		// Button4Event assigns their arrays.
		for (int i = 0; i < 31; i++)
			WPFData.CompData[i] = new CompDataClass();
		Module1.InitCompData();

		BeginInit();
		WindowCanvas = new Canvas();
		WindowCanvas.BeginInit();
		NameScope.SetNameScope(WindowCanvas, new NameScope());
		WindowCanvas.Width = ClientWidth;
		WindowCanvas.Height = ClientHeight;
		WindowCanvas.Background = SystemColors.MenuBarBrush;
		WindowCanvas.EndInit();
		Title = WindowTitle;
		// The window icon is read from the embedded manifest resource named icon1.ico.
		Icon = BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		Left = WindowX;
		Top = WindowY;
		FontFamily = UIFontFamily;
		FontSize = 12;
		EndInit();

		// 日付の選択
		Calendar1 = new Calendar();
		Canvas.SetLeft(Calendar1, 10);
		Canvas.SetTop(Calendar1, 10);
		// The handler is attached here, so the SelectedDate assignment in MainWindowShow fires it
		// and loads today's schedules.
		Calendar1.SelectedDatesChanged += SelectDayEvent;
		WindowCanvas.Children.Add(Calendar1);

		LabelText1 = Module1.Init_Label(WindowCanvas, "LabelText1");
		LabelText1.FontSize = 20;
		LabelText1.FontWeight = FontWeights.Bold;
		Canvas.SetLeft(LabelText1, 200);
		Canvas.SetTop(LabelText1, 10);
		LabelText1.EndInit();
		WindowCanvas.Children.Add(LabelText1);

		AddButton("Button1", "プライベートモード", 200, 60, Button1Event);
		AddButton("Button4", "比較", 330, 60, Button4Event);

		// 日チャート（10分単位 144 コマ）
		double w = (ClientWidth - 20) / 144.0;
		DayChart.Body = new Label[144];
		DayChart.Text = new TextBlock[24];
		DayChart.ChartThread = new Thread[144];
		DayChart.ChartColor = new Brush[144];
		DayChart.SearchNumber = new string[144];
		for (int i = 0; i < 144; i++)
		{
			DayChart.Body[i] = ChartCell(WindowCanvas, "DayChartBody" + i, 10 + w * i, 200, w);
			DayChart.Body[i].MouseLeftButtonUp += ChartClick;
			// Every sixth cell begins a new hour, so this yields the 24 hour labels 0 to 23, each
			// aligned with its hour's first cell.
			if (i % 6 == 0)
			{
				DayChart.Text[i / 6] = Module1.Init_TextBlock(WindowCanvas, "DayChartText" + i / 6);
				DayChart.Text[i / 6].Text = "" + i / 6;
				Canvas.SetLeft(DayChart.Text[i / 6], 10 + w * i);
				// This sits just below the cells, which run from y=200 to y=225.
				Canvas.SetTop(DayChart.Text[i / 6], 228);
				DayChart.Text[i / 6].EndInit();
				WindowCanvas.Children.Add(DayChart.Text[i / 6]);
			}
		}

		// 検索結果（プラス／マイナス スケジュール）と削除
		Listview1 = AddList("Listview1", WPFData.ListCollectionPSsearch, 10, 250, (ClientWidth - 30) / 2);
		Listview2 = AddList("Listview2", WPFData.ListCollectionMSsearch, 20 + (ClientWidth - 30) / 2, 250, (ClientWidth - 30) / 2);
		AddButton("Button2", "削除", 10, 380, Button2Event);
		AddButton("Button3", "削除", 20 + (ClientWidth - 30) / 2, 380, Button3Event);

		// 比較チャート（選択日の前後 15 日）
		ScrollViewer Scroll = new ScrollViewer();
		Scroll.Width = ClientWidth;
		// The scroll area fills everything below the lists and their delete buttons, from y=410
		// down to the client bottom.
		Scroll.Height = ClientHeight - 410;
		Canvas.SetTop(Scroll, 410);
		WindowCanvas.Children.Add(Scroll);
		Canvas ScrollCanvas = new Canvas();
		NameScope.SetNameScope(ScrollCanvas, new NameScope());
		ScrollCanvas.Width = ClientWidth - 20;
		// Each day row takes 45 pixels: a title at i*45 and the cells 20 pixels lower.
		ScrollCanvas.Height = 31 * 45;
		Scroll.Content = ScrollCanvas;
		for (int i = 0; i < 31; i++)
		{
			CompChart[i] = new ChartCompClass();
			CompChart[i].Title = Module1.Init_Label(ScrollCanvas, "CompChartTitle" + i);
			Canvas.SetTop(CompChart[i].Title, i * 45);
			CompChart[i].Title.EndInit();
			ScrollCanvas.Children.Add(CompChart[i].Title);
			CompChart[i].Body = new Label[144];
			CompChart[i].ChartThread = new Thread[144];
			CompChart[i].ChartColor = new Brush[144];
			for (int j = 0; j < 144; j++)
				CompChart[i].Body[j] = ChartCell(ScrollCanvas, "CompChartBody" + i + "_" + j, 10 + w * j, i * 45 + 20, w);
		}
	}

	Label ChartCell(Canvas TargetCanvas, string Name, double X, double Y, double Width)
	{
		Label Cell = Module1.Init_Label(TargetCanvas, Name);
		// Foreground equals Background, so the slot number that ChartRenewal stores in Content
		// stays hidden. ChartClick still reads that number from Content.
		Cell.Foreground = Brushes.White;
		Cell.Background = Brushes.White;
		Cell.BorderBrush = Brushes.LightGray;
		Cell.BorderThickness = new Thickness(0.5);
		Cell.Width = Width;
		Cell.Height = 25;
		Canvas.SetLeft(Cell, X);
		Canvas.SetTop(Cell, Y);
		Cell.EndInit();
		TargetCanvas.Children.Add(Cell);
		return Cell;
	}

	void AddButton(string Name, string Text, double X, double Y, RoutedEventHandler Handler)
	{
		Button Button = Module1.Init_Button(WindowCanvas, Name);
		Button.Content = Text;
		Button.Width = 120;
		Button.Height = 23;
		Canvas.SetLeft(Button, X);
		Canvas.SetTop(Button, Y);
		Button.EndInit();
		Button.Click += Handler;
		WindowCanvas.Children.Add(Button);
	}

	ListView AddList(string Name, ObservableCollection<ListClass2> Source, double X, double Y, double Width)
	{
		ListView List = Module1.Init_ListView(WindowCanvas, Name);
		GridView View = Module1.Init_GridView(null, false);
		// The type column has a fixed 40 pixels. Each of the three data columns takes 30% of the
		// list width and binds to the ListClass2 member named in the third argument.
		View.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas, Name + "Column1", "Type", "種類", 40));
		View.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas, Name + "Column2", "ListData1", "開始", Width * 0.3));
		View.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas, Name + "Column3", "ListData2", "終了", Width * 0.3));
		View.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas, Name + "Column4", "ListData3", "予定", Width * 0.3));
		List.View = View;
		List.ItemsSource = Source;
		List.Width = Width;
		List.Height = 125;
		Canvas.SetLeft(List, X);
		Canvas.SetTop(List, Y);
		List.EndInit();
		WindowCanvas.Children.Add(List);
		return List;
	}

	/// <summary>
	/// メインウインドウの表示
	/// </summary>
	public void MainWindowShow(double ClientWidth, double ClientHeight)
	{
		Content = WindowCanvas;
		// The window takes its size from WindowCanvas, so the ClientWidth and ClientHeight passed
		// to the constructor set the client area.
		SizeToContent = SizeToContent.WidthAndHeight;
		Show();
		// This is set after Show, and it raises SelectedDatesChanged, which loads today's data
		// into the chart.
		Calendar1.SelectedDate = DateTime.Today;
	}

	/// <summary>
	/// 共有スケジュールを読み込む（先頭の FileVer が 1 のときだけ有効）
	/// </summary>
	public static SCHEDULEDATA[] LoadScheduleFile(string FileName, ref int Counter)
	{
		Counter = 0;
		// A missing file yields a one-element array holding a default SCHEDULEDATA, with Counter
		// left at 0.
		if (!File.Exists(Module1.SAppFolder() + "Unification calendar\\" + FileName))
			return new SCHEDULEDATA[] { new SCHEDULEDATA() };
		// FileShare.ReadWrite lets the file be opened while another handle already has it open for
		// writing.
		FileStream fileStream = new FileStream(Module1.SAppFolder() + "Unification calendar\\" + FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
		SCHEDULEDATA[] Data = WPFData.BFormatter.Deserialize(fileStream) as SCHEDULEDATA[];
		fileStream.Close();
		// The whole array is returned either way, but Counter reports its length only when the
		// first entry's FileVer is 1. Callers treat Counter as the number of usable entries.
		if (Data[0].FileVer == 1)
			Counter = Data.Length;
		return Data;
	}

	/// <summary>
	/// 選択した日の共有スケジュールを読み込み、日チャートを作り直す
	/// </summary>
	public void SelectDayEvent(object sender, SelectionChangedEventArgs e)
	{
		// SelectedDate is null when the selection is cleared, and nothing is reloaded then.
		if (Calendar1.SelectedDate == null)
			return;
		DateTime Day = Calendar1.SelectedDate.Value;
		SelectDay.Year = Day.Year;
		SelectDay.Month = Day.Month;
		SelectDay.Day = Day.Day;
		// DayOfWeek numbering starts at Sunday = 0.
		SelectDay.Week = (int)Day.DayOfWeek;
		LabelText1.Content = Day.Year + "年" + Day.Month + "月" + Day.Day + "日";
		// Folders and file names are not zero-padded. Month 3, day 5 reads "<year>\3\ps5.psd" and
		// "<year>\3\ms5.psd".
		string DayPath = Day.Year + "\\" + Day.Month + "\\";
		WPFData.PSyear = LoadScheduleFile("psyear.ysd", ref WPFData.PSyearCounter);
		WPFData.PSmonth = LoadScheduleFile("psmonth.msd", ref WPFData.PSmonthCounter);
		WPFData.PSweek = LoadScheduleFile("psweek.wsd", ref WPFData.PSweekCounter);
		WPFData.PSday = LoadScheduleFile("psday.dsd", ref WPFData.PSdayCounter);
		WPFData.PSselect = LoadScheduleFile(DayPath + "ps" + Day.Day + ".psd", ref WPFData.PSselectCounter);
		WPFData.MSyear = LoadScheduleFile("msyear.ysd", ref WPFData.MSyearCounter);
		WPFData.MSmonth = LoadScheduleFile("msmonth.msd", ref WPFData.MSmonthCounter);
		WPFData.MSweek = LoadScheduleFile("msweek.wsd", ref WPFData.MSweekCounter);
		WPFData.MSday = LoadScheduleFile("msday.dsd", ref WPFData.MSdayCounter);
		WPFData.MSselect = LoadScheduleFile(DayPath + "ms" + Day.Day + ".psd", ref WPFData.MSselectCounter);
		// Earlier search results belong to the previous day, so they are dropped before the chart
		// is redrawn.
		WPFData.ListCollectionPSsearch.Clear();
		WPFData.ListCollectionMSsearch.Clear();
		ChartRenewal();
	}

	/// <summary>
	/// 144 スレッドで日チャートの色と番号を求めて表示する
	/// </summary>
	public void ChartRenewal()
	{
		for (int i = 0; i < 144; i++)
		{
			// Each thread gets its slot index 0 to 143 as the start parameter.
			DayChart.ChartThread[i] = new Thread(new ParameterizedThreadStart(new Unification_calendar.ChartThreadclass().ChartRenewal));
			DayChart.ChartThread[i].IsBackground = true;
			DayChart.ChartThread[i].Start(i);
		}
		for (int i = 0; i < 144; i++)
		{
			// The cells are updated on the window thread only after that slot's thread has
			// finished, because WPF controls may only be changed by the thread that created them.
			DayChart.ChartThread[i].Join();
			DayChart.Body[i].Foreground = DayChart.ChartColor[i];
			DayChart.Body[i].Background = DayChart.ChartColor[i];
			// The slot number is kept in Content, where ChartClick reads it back. The matching
			// colours keep it out of sight.
			DayChart.Body[i].Content = DayChart.SearchNumber[i];
		}
	}

	/// <summary>
	/// チャートのコマをクリック：そのコマのプラス スケジュールと、それに対するマイナス スケジュールを検索
	/// </summary>
	public void ChartClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
	{
		// The lists are cleared first, so a click on an empty slot also clears any earlier
		// results.
		WPFData.ListCollectionPSsearch.Clear();
		WPFData.ListCollectionMSsearch.Clear();
		string SN = (sender as Label).Content as string;
		// An empty or null Content marks a slot that has no number, and nothing is searched.
		if (string.IsNullOrEmpty(SN))
			return;
		Module1.SearchPSExecution(SN);
		Module1.SearchMSExecution(SN);
		// SearchMSExecution は MSselect を最後に読んだファイルで上書きするので、選択日のファイルを読み直す
		WPFData.MSselect = LoadScheduleFile(SelectDay.Year + "\\" + SelectDay.Month + "\\ms" + SelectDay.Day + ".psd", ref WPFData.MSselectCounter);
	}

	public void Button1Event(object sender, RoutedEventArgs e)
	{
		Microsoft.Win32.OpenFileDialog openDialog = new Microsoft.Win32.OpenFileDialog();
		openDialog.Filter = "PrivateMode.uii|*.uii|*.*|*.*";
		if (openDialog.ShowDialog(this) == true)
			Module1.ShowDialogBox1(openDialog.FileName);
	}

	public void Button2Event(object sender, RoutedEventArgs e)
	{
		// SelectedIndex is -1 when nothing is selected, and the click is then ignored.
		if (Listview1.SelectedIndex > -1)
		{
			Module1.DeletePSExecution(Listview1.SelectedItem as ListClass2);
			// The chart is recomputed from WPFData after the deletion; the files are not reloaded.
			ChartRenewal();
		}
	}

	public void Button3Event(object sender, RoutedEventArgs e)
	{
		if (Listview2.SelectedIndex > -1)
		{
			Module1.DeleteMSExecution(Listview2.SelectedItem as ListClass2);
			ChartRenewal();
		}
	}

	/// <summary>
	/// 比較チャート：選択日の前後 15 日の共有スケジュールを 1 日 1 行で表示する
	/// </summary>
	public void Button4Event(object sender, RoutedEventArgs e)
	{
		// AddDays crosses month and year boundaries, so for day 5 the range starts 15 days earlier
		// in the previous month.
		DateTime StartDay = new DateTime(SelectDay.Year, SelectDay.Month, SelectDay.Day).AddDays(-15);
		int Counter = 0;
		for (int i = 0; i < 31; i++)
		{
			DateTime Day = StartDay.AddDays(i);
			// Each row gets its own CalendarSelect, which is handed to that row's 144 threads.
			CalendarSelect DayCS = new CalendarSelect();
			DayCS.Year = Day.Year;
			DayCS.Month = Day.Month;
			DayCS.Day = Day.Day;
			DayCS.Week = (int)Day.DayOfWeek;
			CompChart[i].Title.Content = Day.Year + "年" + Day.Month + "月" + Day.Day + "日";
			WPFData.CompData[i].PSyear = LoadScheduleFile("psyear.ysd", ref Counter);
			// Trimming to Counter removes the default entry returned for a missing file and any
			// file whose FileVer is not 1, leaving an empty array in both cases.
			Array.Resize(ref WPFData.CompData[i].PSyear, Counter);
			WPFData.CompData[i].PSmonth = LoadScheduleFile("psmonth.msd", ref Counter);
			Array.Resize(ref WPFData.CompData[i].PSmonth, Counter);
			WPFData.CompData[i].PSweek = LoadScheduleFile("psweek.wsd", ref Counter);
			Array.Resize(ref WPFData.CompData[i].PSweek, Counter);
			WPFData.CompData[i].PSday = LoadScheduleFile("psday.dsd", ref Counter);
			Array.Resize(ref WPFData.CompData[i].PSday, Counter);
			WPFData.CompData[i].PSselect = LoadScheduleFile(Day.Year + "\\" + Day.Month + "\\ps" + Day.Day + ".psd", ref Counter);
			Array.Resize(ref WPFData.CompData[i].PSselect, Counter);
			WPFData.CompData[i].MSyear = LoadScheduleFile("msyear.ysd", ref Counter);
			Array.Resize(ref WPFData.CompData[i].MSyear, Counter);
			WPFData.CompData[i].MSmonth = LoadScheduleFile("msmonth.msd", ref Counter);
			Array.Resize(ref WPFData.CompData[i].MSmonth, Counter);
			WPFData.CompData[i].MSweek = LoadScheduleFile("msweek.wsd", ref Counter);
			Array.Resize(ref WPFData.CompData[i].MSweek, Counter);
			WPFData.CompData[i].MSday = LoadScheduleFile("msday.dsd", ref Counter);
			Array.Resize(ref WPFData.CompData[i].MSday, Counter);
			WPFData.CompData[i].MSselect = LoadScheduleFile(Day.Year + "\\" + Day.Month + "\\ms" + Day.Day + ".psd", ref Counter);
			Array.Resize(ref WPFData.CompData[i].MSselect, Counter);
			// A row's threads start as soon as its data is loaded, so later days load while
			// earlier rows are computing. That makes 31 × 144 = 4464 threads in all.
			for (int j = 0; j < 144; j++)
			{
				CompChart[i].ChartThread[j] = new Thread(new ChartCompThreadclass(i, j, DayCS).ChartRenewal);
				CompChart[i].ChartThread[j].IsBackground = true;
				CompChart[i].ChartThread[j].Start();
			}
		}
		// Colours are applied on the window thread only after each thread has been joined, just as
		// in ChartRenewal.
		for (int i = 0; i < 31; i++)
		{
			for (int j = 0; j < 144; j++)
			{
				CompChart[i].ChartThread[j].Join();
				CompChart[i].Body[j].Foreground = CompChart[i].ChartColor[j];
				CompChart[i].Body[j].Background = CompChart[i].ChartColor[j];
			}
		}
		// Module1.InitCompData runs only after every comparison thread has finished with CompData.
		Module1.InitCompData();
	}
}
