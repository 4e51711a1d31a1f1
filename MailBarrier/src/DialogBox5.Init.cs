/*
 * Builds the card picker dialog, centred on its owner, with a source combo, two sort radio
 * buttons, a single-selection card list and two buttons. SizeChangEvent places the list and
 * buttons relative to the canvas size. The constructor calls it once with null arguments so the
 * controls are placed before any resize event arrives.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

//
// 名刺の選択：ウィンドウの初期化
//
partial class DialogBox5
{
	public DialogBox5(Window Owner, int WriteCount) : base()
	{
		this.WriteCount = WriteCount;
		this.BeginInit();
		this.WindowCanvas = new Canvas();
		this.WindowCanvas.BeginInit();
		NameScope.SetNameScope(this.WindowCanvas, new NameScope());
		// The size is fixed at 500 x 300 and is not read from any stored setting.
		this.WindowCanvas.Width = 500;
		this.WindowCanvas.Height = 300;
		this.WindowCanvas.Background = SystemColors.MenuBarBrush;
		this.WindowCanvas.EndInit();
		this.Title = "Mail Barrier - 名刺の選択";
		this.Icon = BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		this.Owner = Owner;
		this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
		this.FontFamily = WPFData.WindowData.UIFontFamily;
		this.FontSize = WPFData.WindowData.FontSize;
		this.Content = this.WindowCanvas;
		this.SizeToContent = SizeToContent.WidthAndHeight;
		this.EndInit();

		string[] sorts = { "登録順", "名前順" };
		for (int i = 0; i < 2; i++)
		{
			// These names repeat DialogBox3's, but this canvas has its own NameScope, so the two
			// do not clash.
			RadioButton radio = Module1.Init_RadioButton(this.WindowCanvas, "Expand4_Radio" + (i + 1));
			radio.Content = sorts[i];
			radio.IsChecked = i == 0;
			Canvas.SetLeft(radio, 170 + 80 * i);
			Canvas.SetTop(radio, 13);
			radio.EndInit();
			// The handler is attached after IsChecked is set, so the initial check raises no
			// event.
			radio.Checked += i == 0 ? new RoutedEventHandler(ClickRadioButton1) : new RoutedEventHandler(ClickRadioButton2);
			this.WindowCanvas.Children.Add(radio);
		}

		this.Listview = Module1.Init_ListView(this.WindowCanvas, "List1");
		GridView grid = Module1.Init_GridView(null, false);
		grid.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List1Column1", "ListData1", "", 30));
		grid.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List1Column2", "ListData2", "名前", 150));
		grid.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List1Column3", "ListData3", "アドレス", 170));
		grid.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List1Column4", "ListData4", "補足", 120));
		this.Listview.View = grid;
		this.Listview.SelectionMode = SelectionMode.Single;
		Canvas.SetLeft(this.Listview, 10);
		Canvas.SetTop(this.Listview, 40);
		this.Listview.EndInit();
		this.Listview.MouseDoubleClick += ListDoubleClick;
		this.WindowCanvas.Children.Add(this.Listview);

		string[] buttons = { "選択", "キャンセル" };
		for (int i = 0; i < 2; i++)
		{
			// The buttons get no position here; SizeChangEvent places them.
			Button button = Module1.Init_Button(this.WindowCanvas, "Button" + (i + 1));
			button.Content = buttons[i];
			button.Width = 90;
			button.Height = 23;
			button.EndInit();
			button.Click += i == 0 ? new RoutedEventHandler(ClickButton1) : new RoutedEventHandler(ClickButton2);
			this.WindowCanvas.Children.Add(button);
		}
		// The buttons are fetched by name so that SizeChangEvent can move them.
		this.Button1 = this.WindowCanvas.FindName("Button1") as Button;
		this.Button2 = this.WindowCanvas.FindName("Button2") as Button;

		// 0 はこのユーザーの名刺、1 は通常モードの名刺
		ComboBox combo = Module1.Init_ComboBox(this.WindowCanvas, "Combo1");
		Module1.Add_ComboBoxItem(combo, "プライベートモード");
		Module1.Add_ComboBoxItem(combo, "通常モード");
		combo.Width = 150;
		Canvas.SetLeft(combo, 10);
		Canvas.SetTop(combo, 10);
		combo.EndInit();
		combo.SelectionChanged += ComboSelectChange;
		this.WindowCanvas.Children.Add(combo);
		// The index is set last, after the list and the handler exist, so the initial source
		// selection goes through ComboSelectChange.
		combo.SelectedIndex = 0;
		SizeChangEvent(null, null);
	}

	public void SizeChangEvent(object sender, SizeChangedEventArgs args)
	{
		// Null arguments or the first layout leave the canvas as it is and only reposition the
		// controls.
		if (args != null && args.PreviousSize.Width != 0)
		{
			this.WindowCanvas.Width = this.WindowCanvas.Width + args.NewSize.Width - args.PreviousSize.Width;
			this.WindowCanvas.Height = this.WindowCanvas.Height + args.NewSize.Height - args.PreviousSize.Height;
		}
		// A 500 x 300 canvas gives a 480 x 220 list at (10, 40), and buttons at x 290 and 390 with
		// y 267. The second 90-wide button ends at 480, and the buttons end 10 above the bottom.
		this.Listview.Width = this.WindowCanvas.Width - 20;
		this.Listview.Height = this.WindowCanvas.Height - 80;
		Canvas.SetLeft(this.Button1, this.WindowCanvas.Width - 210);
		Canvas.SetTop(this.Button1, this.WindowCanvas.Height - 33);
		Canvas.SetLeft(this.Button2, this.WindowCanvas.Width - 110);
		Canvas.SetTop(this.Button2, this.WindowCanvas.Height - 33);
	}
}
