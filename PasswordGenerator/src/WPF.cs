/*
 * Builds the password generator window entirely in code and handles its events. The constructor
 * first reads font choices from the registry, then creates the canvas and its controls. Each
 * control is created through a Module1 Init_ helper with a name, so the handlers later find it by
 * that name on WindowCanvas instead of keeping it in a field. Combo1 sets the length, the radio
 * group sets the format, and Combo2 and Combo3 set sub-counts that are refilled whenever the
 * length changes. 作成 passes these to Module1.CreatePassword and shows the result in LabelText5;
 * コピー puts that text on the clipboard, and closing the window overwrites both.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Microsoft.Win32;

//
// WPF Object
//
partial class WPF : System.Windows.Window, System.IDisposable {
	
	//
	// ウィンドウの初期化
	//
	public WPF(string WindowTitle, double ClientWidth, double ClientHeight) : base() {
		//
		// レジストリからフォントを読み込む
		//
		LoadFontFamily();
		
		//
		// WPF オブジェクトの初期化開始
		//
		this.BeginInit();
		
		//
		// Canvas オブジェクト１
		//
		WindowCanvas = new System.Windows.Controls.Canvas();
		WindowCanvas.BeginInit();
		// Names given by Module1's Init_ helpers are registered in this scope, so FindName on
		// WindowCanvas finds Combo2, Combo3 and LabelText5 later, including controls placed in Group1.
		System.Windows.NameScope.SetNameScope(WindowCanvas, new System.Windows.NameScope());
		
		//
		// キャンバス
		//
		WindowCanvas.Width = ClientWidth;
		WindowCanvas.Height = ClientHeight;
		WindowCanvas.Background = System.Windows.SystemColors.MenuBarBrush;
		WindowCanvas.EndInit();
		this.Title = WindowTitle;
		//
		// 埋め込みリソースからアイコンを読み込む
		//
		this.Icon = System.Windows.Media.Imaging.BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
		this.FontFamily = UIFontFamily;
		this.FontSize = 12.0;
		this.Content = WindowCanvas;
		// With WidthAndHeight the window sizes itself to the canvas, so ClientWidth and
		// ClientHeight end up as the client area size.
		this.SizeToContent = System.Windows.SizeToContent.WidthAndHeight;
		this.Focusable = true;
		this.EndInit();
		//
		// ラベルオブジェクト
		//
		System.Windows.Controls.Label LabelText1;
		LabelText1 = Module1.Init_Label(WindowCanvas, "LabelText1");
		LabelText1.Content = "文字数";
		LabelText1.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
		Canvas.SetLeft(LabelText1, 20.0);
		Canvas.SetTop(LabelText1, 10.0);
		LabelText1.EndInit();
		WindowCanvas.Children.Add(LabelText1);
		//
		// コンボボックスオブジェクト
		//
		System.Windows.Controls.ComboBox Combo1;
		Combo1 = Module1.Init_ComboBox(WindowCanvas, "Combo1");
		Combo1.IsEnabled = true;
		Combo1.Width = 80.0;
		Combo1.Height = 21.0;
		System.Windows.Controls.Canvas.SetLeft(Combo1, 75.0);
		System.Windows.Controls.Canvas.SetTop(Combo1, 10.0);
		Combo1.EndInit();
		WindowCanvas.Children.Add(Combo1);
		{
			// Fills Combo1 with lengths 4 through 30, which gives 27 items written with full-width
			// digits by StrConv Wide. Item index i therefore means length i + 4; ClickButton1 and
			// ComboSelectChange both rely on this offset.
			int selectCount = 4;
			do {
				Module1.Add_ComboBoxItem(Combo1, Microsoft.VisualBasic.Strings.StrConv(selectCount.ToString(), Microsoft.VisualBasic.VbStrConv.Wide, 0) + "文字");
				selectCount = selectCount + 1;
			} while (selectCount < 31);
		}
		Combo1.SelectedIndex = 0;
		// The handler is attached only after SelectedIndex = 0, so this initial selection does not
		// trigger a refill.
		Combo1.SelectionChanged += ComboSelectChange;
		
		//
		// ラジオボタン用キャンバスオブジェクト
		//
		System.Windows.Controls.Canvas Group1;
		// Group1 is created in WindowCanvas's name scope but becomes the GroupBox content below;
		// the Canvas.SetLeft/SetTop values of its children are relative to the group box interior.
		Group1 = Module1.Init_Canvas(WindowCanvas, "Group1");
		
		//
		// グループボックスオブジェクト
		//
		System.Windows.Controls.GroupBox GroupBox1;
		GroupBox1 = Module1.Init_GroupBox(WindowCanvas, "GroupBox1");
		GroupBox1.Header = "形式";
		GroupBox1.BorderBrush = System.Windows.Media.Brushes.DarkGray;
		GroupBox1.Width = 243.0;
		GroupBox1.Height = 200.0;
		System.Windows.Controls.Canvas.SetLeft(GroupBox1, 15.0);
		System.Windows.Controls.Canvas.SetTop(GroupBox1, 40.0);
		GroupBox1.Content = Group1;
		GroupBox1.EndInit();
		WindowCanvas.Children.Add(GroupBox1);
		
		//
		// ラジオボタンオブジェクト
		//
		System.Windows.Controls.RadioButton Radio1;
		Radio1 = Module1.Init_RadioButton(WindowCanvas, "Radio1");
		Radio1.Content = "Ａ０Ｂ１Ｃ２Ｄ３Ｅ４Ｆ５Ｇ６";
		Radio1.GroupName = "RadioGroup1";
		Radio1.IsEnabled = true;
		// Radio1 starts checked, and its handler is attached afterwards, so Radio1TRUE does not
		// run at startup. The start state is instead set directly: Check1 enabled and
		// Combo2/Combo3 disabled, which matches what Radio1TRUE would set.
		Radio1.IsChecked = true;
		System.Windows.Controls.Canvas.SetLeft(Radio1, 10.0);
		System.Windows.Controls.Canvas.SetTop(Radio1, 5.0);
		Radio1.EndInit();
		Radio1.Checked += Radio1TRUE;
		Group1.Children.Add(Radio1);
		
		//
		// チェックボタンオブジェクト
		//
		System.Windows.Controls.CheckBox Check1;
		Check1 = Module1.Init_CheckBox(WindowCanvas, "Check1");
		Check1.Content = "先頭を数字にする";
		Check1.IsEnabled = true;
		Check1.IsChecked = false;
		System.Windows.Controls.Canvas.SetLeft(Check1, 45.0);
		System.Windows.Controls.Canvas.SetTop(Check1, 25.0);
		Check1.EndInit();
		Group1.Children.Add(Check1);

		//
		// ラジオボタンオブジェクト
		//
		System.Windows.Controls.RadioButton Radio2;
		Radio2 = Module1.Init_RadioButton(WindowCanvas, "Radio2");
		Radio2.Content = "ＡＢＣＤＥＦＧＨＩＪＫＬＭＮ";
		Radio2.GroupName = "RadioGroup1";
		Radio2.IsEnabled = true;
		Radio2.IsChecked = false;
		System.Windows.Controls.Canvas.SetLeft(Radio2, 10.0);
		System.Windows.Controls.Canvas.SetTop(Radio2, 45.0);
		Radio2.EndInit();
		// Radio2 and Radio3 share one handler because both turn off Check1 and both sub-count
		// combos.
		Radio2.Checked += Radio23TRUE;
		Group1.Children.Add(Radio2);
		//
		// ラジオボタンオブジェクト
		//
		System.Windows.Controls.RadioButton Radio3;
		Radio3 = Module1.Init_RadioButton(WindowCanvas, "Radio3");
		Radio3.Content = "０１２３４５６７８９０１２３";
		Radio3.GroupName = "RadioGroup1";
		Radio3.IsEnabled = true;
		Radio3.IsChecked = false;
		System.Windows.Controls.Canvas.SetLeft(Radio3, 10.0);
		System.Windows.Controls.Canvas.SetTop(Radio3, 65.0);
		Radio3.EndInit();
		Radio3.Checked += Radio23TRUE;
		Group1.Children.Add(Radio3);
		
		//
		// ラジオボタンオブジェクト
		//
		System.Windows.Controls.RadioButton Radio4;
		Radio4 = Module1.Init_RadioButton(WindowCanvas, "Radio4");
		Radio4.Content = "ＡＢＣＤＥＦＧ０１２３４５６";
		Radio4.GroupName = "RadioGroup1";
		Radio4.IsEnabled = true;
		Radio4.IsChecked = false;
		System.Windows.Controls.Canvas.SetLeft(Radio4, 10.0);
		System.Windows.Controls.Canvas.SetTop(Radio4, 85.0);
		Radio4.EndInit();
		Radio4.Checked += Radio4TRUE;
		Group1.Children.Add(Radio4);
		
		//
		// ラベルオブジェクト
		//
		System.Windows.Controls.Label LabelText2;
		LabelText2 = Module1.Init_Label(WindowCanvas, "LabelText2");
		LabelText2.Content = "アルファベットの数";
		LabelText2.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
		Canvas.SetLeft(LabelText2, 45.0);
		Canvas.SetTop(LabelText2, 105.0);
		LabelText2.EndInit();
		Group1.Children.Add(LabelText2);
		//
		// コンボボックスオブジェクト
		//
		System.Windows.Controls.ComboBox Combo2;
		Combo2 = Module1.Init_ComboBox(WindowCanvas, "Combo2");
		Combo2.IsEnabled = false;
		Combo2.Width = 80.0;
		Combo2.Height = 21.0;
		System.Windows.Controls.Canvas.SetLeft(Combo2, 140.0);
		System.Windows.Controls.Canvas.SetTop(Combo2, 105.0);
		Combo2.EndInit();
		Group1.Children.Add(Combo2);
		// These three fixed items match what ComboSelectChange would produce for the default
		// length of 4, which is counts 1 to 3.
		Module1.Add_ComboBoxItem(Combo2, "１文字");
		Module1.Add_ComboBoxItem(Combo2, "２文字");
		Module1.Add_ComboBoxItem(Combo2, "３文字");
		Combo2.SelectedIndex = 0;

		//
		// ラジオボタンオブジェクト
		//
		System.Windows.Controls.RadioButton Radio5;
		Radio5 = Module1.Init_RadioButton(WindowCanvas, "Radio5");
		Radio5.Content = "０１２３４５６ＡＢＣＤＥＦＧ";
		Radio5.GroupName = "RadioGroup1";
		Radio5.IsEnabled = true;
		Radio5.IsChecked = false;
		System.Windows.Controls.Canvas.SetLeft(Radio5, 10.0);
		System.Windows.Controls.Canvas.SetTop(Radio5, 130.0);
		Radio5.EndInit();
		Radio5.Checked += Radio5TRUE;
		Group1.Children.Add(Radio5);
		//
		// ラベルオブジェクト
		//
		System.Windows.Controls.Label LabelText3;
		LabelText3 = Module1.Init_Label(WindowCanvas, "LabelText3");
		LabelText3.Content = "数字の数";
		LabelText3.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
		Canvas.SetLeft(LabelText3, 45.0);
		Canvas.SetTop(LabelText3, 150.0);
		LabelText3.EndInit();
		Group1.Children.Add(LabelText3);
		//
		// コンボボックスオブジェクト
		//
		System.Windows.Controls.ComboBox Combo3;
		Combo3 = Module1.Init_ComboBox(WindowCanvas, "Combo3");
		Combo3.IsEnabled = false;
		Combo3.Width = 80.0;
		Combo3.Height = 21.0;
		System.Windows.Controls.Canvas.SetLeft(Combo3, 140.0);
		System.Windows.Controls.Canvas.SetTop(Combo3, 150.0);
		Combo3.EndInit();
		Group1.Children.Add(Combo3);
		Module1.Add_ComboBoxItem(Combo3, "１文字");
		Module1.Add_ComboBoxItem(Combo3, "２文字");
		Module1.Add_ComboBoxItem(Combo3, "３文字");
		Combo3.SelectedIndex = 0;
		//
		// ラベルオブジェクト
		//
		System.Windows.Controls.Label LabelText4;
		LabelText4 = Module1.Init_Label(WindowCanvas, "LabelText4");
		LabelText4.Content = "パスワード：";
		LabelText4.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
		Canvas.SetLeft(LabelText4, 20.0);
		Canvas.SetTop(LabelText4, 245.0);
		LabelText4.EndInit();
		WindowCanvas.Children.Add(LabelText4);
		//
		// ラベルオブジェクト
		//
		System.Windows.Controls.Label LabelText5;
		LabelText5 = Module1.Init_Label(WindowCanvas, "LabelText5");
		LabelText5.Content = "";
		LabelText5.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
		LabelText5.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
		LabelText5.Width = 273.0;
		LabelText5.Height = 26.0;
		Canvas.SetLeft(LabelText5, 0.0);
		Canvas.SetTop(LabelText5, 264.0);
		LabelText5.FontFamily = GothicFontFamily;
		// LabelText5 spans the canvas width from left 0 and centres its text, so passwords of any
		// length stay centred under the label.
		LabelText5.FontSize = 12.9;
		LabelText5.EndInit();
		WindowCanvas.Children.Add(LabelText5);

		//
		// コマンドボタン
		//
		System.Windows.Controls.Button Button1;
		Button1 = Module1.Init_Button(WindowCanvas, "Button1");
		Button1.Content = "作成";
		// IsDefault lets the Enter key press 作成.
		Button1.IsDefault = true;
		Button1.Width = 75.0;
		Button1.Height = 23.0;
		Canvas.SetLeft(Button1, 44.0);
		Canvas.SetTop(Button1, 295.0);
		Button1.EndInit();
		Button1.Click += ClickButton1;
		WindowCanvas.Children.Add(Button1);
		
		//
		// コマンドボタン
		//
		System.Windows.Controls.Button Button2;
		Button2 = Module1.Init_Button(WindowCanvas, "Button2");
		Button2.Content = "コピー";
		// Copy stays disabled until ClickButton1 has put a password into LabelText5.
		Button2.IsEnabled = false;
		Button2.Width = 75.0;
		Button2.Height = 23.0;
		Canvas.SetLeft(Button2, 154.0);
		Canvas.SetTop(Button2, 295.0);
		Button2.EndInit();
		Button2.Click += ClickButton2;
		WindowCanvas.Children.Add(Button2);
		// Closing is handled only to overwrite the clipboard and label; the handler does not set
		// Cancel, so the window still closes.
		this.Closing += CloseCancelEvent;
	}
	
	/// <summary>
	/// Both Dispose paths end here, so after disposal WindowCanvas is null and any handler that
	/// uses it must no longer run.
	/// </summary>
	private void ReleaseCanvas() {
		WindowCanvas = null;
	}
	
	private void DisposeManaged() {
		ReleaseCanvas();
	}
	
	//
	// デストラクタ
	//
	protected virtual void Dispose(bool disposing) {
		// Both branches have the same effect: DisposeManaged only calls ReleaseCanvas.
		if (disposing == true) {
			DisposeManaged();
		} else {
			ReleaseCanvas();
		}
	}
	
	//
	// デストラクタ
	//
	public void Dispose() {
		//
		// このクラスを破壊する
		//
		Dispose(true);
		//
		// デストラクタが複数回呼ばれるのを防止
		//
		GC.SuppressFinalize(this);
	}

	public System.Windows.Controls.Canvas WindowCanvas;
	public System.Windows.Media.FontFamily UIFontFamily;
	public System.Windows.Media.FontFamily GothicFontFamily;
	public void LoadFontFamily() {
		//
		// レジストリーから FontFamily を取得する
		//
		Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Timer and Time Alarm\\Data", false);
		if (RegKey != null) {
			// A missing value defaults to 1, which falls to the default case. The (int) cast
			// expects the value to be stored as a DWORD.
			int UIFont = (int)RegKey.GetValue("UseUIFont", 1);
			switch (UIFont) {
				case 2:
					// MeiryoKe_UIGothic
					UIFontFamily = new System.Windows.Media.FontFamily("MeiryoKe_UIGothic");
					break;
				case 3:
					// Meiryo UI
					UIFontFamily = new System.Windows.Media.FontFamily("Meiryo UI");
					break;
				default:
					// MS UI Gothic
					UIFontFamily = new System.Windows.Media.FontFamily("MS UI Gothic");
					break;
			}
			// Same scheme as UseUIFont: 2, 3 and 4 pick specific families, and any other number
			// picks MS Gothic.
			int GothicFont = (int)RegKey.GetValue("UseGothicFont", 1);
			switch (GothicFont) {
				case 2:
					// ＭＳ ゴシック
					GothicFontFamily = new System.Windows.Media.FontFamily("ＭＳ ゴシック");
					break;
				case 3:
					// MeiryoKe_Gothic
					GothicFontFamily = new System.Windows.Media.FontFamily("MeiryoKe_Gothic");
					break;
				case 4:
					// メイリオ
					GothicFontFamily = new System.Windows.Media.FontFamily("メイリオ");
					break;
				default:
					// MS Gothic
					GothicFontFamily = new System.Windows.Media.FontFamily("MS Gothic");
					break;
			}
			RegKey.Close();
		} else {
			UIFontFamily = new System.Windows.Media.FontFamily("MS UI Gothic");
			GothicFontFamily = new System.Windows.Media.FontFamily("MS Gothic");
		}
	}
	public void CloseCancelEvent(object sender, System.ComponentModel.CancelEventArgs args) {
		// Passing false means the data is not kept on the clipboard after the application exits.
		// This differs from ClickButton2, which passes true.
		System.Windows.Clipboard.SetDataObject("xxxxxxxxxxxxxxxxxxxxxxxxxxxxxx", false);
		// The label is overwritten as well, so the shown password does not remain in the window
		// while it closes.
		Module1.Label_SetContent(WindowCanvas, "LabelText5", "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxx");
	}
	public void ComboSelectChange(object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
		// The constructor attaches this handler after its SelectedIndex = 0, and this check skips
		// any call while WPFData.WindowData is not set. Combo2 and Combo3 keep their three fixed
		// items until the user picks a length.
		if (WPFData.WindowData != null) {
			System.Windows.Controls.ComboBox Combo2;
			System.Windows.Controls.ComboBox Combo3;
			Combo2 = (WindowCanvas.FindName("Combo2") as System.Windows.Controls.ComboBox);
			Combo3 = (WindowCanvas.FindName("Combo3") as System.Windows.Controls.ComboBox);
			Combo2.Items.Clear();
			Combo3.Items.Clear();
			// The upper bound is the selected length minus one, because Combo1 index + 4 gives the
			// length. For example, index 0 (length 4) gives items 1 to 3, and index 26 (length 30)
			// gives items 1 to 29. The selected index is re-read on every pass, but it does not
			// change during the loop.
			for (var Count = 1; (Count <= (Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo1") + 4 - 1)); Count++) {
				Module1.Add_ComboBoxItem(Combo2, Microsoft.VisualBasic.Strings.StrConv(Count.ToString(), Microsoft.VisualBasic.VbStrConv.Wide, 0) + "文字");
				Module1.Add_ComboBoxItem(Combo3, Microsoft.VisualBasic.Strings.StrConv(Count.ToString(), Microsoft.VisualBasic.VbStrConv.Wide, 0) + "文字");
			}
			// Clearing Items removes the selection, so index 0 is reset. This keeps the
			// ClickButton1 value (index + 1) at 1 or more.
			Combo2.SelectedIndex = 0;
			Combo3.SelectedIndex = 0;
		}
	}
	/// <summary>
	/// Only the Radio1 format uses Check1; Combo2 and Combo3 are turned off because the format has
	/// no count to choose.
	/// </summary>
	public void Radio1TRUE(object sender, System.Windows.RoutedEventArgs e) {
		Module1.CheckBox_SetEnabled(WindowCanvas, "Check1", true);
		Module1.ComboBox_SetEnabled(WindowCanvas, "Combo2", false);
		Module1.ComboBox_SetEnabled(WindowCanvas, "Combo3", false);
	}
	public void Radio23TRUE(object sender, System.Windows.RoutedEventArgs e) {
		Module1.CheckBox_SetEnabled(WindowCanvas, "Check1", false);
		Module1.ComboBox_SetEnabled(WindowCanvas, "Combo2", false);
		Module1.ComboBox_SetEnabled(WindowCanvas, "Combo3", false);
	}
	/// <summary>
	/// Radio4 enables only Combo2, the letter count; Radio5TRUE below mirrors this for Combo3, the
	/// digit count.
	/// </summary>
	public void Radio4TRUE(object sender, System.Windows.RoutedEventArgs e) {
		Module1.CheckBox_SetEnabled(WindowCanvas, "Check1", false);
		Module1.ComboBox_SetEnabled(WindowCanvas, "Combo2", true);
		Module1.ComboBox_SetEnabled(WindowCanvas, "Combo3", false);
	}
	public void Radio5TRUE(object sender, System.Windows.RoutedEventArgs e) {
		Module1.CheckBox_SetEnabled(WindowCanvas, "Check1", false);
		Module1.ComboBox_SetEnabled(WindowCanvas, "Combo2", false);
		Module1.ComboBox_SetEnabled(WindowCanvas, "Combo3", true);
	}
	/// <summary>
	/// 作成: a password of the length in Combo1 in the format of the checked radio, shown in
	/// LabelText5; Copy is enabled.
	/// </summary>
	public void ClickButton1(object sender, System.Windows.RoutedEventArgs e) {
		// Format 5 is the fallback when none of Radio1 to Radio4 is checked, which in this group
		// means Radio5. The loop counts down so that a lower number would win if two were checked.
		// For example, with Radio4 checked only i = 4 matches, so Format is 4.
		int Format = 5;
		for (int i = 4; i >= 1; i--) {
			if (Module1.RadioButton_GetChecked(WindowCanvas, "Radio" + i)) Format = i;
		}
		// Length is Combo1 index + 4, and the two counts are Combo2 and Combo3 index + 1. These
		// are passed even when those combos are disabled, so Module1.CreatePassword receives them
		// for every format.
		string Password = Module1.CreatePassword(Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo1") + 4, Format,
			Module1.CheckBox_GetChecked(WindowCanvas, "Check1"),
			Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo2") + 1,
			Module1.ComboBox_GetSelectedIndex(WindowCanvas, "Combo3") + 1);
		Module1.Label_SetContent(WindowCanvas, "LabelText5", Password);
		Module1.Button_SetEnabled(WindowCanvas, "Button2", true);
	}
	/// <summary>
	/// コピー: the shown password to the clipboard.
	/// </summary>
	public void ClickButton2(object sender, System.Windows.RoutedEventArgs e) {
		// The label Content is put on the clipboard with true, so the text stays available after
		// the application exits.
		System.Windows.Clipboard.SetDataObject((WindowCanvas.FindName("LabelText5") as System.Windows.Controls.Label).Content, true);
	}
}
