/*
 * Builds one page of the dialog as a Canvas, hidden at first, sized to the client area it is
 * given, and fills it with fixed-position controls for a schedule entry. The page has a back
 * button and a repeat-mode combo. It has a start row and an end row, each with year, month and day
 * boxes, a weekday combo, and hour and minute boxes. Below these sit a free-text box and an add
 * button. Each control is created through a Module1 factory, configured, finished with EndInit and
 * then added to the canvas. The created controls are stored in DialogBox1 fields, and the page's
 * behaviour comes from the handlers wired here.
 */
using System;
using System.Windows;
using System.Windows.Controls;

partial class DialogBox1 : Window, IDisposable
{
         /// <summary>
         /// ClientWidth and ClientHeight become the canvas size, so the page exactly covers
         /// whatever area the caller passes, for example 360 by 400. Every control below uses
         /// absolute Canvas coordinates, so nothing moves if these values change.
         /// </summary>
         public void LoadDialog1_5(double ClientWidth, double ClientHeight) {
         WindowCanvas5 = new Canvas();
         // Width and Height are set between BeginInit and EndInit, so the canvas finishes
         // initialisation with its final size.
         WindowCanvas5.BeginInit();
         // The canvas gets its own NameScope, so element names registered against this page are
         // kept apart from the scopes of other pages.
         NameScope.SetNameScope(WindowCanvas5, new NameScope());
         WindowCanvas5.Width = ClientWidth;
         WindowCanvas5.Height = ClientHeight;
         WindowCanvas5.EndInit();

         // Hidden rather than Collapsed: the page is built invisible and is shown only when the
         // dialog switches to it.
         WindowCanvas5.Visibility = Visibility.Hidden;
         // WPF5VisibleEvent runs each time this page's IsVisible flips, which is how showing or
         // hiding the page can trigger refresh work.
         WindowCanvas5.IsVisibleChanged += new System.Windows.DependencyPropertyChangedEventHandler(WPF5VisibleEvent);

         // This heading label has no Content assigned in this method, so its text must be set
         // before it shows anything.
         WPF5LabelText1 = Module1.Init_Label(WindowCanvas5,"WPF5LabelText1") ;
         WPF5LabelText1.HorizontalAlignment = HorizontalAlignment.Left;
         Canvas.SetLeft(WPF5LabelText1, 10);
         Canvas.SetTop(WPF5LabelText1, 10);
         WPF5LabelText1.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText1);


         // Back button: a 25x25 icon button in the top right, at x 285, y 13, with the tooltip
         // "戻る".
         WPF5Button1 = Module1.Init_Button(WindowCanvas5, "WPF5Button1");
         Image WPF5Pic1 = Module1.Init_Image(WindowCanvas5, "WPF5Pic1");
         // The image source comes from Module1.Init_Picture with the file name "icon4.ico". The
         // image is finished with EndInit before it becomes the button's Content.
         WPF5Pic1.Source = Module1.Init_Picture(null, "icon4.ico");
         WPF5Pic1.EndInit();
         WPF5Button1.Content = WPF5Pic1;
         WPF5Button1.ToolTip = "戻る";
         WPF5Button1.Width = 25;
         WPF5Button1.Height = 25;
         Canvas.SetLeft(WPF5Button1, 285);
         Canvas.SetTop(WPF5Button1, 13);
         WPF5Button1.EndInit();
         // Clicking the icon button calls WPF5Button1Event.
         WPF5Button1.Click += new RoutedEventHandler(WPF5Button1Event);
         WindowCanvas5.Children.Add(WPF5Button1);

         // Repeat-mode selector, 50 wide, placed at x 285, y 73 under the back button.
         WPF5Combo1 = Module1.Init_ComboBox(WindowCanvas5, "WPF5Combo1");
         WPF5Combo1.Width = 50;
         WPF5Combo1.Height = 23;
         Canvas.SetLeft(WPF5Combo1, 285);
         Canvas.SetTop(WPF5Combo1, 73);
         WPF5Combo1.EndInit();
         WindowCanvas5.Children.Add(WPF5Combo1);
         // Items are added in a fixed order, so SelectedIndex 0 is "指定" and 4 is "年一". Any code
         // that reads the index depends on this order.
         Module1.Add_ComboBoxItem(WPF5Combo1, "指定") ;
         Module1.Add_ComboBoxItem(WPF5Combo1, "毎日") ;
         Module1.Add_ComboBoxItem(WPF5Combo1, "週一") ;
         Module1.Add_ComboBoxItem(WPF5Combo1, "月一") ;
         Module1.Add_ComboBoxItem(WPF5Combo1, "年一") ;
         // The handler is attached after the five items are added, so filling the list happens
         // before any selection logic is hooked up.
         WPF5Combo1.SelectionChanged += WPF5ComboSelectChange;


         // Start-time caption, at y 105. Each label in a row sits 3 px above its text boxes (105
         // vs 108) so the text lines up with the box contents.
         WPF5LabelText2 = Module1.Init_Label(WindowCanvas5,"WPF5LabelText2");
         WPF5LabelText2.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText2.Content = "開始時刻" ;
         Canvas.SetLeft(WPF5LabelText2, 10);
         Canvas.SetTop(WPF5LabelText2, 105);
         WPF5LabelText2.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText2);

         // Start year box. Its MaxLength is 4, while the month, day, hour and minute boxes allow
         // 2.
         WPF5Textbox1 = Module1.Init_TextBox(WindowCanvas5,"WPF5Textbox1");
         WPF5Textbox1.MaxLength = 4;
         // Every numeric box gets its own grey SolidColorBrush (ARGB 255,130,135,144) and a 1 px
         // border.
         WPF5Textbox1.BorderBrush  = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144)); 
         WPF5Textbox1.BorderThickness = new System.Windows.Thickness(1);
         WPF5Textbox1.Height = 23;
         WPF5Textbox1.Width  = 40;
         // Columns are chained so each unit label starts where its box ends. The year box at 80
         // with width 40 ends at 120, where "年" begins. Month is 145+25=170 for "月", and day is
         // 195+25=220 for "日".
         Canvas.SetLeft(WPF5Textbox1, 80);
         Canvas.SetTop(WPF5Textbox1, 108);
         WPF5Textbox1.EndInit();
         // NumberOnly is shared by all ten numeric boxes and runs on every text change. MaxLength
         // only limits typing, not text assigned in code.
         WPF5Textbox1.TextChanged += new TextChangedEventHandler(NumberOnly);
         // All ten numeric boxes share WPF5TextBoxLostFocusEvent, so the handler tells them apart
         // through its sender.
         WPF5Textbox1.LostFocus += new RoutedEventHandler(WPF5TextBoxLostFocusEvent);
         WindowCanvas5.Children.Add(WPF5Textbox1);

         WPF5LabelText3 = Module1.Init_Label(WindowCanvas5, "WPF5LabelText3");
         WPF5LabelText3.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText3.Content = "年";
         Canvas.SetLeft(WPF5LabelText3, 120);
         Canvas.SetTop(WPF5LabelText3, 105);
         WPF5LabelText3.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText3);

         // Start month box, 2 characters, at x 145 on the same 108 line as the year.
         WPF5Textbox2 = Module1.Init_TextBox(WindowCanvas5,"WPF5Textbox2");
         WPF5Textbox2.MaxLength = 2;
         WPF5Textbox2.BorderBrush  = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144)); 
         WPF5Textbox2.BorderThickness = new System.Windows.Thickness(1);
         WPF5Textbox2.Height = 23;
         WPF5Textbox2.Width  = 25;
         Canvas.SetLeft(WPF5Textbox2, 145);
         Canvas.SetTop(WPF5Textbox2, 108);
         WPF5Textbox2.EndInit();
         WPF5Textbox2.TextChanged += new TextChangedEventHandler(NumberOnly);
         WPF5Textbox2.LostFocus += new RoutedEventHandler(WPF5TextBoxLostFocusEvent);
         WindowCanvas5.Children.Add(WPF5Textbox2);

         WPF5LabelText4 = Module1.Init_Label(WindowCanvas5, "WPF5LabelText4");
         WPF5LabelText4.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText4.Content = "月";
         Canvas.SetLeft(WPF5LabelText4, 170);
         Canvas.SetTop(WPF5LabelText4, 105);
         WPF5LabelText4.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText4);

         // Start day box, 2 characters, at x 195.
         WPF5Textbox3 = Module1.Init_TextBox(WindowCanvas5, "WPF5Textbox3");
         WPF5Textbox3.MaxLength = 2;
         WPF5Textbox3.BorderBrush  = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144)); 
         WPF5Textbox3.BorderThickness = new System.Windows.Thickness(1);
         WPF5Textbox3.Height = 23;
         WPF5Textbox3.Width  = 25;
         Canvas.SetLeft(WPF5Textbox3, 195);
         Canvas.SetTop(WPF5Textbox3, 108);
         WPF5Textbox3.EndInit();
         WPF5Textbox3.TextChanged += new TextChangedEventHandler(NumberOnly);
         WPF5Textbox3.LostFocus += new RoutedEventHandler(WPF5TextBoxLostFocusEvent);
         WindowCanvas5.Children.Add(WPF5Textbox3);

         WPF5LabelText5 = Module1.Init_Label(WindowCanvas5, "WPF5LabelText5");
         WPF5LabelText5.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText5.Content = "日";
         Canvas.SetLeft(WPF5LabelText5, 220);
         Canvas.SetTop(WPF5LabelText5, 105);
         WPF5LabelText5.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText5);

         // Start weekday combo, on the second start line (y 138) at x 185. Its width of 50 ends at
         // 235, which leaves a gap before the hour box at 245. No SelectionChanged handler is
         // attached, so only code that reads it later uses its value.
         WPF5Combo2 = Module1.Init_ComboBox(WindowCanvas5, "WPF5Combo2");
         WPF5Combo2.Width = 50;
         WPF5Combo2.Height = 23;
         Canvas.SetLeft(WPF5Combo2, 185);
         Canvas.SetTop(WPF5Combo2, 138);
         WPF5Combo2.EndInit();
         WindowCanvas5.Children.Add(WPF5Combo2);
         // Seven weekday entries from "日曜" to "土曜", so SelectedIndex 0 is Sunday and 6 is
         // Saturday. This matches the numbering of DayOfWeek.
         Module1.Add_ComboBoxItem(WPF5Combo2, "日曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo2, "月曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo2, "火曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo2, "水曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo2, "木曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo2, "金曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo2, "土曜") ;

         // Start hour box at x 245, width 25, so it ends at 270, where the "時" label begins.
         WPF5Textbox4 = Module1.Init_TextBox(WindowCanvas5, "WPF5Textbox4");
         WPF5Textbox4.MaxLength = 2;
         WPF5Textbox4.BorderBrush  = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144)); 
         WPF5Textbox4.BorderThickness = new System.Windows.Thickness(1);
         WPF5Textbox4.Height = 23;
         WPF5Textbox4.Width  = 25;
         Canvas.SetLeft(WPF5Textbox4, 245);
         Canvas.SetTop(WPF5Textbox4, 138);
         WPF5Textbox4.EndInit();
         WPF5Textbox4.TextChanged += new TextChangedEventHandler(NumberOnly);
         WPF5Textbox4.LostFocus += new RoutedEventHandler(WPF5TextBoxLostFocusEvent);
         WindowCanvas5.Children.Add(WPF5Textbox4);

         WPF5LabelText6 = Module1.Init_Label(WindowCanvas5, "WPF5LabelText6");
         WPF5LabelText6.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText6.Content = "時";
         Canvas.SetLeft(WPF5LabelText6, 270);
         Canvas.SetTop(WPF5LabelText6, 135);
         WPF5LabelText6.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText6);

         // Start minute box at x 295, ending at 320, where the "分" label begins.
         WPF5Textbox5 = Module1.Init_TextBox(WindowCanvas5, "WPF5Textbox5");
         WPF5Textbox5.MaxLength = 2;
         WPF5Textbox5.BorderBrush  = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144)); 
         WPF5Textbox5.BorderThickness = new System.Windows.Thickness(1);
         WPF5Textbox5.Height = 23;
         WPF5Textbox5.Width  = 25;
         Canvas.SetLeft(WPF5Textbox5, 295);
         Canvas.SetTop(WPF5Textbox5, 138);
         WPF5Textbox5.EndInit();
         WPF5Textbox5.TextChanged += new TextChangedEventHandler(NumberOnly);
         WPF5Textbox5.LostFocus += new RoutedEventHandler(WPF5TextBoxLostFocusEvent);
         WindowCanvas5.Children.Add(WPF5Textbox5);

         WPF5LabelText7 = Module1.Init_Label(WindowCanvas5, "WPF5LabelText7");
         WPF5LabelText7.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText7.Content = "分";
         Canvas.SetLeft(WPF5LabelText7, 320);
         Canvas.SetTop(WPF5LabelText7, 135);
         WPF5LabelText7.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText7);

         // End-time caption, 60 px below the start caption (165 vs 105). The whole end block
         // repeats the start block's x positions with every y shifted by 60.
         WPF5LabelText8 = Module1.Init_Label(WindowCanvas5,"WPF5LabelText8");
         WPF5LabelText8.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText8.Content = "終了時刻" ;
         Canvas.SetLeft(WPF5LabelText8, 10);
         Canvas.SetTop(WPF5LabelText8, 165);
         WPF5LabelText8.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText8);

         // End year box, matching the start year box: 4 characters and 40 wide at x 80.
         WPF5Textbox6 = Module1.Init_TextBox(WindowCanvas5,"WPF5Textbox6");
         WPF5Textbox6.MaxLength = 4;
         WPF5Textbox6.BorderBrush  = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144)); 
         WPF5Textbox6.BorderThickness = new System.Windows.Thickness(1);
         WPF5Textbox6.Height = 23;
         WPF5Textbox6.Width  = 40;
         Canvas.SetLeft(WPF5Textbox6, 80);
         Canvas.SetTop(WPF5Textbox6, 168);
         WPF5Textbox6.EndInit();
         WPF5Textbox6.TextChanged += new TextChangedEventHandler(NumberOnly);
         WPF5Textbox6.LostFocus += new RoutedEventHandler(WPF5TextBoxLostFocusEvent);
         WindowCanvas5.Children.Add(WPF5Textbox6);

          WPF5LabelText9 = Module1.Init_Label(WindowCanvas5, "WPF5LabelText9");
         WPF5LabelText9.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText9.Content = "年";
         Canvas.SetLeft(WPF5LabelText9, 120);
         Canvas.SetTop(WPF5LabelText9, 165);
         WPF5LabelText9.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText9);

         // End month box at x 145.
         WPF5Textbox7 = Module1.Init_TextBox(WindowCanvas5, "WPF5Textbox7");
         WPF5Textbox7.MaxLength = 2;
         WPF5Textbox7.BorderBrush  = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144)); 
         WPF5Textbox7.BorderThickness = new System.Windows.Thickness(1);
         WPF5Textbox7.Height = 23;
         WPF5Textbox7.Width  = 25;
         Canvas.SetLeft(WPF5Textbox7, 145);
         Canvas.SetTop(WPF5Textbox7, 168);
         WPF5Textbox7.EndInit();
         WPF5Textbox7.TextChanged += new TextChangedEventHandler(NumberOnly);
         WPF5Textbox7.LostFocus += new RoutedEventHandler(WPF5TextBoxLostFocusEvent);
         WindowCanvas5.Children.Add(WPF5Textbox7);

         WPF5LabelText10 = Module1.Init_Label(WindowCanvas5, "WPF5LabelText10");
         WPF5LabelText10.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText10.Content = "月";
         Canvas.SetLeft(WPF5LabelText10, 170);
         Canvas.SetTop(WPF5LabelText10, 165);
         WPF5LabelText10.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText10);

         // End day box at x 195.
         WPF5Textbox8 = Module1.Init_TextBox(WindowCanvas5, "WPF5Textbox8");
         WPF5Textbox8.MaxLength = 2;
         WPF5Textbox8.BorderBrush  = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144)); 
         WPF5Textbox8.BorderThickness = new System.Windows.Thickness(1);
         WPF5Textbox8.Height = 23;
         WPF5Textbox8.Width  = 25;
         Canvas.SetLeft(WPF5Textbox8, 195);
         Canvas.SetTop(WPF5Textbox8, 168);
         WPF5Textbox8.EndInit();
         WPF5Textbox8.TextChanged += new TextChangedEventHandler(NumberOnly);
         WPF5Textbox8.LostFocus += new RoutedEventHandler(WPF5TextBoxLostFocusEvent);
         WindowCanvas5.Children.Add(WPF5Textbox8);

         WPF5LabelText11 = Module1.Init_Label(WindowCanvas5, "WPF5LabelText11");
         WPF5LabelText11.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText11.Content = "日";
         Canvas.SetLeft(WPF5LabelText11, 220);
         Canvas.SetTop(WPF5LabelText11, 165);
         WPF5LabelText11.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText11);

         // End weekday combo at x 185, y 198, again with no selection handler attached.
         WPF5Combo3 = Module1.Init_ComboBox(WindowCanvas5, "WPF5Combo3");
         WPF5Combo3.Width = 50;
         WPF5Combo3.Height = 23;
         Canvas.SetLeft(WPF5Combo3, 185);
         Canvas.SetTop(WPF5Combo3, 198);
         WPF5Combo3.EndInit();
         WindowCanvas5.Children.Add(WPF5Combo3);
         // Same seven weekday entries in the same order as the start combo, so both indexes can be
         // compared directly.
         Module1.Add_ComboBoxItem(WPF5Combo3, "日曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo3, "月曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo3, "火曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo3, "水曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo3, "木曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo3, "金曜") ;
         Module1.Add_ComboBoxItem(WPF5Combo3, "土曜") ;

         // End hour box at x 245, followed by the "時" label at 270.
         WPF5Textbox9 = Module1.Init_TextBox(WindowCanvas5, "WPF5Textbox9");
         WPF5Textbox9.MaxLength = 2;
         WPF5Textbox9.BorderBrush  = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144)); 
         WPF5Textbox9.BorderThickness = new System.Windows.Thickness(1);
         WPF5Textbox9.Height = 23;
         WPF5Textbox9.Width  = 25;
         Canvas.SetLeft(WPF5Textbox9, 245);
         Canvas.SetTop(WPF5Textbox9, 198);
         WPF5Textbox9.EndInit();
         WPF5Textbox9.TextChanged += new TextChangedEventHandler(NumberOnly);
         WPF5Textbox9.LostFocus += new RoutedEventHandler(WPF5TextBoxLostFocusEvent);
         WindowCanvas5.Children.Add(WPF5Textbox9);


         WPF5LabelText12 = Module1.Init_Label(WindowCanvas5, "WPF5LabelText12");
         WPF5LabelText12.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText12.Content = "時";
         Canvas.SetLeft(WPF5LabelText12, 270);
         Canvas.SetTop(WPF5LabelText12, 195);
         WPF5LabelText12.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText12);

         // End minute box at x 295, followed by the "分" label at 320.
         WPF5Textbox10 = Module1.Init_TextBox(WindowCanvas5, "WPF5Textbox10");
         WPF5Textbox10.MaxLength = 2;
         WPF5Textbox10.BorderBrush  = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144)); 
         WPF5Textbox10.BorderThickness = new System.Windows.Thickness(1);
         WPF5Textbox10.Height = 23;
         WPF5Textbox10.Width  = 25;
         Canvas.SetLeft(WPF5Textbox10, 295);
         Canvas.SetTop(WPF5Textbox10, 198);
         WPF5Textbox10.EndInit();
         WPF5Textbox10.TextChanged += new TextChangedEventHandler(NumberOnly);
         WPF5Textbox10.LostFocus += new RoutedEventHandler(WPF5TextBoxLostFocusEvent);
         WindowCanvas5.Children.Add(WPF5Textbox10);

         WPF5LabelText13 = Module1.Init_Label(WindowCanvas5, "WPF5LabelText13");
         WPF5LabelText13.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText13.Content = "分";
         Canvas.SetLeft(WPF5LabelText13, 320);
         Canvas.SetTop(WPF5LabelText13, 195);
         WPF5LabelText13.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText13);

          // Caption for the free-text area, at y 215 above the text box at 245.
          WPF5LabelText14 = Module1.Init_Label(WindowCanvas5,"WPF5LabelText14");
         WPF5LabelText14.HorizontalAlignment = HorizontalAlignment.Left;
         WPF5LabelText14.Content = "予定" ;
         Canvas.SetLeft(WPF5LabelText14, 10);
         Canvas.SetTop(WPF5LabelText14, 215);
         WPF5LabelText14.EndInit();
         WindowCanvas5.Children.Add(WPF5LabelText14);

         // Multi-line schedule text. It gets no NumberOnly or LostFocus handler, so any characters
         // are accepted. No Width or Height is set, and Canvas does not stretch its children, so
         // the box takes its size from its content.
         WPF5Textbox11 = Module1.Init_TextBox(WindowCanvas5, "WPF5Textbox11");
         // The font comes from the shared WPFData.WindowData.GothicFontFamily instead of the one
         // the factory sets.
         WPF5Textbox11.FontFamily = WPFData.WindowData.GothicFontFamily;
         WPF5Textbox11.IsEnabled = true;
         // AcceptsReturn and AcceptsTab keep Enter and Tab inside the box instead of moving focus
         // or triggering a default button.
         WPF5Textbox11.AcceptsReturn = true;
         WPF5Textbox11.AcceptsTab = true;
         WPF5Textbox11.AutoWordSelection = true;
         // Both scrollbars are always shown, so the bars appear even when the text fits.
         WPF5Textbox11.VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
         WPF5Textbox11.HorizontalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Visible;
         WPF5Textbox11.BorderBrush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(255, 130, 135, 144));
         WPF5Textbox11.BorderThickness = new System.Windows.Thickness(1);
         Canvas.SetLeft(WPF5Textbox11, 10);
         Canvas.SetTop(WPF5Textbox11, 245);
         WPF5Textbox11.EndInit();
         WindowCanvas5.Children.Add(WPF5Textbox11);



         // Add button, 95 by 23, which calls WPF5Button2Event when clicked.
         WPF5Button2 = Module1.Init_Button(WindowCanvas5, "WPF5Button2");
         WPF5Button2.Content = "追加";
         WPF5Button2.Width = 95;
         WPF5Button2.Height = 23;
         WPF5Button2.EndInit();
         WPF5Button2.Click += new RoutedEventHandler(WPF5Button2Event);
         // No Canvas.SetLeft or SetTop is applied to this button, so the canvas draws it at its
         // top-left corner unless it is positioned afterwards.
         WindowCanvas5.Children.Add(WPF5Button2);


    }
}
