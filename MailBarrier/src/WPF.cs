/*
 * Builds the main mail window. The constructor loads the whitelist and saved window sizes, fills
 * ListCollection1 from WPFData.MailData, and lays out two buttons above a list of received mail.
 * Double-clicking a row opens that mail through Module1.ShowDialogBox1. The first button loads a
 * user file chosen by the user into a PrivateModeClass slot of WPFData.PrivateData and opens
 * DialogBox3 on it; the second opens the whitelist dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

//
// Mail Barrier のメインウィンドウ：通常モードのメール一覧、プライベートモード、ホワイトリスト
//
partial class WPF : Window
{
	public Canvas WindowCanvas;

	public FontFamily UIFontFamily = SystemFonts.MessageFontFamily;

	// 通常モードで開いたメールのウィンドウの大きさ（MW、MH）
	public SD STData = new SD();

	public WPF(string WindowTitle, double ClientWidth, double ClientHeight) : base()
	{
		// The formatter must exist before LoadWhiteData, which deserializes white.wld through it.
		WPFData.BFormatter = new BinaryFormatter();
		Module1.LoadWhiteData();
		// Without a saved std.sdf, the default SD from the field initializer stays in place.
		if (File.Exists(Module1.SAppFolder() + "Mail Barrier\\std.sdf"))
		{
			FileStream stream = new FileStream(Module1.SAppFolder() + "Mail Barrier\\std.sdf", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
			STData = new XmlSerializer(typeof(SD)).Deserialize(stream) as SD;
			stream.Close();
		}
		WPFData.ListCollection1 = new ObservableCollection<ListClass1>();
		WPFData.ListCollection5 = new ObservableCollection<ListClass5>();
		// WPFData.MailData must already be set; null entries are skipped, and a read mail shows 済
		// in the last column.
		foreach (MAILDATA mail in WPFData.MailData)
		{
			if (mail != null) WPFData.ListCollection1.Add(new ListClass1(mail.number, mail.TransmitName, mail.subject, mail.from, mail.time, mail.open ? " 済" : ""));
		}

		this.BeginInit();
		WindowCanvas = new Canvas();
		WindowCanvas.BeginInit();
		// Gives the canvas its own name scope for the named controls created below.
		NameScope.SetNameScope(WindowCanvas, new NameScope());
		WindowCanvas.Width = ClientWidth;
		WindowCanvas.Height = ClientHeight;
		WindowCanvas.Background = SystemColors.MenuBarBrush;
		WindowCanvas.EndInit();
		this.Title = WindowTitle;
		this.Icon = BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
		this.FontFamily = UIFontFamily;
		this.FontSize = 12.0;
		this.Content = WindowCanvas;
		// The window takes its size from the canvas, and CanMinimize prevents resizing so the
		// fixed layout holds.
		this.SizeToContent = SizeToContent.WidthAndHeight;
		this.ResizeMode = ResizeMode.CanMinimize;
		this.EndInit();

		string[] buttons = { "プライベートモード", "ホワイトリスト" };
		for (int i = 0; i < 2; i++)
		{
			Button button = Module1.Init_Button(WindowCanvas, "Button" + (i + 1));
			button.Content = buttons[i];
			button.Width = 130;
			button.Height = 23;
			Canvas.SetLeft(button, 10 + 140 * i);
			Canvas.SetTop(button, 10);
			button.EndInit();
			// Button1 at x 10 opens private mode and Button2 at x 150 opens the whitelist.
			button.Click += i == 0 ? new RoutedEventHandler(ClickButton1) : new RoutedEventHandler(ClickButton2);
			WindowCanvas.Children.Add(button);
		}

		// 通常モードのメール一覧
		ListView list = Module1.Init_ListView(WindowCanvas, "List1");
		list.ItemsSource = WPFData.ListCollection1;
		GridView grid = Module1.Init_GridView(null, false);
		grid.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas, "List1Column1", "GroupName", "差出人", 100));
		grid.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas, "List1Column2", "ListData1", "件名", 200));
		grid.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas, "List1Column3", "ListData2", "アドレス", 120));
		grid.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas, "List1Column4", "ListData3", "日時", 100));
		grid.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas, "List1Column5", "ListData4", "既読", 40));
		list.View = grid;
		list.SelectionMode = SelectionMode.Single;
		// With the 600 by 400 client area, the list is 580 by 350 at (10, 40), leaving a 10-pixel
		// margin below and on both sides.
		list.Width = ClientWidth - 20;
		list.Height = ClientHeight - 50;
		Canvas.SetLeft(list, 10);
		Canvas.SetTop(list, 40);
		list.EndInit();
		list.MouseDoubleClick += ListDoubleClick;
		WindowCanvas.Children.Add(list);
	}

	//
	// 通常モードのメールを開く
	//
	public void ListDoubleClick(object sender, MouseButtonEventArgs args)
	{
		ListClass1 item = Module1.ListView_GetSelectedItem(WindowCanvas, "List1") as ListClass1;
		// Nothing happens when no row is selected; a normal-mode mail opens with PMopen false, no
		// file name and private number 0.
		if (item != null) Module1.ShowDialogBox1(this, false, "", 0, item.Number);
	}

	//
	// ユーザー情報ファイル（PrivateMode.uii）を選んでプライベートモードのメールボックスを開く
	//
	public void ClickButton1(object sender, RoutedEventArgs args)
	{
		System.Windows.Forms.OpenFileDialog openDialog = new System.Windows.Forms.OpenFileDialog();
		openDialog.FileName = "PrivateMode.uii";
		openDialog.Filter = "ユーザー情報ファイル（*.uii）|*.uii";
		openDialog.FilterIndex = 1;
		openDialog.Title = "ユーザーの選択";
		// Cancelling the file dialog leaves PrivateData untouched.
		if (openDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

		// A slot is free when it is null or its dialog is null; otherwise the array grows by one.
		int index = Array.FindIndex(WPFData.PrivateData, p => p == null || p.Dialog == null);
		if (index < 0)
		{
			index = WPFData.PrivateData.Length;
			Array.Resize(ref WPFData.PrivateData, index + 1);
		}
		PrivateModeClass data = new PrivateModeClass();
		data.PMFN = openDialog.FileName;
		// PMF is the folder of the chosen file with a trailing backslash, so std.sdf is looked for
		// in its Mail Barrier subfolder.
		data.PMF = Path.GetDirectoryName(data.PMFN) + "\\";
		FileStream stream = new FileStream(data.PMFN, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
		data.PData = new XmlSerializer(typeof(PM)).Deserialize(stream) as PM;
		stream.Close();
		data.STData = new SD();
		if (File.Exists(data.PMF + "Mail Barrier\\std.sdf"))
		{
			stream = new FileStream(data.PMF + "Mail Barrier\\std.sdf", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
			data.STData = new XmlSerializer(typeof(SD)).Deserialize(stream) as SD;
			stream.Close();
		}
		data.ListCollection = new ObservableCollection<ListClass1>();
		data.ListCollection2 = new ObservableCollection<ListClass5>();
		// The mail and card lists each start with a single null entry.
		data.MailData = new PMMD[1];
		data.CardData = new PMCD[1];
		// The slot is filled before DialogBox3 is built, since the dialog is given only the index
		// into PrivateData.
		WPFData.PrivateData[index] = data;
		data.Dialog = new DialogBox3(index);
		data.Dialog.DialogShow();
	}

	//
	// ホワイトリスト
	//
	public void ClickButton2(object sender, RoutedEventArgs args)
	{
		new DialogBox6(this).DialogShow();
	}
}
