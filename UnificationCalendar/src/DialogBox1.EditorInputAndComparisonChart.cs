/*
 * Handles two pages of a WPF dialog. The first is an input page: its text boxes are forced back
 * into range when they lose focus, and a repeat-mode combo box decides which date boxes can be
 * edited. The second is a comparison chart of 31 day rows with 144 cells each. LoadDialog1_6
 * builds the chart layout once. Each time the chart becomes visible, WPF6VisibleEvent reads
 * XML-serialized PMSD arrays into WPFData.PrivateData[WriteCount].CompData, starts one background
 * thread per cell, waits for all of them, and paints each cell from CompChart[i].ChartColor.
 * LoadDialog1_6 must run before the chart is shown, because the visibility handler indexes
 * CompChart, and both back buttons return the window to WindowCanvas3.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Xml.Serialization;
using System.Threading;

internal partial class DialogBox1 : Window
{
    /// <summary>
    /// Each branch compares sender by reference with one box, so only the box that lost focus is
    /// rewritten. DateTime.DaysInMonth reads boxes 1–3 and 6–8 as two year/month/day triples. Boxes
    /// 4 and 9 are capped at 23, and boxes 5 and 10 at 50.
    /// </summary>
    public void WPF5TextBoxLostFocusEvent(object sender, RoutedEventArgs e)
    {
        TextBox currentText = sender as TextBox;

        if (currentText == WPF5Textbox1)
        {
            // An empty box becomes "1" before the range checks so the Convert.ToInt32 calls below
            // have digits to parse; every branch opens this way, with "0" as the default for boxes
            // 4, 5, 9 and 10.
            if (string.Compare(WPF5Textbox1.Text, "") == 0)
            {
                WPF5Textbox1.Text = "1";
            }

            // This box keeps only a lower bound of 1; no upper bound is applied.
            if (1 > Convert.ToInt32(WPF5Textbox1.Text))
            {
                WPF5Textbox1.Text = "1";
            }
        }
        else if (currentText == WPF5Textbox2)
        {
            if (string.Compare(WPF5Textbox2.Text, "") == 0)
            {
                WPF5Textbox2.Text = "1";
            }

            if (1 > Convert.ToInt32(WPF5Textbox2.Text))
            {
                WPF5Textbox2.Text = "1";
            }

            // The month is kept within 1 to 12, the range DateTime.DaysInMonth accepts for its
            // month argument.
            if (12 < Convert.ToInt32(WPF5Textbox2.Text))
            {
                WPF5Textbox2.Text = "12";
            }
        }
        else if (currentText == WPF5Textbox3)
        {
            if (string.Compare(WPF5Textbox3.Text, "") == 0)
            {
                WPF5Textbox3.Text = "1";
            }

            if (1 > Convert.ToInt32(WPF5Textbox3.Text))
            {
                WPF5Textbox3.Text = "1";
            }

            // The day is capped at the length of the month named by the current text of boxes 1
            // and 2. Example: with box 2 at 4, DaysInMonth gives 30, so a typed 31 becomes 30.
            if (DateTime.DaysInMonth(Convert.ToInt32(WPF5Textbox1.Text), Convert.ToInt32(WPF5Textbox2.Text)) < Convert.ToInt32(WPF5Textbox3.Text))
            {
                int Limit = DateTime.DaysInMonth(Convert.ToInt32(WPF5Textbox1.Text), Convert.ToInt32(WPF5Textbox2.Text));
                WPF5Textbox3.Text = Limit.ToString();
            }
        }
        else if (currentText == WPF5Textbox4)
        {
            if (string.Compare(WPF5Textbox4.Text, "") == 0)
            {
                WPF5Textbox4.Text = "0";
            }

            // Only the upper bound of 23 is applied to this box.
            if (23 < Convert.ToInt32(WPF5Textbox4.Text))
            {
                WPF5Textbox4.Text = "23";
            }
        }
        else if (currentText == WPF5Textbox5)
        {
            if (string.Compare(WPF5Textbox5.Text, "") == 0)
            {
                WPF5Textbox5.Text = "0";
            }

            // Values above 50 are set straight to 50; anything else is rounded to the nearest
            // multiple of ten.
            if (50 < Convert.ToInt32(WPF5Textbox5.Text))
            {
                WPF5Textbox5.Text = "50";
            }
            else
            {
                // Math.Round uses its default to-even midpoint rule here: 37 → 3.7 → 4 → "40", 25
                // → 2.5 → 2 → "20", and 35 → 3.5 → 4 → "40".
                double D1 = Convert.ToDouble(WPF5Textbox5.Text) / 10;
                WPF5Textbox5.Text = "" + Math.Round(D1) * 10;
            }
        }
        else if (currentText == WPF5Textbox6)
        {
            if (string.Compare(WPF5Textbox6.Text, "") == 0)
            {
                WPF5Textbox6.Text = "1";
            }

            if (1 > Convert.ToInt32(WPF5Textbox6.Text))
            {
                WPF5Textbox6.Text = "1";
            }
        }
        else if (currentText == WPF5Textbox7)
        {
            if (string.Compare(WPF5Textbox7.Text, "") == 0)
            {
                WPF5Textbox7.Text = "1";
            }

            if (1 > Convert.ToInt32(WPF5Textbox7.Text))
            {
                WPF5Textbox7.Text = "1";
            }

            if (12 < Convert.ToInt32(WPF5Textbox7.Text))
            {
                WPF5Textbox7.Text = "12";
            }
        }
        else if (currentText == WPF5Textbox8)
        {
            if (string.Compare(WPF5Textbox8.Text, "") == 0)
            {
                WPF5Textbox8.Text = "1";
            }

            if (1 > Convert.ToInt32(WPF5Textbox8.Text))
            {
                WPF5Textbox8.Text = "1";
            }

            // This is the same month-length cap as for box 3, checked against the second triple,
            // boxes 6 and 7.
            if (DateTime.DaysInMonth(Convert.ToInt32(WPF5Textbox6.Text), Convert.ToInt32(WPF5Textbox7.Text)) < Convert.ToInt32(WPF5Textbox8.Text))
            {
                int Limit = DateTime.DaysInMonth(Convert.ToInt32(WPF5Textbox6.Text), Convert.ToInt32(WPF5Textbox7.Text));
                WPF5Textbox8.Text = Limit.ToString();
            }
        }
        else if (currentText == WPF5Textbox9)
        {
            if (string.Compare(WPF5Textbox9.Text, "") == 0)
            {
                WPF5Textbox9.Text = "0";
            }

            // Of the five entries handled in WPF5ComboSelectChange, only "毎日" disables boxes 6–8
            // and Combo3 together. In that state 24 is accepted here; in every other state the cap
            // is 23.
            if ((WPF5Textbox6.IsEnabled == false) && (WPF5Textbox7.IsEnabled == false) && (WPF5Textbox8.IsEnabled == false) && (WPF5Combo3.IsEnabled == false))
            {
                // Any value of 24 or more becomes exactly 24 and box 10 is reset to 0, so 24 is
                // only ever paired with 0.
                if (24 <= Convert.ToInt32(WPF5Textbox9.Text))
                {
                    WPF5Textbox9.Text = "24";
                    WPF5Textbox10.Text = "0";
                }
            }
            else if (23 < Convert.ToInt32(WPF5Textbox9.Text))
            {
                WPF5Textbox9.Text = "23";
            }
        }
        else if (currentText == WPF5Textbox10)
        {
            if (string.Compare(WPF5Textbox10.Text, "") == 0)
            {
                WPF5Textbox10.Text = "0";
            }

            // While box 9 holds 24, box 10 is forced to 0 whatever was typed, which keeps the
            // pairing set in the box 9 branch.
            if (24 == Convert.ToInt32(WPF5Textbox9.Text))
            {
                WPF5Textbox10.Text = "0";
            }
            else if (50 < Convert.ToInt32(WPF5Textbox10.Text))
            {
                WPF5Textbox10.Text = "50";
            }
            else
            {
                // This uses the same rounding as box 5, for example 44 → 4.4 → 4 → "40".
                double D1 = Convert.ToDouble(WPF5Textbox10.Text) / 10;
                WPF5Textbox10.Text = "" + Math.Round(D1) * 10;
            }
        }
    }

    /// <summary>
    /// Each of the five recognised WPF5Combo1 entries sets all eight IsEnabled flags at once, so
    /// the result never depends on the previous state. An entry with any other text changes no
    /// flags.
    /// </summary>
    public void WPF5ComboSelectChange(object sender, SelectionChangedEventArgs e)
    {
        ComboBoxItem currentItem = WPF5Combo1.SelectedItem as ComboBoxItem;

        if (string.Compare((currentItem.Content as string), "指定") == 0)
        {
            // Under "指定", both date triples are fully editable and both combo boxes are off.
            WPF5Textbox1.IsEnabled = true;
            WPF5Textbox2.IsEnabled = true;
            WPF5Textbox3.IsEnabled = true;
            WPF5Combo2.IsEnabled = false;
            WPF5Textbox6.IsEnabled = true;
            WPF5Textbox7.IsEnabled = true;
            WPF5Textbox8.IsEnabled = true;
            WPF5Combo3.IsEnabled = false;
        }
        else if (string.Compare((currentItem.Content as string), "毎日") == 0)
        {
            // All date boxes and both combo boxes are disabled; this is the one state in which the
            // box 9 handler allows 24.
            WPF5Textbox1.IsEnabled = false;
            WPF5Textbox2.IsEnabled = false;
            WPF5Textbox3.IsEnabled = false;
            WPF5Combo2.IsEnabled = false;
            WPF5Textbox6.IsEnabled = false;
            WPF5Textbox7.IsEnabled = false;
            WPF5Textbox8.IsEnabled = false;
            WPF5Combo3.IsEnabled = false;
        }
        else if (string.Compare((currentItem.Content as string), "週一") == 0)
        {
            // Only the two combo boxes stay enabled, so none of the date boxes can be edited.
            WPF5Textbox1.IsEnabled = false;
            WPF5Textbox2.IsEnabled = false;
            WPF5Textbox3.IsEnabled = false;
            WPF5Combo2.IsEnabled = true;
            WPF5Textbox6.IsEnabled = false;
            WPF5Textbox7.IsEnabled = false;
            WPF5Textbox8.IsEnabled = false;
            WPF5Combo3.IsEnabled = true;
        }
        else if (string.Compare((currentItem.Content as string), "月一") == 0)
        {
            // Only the day boxes, 3 and 8, stay enabled.
            WPF5Textbox1.IsEnabled = false;
            WPF5Textbox2.IsEnabled = false;
            WPF5Textbox3.IsEnabled = true;
            WPF5Combo2.IsEnabled = false;
            WPF5Textbox6.IsEnabled = false;
            WPF5Textbox7.IsEnabled = false;
            WPF5Textbox8.IsEnabled = true;
            WPF5Combo3.IsEnabled = false;
        }
        else if (string.Compare((currentItem.Content as string), "年一") == 0)
        {
            // The month and day boxes stay enabled; the year boxes do not.
            WPF5Textbox1.IsEnabled = false;
            WPF5Textbox2.IsEnabled = true;
            WPF5Textbox3.IsEnabled = true;
            WPF5Combo2.IsEnabled = false;
            WPF5Textbox6.IsEnabled = false;
            WPF5Textbox7.IsEnabled = true;
            WPF5Textbox8.IsEnabled = true;
            WPF5Combo3.IsEnabled = false;
        }

        // This runs after every selection change, whatever the entry, so a 24 that the lost-focus
        // handler allowed is pulled back to 23. Box 10 is left as it was.
        if (23 < Convert.ToInt32(WPF5Textbox9.Text))
        {
            WPF5Textbox9.Text = "23";
        }
    }

    public void WPF5Button1Event(object sender, RoutedEventArgs e)
    {
        // Returns the window to WindowCanvas3 and hides the input page's canvas.
        Content = WindowCanvas3;

        WindowCanvas5.Visibility = Visibility.Hidden;
    }

    // ======

    public void LoadDialog1_6(double ClientWidth, double ClientHeight)
    {
        // ------------

        WindowCanvas6 = new Canvas();

        // Builds the comparison page once: a header label, a back button at (285, 13), and a
        // ScrollViewer running from y = 55 to the client bottom. The viewer scrolls a canvas 2635
        // units tall that holds the 31 chart rows. Only layout happens here; no data is read until
        // the page becomes visible.
        WindowCanvas6.BeginInit();

        // WindowCanvas6 needs its own name scope before RegisterName is called on it below,
        // because WPF's RegisterName fails when it finds no scope.
        NameScope.SetNameScope(WindowCanvas6, new NameScope());

        WindowCanvas6.Width = ClientWidth;
        WindowCanvas6.Height = ClientHeight;

        WindowCanvas6.EndInit();

        WindowCanvas6.Visibility = Visibility.Hidden;
        // IsVisibleChanged fires both when the page is shown and when it is hidden;
        // WPF6VisibleEvent checks IsVisible so the reload runs only when the page appears.
        WindowCanvas6.IsVisibleChanged += WPF6VisibleEvent;

        // WPF6LabelText1
        WPF6LabelText1 = Module1.Init_Label(WindowCanvas6, "WPF6LabelText1");

        WPF6LabelText1.HorizontalAlignment = HorizontalAlignment.Left;
        WPF6LabelText1.FontWeight = FontWeights.Bold;

        Canvas.SetLeft(WPF6LabelText1, 10);
        Canvas.SetTop(WPF6LabelText1, 0);

        WPF6LabelText1.FontSize = 30;

        WPF6LabelText1.EndInit();

        WindowCanvas6.Children.Add(WPF6LabelText1);

        // WPF6Button1
        WPF6Button1 = Module1.Init_Button(WindowCanvas6, "WPF6Button1");

        Image WPF6Pic1 = Module1.Init_Image(WindowCanvas6, "WPF6Pic1");

        WPF6Pic1.Source = Module1.Init_Picture(null, "icon4.ico", null);

        WPF6Pic1.EndInit();

        WPF6Button1.Content = WPF6Pic1;

        WPF6Button1.ToolTip = "戻る";

        WPF6Button1.Width = 25;
        WPF6Button1.Height = 25;

        Canvas.SetLeft(WPF6Button1, 285);
        Canvas.SetTop(WPF6Button1, 13);

        WPF6Button1.EndInit();
        WPF6Button1.Click += WPF6Button1Event;

        WindowCanvas6.Children.Add(WPF6Button1);

        // WPF6ScrollViewer

        WPF6ScrollViewer = new ScrollViewer();
        WPF6ScrollViewer.Name = "WPF6ScrollCanvas";

        WindowCanvas6.RegisterName(WPF6ScrollViewer.Name, WPF6ScrollViewer);

        WPF6ScrollViewer.BeginInit();

        WPF6ScrollViewer.Width = ClientWidth;
        // The 55 units left above the viewer hold the header label and the back button.
        WPF6ScrollViewer.Height = (ClientHeight - 55);

        Canvas.SetTop(WPF6ScrollViewer, 55);

        WPF6ScrollViewer.EndInit();

        WindowCanvas6.Children.Add(WPF6ScrollViewer);

        // ScrollCanvas

        WPF6ScrollCanvas = new Canvas();

        WPF6ScrollCanvas.BeginInit();

        // Gives the scroll canvas a name scope separate from WindowCanvas6's, for the elements
        // created with it as their first argument.
        NameScope.SetNameScope(WPF6ScrollCanvas, new NameScope());

        WPF6ScrollCanvas.Width = ClientWidth;
        // The height is 2635 = 31 rows × 85 units, where 85 is the row pitch added to Tstart at
        // the end of each pass.
        WPF6ScrollCanvas.Height = 2635;

        WPF6ScrollCanvas.EndInit();

        WPF6ScrollViewer.Content = WPF6ScrollCanvas;

        // chart

        CompChart = new ChartCompClass[31];

        int i = 0;
        // Tstart is each row's baseline: the title sits at Tstart − 60, the cells at Tstart − 30
        // and the hour labels at Tstart. Starting at 60 and adding 85, Tstart reaches 2695 after
        // exactly 31 passes (60 + 31 × 85), so the loop fills CompChart[0] to [30] and stays
        // within the array.
        int Tstart = 60;

        do
        {
            CompChart[i] = new ChartCompClass();

            CompChart[i].Title = Module1.Init_Label(WPF6ScrollCanvas, "WPF6ChartTitle" + i);
            Canvas.SetTop(CompChart[i].Title, Tstart - 60);
            CompChart[i].Title.EndInit();
            WPF6ScrollCanvas.Children.Add(CompChart[i].Title);

            // Each row gets 144 cells, one thread slot and one brush slot per cell, 50 border
            // elements and 24 labels. 144 is 24 × 6, matching the 24 hour labels and the six
            // values 0, 10, …, 50 that boxes 5 and 10 accept.
            CompChart[i].Body = new Label[144];
            CompChart[i].Line = new Border[50];
            CompChart[i].Text = new TextBlock[24];
            CompChart[i].ChartThread = new Thread[144];
            CompChart[i].ChartColor = new Brush[144];

            int j = 0;
            // Cells run from Tstart − 30 to Tstart − 5, since their height is 25, which leaves a
            // 5-unit gap above the labels placed at Tstart.
            double Tshift = Tstart - 30;

            do // Body
            {
                CompChart[i].Body[j] = Module1.Init_Label(WPF6ScrollCanvas, "WPF6ChartBody" + i + "_" + j);

                CompChart[i].Body[j].Foreground = Brushes.White;
                // Cells start white on white with a light gray outline; WPF6VisibleEvent later
                // sets both colors to the brush computed for that cell.
                CompChart[i].Body[j].Background = Brushes.White;
                CompChart[i].Body[j].BorderBrush = Brushes.LightGray;
                CompChart[i].Body[j].BorderThickness = new Thickness(1);
                CompChart[i].Body[j].Height = 25;
                Canvas.SetTop(CompChart[i].Body[j], Tshift);

                CompChart[i].Body[j].EndInit();
                WPF6ScrollCanvas.Children.Add(CompChart[i].Body[j]);

                j++;
            } while (!(j >= 144));

            int x = 0;

            do // Line
            {
                CompChart[i].Line[x] = Module1.Init_Border(WPF6ScrollCanvas, "WPF6ChartLine" + i + "_" + x);

                CompChart[i].Line[x].BorderBrush = Brushes.Black;
                CompChart[i].Line[x].BorderThickness = new Thickness(1);

                CompChart[i].Line[x].EndInit();
                WPF6ScrollCanvas.Children.Add(CompChart[i].Line[x]);

                x++;
            } while (!(x >= 50));

            int y = 0;
            double Theight = Tstart;

            do // Text
            {
                CompChart[i].Text[y] = Module1.Init_TextBlock(WPF6ScrollCanvas, "WPF6ChartText" + i + "_" + y);
                // The labels read 0 to 23, one for each value of y.
                CompChart[i].Text[y].Text = "" + y;
                Canvas.SetTop(CompChart[i].Text[y], Theight);

                CompChart[i].Text[y].EndInit();
                WPF6ScrollCanvas.Children.Add(CompChart[i].Text[y]);

                y++;
            } while (!(y >= 24));

            i++;
            Tstart += 85;
        } while (!(Tstart >= 2695));
    }

    /// <summary>
    /// Reloads and repaints the whole chart each time the page becomes visible. For each row, the
    /// files are first read into CompData[i] and then that row's 144 threads are started. Painting
    /// begins only after all 31 rows have been loaded and started.
    /// </summary>
    public void WPF6VisibleEvent(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (WindowCanvas6.IsVisible == true)
        {
            // Date Label

            WPF6LabelText1.Content = SelectDay.Year + "年" + SelectDay.Month + "月" + SelectDay.Day + "日";

            // Data In

            DateTime StartDate = new DateTime(SelectDay.Year, SelectDay.Month, SelectDay.Day);
            // Starting 15 days before SelectDay and advancing one day per pass covers SelectDay −
            // 15 through SelectDay + 15, which puts the selected day at row 15.
            DateTime ChartDate = StartDate.AddDays(-15);

            CalendarSelect TempCS = new CalendarSelect();

            int i = 0;

            do
            {
                // 日ごとに別の CalendarSelect を渡す（スレッドが動いている間にループが書き換えないように）
                TempCS = new CalendarSelect();
                TempCS.Year = ChartDate.Year;
                TempCS.Month = ChartDate.Month;
                TempCS.Day = ChartDate.Day;

                // The weekday for row i is derived from SelectDay.Week rather than from ChartDate.
                // Row i lies i − 15 days from the selected day, and i − 1 ≡ i − 15 (mod 7), so
                // wrapping into 0–6 gives the matching weekday. Example: Week = 3 and i = 20 gives
                // 22 → 15 → 8 → 1.
                int Temp1 = i + SelectDay.Week - 1;

                TempCS.Week = Temp1;

                if (Temp1 < 0)
                {
                    // With Week in 0–6, Temp1 is negative only when i = 0 and Week = 0, and that
                    // −1 wraps to 6.
                    TempCS.Week = 6;
                }
                else if (Temp1 > 6)
                {
                    int Temp2 = Temp1;

                    do
                    {
                        Temp2 -= 7;
                        TempCS.Week = Temp2;
                    } while (TempCS.Week > 6);
                }

                // Row titles use the row's own date, not the selected day shown in the header.
                CompChart[i].Title.Content = "" + ChartDate.Year + "年" + ChartDate.Month + "月" + ChartDate.Day + "日";

                // ****** Reload Public Data ******

                // PS

                if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\psyear.ysd") == true)
                {
                    // The eight fixed-name files under PMF + "Unification calendar" do not depend
                    // on ChartDate, but they are read again on every pass, so each CompData[i]
                    // gets its own deserialized arrays. A missing file leaves that field
                    // unchanged. FileShare.ReadWrite lets other handles to the file stay open
                    // while it is read.
                    XmlSerializer XmlSerializerPSY = new XmlSerializer(typeof(PMSD[]));

                    using (FileStream PSY = new FileStream(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\psyear.ysd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        WPFData.PrivateData[WriteCount].CompData[i].PSyear = XmlSerializerPSY.Deserialize(PSY) as PMSD[];
                    }
                }

                if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\psmonth.msd") == true)
                {
                    XmlSerializer XmlSerializerPSMo = new XmlSerializer(typeof(PMSD[]));

                    using (FileStream PSMo = new FileStream(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\psmonth.msd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        WPFData.PrivateData[WriteCount].CompData[i].PSmonth = XmlSerializerPSMo.Deserialize(PSMo) as PMSD[];
                    }
                }

                if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\psweek.wsd") == true)
                {
                    XmlSerializer XmlSerializerPSWe = new XmlSerializer(typeof(PMSD[]));

                    using (FileStream PSWe = new FileStream(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\psweek.wsd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        WPFData.PrivateData[WriteCount].CompData[i].PSweek = XmlSerializerPSWe.Deserialize(PSWe) as PMSD[];
                    }
                }

                if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\psday.dsd") == true)
                {
                    XmlSerializer XmlSerializerPSD = new XmlSerializer(typeof(PMSD[]));

                    using (FileStream PSD = new FileStream(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\psday.dsd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        WPFData.PrivateData[WriteCount].CompData[i].PSday = XmlSerializerPSD.Deserialize(PSD) as PMSD[];
                    }
                }

                // MS

                if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\msyear.ysd") == true)
                {
                    // The MS set repeats the PS pattern with the same four extensions and fills
                    // the matching MS fields of CompData[i].
                    XmlSerializer XmlSerializerMSY = new XmlSerializer(typeof(PMSD[]));

                    using (FileStream MSY = new FileStream(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\msyear.ysd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        WPFData.PrivateData[WriteCount].CompData[i].MSyear = XmlSerializerMSY.Deserialize(MSY) as PMSD[];
                    }
                }

                if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\msmonth.msd") == true)
                {
                    XmlSerializer XmlSerializerMSMo = new XmlSerializer(typeof(PMSD[]));

                    using (FileStream MSMo = new FileStream(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\msmonth.msd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        WPFData.PrivateData[WriteCount].CompData[i].MSmonth = XmlSerializerMSMo.Deserialize(MSMo) as PMSD[];
                    }
                }

                if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\msweek.wsd") == true)
                {
                    XmlSerializer XmlSerializerMSWe = new XmlSerializer(typeof(PMSD[]));

                    using (FileStream MSWe = new FileStream(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\msweek.wsd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        WPFData.PrivateData[WriteCount].CompData[i].MSweek = XmlSerializerMSWe.Deserialize(MSWe) as PMSD[];
                    }
                }

                if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\msday.dsd") == true)
                {
                    XmlSerializer XmlSerializerMSD = new XmlSerializer(typeof(PMSD[]));

                    using (FileStream MSD = new FileStream(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\msday.dsd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        WPFData.PrivateData[WriteCount].CompData[i].MSday = XmlSerializerMSD.Deserialize(MSD) as PMSD[];
                    }
                }

                // Select

                if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\" + ChartDate.Year + @"\" + ChartDate.Month + @"\ps" + ChartDate.Day + ".psd") == true)
                {
                    // Per-date files live under year and month folders with no zero padding,
                    // because the ints are concatenated as they are. For example, month 3 and day
                    // 5 read "<year>\3\ps5.psd", and the ms file uses the same .psd extension.
                    XmlSerializer XmlSerializerPS = new XmlSerializer(typeof(PMSD[]));

                    using (FileStream PS = new FileStream(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\" + ChartDate.Year + @"\" + ChartDate.Month + @"\ps" + ChartDate.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        WPFData.PrivateData[WriteCount].CompData[i].PSselect = XmlSerializerPS.Deserialize(PS) as PMSD[];
                    }
                }

                if (System.IO.File.Exists(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\" + ChartDate.Year + @"\" + ChartDate.Month + @"\ms" + ChartDate.Day + ".psd") == true)
                {
                    XmlSerializer XmlSerializerMS = new XmlSerializer(typeof(PMSD[]));

                    using (FileStream MS = new FileStream(WPFData.PrivateData[WriteCount].PMF + @"Unification calendar\" + ChartDate.Year + @"\" + ChartDate.Month + @"\ms" + ChartDate.Day + ".psd", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        WPFData.PrivateData[WriteCount].CompData[i].MSselect = XmlSerializerMS.Deserialize(MS) as PMSD[];
                    }
                }

                // ******

                // day

                int j = 0;

                do // Chart
                {
                    // Each thread gets its own ChartCompThreadclassPM carrying WriteCount, row i,
                    // cell j and this row's TempCS. A row's threads start as soon as its files are
                    // read, so they can run while later rows are still loading.
                    CompChart[i].ChartThread[j] = new Thread(new ChartCompThreadclassPM(WriteCount, i, j, TempCS).ChartRenewalPM);
                    // Background threads do not keep the process alive if it ends while they are
                    // still running.
                    CompChart[i].ChartThread[j].IsBackground = true;
                    CompChart[i].ChartThread[j].Start();

                    j++;
                } while (!(j >= 144));

                ChartDate = ChartDate.AddDays(1);

                i++;
            } while (!(i >= 31));

            int k = 0;

            do
            {
                int x = 0;

                do // Chart
                {
                    // The waiting happens on the UI thread, polling IsAlive every 1 ms. The
                    // handler returns only after all 31 × 144 = 4464 threads have ended, and each
                    // cell is painted only after its own thread has finished.
                    if (CompChart[k].ChartThread[x].IsAlive == true)
                    {
                        do
                        {
                            Thread.Sleep(1);
                        } while (CompChart[k].ChartThread[x].IsAlive == true);
                    }

                    // Foreground and background get the same brush, so any label text stays
                    // invisible against the cell.
                    CompChart[k].Body[x].Foreground = CompChart[k].ChartColor[x];
                    CompChart[k].Body[x].Background = CompChart[k].ChartColor[x];

                    x++;
                } while (!(x >= 144));

                k++;
            } while (!(k >= 31));

            // This is called once, after every thread has ended and every cell has been painted,
            // with the same WriteCount used for loading.
            Module1.InitCompDataPM(WriteCount);
        }
    }

    public void WPF6Button1Event(object sender, RoutedEventArgs e)
    {
        // The flag is set before the window switches back. Any IsVisibleChanged raised by removing
        // or hiding canvas 6 finds IsVisible false, so no reload runs.
        WPF3RenewalCancel = true;

        Content = WindowCanvas3;

        WindowCanvas6.Visibility = Visibility.Hidden;
    }

    // ======
}
