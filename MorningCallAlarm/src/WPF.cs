/*
 * Builds a fixed-layout WPF window for setting a one-time alarm. The constructor loads font
 * choices from the registry, then places labels, combo boxes, a memo text box and two buttons at
 * absolute coordinates on a canvas inside an expander. Each control is created through Module1
 * with WindowCanvas and a string name, and ComboSelectChange later reaches the hour, minute and
 * second combos and the date label by those same names rather than through fields. Picking a time
 * recomputes the next occurrence of that time and rewrites the date label. The memo box folds
 * full-width characters to half-width and strips anything that isn't an ASCII letter or digit.
 */
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using SWC = System.Windows.Controls;
using SWS = System.Windows.SystemColors;
using SWM = System.Windows.Media;
using VB = Microsoft.VisualBasic;

// The WPF class is a subclass of System.Windows.Window.
internal partial class WPF : Window, IDisposable
{
	/// <summary>
	/// Root of the window's content. It is passed to every Module1 Init_ call and to the name
	/// lookups in ComboSelectChange, so it must stay set while that handler can fire.
	/// </summary>
	public Canvas WindowCanvas;
	/// <summary>
	/// Null until LoadFontFamily runs; the constructor then assigns it as the window's font.
	/// </summary>
	public FontFamily UIFontFamily;
	/// <summary>
	/// Filled by LoadFontFamily from the UseGothicFont registry value, alongside UIFontFamily.
	/// </summary>
	public FontFamily GothicFontFamily;

	// The class constructor creates a small window.
	public WPF( string     WindowTitle,
               double     WindowX,      double     WindowY, 
               double     ClientWidth,  double     ClientHeight )
	{
		// Must run before the FontFamily = UIFontFamily assignment below, or that assignment would
		// read a null field.
		LoadFontFamily();
        BeginInit() ;
		WindowCanvas = new Canvas() ;
		WindowCanvas.BeginInit () ;
		// Makes WindowCanvas a name scope root, so names registered on it can be resolved from it
		// even for controls that sit inside the nested ExpandCanvas1.
		NameScope.SetNameScope ( WindowCanvas, new NameScope() ) ;
		WindowCanvas.Width  = ClientWidth ;
		WindowCanvas.Height = ClientHeight ;
		WindowCanvas.Background = SWS.MenuBarBrush ;
		WindowCanvas.EndInit ();
		Title = WindowTitle ;
		// The icon must be embedded in the executing assembly under exactly this manifest resource
		// name.
		Icon  = BitmapFrame.Create( System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream( "icon1.ico" ) ) ;
		Left = WindowX ;
		Top  = WindowY ;
        FontFamily = UIFontFamily ;
		FontSize = 12 ;
		Content = WindowCanvas ;
		// The window grows to fit the canvas, so ClientWidth and ClientHeight set the client area,
		// not the outer frame.
		SizeToContent = SizeToContent.WidthAndHeight ;
		this.Focusable = true ;
		EndInit() ;

        // Создать объект класса Expander (группу).
        SWC.Expander Expand1 = Module1.Init_Expander( WindowCanvas, "Expand1" ) ;
        Expand1.Header = "アラームの作成";
        Expand1.IsExpanded = true;
        Expand1.Background = SWS.MenuBarBrush ;
        Expand1.BorderBrush = SWS.ActiveCaptionBrush ;
        Expand1.BorderThickness = new Thickness(0) ;
        // The expander covers the whole canvas, so its content canvas gets the full client area to
        // lay out in.
        Expand1.Width  = WindowCanvas.Width ;
		Expand1.Height = WindowCanvas.Height ;
		SWC.Canvas.SetLeft( Expand1, 0 ) ;
		SWC.Canvas.SetTop( Expand1, 0 ) ;
		Expand1.EndInit () ;

        // Создать холст (размещение, макет).
        Canvas ExpandCanvas1 =  Module1.Init_Canvas( WindowCanvas, "ExpandCanvas1" ) ;
        Expand1.Content = ExpandCanvas1 ;
		ExpandCanvas1.Height = WindowCanvas.Height ;

        // Создать объект класса Label (текстовая строка).
        Label LabelText2 =  Module1.Init_Label( WindowCanvas, "LabelText2" ) ;
        LabelText2.Content = "名前";
        LabelText2.HorizontalAlignment = HorizontalAlignment.Left;
        SWC.Canvas.SetLeft( LabelText2, 10 ) ;
		SWC.Canvas.SetTop( LabelText2, 5 ) ;
		LabelText2.EndInit () ;
		ExpandCanvas1.Children.Add( LabelText2 ) ;                         // Добавить объект в холст.

        // Создать объект класса Label (текстовая строка).
        Label NameText =  Module1.Init_Label( WindowCanvas, "NameText" ) ;
        NameText.Content = "";
        NameText.HorizontalAlignment = HorizontalAlignment.Left;
        SWC.Canvas.SetLeft( NameText, 70 ) ;
		SWC.Canvas.SetTop( NameText, 5 ) ;
		NameText.EndInit () ;
		ExpandCanvas1.Children.Add( NameText ) ;                         // Добавить объект в холст.

        // Создать объект класса Label (текстовая строка).
        Label LabelText1 =  Module1.Init_Label( WindowCanvas, "LabelText1" ) ;
        // D is exactly one day from now, and its hour and minute seed Combo1 and Combo2 below.
        // With the seconds at 0, that time today has always already passed, so the label built
        // here matches what ComboSelectChange would compute for the same selection.
        DateTime D = DateTime.Now ; D=D.AddDays(1) ;
        // Year, month and day become full-width digits. A month or day below 10 gets a leading
        // ASCII space so one- and two-digit values line up: month 3 gives a space, a full-width 3,
        // then 月.
        LabelText1.Content = "アラーム    " + VB.Strings.StrConv(D.Year.ToString(), VB.VbStrConv.Wide, 0) + "年" +
                            ((D.Month<10) ? " "   + VB.Strings.StrConv(D.Month.ToString(), VB.VbStrConv.Wide, 0)+"月" : VB.Strings.StrConv(D.Month.ToString(), VB.VbStrConv.Wide, 0)+"月") +
                            ((D.Day<10)   ? " "   + VB.Strings.StrConv(D.Day.ToString(),   VB.VbStrConv.Wide, 0)+"日" : VB.Strings.StrConv(D.Day.ToString(),   VB.VbStrConv.Wide, 0)+"日") ;
        LabelText1.HorizontalAlignment = HorizontalAlignment.Left;
        SWC.Canvas.SetLeft( LabelText1, 10 ) ;
		SWC.Canvas.SetTop( LabelText1, 32 ) ;
		LabelText1.EndInit () ;
		ExpandCanvas1.Children.Add( LabelText1 ) ;                         // Добавить объект в холст.

        // Создать объект класса ComboBox.
        ComboBox Combo1 =  Module1.Init_ComboBox( WindowCanvas, "Combo1" ) ;
        Combo1.Background = SWM.Brushes.White ;
        Combo1.Width = 90 ;
        Combo1.Height = 21 ;
		SWC.Canvas.SetLeft( Combo1, 200 ) ;
		SWC.Canvas.SetTop( Combo1, 34 ) ;
		Combo1.EndInit () ;
		ExpandCanvas1.Children.Add( Combo1 ) ;                                                      // Добавить объект в холст.
		// Items 0-11 are 午前0時 to 午前11時 and items 12-23 are 午後0時 to 午後11時, so an item's index
		// equals the 24-hour hour. Index 14 reads 午後２時, and ComboSelectChange uses 14 directly as
		// the hour.
		for  ( int ii=0; ii<12; ii++ ) Module1.Add_ComboBoxItem( Combo1, "午前" + VB.Strings.StrConv(ii.ToString(), VB.VbStrConv.Wide, 0) + "時" ) ;           // Добавить объект в раскрывающийся список.
		for  ( int ii=0; ii<12; ii++ ) Module1.Add_ComboBoxItem( Combo1, "午後" + VB.Strings.StrConv(ii.ToString(), VB.VbStrConv.Wide, 0) + "時" ) ;           // Добавить объект в раскрывающийся список.
		// The selection is set before the handler is attached, so construction doesn't run
		// ComboSelectChange while Combo2 and Combo3, which it looks up by name, don't exist yet.
		Combo1.SelectedIndex = D.Hour ;
        Combo1.SelectionChanged += new SelectionChangedEventHandler( ComboSelectChange );            // Создать обработчик события.

        // Создать объект класса ComboBox.
        ComboBox Combo2 =  Module1.Init_ComboBox( WindowCanvas, "Combo2" ) ;
        Combo2.Background = SWM.Brushes.White ;
        Combo2.Width = 65 ;
        Combo2.Height = 21 ;
		SWC.Canvas.SetLeft( Combo2, 289 ) ;
		SWC.Canvas.SetTop( Combo2, 34 ) ;
		Combo2.EndInit () ;
		ExpandCanvas1.Children.Add( Combo2 ) ;                                                      // Добавить объект в холст.
		// The item index equals the minute, 0 to 59, and the same holds for the seconds in Combo3.
		for  ( int ii=0; ii<60; ii++ ) Module1.Add_ComboBoxItem( Combo2, VB.Strings.StrConv(ii.ToString(), VB.VbStrConv.Wide, 0) + "分" ) ;           // Добавить объект в раскрывающийся список.
		Combo2.SelectedIndex = D.Minute ;
        Combo2.SelectionChanged += new SelectionChangedEventHandler( ComboSelectChange );            // Создать обработчик события.

        // Создать объект класса ComboBox.
        ComboBox Combo3 =  Module1.Init_ComboBox( WindowCanvas, "Combo3" ) ;
        Combo3.Background = SWM.Brushes.White ;
        Combo3.Width = 65 ;
        Combo3.Height = 21 ;
		SWC.Canvas.SetLeft( Combo3, 353 ) ;
		SWC.Canvas.SetTop( Combo3, 34 ) ;
		Combo3.EndInit () ;
		ExpandCanvas1.Children.Add( Combo3 ) ;                                                      // Добавить объект в холст.
		for  ( int ii=0; ii<60; ii++ ) Module1.Add_ComboBoxItem( Combo3, VB.Strings.StrConv(ii.ToString(), VB.VbStrConv.Wide, 0) + "秒" ) ;           // Добавить объект в раскрывающийся список.
		// Seconds start at 0, matching the time the initial date label was built from.
		Combo3.SelectedIndex = 0 ;
        Combo3.SelectionChanged += new SelectionChangedEventHandler( ComboSelectChange );            // Создать обработчик события.

        // Создать объект класса Label (текстовая строка).
        Label LabelText4 =  Module1.Init_Label( WindowCanvas, "LabelText4" ) ;
        // Tabs and line breaks spread this label over several rows. Combo5 at y 61 and
        // LabelText4_2 at y 59 sit level with its first row, after the tab-indented text.
        LabelText4.Content = "\tアラームセット時刻の\n\n使用するアラーム        Wave alarm\n\nアラームのセット回数    一度だけ";
        LabelText4.HorizontalAlignment = HorizontalAlignment.Left;
        SWC.Canvas.SetLeft( LabelText4, 10 ) ;
		SWC.Canvas.SetTop( LabelText4, 59 ) ;
		LabelText4.EndInit () ;
		ExpandCanvas1.Children.Add( LabelText4 ) ;                         // Добавить объект в холст.

        // Создать объект класса ComboBox.
        ComboBox Combo5 =  Module1.Init_ComboBox( WindowCanvas, "Combo5" ) ;
        Combo5.Width = 71 ;
        Combo5.Height = 21 ;
		SWC.Canvas.SetLeft( Combo5, 167 ) ;
		SWC.Canvas.SetTop( Combo5, 61 ) ;
		Combo5.EndInit () ;
		ExpandCanvas1.Children.Add( Combo5 ) ;                                                      // Добавить объект в холст.
		// Item index i means i+1 minutes, so values run from 1 to 15: index 0 is １分前 and index 4
		// is ５分前.
		for  ( int ii=1; ii<16; ii++ ) Module1.Add_ComboBoxItem( Combo5, VB.Strings.StrConv(ii.ToString(), VB.VbStrConv.Wide, 0) + "分前" ) ;           // Добавить объект в раскрывающийся список.
		Combo5.SelectedIndex = 0 ;
        // The key is opened read-only. When it is missing, Combo5 keeps index 0.
        RegistryKey Subkey = Registry.CurrentUser.OpenSubKey( "Software\\Timer and Time Alarm\\Morning call Alarm", false ) ;
        if ( Subkey != null )
		{
			// If the key exists but MinuteMinus doesn't, the default 4 selects ５分前. The stored
			// value has to be a DWORD for the int cast to succeed.
			Combo5.SelectedIndex = (int)Subkey.GetValue( "MinuteMinus", 4 ) ;
			Subkey.Close() ;
		}

        // Создать объект класса Label (текстовая строка).
        Label LabelText4_2 =  Module1.Init_Label( WindowCanvas, "LabelText4_2" ) ;
        LabelText4_2.Content = "に電源を入れる";
        LabelText4_2.HorizontalAlignment = HorizontalAlignment.Left;
        SWC.Canvas.SetLeft( LabelText4_2, 240 ) ;
		SWC.Canvas.SetTop( LabelText4_2, 59 ) ;
		LabelText4_2.EndInit () ;
		ExpandCanvas1.Children.Add( LabelText4_2 ) ;                         // Добавить объект в холст.

        // Создать объект класса Label (текстовая строка).
        Label LabelText6 =  Module1.Init_Label( WindowCanvas, "LabelText6" ) ;
        LabelText6.Content = "メモ";
        LabelText6.HorizontalAlignment = HorizontalAlignment.Left;
        SWC.Canvas.SetLeft( LabelText6, 10 ) ;
		SWC.Canvas.SetTop( LabelText6, 150 ) ;
		LabelText6.EndInit () ;
		ExpandCanvas1.Children.Add( LabelText6 ) ;                         // Добавить объект в холст.

        // Создать однострочное текстовое поле.
        TextBox Textbox2 =  Module1.Init_TextBox( WindowCanvas, "Textbox2" ) ;            // Создать объект.
		// This caps what can be typed; the filter in AlphabetNumberOnly can only shorten the text
		// further.
		Textbox2.MaxLength = 100 ;
		Textbox2.BorderThickness = new Thickness(1) ;
		Textbox2.Width = 466 ;
		Textbox2.Height = 23 ;
		SWC.Canvas.SetLeft( Textbox2, 50 ) ;
		SWC.Canvas.SetTop( Textbox2, 152 ) ;
		Textbox2.EndInit () ;
		// Every edit, pasted text included, is rewritten by AlphabetNumberOnly before it stays in
		// the box.
		Textbox2.TextChanged += new TextChangedEventHandler( AlphabetNumberOnly ) ;   // Создать обработчик события.
		ExpandCanvas1.Children.Add( Textbox2 ) ;                           // Добавить объект в холст.

        // Создать объект класса Button (кнопка).
		Button Button1 =  Module1.Init_Button( WindowCanvas, "Button1" ) ;
		Button1.Content = "アラームセット" ;
        Button1.Width = 90 ;
        Button1.Height = 23 ;
		SWC.Canvas.SetLeft( Button1, 330 ) ;
		SWC.Canvas.SetTop( Button1, 192 ) ;
		Button1.EndInit () ;
		Button1.Click += new RoutedEventHandler( ClickButton1 ) ;            // Создать обработчик события.
		ExpandCanvas1.Children.Add( Button1 ) ;                          // Добавить объект в холст.

        // Создать объект класса Button (кнопка).
		Button Button2 =  Module1.Init_Button( WindowCanvas, "Button2" ) ;
		Button2.Content = "削除" ;
		// Starts disabled; nothing in this constructor enables it.
		Button2.IsEnabled = false ;
        Button2.Width = 90 ;
        Button2.Height = 23 ;
		SWC.Canvas.SetLeft( Button2, 425 ) ;
		SWC.Canvas.SetTop( Button2, 192 ) ;
		Button2.EndInit () ;
		Button2.Click += new RoutedEventHandler( ClickButton2 ) ;            // Создать обработчик события.
		ExpandCanvas1.Children.Add( Button2 ) ;                          // Добавить объект в холст.

        // Создать объект класса Label (текстовая строка).
        Label LabelText7 =  Module1.Init_Label( WindowCanvas, "LabelText7" ) ;
        LabelText7.Content = "電源が入る時刻";
        LabelText7.HorizontalAlignment = HorizontalAlignment.Left;
        SWC.Canvas.SetLeft( LabelText7, 82 ) ;
		SWC.Canvas.SetTop( LabelText7, 226 ) ;
		LabelText7.EndInit () ;
		ExpandCanvas1.Children.Add( LabelText7 ) ;                         // Добавить объект в холст.

        // Создать объект класса Label (текстовая строка).
        Label LabelText8 =  Module1.Init_Label( WindowCanvas, "LabelText8" ) ;
        LabelText8.Content = "";
        LabelText8.HorizontalAlignment = HorizontalAlignment.Left;
        SWC.Canvas.SetLeft( LabelText8, 182 ) ;
		SWC.Canvas.SetTop( LabelText8, 226 ) ;
		LabelText8.EndInit () ;
		ExpandCanvas1.Children.Add( LabelText8 ) ;                         // Добавить объект в холст.

        // Создать объект класса Label (текстовая строка).
        Label LabelText9 =  Module1.Init_Label( WindowCanvas, "LabelText9" ) ;
        LabelText9.Content = "アラームセット時刻";
        LabelText9.HorizontalAlignment = HorizontalAlignment.Left;
        SWC.Canvas.SetLeft( LabelText9, 82 ) ;
		SWC.Canvas.SetTop( LabelText9, 253 ) ;
		LabelText9.EndInit () ;
		ExpandCanvas1.Children.Add( LabelText9 ) ;                         // Добавить объект в холст.

        // Создать объект класса Label (текстовая строка).
        Label LabelText10 =  Module1.Init_Label( WindowCanvas, "LabelText10" ) ;
        LabelText10.Content = "";
        LabelText10.HorizontalAlignment = HorizontalAlignment.Left;
        SWC.Canvas.SetLeft( LabelText10, 182 ) ;
		SWC.Canvas.SetTop( LabelText10, 253 ) ;
		LabelText10.EndInit () ;
		ExpandCanvas1.Children.Add( LabelText10 ) ;                         // Добавить объект в холст.

        // Added only after all of its content is built, which makes Expand1 the first child of
        // WindowCanvas.
        WindowCanvas.Children.Add( Expand1 ) ;

        // Создать объект класса Label (текстовая строка).
        Label BlankLabel =  Module1.Init_Label( WindowCanvas, "BlankLabel" ) ;
        BlankLabel.Width = WindowCanvas.Width ;
        BlankLabel.Height = 21 ;
		SWC.Canvas.SetLeft( BlankLabel, 0 ) ;
		SWC.Canvas.SetTop( BlankLabel, 0 ) ;
		BlankLabel.EndInit () ;
		// Added after Expand1 with equal ZIndex, so it draws above it across the full canvas width
		// in the top 21 units, where the expander's header lies.
		WindowCanvas.Children.Add( BlankLabel ) ;                         // Добавить объект в холст.
	}

    /// <summary>
    /// Only the canvas reference is dropped. After this, ComboSelectChange would hand a null canvas
    /// to the Module1 lookups.
    /// </summary>
    void DisposeSizedObjects ()
	{
		WindowCanvas = null ;
	}

	/// <summary>
	/// Delegates entirely to DisposeSizedObjects, so both Dispose(bool) branches have the same
	/// effect.
	/// </summary>
	void DisposeAllObjects ()
	{
		DisposeSizedObjects () ;
	}

	/// <summary>
	/// Reads font choices from the registry. Unknown numbers fall to the default case. If the Data
	/// key is missing, the default fonts are taken.
	/// </summary>
	public void LoadFontFamily ()
	{
		// Прочитать базу данных системного реестра Windows (указателя).
		RegistryKey Subkey = Registry.CurrentUser.OpenSubKey( "Software\\Timer and Time Alarm\\Data", false ) ;
		if ( Subkey != null )
		{
			// A value missing from an existing key reads as 1 and takes the default case. The
			// stored value must be a DWORD for the int cast to succeed; the same holds for
			// UseGothicFont.
			int UseUIFont = (int)Subkey.GetValue( "UseUIFont", 1 ) ;
			switch (UseUIFont)
			{
				default: UIFontFamily = new FontFamily("MS UI Gothic"); break;
				case 2: UIFontFamily = new FontFamily("MeiryoKe_UIGothic"); break;
				case 3: UIFontFamily = new FontFamily("Meiryo UI"); break;
			}
			int UseGothicFont = (int)Subkey.GetValue( "UseGothicFont", 1 ) ;
			switch (UseGothicFont)
			{
				default: GothicFontFamily = new FontFamily("MS Gothic"); break;
				case 2: GothicFontFamily = new FontFamily("ＭＳ ゴシック"); break;
				case 3: GothicFontFamily = new FontFamily("MeiryoKe_Gothic"); break;
				case 4: GothicFontFamily = new FontFamily("メイリオ"); break;
			}
			Subkey.Close();
		}
		else
		{
			UIFontFamily = new FontFamily("MS UI Gothic");
			GothicFontFamily = new FontFamily("MS Gothic");
		}
	}

    /// <summary>
    /// The text is folded to half-width, then only ASCII digits and letters are kept, and the caret
    /// moves left once for each removed character that sat before it. For example, "ab-c" with the
    /// caret at 3 becomes "abc" with the caret at 2.
    /// </summary>
    public void AlphabetNumberOnly( Object sender, TextChangedEventArgs args )
	{
		TextBox Textbox = sender as TextBox ;
		int caretIndex = Textbox.CaretIndex ;
		string str = Textbox.Text;
		System.Text.StringBuilder builder = new System.Text.StringBuilder(str.Length) ;
		// Full-width letters and digits become their ASCII forms here, so they pass the switch
		// below instead of being dropped.
		str = VB.Strings.StrConv(str, VB.VbStrConv.Narrow, 0) ;
		for (int i=0; i<str.Length; i++)
		{
			switch(str[i])
			{
				case '0': case '1' : case '2' : case '3' : case '4' : 
				case '5' : case '6' : case '7' : case '8' : case '9' : 
				case 'A' : case 'B' : case 'C' : case 'D' : case 'E' : 
				case 'F' : case 'G' : case 'H' : case 'I' : case 'J' : 
				case 'K' : case 'L' : case 'M' : case 'N' : case 'O' : 
				case 'P' : case 'Q' : case 'R' : case 'S' : case 'T' : 
				case 'U' : case 'V' : case 'W' : case 'X' : case 'Y' : 
				case 'Z' : case 'a' : case 'b' : case 'c' : case 'd' : 
				case 'e' : case 'f' : case 'g' : case 'h' : case 'i' : 
				case 'j' : case 'k' : case 'l' : case 'm' : case 'n' : 
				case 'o' : case 'p' : case 'q' : case 'r' : case 's' : 
				case 't' : case 'u' : case 'v' : case 'w' : case 'x' : 
				case 'y' : case 'z' : 
					builder.Append(str[i]) ; 
					break;
				default : 
					// This compares against the original caret, not the running caretIndex,
					// because i indexes the unfiltered text.
					if (i < Textbox.CaretIndex) --caretIndex; 
					break;
			}
		}
		// Assigning Text raises TextChanged again. That nested pass finds only allowed characters,
		// removes nothing and writes back the same text.
		Textbox.Text = builder.ToString() ;
		// The caret is restored after Text because assigning Text resets it.
		Textbox.CaretIndex = caretIndex ;
	}

    /// <summary>
    /// Rebuilds the alarm moment from the hour, minute and second combos and writes the next date
    /// it falls on into LabelText1. Any of the three combos can trigger it.
    /// </summary>
    public void ComboSelectChange( Object sender, SelectionChangedEventArgs args )
	{
		DateTime now = DateTime.Now ;
		DateTime D ;
		// Each combo's index is used directly as hour, minute and second, which works because the
		// items run in order from 0.
		D = new DateTime( now.Year, now.Month, now.Day, Module1.ComboBox_GetSelectedIndex( WindowCanvas, "Combo1" ), Module1.ComboBox_GetSelectedIndex( WindowCanvas, "Combo2" ), Module1.ComboBox_GetSelectedIndex( WindowCanvas, "Combo3" ), DateTimeKind.Local ) ;
		// A time equal to now also counts as passed. At 07:30, choosing 07:00 gives tomorrow,
		// while choosing 08:00 keeps today.
		if ( DateTime.Compare( now, D ) >= 0 ) D=D.AddDays(1) ;
// Same format as the label the constructor builds, leading spaces for one-digit month and day
// included.
String DateText = "アラーム    " + VB.Strings.StrConv(D.Year.ToString(), VB.VbStrConv.Wide, 0) + "年" +
                    ((D.Month<10) ? " "   + VB.Strings.StrConv(D.Month.ToString(), VB.VbStrConv.Wide, 0)+"月" : VB.Strings.StrConv(D.Month.ToString(), VB.VbStrConv.Wide, 0)+"月") +
                    ((D.Day<10)   ? " "   + VB.Strings.StrConv(D.Day.ToString(),   VB.VbStrConv.Wide, 0)+"日" : VB.Strings.StrConv(D.Day.ToString(),   VB.VbStrConv.Wide, 0)+"日") ;
		Module1.Label_SetContent( WindowCanvas, "LabelText1", DateText ) ;
	}

	// The Dispose method performs the cleanup for a WPF instance.
    [HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose ([MarshalAs(UnmanagedType.U1)] bool DisposeAll)
	{
		// Both branches end in DisposeSizedObjects. Only the WindowCanvas reference is cleared;
		// the window itself isn't closed.
		if ( DisposeAll ) DisposeAllObjects () ;
		else DisposeSizedObjects () ;
	}

	/// <summary>
	/// Runs the full path with true, then tells the garbage collector that no finalization is
	/// needed for this instance.
	/// </summary>
	public void Dispose ()
	{
		Dispose ( true ) ;
		System.GC.SuppressFinalize (this) ;
	}

}
