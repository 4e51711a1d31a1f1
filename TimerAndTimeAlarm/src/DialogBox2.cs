/*
 * Builds, entirely in code, a modal dialog that keeps a list of mail server entries: a list of
 * registered addresses with a delete menu, and an expander that holds the SMTP and POP3 entry
 * form. Controls are created through Module1 helpers on WindowCanvas and found again later by the
 * names given to them. The handlers share state only through those names, the static
 * WPFData.ServerData array and WPFData.ListCollection. Registering appends to the array and
 * deleting removes the selected index from it; each change rewrites Spsama.sai in the app folder
 * by XML serialization and then updates the shown list. The list's order must match the array's,
 * because deletion uses the list's selected index as the array index.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows;

internal partial class DialogBox2 : Window, IDisposable
{
	/// <summary>
	/// Root of the window's content. Every handler looks controls up in it by name, so it must stay
	/// set while the dialog is open.
	/// </summary>
	public Canvas WindowCanvas;
	
	/// <summary>
	/// Builds the whole control tree before the window is shown: first the canvas and window
	/// properties inside BeginInit/EndInit, then the list, its menu, the expander form and the
	/// cover label. The initial states set here (ports 25 and 110, both checkboxes ticked, Textbox3
	/// and Textbox4 enabled, Textbox8 and Textbox9 disabled) are the same ones ExpandClose1
	/// restores.
	/// </summary>
	public DialogBox2()
	{
		this.BeginInit();
		
		WindowCanvas = new Canvas();
		WindowCanvas.BeginInit();
		// Gives the canvas its own name scope, so FindName("List1") in PopupClick1 resolves
		// against this dialog's controls.
		System.Windows.NameScope.SetNameScope(WindowCanvas, new System.Windows.NameScope());
		WindowCanvas.Width = 355D;
		WindowCanvas.Height = 340D;
		WindowCanvas.Background = System.Windows.SystemColors.MenuBarBrush;
		WindowCanvas.EndInit();
		
		this.Title = "サーバー登録";
		this.Icon = BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		
		// Places the dialog relative to the owner window. With owner Left 100, ActualWidth 400 and
		// owner canvas width 380, this gives 100 + (400 - 380) * 0.5 = 110.
		this.Left = WPFData.WindowData.Left + (WPFData.WindowData.ActualWidth - WPFData.WindowData.WindowCanvas.Width)*0.5;
		// Adds the owner's height surplus over its canvas and subtracts half its width surplus.
		// With Top 50, ActualHeight 440, canvas height 400 and the same width surplus of 20, this
		// gives 50 + 40 - 10 = 80.
		this.Top = WPFData.WindowData.Top + (WPFData.WindowData.ActualHeight - WPFData.WindowData.WindowCanvas.Height) - (WPFData.WindowData.ActualWidth - WPFData.WindowData.WindowCanvas.Width)*0.5;
		
		this.FontFamily = WPFData.WindowData.UIFontFamily;
		this.FontSize = WPFData.WindowData.FontSize;
		
		this.Content = WindowCanvas;
		// The window takes its size from the 355 by 340 canvas rather than from fixed window
		// dimensions.
		this.SizeToContent = SizeToContent.WidthAndHeight;
		// WPFData.WindowData is dereferenced throughout this constructor for position, font and
		// input filters, so the owner window has to exist before this dialog is built.
		this.Owner = WPFData.WindowData;
		
		this.EndInit();
		
		ListView ListData1 = Module1.Init_ListView(WindowCanvas, "List1");
		// The view wraps the shared WPFData.ListCollection, the same collection that PopupClick1
		// removes from and ClickButton1 adds to.
		ListData1.ItemsSource = new System.Windows.Data.ListCollectionView(WPFData.ListCollection);
		GridView GridData1 = Module1.Init_GridView(null, false);
		GridData1.Columns.Add(Module1.Init_GridViewColumn(WindowCanvas, "List1Column1", "ListData1", "アドレス", 310));
		ListData1.View = GridData1;
		// Single selection keeps SelectedIndex and SelectedItem on one entry, which PopupClick1
		// uses as the index into WPFData.ServerData.
		ListData1.SelectionMode = SelectionMode.Single;
		ListData1.Width = 335;
		ListData1.Height = 300;
		Canvas.SetLeft(ListData1, 10);
		Canvas.SetTop(ListData1, 30);
		ListData1.EndInit();
		WindowCanvas.Children.Add(ListData1);
		
		ContextMenu Popup1 = Module1.Init_ContextMenu(WindowCanvas, "PopupMenu");
		Popup1.EndInit();
		Popup1.Opened += PopupOpen;
		Popup1.Closed += PopupClose;
		ListData1.ContextMenu = Popup1;
		
		MenuItem P1 = Module1.Init_MenuItem(WindowCanvas, "P1");
		// Delete starts disabled. PopupOpen enables it only when a row is selected and PopupClose
		// disables it again, so PopupClick1 runs only with a selection.
		P1.IsEnabled = false;
		P1.Header = "削除";
		P1.EndInit();
		P1.Click += new System.Windows.RoutedEventHandler(PopupClick1);
		Popup1.Items.Add(P1);
		
		Expander Expand1 = Module1.Init_Expander(WindowCanvas, "Expand1");
		Expand1.Header = "登録";
		Expand1.Background = System.Windows.SystemColors.MenuBarBrush;
		Expand1.BorderBrush = System.Windows.SystemColors.ActiveCaptionBrush;
		Expand1.BorderThickness = new Thickness(0);
		// Collapsed width is 100. ExpandOpen1 widens it to the canvas width of 355, and
		// ExpandClose1 sets it back to 100.
		Expand1.Width = 100;
		Canvas.SetLeft(Expand1, 0);
		Canvas.SetTop(Expand1, 0);
		Expand1.EndInit();
		Expand1.Expanded += new System.Windows.RoutedEventHandler(ExpandOpen1);
		Expand1.Collapsed += new System.Windows.RoutedEventHandler(ExpandClose1);
		
		Canvas ExpCanvas1 = Module1.Init_Canvas(WindowCanvas, "ExpandCanvas1");
		Expand1.Content = ExpCanvas1;
		// The expander is added to the canvas after the list, so the open form draws above it and
		// covers the list area below the header.
		ExpCanvas1.Height = 313;
		
		Label ExpandLabelText5 = Module1.Init_Label(WindowCanvas, "Expand1_LabelText5");
		ExpandLabelText5.Content = "メールアドレス";
		ExpandLabelText5.HorizontalAlignment = HorizontalAlignment.Left;
		Canvas.SetLeft(ExpandLabelText5, 5);
		Canvas.SetTop(ExpandLabelText5, 5);
		ExpandLabelText5.EndInit();
		ExpCanvas1.Children.Add(ExpandLabelText5);
		
		TextBox ExpandTextbox5 = Module1.Init_TextBox(WindowCanvas, "Expand1_Textbox5");
		ExpandTextbox5.MaxLength = 100;
		ExpandTextbox5.BorderThickness = new Thickness(1);
		System.Windows.Input.InputMethod.SetPreferredImeState(ExpandTextbox5, InputMethodState.Off);
		ExpandTextbox5.Width = 250;
		ExpandTextbox5.Height = 23;
		Canvas.SetLeft(ExpandTextbox5, 90);
		Canvas.SetTop(ExpandTextbox5, 5);
		ExpandTextbox5.EndInit();
		ExpandTextbox5.TextChanged += WPFData.WindowData.DirectInputOnly;
		ExpCanvas1.Children.Add(ExpandTextbox5);
		
		Label ExpandLabelText1 = Module1.Init_Label(WindowCanvas, "Expand1_LabelText1");
		ExpandLabelText1.Content = "SMTPサーバー";
		ExpandLabelText1.HorizontalAlignment = HorizontalAlignment.Left;
		Canvas.SetLeft(ExpandLabelText1, 5);
		Canvas.SetTop(ExpandLabelText1, 35);
		ExpandLabelText1.EndInit();
		ExpCanvas1.Children.Add(ExpandLabelText1);
		
		TextBox ExpandTextbox1 = Module1.Init_TextBox(WindowCanvas, "Expand1_Textbox1");
		ExpandTextbox1.MaxLength = 100;
		ExpandTextbox1.BorderThickness = new Thickness(1);
		System.Windows.Input.InputMethod.SetPreferredImeState(ExpandTextbox1, InputMethodState.Off);
		ExpandTextbox1.Width = 250;
		ExpandTextbox1.Height = 23;
		Canvas.SetLeft(ExpandTextbox1, 90);
		Canvas.SetTop(ExpandTextbox1, 35);
		ExpandTextbox1.EndInit();
		ExpandTextbox1.TextChanged += WPFData.WindowData.DirectInputOnly;
		ExpCanvas1.Children.Add(ExpandTextbox1);
		
		CheckBox ExpandCheck1 = Module1.Init_CheckBox(WindowCanvas, "Expand1_Check1");
		ExpandCheck1.Content = "送信時に認証が必要";
		// Ticked by default to match Textbox3 and Textbox4 starting enabled; TextBoxTRUE and
		// TextBoxFALSE keep the two in step.
		ExpandCheck1.IsChecked = true;
		Canvas.SetLeft(ExpandCheck1, 15);
		Canvas.SetTop(ExpandCheck1, 70);
		ExpandCheck1.EndInit();
		ExpandCheck1.Checked += TextBoxTRUE;
		ExpandCheck1.Unchecked += TextBoxFALSE;
		ExpCanvas1.Children.Add(ExpandCheck1);
		
		Label ExpandLabelText2 = Module1.Init_Label(WindowCanvas, "Expand1_LabelText2");
		ExpandLabelText2.Content = "ポート";
		ExpandLabelText2.HorizontalAlignment = HorizontalAlignment.Left;
		Canvas.SetLeft(ExpandLabelText2, 250);
		Canvas.SetTop(ExpandLabelText2, 65);
		ExpandLabelText2.EndInit();
		ExpCanvas1.Children.Add(ExpandLabelText2);
		
		TextBox ExpandTextbox2 = Module1.Init_TextBox(WindowCanvas, "Expand1_Textbox2");
		ExpandTextbox2.Text = "25";
		ExpandTextbox2.MaxLength = 100;
		ExpandTextbox2.BorderThickness = new Thickness(1);
		System.Windows.Input.InputMethod.SetPreferredImeState(ExpandTextbox2, InputMethodState.Off);
		ExpandTextbox2.Width = 50;
		ExpandTextbox2.Height = 23;
		Canvas.SetLeft(ExpandTextbox2, 290);
		Canvas.SetTop(ExpandTextbox2, 65);
		ExpandTextbox2.EndInit();
		// The port boxes use NumberOnly instead of DirectInputOnly. ClickButton1 still checks that
		// their text parses as an Int32.
		ExpandTextbox2.TextChanged += WPFData.WindowData.NumberOnly;
		ExpCanvas1.Children.Add(ExpandTextbox2);
		
		Label ExpandLabelText3 = Module1.Init_Label(WindowCanvas, "Expand1_LabelText3");
		ExpandLabelText3.Content = "アカウント名";
		ExpandLabelText3.HorizontalAlignment = HorizontalAlignment.Left;
		Canvas.SetLeft(ExpandLabelText3, 10);
		Canvas.SetTop(ExpandLabelText3, 95);
		ExpandLabelText3.EndInit();
		ExpCanvas1.Children.Add(ExpandLabelText3);
		
		TextBox ExpandTextbox3 = Module1.Init_TextBox(WindowCanvas, "Expand1_Textbox3");
		ExpandTextbox3.MaxLength = 100;
		ExpandTextbox3.IsEnabled = true;
		ExpandTextbox3.BorderThickness = new Thickness(1);
		System.Windows.Input.InputMethod.SetPreferredImeState(ExpandTextbox3, InputMethodState.Off);
		ExpandTextbox3.Width = 250;
		ExpandTextbox3.Height = 23;
		Canvas.SetLeft(ExpandTextbox3, 90);
		Canvas.SetTop(ExpandTextbox3, 95);
		ExpandTextbox3.EndInit();
		ExpandTextbox3.TextChanged += WPFData.WindowData.DirectInputOnly;
		ExpCanvas1.Children.Add(ExpandTextbox3);
		
		Label ExpandLabelText4 = Module1.Init_Label(WindowCanvas, "Expand1_LabelText4");
		ExpandLabelText4.Content = "パスワード";
		ExpandLabelText4.HorizontalAlignment = HorizontalAlignment.Left;
		Canvas.SetLeft(ExpandLabelText4, 10);
		Canvas.SetTop(ExpandLabelText4, 125);
		ExpandLabelText4.EndInit();
		ExpCanvas1.Children.Add(ExpandLabelText4);
		
		TextBox ExpandTextbox4 = Module1.Init_TextBox(WindowCanvas, "Expand1_Textbox4");
		ExpandTextbox4.MaxLength = 100;
		ExpandTextbox4.IsEnabled = true;
		ExpandTextbox4.BorderThickness = new Thickness(1);
		System.Windows.Input.InputMethod.SetPreferredImeState(ExpandTextbox4, InputMethodState.Off);
		ExpandTextbox4.Width = 250;
		ExpandTextbox4.Height = 23;
		Canvas.SetLeft(ExpandTextbox4, 90);
		Canvas.SetTop(ExpandTextbox4, 125);
		ExpandTextbox4.EndInit();
		ExpandTextbox4.TextChanged += WPFData.WindowData.DirectInputOnly;
		ExpCanvas1.Children.Add(ExpandTextbox4);
		
		Label ExpandLabelText6 = Module1.Init_Label(WindowCanvas, "Expand1_LabelText6");
		ExpandLabelText6.Content = "POP3サーバー";
		ExpandLabelText6.HorizontalAlignment = HorizontalAlignment.Left;
		Canvas.SetLeft(ExpandLabelText6, 5);
		Canvas.SetTop(ExpandLabelText6, 155);
		ExpandLabelText6.EndInit();
		ExpCanvas1.Children.Add(ExpandLabelText6);
		
		TextBox ExpandTextbox6 = Module1.Init_TextBox(WindowCanvas, "Expand1_Textbox6");
		ExpandTextbox6.MaxLength = 100;
		ExpandTextbox6.BorderThickness = new Thickness(1);
		System.Windows.Input.InputMethod.SetPreferredImeState(ExpandTextbox6, InputMethodState.Off);
		ExpandTextbox6.Width = 250;
		ExpandTextbox6.Height = 23;
		Canvas.SetLeft(ExpandTextbox6, 90);
		Canvas.SetTop(ExpandTextbox6, 155);
		ExpandTextbox6.EndInit();
		ExpandTextbox6.TextChanged += WPFData.WindowData.DirectInputOnly;
		ExpCanvas1.Children.Add(ExpandTextbox6);
		
		CheckBox ExpandCheck2 = Module1.Init_CheckBox(WindowCanvas, "Expand1_Check2");
		ExpandCheck2.Content = "送信と同じアカウントを使う";
		// Ticked by default to match Textbox8 and Textbox9 starting disabled. This box works the
		// opposite way to ExpandCheck1: ticking it disables the fields.
		ExpandCheck2.IsChecked = true;
		Canvas.SetLeft(ExpandCheck2, 15);
		Canvas.SetTop(ExpandCheck2, 190);
		ExpandCheck2.EndInit();
		ExpandCheck2.Checked += TextBoxTRUE2;
		ExpandCheck2.Unchecked += TextBoxFALSE2;
		ExpCanvas1.Children.Add(ExpandCheck2);
		
		Label ExpandLabelText7 = Module1.Init_Label(WindowCanvas, "Expand1_LabelText7");
		ExpandLabelText7.Content = "ポート";
		ExpandLabelText7.HorizontalAlignment = HorizontalAlignment.Left;
		Canvas.SetLeft(ExpandLabelText7, 250);
		Canvas.SetTop(ExpandLabelText7, 185);
		ExpandLabelText7.EndInit();
		ExpCanvas1.Children.Add(ExpandLabelText7);
		
		TextBox ExpandTextbox7 = Module1.Init_TextBox(WindowCanvas, "Expand1_Textbox7");
		ExpandTextbox7.Text = "110";
		ExpandTextbox7.MaxLength = 100;
		ExpandTextbox7.BorderThickness = new Thickness(1);
		System.Windows.Input.InputMethod.SetPreferredImeState(ExpandTextbox7, InputMethodState.Off);
		ExpandTextbox7.Width = 50;
		ExpandTextbox7.Height = 23;
		Canvas.SetLeft(ExpandTextbox7, 290);
		Canvas.SetTop(ExpandTextbox7, 185);
		ExpandTextbox7.EndInit();
		ExpandTextbox7.TextChanged += WPFData.WindowData.NumberOnly;
		ExpCanvas1.Children.Add(ExpandTextbox7);
		
		Label ExpandLabelText8 = Module1.Init_Label(WindowCanvas, "Expand1_LabelText8");
		ExpandLabelText8.Content = "アカウント名";
		ExpandLabelText8.HorizontalAlignment = HorizontalAlignment.Left;
		Canvas.SetLeft(ExpandLabelText8, 10);
		Canvas.SetTop(ExpandLabelText8, 215);
		ExpandLabelText8.EndInit();
		ExpCanvas1.Children.Add(ExpandLabelText8);
		
		TextBox ExpandTextbox8 = Module1.Init_TextBox(WindowCanvas, "Expand1_Textbox8");
		ExpandTextbox8.MaxLength = 100;
		ExpandTextbox8.IsEnabled = false;
		ExpandTextbox8.BorderThickness = new Thickness(1);
		System.Windows.Input.InputMethod.SetPreferredImeState(ExpandTextbox8, InputMethodState.Off);
		ExpandTextbox8.Width = 250;
		ExpandTextbox8.Height = 23;
		Canvas.SetLeft(ExpandTextbox8, 90);
		Canvas.SetTop(ExpandTextbox8, 215);
		ExpandTextbox8.EndInit();
		ExpandTextbox8.TextChanged += WPFData.WindowData.DirectInputOnly;
		ExpCanvas1.Children.Add(ExpandTextbox8);
		
		Label ExpandLabelText9 = Module1.Init_Label(WindowCanvas, "Expand1_LabelText9");
		ExpandLabelText9.Content = "パスワード";
		ExpandLabelText9.HorizontalAlignment = HorizontalAlignment.Left;
		Canvas.SetLeft(ExpandLabelText9, 10);
		Canvas.SetTop(ExpandLabelText9, 245);
		ExpandLabelText9.EndInit();
		ExpCanvas1.Children.Add(ExpandLabelText9);
		
		TextBox ExpandTextbox9 = Module1.Init_TextBox(WindowCanvas, "Expand1_Textbox9");
		ExpandTextbox9.MaxLength = 100;
		ExpandTextbox9.IsEnabled = false;
		ExpandTextbox9.BorderThickness = new Thickness(1);
		System.Windows.Input.InputMethod.SetPreferredImeState(ExpandTextbox9, InputMethodState.Off);
		ExpandTextbox9.Width = 250;
		ExpandTextbox9.Height = 23;
		Canvas.SetLeft(ExpandTextbox9, 90);
		Canvas.SetTop(ExpandTextbox9, 245);
		ExpandTextbox9.EndInit();
		ExpandTextbox9.TextChanged += WPFData.WindowData.DirectInputOnly;
		ExpCanvas1.Children.Add(ExpandTextbox9);
		
		Button ExpandButton1 = Module1.Init_Button(WindowCanvas, "Expand1_Button1");
		ExpandButton1.Content = "登録";
		// IsDefault lets Enter in any form field trigger ClickButton1.
		ExpandButton1.IsDefault = true;
		ExpandButton1.Width = 75;
		ExpandButton1.Height = 23;
		Canvas.SetLeft(ExpandButton1, 140);
		Canvas.SetTop(ExpandButton1, 280);
		ExpandButton1.EndInit();
		ExpandButton1.Click += new System.Windows.RoutedEventHandler(ClickButton1);
		ExpCanvas1.Children.Add(ExpandButton1);
		
		
		
		WindowCanvas.Children.Add(Expand1);
		
		
		
		// Stays hidden until ExpandOpen1 shows it. It spans x 100 to 355 (canvas width 355 minus
		// 100) across a 21-pixel strip beside the 100-wide expander header, and it draws above
		// earlier children because it is added last.
		Label BlankLabel = Module1.Init_Label(WindowCanvas, "BlankLabel");
		BlankLabel.Visibility = Visibility.Hidden;
		BlankLabel.Width = WindowCanvas.Width - 100;
		BlankLabel.Height = 21;
		Canvas.SetLeft(BlankLabel, 100);
		Canvas.SetTop(BlankLabel, 0);
		BlankLabel.EndInit();
		WindowCanvas.Children.Add(BlankLabel);
		
	}
	/// <summary>
	/// Only drops the reference to the canvas; nothing here closes the window or touches the
	/// controls themselves.
	/// </summary>
	private void ReleaseCanvas()
	{
		WindowCanvas = null;
	}
	private void DisposeCanvas()
	{
		ReleaseCanvas();
	}
	//Control「WindowCanvas」 のDispose
	protected virtual void Dispose(bool disposing)
	{
		// Both branches end in ReleaseCanvas, so the flag does not change the result.
		if (disposing){
			DisposeCanvas();
		} else {
			ReleaseCanvas();
		}
	}
	
	public void Dispose()
	{
		Dispose(true);
		// Call this only after the dialog has closed, because every handler dereferences
		// WindowCanvas and Dispose(true) sets it to null.
		GC.SuppressFinalize(this);
	}
	
	public void DialogShow()
	{
		// Subscribes before ShowDialog, which blocks until the dialog closes. Each call adds one
		// more handler.
		this.Closed += CloseEvent;
		this.ShowDialog();
	}
	
	public void CloseEvent(object sender, EventArgs args)
	{
	}
	
	public void PopupOpen(object e, System.Windows.RoutedEventArgs t)
	{
		// A selected row has index 0 or above. With nothing selected the index is -1, and P1 stays
		// disabled.
		if(WPFData.WindowData != null && Module1.ListView_GetSelectedIndex(WindowCanvas, "List1") >= 0){
			Module1.MenuItem_SetEnabled(WindowCanvas, "P1", true);
		}
	}
	
	public void PopupClose(object e, System.Windows.RoutedEventArgs t)
	{
		// Disables the item on every close, so the next open starts again from the selection
		// check.
		Module1.MenuItem_SetEnabled(WindowCanvas, "P1", false);
	}
	
	public void PopupClick1(object e, System.Windows.RoutedEventArgs t)
	{
		int I;
		
		ListView SelectData1 = WindowCanvas.FindName("List1") as ListView;
		// With a single entry, the file is deleted rather than rewritten. ClickButton1 then finds
		// no file, starts again at index 0 and overwrites the entry still held in the array.
		if(WPFData.ServerData.Length == 1){
			File.Delete(Module1.SAppFolder() + "Spsama.sai");
		} else {
			// Entries after the selected one shift down by one; a selected last entry needs no
			// shift and is dropped by the resize alone. With length 4 and index 1, slots 1 and 2
			// take the old entries 2 and 3, then the array shrinks to 3.
			if(WPFData.ServerData.Length != SelectData1.SelectedIndex + 1){
				I = SelectData1.SelectedIndex;
				if(I < WPFData.ServerData.Length - 1) do {
					WPFData.ServerData[I] = WPFData.ServerData[I + 1];
					I = I + 1;
				} while (I < WPFData.ServerData.Length - 1);
			}
			Array.Resize(ref WPFData.ServerData, WPFData.ServerData.Length - 1);
			// FileMode.Create truncates any existing file, so the whole remaining array replaces
			// what was stored.
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SPSD[]));
			var fs = new System.IO.FileStream(Module1.SAppFolder() + "Spsama.sai", System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
			serializer.Serialize(fs, WPFData.ServerData);
			fs.Close();
		}
		// Removing the selected item from the shared collection keeps the list in the same order
		// as the array.
		ListData SelectData = SelectData1.SelectedItem as ListData;
		WPFData.ListCollection.Remove(SelectData);
	}
	
	// 開くときは見出しの帯を広げて右側をラベルで覆う（ExpandClose1 の逆）
	public void ExpandOpen1(object sender, RoutedEventArgs args)
	{
		Module1.Label_SetVisible(WindowCanvas, "BlankLabel", true);
		(sender as Expander).Width = WindowCanvas.Width;
	}
	
	public void ExpandClose1(object sender, RoutedEventArgs args)
	{
		
		// Collapsing reverses ExpandOpen1 and also resets every field, so an abandoned entry
		// leaves nothing behind for the next open.
		Module1.Label_SetVisible(WindowCanvas, "BlankLabel", false);
		
		(sender as Expander).Width = 100;
		
		Module1.TextBox_SetText(WindowCanvas, "Expand1_Textbox1", "");
		Module1.TextBox_SetText(WindowCanvas, "Expand1_Textbox2", "25");
		Module1.TextBox_SetText(WindowCanvas, "Expand1_Textbox3", "");
		Module1.TextBox_SetText(WindowCanvas, "Expand1_Textbox4", "");
		Module1.TextBox_SetText(WindowCanvas, "Expand1_Textbox5", "");
		Module1.TextBox_SetText(WindowCanvas, "Expand1_Textbox6", "");
		Module1.TextBox_SetText(WindowCanvas, "Expand1_Textbox7", "110");
		Module1.TextBox_SetText(WindowCanvas, "Expand1_Textbox8", "");
		Module1.TextBox_SetText(WindowCanvas, "Expand1_Textbox9", "");
		// Resetting a cleared checkbox to ticked fires its Checked handler. That re-enables
		// Textbox3 and Textbox4 and disables Textbox8 and Textbox9, as at startup.
		Module1.CheckBox_SetChecked(WindowCanvas, "Expand1_Check1", true);
		Module1.CheckBox_SetChecked(WindowCanvas, "Expand1_Check2", true);
	}
	
	/// <summary>
	/// Handler for ExpandCheck1: ticked enables Textbox3 and Textbox4, and TextBoxFALSE disables
	/// them when it is cleared.
	/// </summary>
	public void TextBoxTRUE(object e, System.Windows.RoutedEventArgs t)
	{
		Module1.TextBox_SetEnabled(WindowCanvas, "Expand1_Textbox3", true);
		Module1.TextBox_SetEnabled(WindowCanvas, "Expand1_Textbox4", true);
	}
	
	public void TextBoxFALSE(object e, System.Windows.RoutedEventArgs t)
	{
		Module1.TextBox_SetEnabled(WindowCanvas, "Expand1_Textbox3", false);
		Module1.TextBox_SetEnabled(WindowCanvas, "Expand1_Textbox4", false);
	}
	
	/// <summary>
	/// Handler for ExpandCheck2, which works inversely: ticked disables Textbox8 and Textbox9, and
	/// TextBoxFALSE2 enables them when it is cleared.
	/// </summary>
	public void TextBoxTRUE2(object e, System.Windows.RoutedEventArgs t)
	{
		Module1.TextBox_SetEnabled(WindowCanvas, "Expand1_Textbox8", false);
		Module1.TextBox_SetEnabled(WindowCanvas, "Expand1_Textbox9", false);
	}
	
	public void TextBoxFALSE2(object e, System.Windows.RoutedEventArgs t)
	{
		Module1.TextBox_SetEnabled(WindowCanvas, "Expand1_Textbox8", true);
		Module1.TextBox_SetEnabled(WindowCanvas, "Expand1_Textbox9", true);
	}
	
	/// <summary>
	/// Appends one entry built from the form to WPFData.ServerData, rewrites the file, adds the
	/// row, then collapses the form.
	/// </summary>
	public void ClickButton1(object e, System.Windows.RoutedEventArgs t)
	{
		int Number1 = 0;
		
		// NumberOnly filters the port boxes, but it does not make them non-empty. An empty port,
		// or one outside the Int32 range, registers nothing: the array and the file stay as they
		// were.
		if (!int.TryParse(Module1.TextBox_GetText(WindowCanvas, "Expand1_Textbox2"), out _) || !int.TryParse(Module1.TextBox_GetText(WindowCanvas, "Expand1_Textbox7"), out _)) {
			Module1.ShowMessageDialog(this, Title, "ポート番号を入力してください。", "Warning", "OK");
			return;
		}
		
		// The file's existence, not the array length, decides the slot. With no file, Number1
		// stays 0 and the array is resized to one, replacing any leftover entry; with a file and 3
		// entries, the new one goes to index 3.
		if(File.Exists(Module1.SAppFolder() + "Spsama.sai")){
			Number1 = WPFData.ServerData.Length;
		}
		Array.Resize(ref WPFData.ServerData, Number1 + 1);
		WPFData.ServerData[Number1] = new SPSD();
		
		// A1 is filled from Textbox5 and is reused below as the new list row's text.
		WPFData.ServerData[Number1].A1 = Module1.TextBox_GetText(WindowCanvas, "Expand1_Textbox5");
		WPFData.ServerData[Number1].A2 = Module1.TextBox_GetText(WindowCanvas, "Expand1_Textbox1");
		WPFData.ServerData[Number1].A3 = Module1.TextBox_GetText(WindowCanvas, "Expand1_Textbox6");
		WPFData.ServerData[Number1].A4 = Module1.TextBox_GetText(WindowCanvas, "Expand1_Textbox3");
		WPFData.ServerData[Number1].A5 = Module1.TextBox_GetText(WindowCanvas, "Expand1_Textbox8");
		WPFData.ServerData[Number1].A6 = Module1.Convertpsd(WindowCanvas, "Expand1_Textbox4");
		WPFData.ServerData[Number1].A7 = Module1.Convertpsd(WindowCanvas, "Expand1_Textbox9");
		
		// Both ports were checked above, so Convert.ToInt32 does not throw here.
		WPFData.ServerData[Number1].B1 = Convert.ToInt32(Module1.TextBox_GetText(WindowCanvas, "Expand1_Textbox2"));
		WPFData.ServerData[Number1].B2 = Convert.ToInt32(Module1.TextBox_GetText(WindowCanvas, "Expand1_Textbox7"));
		
		WPFData.ServerData[Number1].C1 = Module1.CheckBox_GetChecked(WindowCanvas, "Expand1_Check1");
		WPFData.ServerData[Number1].C2 = Module1.CheckBox_GetChecked(WindowCanvas, "Expand1_Check2");
		
		System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(SPSD[]));
		// Same write as in PopupClick1: the file is recreated from the whole array.
		var fs = new System.IO.FileStream(Module1.SAppFolder() + "Spsama.sai", System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
		serializer.Serialize(fs, WPFData.ServerData);
		fs.Close();
		
		// The row is added after the file write, which keeps list order equal to array order for
		// later deletes.
		WPFData.ListCollection.Add(new ListData(WPFData.ServerData[Number1].A1));
		
		// When this collapses the expander, its Collapsed handler ExpandClose1 hides the cover
		// label and resets the form.
		Module1.Expander_SetExpand(WindowCanvas, "Expand1", false);
	}
}
