/*
 * Builds two dialog windows entirely in code on a Canvas and reports the pressed button through
 * static fields of Module1. A caller constructs a dialog, then calls DialogShow, which attaches
 * the Loaded and Closing handlers and shows the window. On Loaded the message text is assigned.
 * The TextBlock's SizeChanged handler then sizes the canvas to fit the text and recentres the
 * window, and the canvas's own SizeChanged handler lays the buttons out along the bottom edge.
 * Each click stores a result code before closing, and the Closing handler can refuse to close
 * while that code is 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Interop;
using System.ComponentModel;

/// <summary>
/// Message box whose icon, sound and buttons are chosen by strings: icon is "Logo", "Error",
/// "Information", "Question" or "Warning", and WindowButton is "OK", "OKCancel", "YesNo" or
/// "YesNoCancel". The result goes to Module1.MessageDialogReturn: 1 for the first button, 2 for the
/// second, 0 for Cancel.
/// </summary>
internal class MessageDialog : Window, IDisposable {
	public Canvas WindowCanvas;
	public TextBlock msg;
	public string Message;
	public string DButton;
	public Button Button1;
	public Button Button2;
	public Button Button3;
	public Image Pic;

	/// <summary>
	/// owner may be null; the dialog then takes the main window's icon, is centred from system
	/// metrics 0 and 1, and is shown modeless.
	/// </summary>
	public MessageDialog (Window owner, string WindowTitle, string WindowMessage, string icon, string WindowButton)
	{
		Message = WindowMessage;
		DButton = WindowButton;
		this.BeginInit ();

		WindowCanvas = new Canvas ();
		WindowCanvas.BeginInit ();
		NameScope.SetNameScope (WindowCanvas, new NameScope ());
		// The canvas starts at 10 by 10, so the centring below offsets by only 5; TextSizeChange
		// resizes the canvas and recentres the window once the text has a measured size.
		WindowCanvas.Width = 10;
		WindowCanvas.Height = 10;
		WindowCanvas.Background = System.Windows.SystemColors.MenuBarBrush;
		WindowCanvas.EndInit ();
		WindowCanvas.SizeChanged += SizeChangeEvent;

		Title = WindowTitle;
		if (owner == null) {
			Icon = WPFData.WindowData.Icon;
			Left = Module1.GetSystemMetrics (0) / 2 - WindowCanvas.Width * 0.5;
			Top = Module1.GetSystemMetrics (1) / 2 - WindowCanvas.Height * 0.5;
			Owner = null;
		} else {
			Icon = owner.Icon;
			// A minimized owner is centred on through RestoreBounds, the rectangle it has when
			// restored; a maximized owner is handled like no owner.
			if (owner.WindowState == WindowState.Minimized) {
				Left = owner.RestoreBounds.Left + owner.RestoreBounds.Width * 0.5 - WindowCanvas.Width * 0.5;
				Top = owner.RestoreBounds.Top + owner.RestoreBounds.Height * 0.5 - WindowCanvas.Height * 0.5;
			} else if (owner.WindowState == WindowState.Maximized) {
				Left = Module1.GetSystemMetrics (0) / 2 - WindowCanvas.Width * 0.5;
				Top = Module1.GetSystemMetrics (1) / 2 - WindowCanvas.Height * 0.5;
			} else {
				Left = owner.Left + owner.ActualWidth * 0.5 - WindowCanvas.Width * 0.5;
				Top = owner.Top + owner.ActualHeight * 0.5 - WindowCanvas.Height * 0.5;
			}
			Owner = owner;
		}
		FontFamily = WPFData.WindowData.UIFontFamily;
		FontSize = WPFData.WindowData.FontSize;
		Content = WindowCanvas;
		this.SizeToContent = SizeToContent.WidthAndHeight;
		this.EndInit ();

		Pic = Module1.Init_Image (WindowCanvas, "LogoPic");
		// "Logo" shows the bitmap file with a plain beep; the other names pair a system icon,
		// converted to a WPF image source, with its matching system sound.
		if (string.Compare (icon, "Logo") == 0) {
			Pic.Source = Module1.Init_Picture (null, "bitmap1.bmp", null);
			System.Media.SystemSounds.Beep.Play ();
		} else {
			IntPtr iconHandle = new IntPtr ();
			if (string.Compare (icon, "Error") == 0) {
				iconHandle = System.Drawing.SystemIcons.Error.Handle;
				System.Media.SystemSounds.Hand.Play ();
			} else if (string.Compare (icon, "Information") == 0) {
				iconHandle = System.Drawing.SystemIcons.Information.Handle;
				System.Media.SystemSounds.Asterisk.Play ();
			} else if (string.Compare (icon, "Question") == 0) {
				iconHandle = System.Drawing.SystemIcons.Question.Handle;
				System.Media.SystemSounds.Question.Play ();
			} else if (string.Compare (icon, "Warning") == 0) {
				iconHandle = System.Drawing.SystemIcons.Warning.Handle;
				System.Media.SystemSounds.Exclamation.Play ();
			}
			Int32Rect rect = Int32Rect.Empty;
			Pic.Source = Imaging.CreateBitmapSourceFromHIcon (
					iconHandle,
					rect,
					BitmapSizeOptions.FromEmptyOptions ());
		}
		Pic.Width = 45;
		Canvas.SetLeft (Pic, 20);
		Canvas.SetTop (Pic, 20);
		Pic.EndInit ();
		WindowCanvas.Children.Add (Pic);

		msg = new TextBlock ();
		msg.Name="Text";
		WindowCanvas.RegisterName(msg.Name,msg);
		msg.BeginInit ();
		Canvas.SetLeft (msg, 80);
		Canvas.SetTop (msg, 20);
		msg.EndInit ();
		// The text starts empty and is filled in InitEvent; that size change is what triggers
		// TextSizeChange.
		msg.SizeChanged += TextSizeChange;
		WindowCanvas.Children.Add (msg);

		// These coordinates don't last: SizeChangeEvent moves the buttons to the bottom centre
		// whenever the canvas is resized.
		Button1 = Module1.Init_Button (WindowCanvas, "Button1");
		Button1.Width = 75;
		Button1.Height = 23;
		Canvas.SetLeft (Button1, 5);
		Canvas.SetTop (Button1, 75);
		Button1.EndInit ();
		Button1.Click += ClickButton1;
		WindowCanvas.Children.Add (Button1);

		// Any value other than "OK" gets a second button and only "YesNoCancel" a third, so
		// Button2 and Button3 stay null when absent.
		if (string.Compare (DButton, "OK") != 0) {
			Button2 = Module1.Init_Button (WindowCanvas, "Button2");
			Button2.Width = 75;
			Button2.Height = 23;
			Canvas.SetLeft (Button2, 80);
			Canvas.SetTop (Button2, 75);
			Button2.EndInit ();
			Button2.Click += ClickButton2;
			WindowCanvas.Children.Add (Button2);
			if (string.Compare (DButton, "YesNoCancel") == 0) {
				Button3 = Module1.Init_Button (WindowCanvas, "Button3");
				Button3.Width = 75;
				Button3.Height = 23;
				Canvas.SetLeft (Button3, 155);
				Canvas.SetTop (Button3, 75);
				Button3.EndInit ();
				Button3.Click += ClickButton3;
				WindowCanvas.Children.Add (Button3);
			}
		}

		if (string.Compare (DButton, "OK") == 0) {
			Button1.Content = "ＯＫ";
		} else if (string.Compare (DButton, "OKCancel") == 0) {
			Button1.Content = "ＯＫ";
			Button2.Content = "キャンセル";
		} else if (string.Compare (DButton, "YesNo") == 0) {
			Button1.Content = "はい";
			Button2.Content = "いいえ";
		} else if (string.Compare (DButton, "YesNoCancel") == 0) {
			Button1.Content = "はい";
			Button2.Content = "いいえ";
			Button3.Content = "キャンセル";
		}
	}

	/// <summary>
	/// Dispose only drops this object's reference to the canvas; it does not close the window or
	/// detach any handler.
	/// </summary>
	private void ReleaseCanvas ()
	{
		this.WindowCanvas = null;
	}

	protected virtual void Dispose (bool disposing)
	{
		this.ReleaseCanvas ();
	}

	public void Dispose ()
	{
		this.Dispose (true);
		GC.SuppressFinalize (this);
	}

	/// <summary>
	/// Runs on Loaded, when the native handle needed by the interop calls exists. For "OK" and
	/// "YesNo", system menu item 61536 is disabled and then deleted; these are the modes in which
	/// CloseCancelEvent blocks a close with a zero result. Toggling Topmost brings the dialog to
	/// the front without leaving it pinned above other windows.
	/// </summary>
	public unsafe void InitEvent (object sender, RoutedEventArgs args)
	{
		if (string.Compare (DButton, "OK") == 0 || string.Compare (DButton, "YesNo") == 0) {
			System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper (this);
			Module1.EnableMenuItem (Module1.GetSystemMenu ((HWND__*)helper.Handle, 0), 61536, 1);
			Module1.DeleteMenu (Module1.GetSystemMenu ((HWND__*)helper.Handle, 0), 61536, 0);
		}

		this.Topmost = true;
		this.Topmost = false;
		// Assigning the text only now resizes the TextBlock and so fires TextSizeChange.
		msg.Text = Message;
	}

	public void SizeChangeEvent (object sender, SizeChangedEventArgs args)
	{
		if (string.Compare (DButton, "OK") == 0) {
			// Buttons are 75 wide and centred as a row: one button starts 37.5 left of centre; two
			// with a 5 gap start at -76.5 and +3.5; three with 5 gaps at -117.5, -37.5 and +42.5.
			// All sit 35 above the bottom edge.
			Canvas.SetLeft (Button1, (WindowCanvas.Width * 0.5) - 37.5);
			Canvas.SetTop (Button1, (WindowCanvas.Height - 35));
		} else if (string.Compare (DButton, "OKCancel") == 0 || string.Compare (DButton, "YesNo") == 0) {
			Canvas.SetLeft (Button1, (WindowCanvas.Width * 0.5) - 76.5);
			Canvas.SetTop (Button1, (WindowCanvas.Height - 35));
			Canvas.SetLeft (Button2, (WindowCanvas.Width * 0.5) + 3.5);
			Canvas.SetTop (Button2, (WindowCanvas.Height - 35));
		} else if (string.Compare (DButton, "YesNoCancel") == 0) {
			Canvas.SetLeft (Button1, (WindowCanvas.Width * 0.5) - 117.5);
			Canvas.SetTop (Button1, (WindowCanvas.Height - 35));
			Canvas.SetLeft (Button2, (WindowCanvas.Width * 0.5) - 37.5);
			Canvas.SetTop (Button2, (WindowCanvas.Height - 35));
			Canvas.SetLeft (Button3, (WindowCanvas.Width * 0.5) + 42.5);
			Canvas.SetTop (Button3, (WindowCanvas.Height - 35));
		}
		// The icon's top tracks a sixth of the canvas height, e.g. 110 / 6 ≈ 18.3 at the minimum
		// height.
		Canvas.SetTop (Pic, (WindowCanvas.Height / 6));
	}

	/// <summary>
	/// Sizes the canvas to the text plus fixed margins, with a floor of 253 by 110. A 300 by 60
	/// text gives 300 + 253 − 161.2 = 391.8 wide and 60 + 110 − 43.74 = 126.26 high. The window is
	/// then recentred with the constructor's owner rules, now using the real canvas size.
	/// </summary>
	public void TextSizeChange (object sender, SizeChangedEventArgs args)
	{
		if (msg.ActualHeight > 43.74) {
			WindowCanvas.Height = msg.ActualHeight + 110 - 43.74;
		} else {
			WindowCanvas.Height = 110;
		}
		if (msg.ActualWidth > 161.2) {
			WindowCanvas.Width = msg.ActualWidth + 253 - 161.2;
		} else {
			WindowCanvas.Width = 253;
		}

		if (Owner == null) {
			Left = Module1.GetSystemMetrics (0) / 2 - WindowCanvas.Width * 0.5;
			Top = Module1.GetSystemMetrics (1) / 2 - WindowCanvas.Height * 0.5;
		} else if (Owner.WindowState == WindowState.Minimized) {
			Left = Owner.RestoreBounds.Left + Owner.RestoreBounds.Width * 0.5 - WindowCanvas.Width * 0.5;
			Top = Owner.RestoreBounds.Top + Owner.RestoreBounds.Height * 0.5 - WindowCanvas.Height * 0.5;
		} else if (Owner.WindowState == WindowState.Maximized) {
			Left = Module1.GetSystemMetrics (0) / 2 - WindowCanvas.Width * 0.5;
			Top = Module1.GetSystemMetrics (1) / 2 - WindowCanvas.Height * 0.5;
		} else {
			Left = Owner.Left + Owner.ActualWidth * 0.5 - WindowCanvas.Width * 0.5;
			Top = Owner.Top + Owner.ActualHeight * 0.5 - WindowCanvas.Height * 0.5;
		}
	}

	/// <summary>
	/// In "OK" and "YesNo" modes a close is cancelled while the result is 0; the click handlers
	/// store their value before calling Close, so this check sees it.
	/// </summary>
	public void CloseCancelEvent (object sender, CancelEventArgs args)
	{
		if (string.Compare (DButton, "OK") == 0 || string.Compare (DButton, "YesNo") == 0) {
			if (Module1.MessageDialogReturn == 0)
				args.Cancel = true;
		}
	}

	public void ClickButton1 (object o, RoutedEventArgs arg)
	{
		Module1.MessageDialogReturn = 1;
		Close ();
	}

	/// <summary>
	/// In "OKCancel" the second button is Cancel and reports 0; otherwise it is No and reports 2.
	/// </summary>
	public void ClickButton2 (object o, RoutedEventArgs arg)
	{
		int i;
		if (string.Compare (DButton, "OKCancel") != 0) {
			i = 2;
		} else {
			i = 0;
		}
		Module1.MessageDialogReturn = i;
		Close ();
	}	

	public void ClickButton3 (object o, RoutedEventArgs arg)
	{
		Module1.MessageDialogReturn = 0;
		Close ();
	}

	/// <summary>
	/// Loaded and Closing are hooked before showing so InitEvent and the close check take effect.
	/// With an owner the call blocks modally; without one it returns at once, before any result is
	/// stored.
	/// </summary>
	public void DialogShow ()
	{
		this.Loaded += InitEvent;
		this.Closing += CloseCancelEvent;
		if (Owner == null) {
			this.Show ();
		} else {
			this.ShowDialog ();
		}
	}
}

/// <summary>
/// Logo box owned by and centred on WPFData.WindowData and always modal, with the bitmap above the
/// text and "OK" or "YesNo" buttons. Module1.DialogBox2Return gets 1 for the first button and 2 for
/// the second.
/// </summary>
internal class DialogBox2 : Window, IDisposable {
	public Canvas WindowCanvas;
	public TextBlock msg;
	public string Message;
	public string DButton;
	public Button Button1;
	public Button Button2;
	public Image Pic;

	public DialogBox2 (string WindowTitle, string WindowMessage, string WindowButton)
	{
		Message = WindowMessage;
		DButton = WindowButton;
		this.BeginInit ();

		WindowCanvas = new Canvas ();
		WindowCanvas.BeginInit ();
		NameScope.SetNameScope (WindowCanvas, new NameScope ());
		WindowCanvas.Width = 10;
		WindowCanvas.Height = 10;
		WindowCanvas.Background = System.Windows.SystemColors.MenuBarBrush;
		WindowCanvas.EndInit ();
		WindowCanvas.SizeChanged += SizeChangeEvent;

		Title = WindowTitle;
		Icon = WPFData.WindowData.Icon;
		Left = WPFData.WindowData.Left + WPFData.WindowData.ActualWidth * 0.5 - WindowCanvas.Width * 0.5;
		Top = WPFData.WindowData.Top + WPFData.WindowData.ActualHeight * 0.5 - WindowCanvas.Height * 0.5;
		FontFamily = WPFData.WindowData.UIFontFamily;
		FontSize = WPFData.WindowData.FontSize;
		Content = WindowCanvas;
		this.SizeToContent = SizeToContent.WidthAndHeight;
		Owner = WPFData.WindowData;
		this.EndInit ();

		Pic = Module1.Init_Image (WindowCanvas, "LogoPic");
			Pic.Source = Module1.Init_Picture (null, "bitmap1.bmp", null);
		Pic.Width = 65;
		Canvas.SetLeft (Pic, 0);
		Canvas.SetTop (Pic, 11);
		Pic.EndInit ();
		WindowCanvas.Children.Add (Pic);

		msg = new TextBlock ();
		msg.Name = "Text";
		WindowCanvas.RegisterName (msg.Name, msg);
		msg.BeginInit ();
		msg.FontFamily = WPFData.WindowData.GothicFontFamily;
		Canvas.SetLeft (msg, 12);
		Canvas.SetTop (msg, 80);
		msg.EndInit ();
		msg.SizeChanged += TextSizeChange;
		WindowCanvas.Children.Add (msg);

		Button1 = Module1.Init_Button (WindowCanvas, "Button1");
		Button1.Width = 75;
		Button1.Height = 23;
		Canvas.SetLeft (Button1, 5);
		Canvas.SetTop (Button1, 75);
		Button1.EndInit ();
		Button1.Click += ClickButton1;
		WindowCanvas.Children.Add (Button1);

		if (string.Compare (DButton, "OK") != 0) {
			Button2 = Module1.Init_Button (WindowCanvas, "Button2");
			Button2.Width = 75;
			Button2.Height = 23;
			Canvas.SetLeft (Button2, 80);
			Canvas.SetTop (Button2, 75);
			Button2.EndInit ();
			Button2.Click += ClickButton2;
			WindowCanvas.Children.Add (Button2);
		}

		if (string.Compare (DButton, "OK") == 0) {
			Button1.Content = "ＯＫ";
		} else if (string.Compare (DButton, "YesNo") == 0) {
			Button1.Content = "はい";
			Button2.Content = "いいえ";
		}
	}

	private void ReleaseCanvas ()
	{
		this.WindowCanvas = null;
	}

	protected virtual void Dispose (bool disposing)
	{
		this.ReleaseCanvas ();
	}

	public void Dispose ()
	{
		this.Dispose (true);
		GC.SuppressFinalize (this);
	}

	/// <summary>
	/// Unlike MessageDialog, menu item 61536 is removed for every button set and there is no
	/// Topmost toggle.
	/// </summary>
	public unsafe void InitEvent (object sender, RoutedEventArgs args)
	{
		System.Windows.Interop.WindowInteropHelper helper = new System.Windows.Interop.WindowInteropHelper (this);
		Module1.EnableMenuItem (Module1.GetSystemMenu ((HWND__*)helper.Handle, 0), 61536, 1);
		Module1.DeleteMenu (Module1.GetSystemMenu ((HWND__*)helper.Handle, 0), 61536, 0);
		msg.Text = Message;
	}

	public void SizeChangeEvent (object sender, SizeChangedEventArgs args)
	{
		if (string.Compare (DButton, "OK") == 0) {
			Canvas.SetLeft (Button1, (WindowCanvas.Width * 0.5) - 37.5);
			Canvas.SetTop (Button1, (WindowCanvas.Height - 35));
		} else if (string.Compare (DButton, "YesNo") == 0) {
			Canvas.SetLeft (Button1, (WindowCanvas.Width * 0.5) - 76.5);
			Canvas.SetTop (Button1, (WindowCanvas.Height - 35));
			Canvas.SetLeft (Button2, (WindowCanvas.Width * 0.5) + 3.5);
			Canvas.SetTop (Button2, (WindowCanvas.Height - 35));
		}
		// Centres the 65-wide logo using 32 as roughly half its width: at the minimum width of 185
		// it sits at 60.5.
		Canvas.SetLeft (Pic, (WindowCanvas.Width * 0.5) - 32);
	}

	/// <summary>
	/// Canvas floor is 185 by 230, growing by what the text exceeds beyond 158.1 wide or 102.06
	/// high: a 200-wide text gives 200 + 185 − 158.1 = 226.9. The window is then recentred on the
	/// main window's current bounds.
	/// </summary>
	public void TextSizeChange (object sender, SizeChangedEventArgs args)
	{
		if (msg.ActualHeight > 102.06) {
			WindowCanvas.Height = msg.ActualHeight + 230 - 102.06;
		} else {
			WindowCanvas.Height = 230;
		}
		if (msg.ActualWidth > 158.1) {
			WindowCanvas.Width = msg.ActualWidth + 185 - 158.1;
		} else {
			WindowCanvas.Width = 185;
		}

		Left = WPFData.WindowData.Left + WPFData.WindowData.ActualWidth * 0.5 - WindowCanvas.Width * 0.5;
		Top = WPFData.WindowData.Top + WPFData.WindowData.ActualHeight * 0.5 - WindowCanvas.Height * 0.5;
	}

	/// <summary>
	/// Closing is cancelled while DialogBox2Return is 0; the click handlers store 1 or 2 before
	/// calling Close.
	/// </summary>
	public void CloseCancelEvent (object sender, CancelEventArgs args)
	{
		if (Module1.DialogBox2Return == 0)
			args.Cancel = true;
	}

	public void ClickButton1 (object o, RoutedEventArgs arg)
	{
		Module1.DialogBox2Return = 1;
		Close ();
	}

	public void ClickButton2 (object o, RoutedEventArgs arg)
	{
		Module1.DialogBox2Return = 2;
		Close ();
	}

	public void DialogShow ()
	{
		this.Loaded += InitEvent;
		this.Closing += CloseCancelEvent;
		this.ShowDialog ();
	}
}
