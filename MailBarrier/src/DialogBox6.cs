/*
 * Shows and edits the whitelist held in WPFData.WhietData. The constructor builds a canvas with an
 * address box, a whole-address check box, an Add button and a ListView whose context menu offers
 * Delete, then fills ListCollection from the array. ClickButton1 and PopupClick1 change the array
 * and ListCollection at the same position and then call Module1.SaveWhiteData. This keeps the rows
 * on screen and the saved array in the same order.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.ObjectModel;

class DialogBox6 : Window, IDisposable 
{
	#region " コードの定義 "
	public Canvas WindowCanvas = null;
	public ObservableCollection<WhiteListClass> ListCollection;
	#endregion
	public DialogBox6(Window Owner) : base()
	{
		this.BeginInit();
		this.WindowCanvas = new Canvas();
		this.WindowCanvas.BeginInit();
		// The control names passed to the Module1 Init_ helpers below ("List", "Textbox1",
		// "Check1", "MenuItem1") are the ones the handlers later pass back to Module1 to reach the
		// same controls.
		NameScope.SetNameScope(this.WindowCanvas, new NameScope());
		this.WindowCanvas.Width = 400;
		this.WindowCanvas.Height = 300;
		this.WindowCanvas.Background = SystemColors.MenuBarBrush;
		this.WindowCanvas.EndInit();
		this.Title = "Mail Barrier - ホワイトリスト";
		this.Icon = System.Windows.Media.Imaging.BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		this.Owner = Owner;
		this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
		this.FontFamily = WPFData.WindowData.UIFontFamily;
		this.FontSize = WPFData.WindowData.FontSize;
		this.Content = this.WindowCanvas;
		this.SizeToContent = SizeToContent.WidthAndHeight;
		this.EndInit();
		// 許可する送信者（Full はアドレス全体、そうでなければドメイン）
		ListCollection = new ObservableCollection<WhiteListClass>();
		// Filled in array order so that a row index is also an index into WhietData; PopupClick1
		// depends on this.
		foreach (WHITEDATA data in WPFData.WhietData)
			ListCollection.Add(new WhiteListClass(data.Address, data.Full ? "アドレス" : "ドメイン"));
		ListView list = Module1.Init_ListView(this.WindowCanvas, "List");
		list.ItemsSource = ListCollection;
		GridView grid = Module1.Init_GridView(null, false);
		grid.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "ListColumn1", "ListData1", "アドレス", 280));
		grid.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "ListColumn2", "ListData2", "一致", 80));
		list.View = grid;
		list.SelectionMode = SelectionMode.Single;
		list.Width = 380;
		list.Height = 240;
		Canvas.SetLeft(list, 10);
		Canvas.SetTop(list, 50);
		list.EndInit();
		ContextMenu popup = Module1.Init_ContextMenu(this.WindowCanvas, "PopupMenu1");
		popup.EndInit();
		popup.Opened += PopupOpen;
		popup.Closed += PopupClose;
		list.ContextMenu = popup;
		MenuItem menuItem = Module1.Init_MenuItem(this.WindowCanvas, "MenuItem1");
		menuItem.Header = "削除";
		// Disabled until PopupOpen sees a selected row, and PopupClose disables it again, so
		// Delete is offered only when a row is selected.
		menuItem.IsEnabled = false;
		menuItem.EndInit();
		menuItem.Click += PopupClick1;
		popup.Items.Add(menuItem);
		this.WindowCanvas.Children.Add(list);
		TextBox textbox = Module1.Init_TextBox(this.WindowCanvas, "Textbox1");
		textbox.Width = 200;
		textbox.Height = 23;
		Canvas.SetLeft(textbox, 10);
		Canvas.SetTop(textbox, 15);
		textbox.EndInit();
		this.WindowCanvas.Children.Add(textbox);
		CheckBox check = Module1.Init_CheckBox(this.WindowCanvas, "Check1");
		check.Content = "アドレス全体";
		check.IsChecked = true;
		Canvas.SetLeft(check, 220);
		Canvas.SetTop(check, 19);
		check.EndInit();
		this.WindowCanvas.Children.Add(check);
		Button button = Module1.Init_Button(this.WindowCanvas, "Button1");
		button.Content = "追加";
		button.Width = 60;
		button.Height = 23;
		Canvas.SetLeft(button, 330);
		Canvas.SetTop(button, 15);
		button.EndInit();
		button.Click += ClickButton1;
		this.WindowCanvas.Children.Add(button);
	}
	public void ClickButton1(object sender, RoutedEventArgs args)
	{
		WHITEDATA data = new WHITEDATA();
		data.Address = Module1.TextBox_GetText(this.WindowCanvas, "Textbox1");
		data.Full = Module1.CheckBox_GetChecked(this.WindowCanvas, "Check1");
		// An empty address is ignored. An address already in the list is appended again as a
		// separate entry.
		if (data.Address == "") return;
		// The new entry goes last in both the array and ListCollection, which keeps their indexes
		// aligned.
		Array.Resize(ref WPFData.WhietData, WPFData.WhietData.Length + 1);
		WPFData.WhietData[WPFData.WhietData.Length - 1] = data;
		ListCollection.Add(new WhiteListClass(data.Address, data.Full ? "アドレス" : "ドメイン"));
		Module1.TextBox_SetText(this.WindowCanvas, "Textbox1", "");
		Module1.SaveWhiteData();
	}
	public void PopupClick1(object sender, RoutedEventArgs args)
	{
		int index = Module1.ListView_GetSelectedIndex(this.WindowCanvas, "List");
		ListCollection.RemoveAt(index);
		// Copies around the removed slot. With 4 entries and index 1, the new array has 3 slots:
		// element 0 is copied first, then elements 2 and 3 move to slots 1 and 2.
		WHITEDATA[] list = new WHITEDATA[WPFData.WhietData.Length - 1];
		Array.Copy(WPFData.WhietData, 0, list, 0, index);
		Array.Copy(WPFData.WhietData, index + 1, list, index, list.Length - index);
		WPFData.WhietData = list;
		Module1.SaveWhiteData();
	}
	void ReleaseCanvas()
	{
		this.WindowCanvas = null;
	}
	void DisposeManaged()
	{
		ReleaseCanvas();
	}
	public void CloseEvent(object sender, EventArgs args)
	{
	}
	public void PopupOpen(object sender, RoutedEventArgs args)
	{
		if (Module1.ListBox_GetSelectedIndex(this.WindowCanvas, "List") >= 0)
		{
			Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem1", true);
		}
	}
	public void PopupClose(object sender, RoutedEventArgs args)
	{
		Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem1", false);
	}
	public void DialogShow()
	{
		Closed += CloseEvent;
		// ShowDialog blocks until the window closes, and every add and delete has already been
		// saved by then.
		ShowDialog();
	}
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both branches only drop the WindowCanvas reference.
		if (disposing)
			DisposeManaged();
		else
		{
			ReleaseCanvas();
		}
	}
	public new void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
