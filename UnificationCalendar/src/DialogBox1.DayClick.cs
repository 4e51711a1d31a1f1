/*
 * Handles mouse clicks on the calendar's day cells and on a three-picture popup. ClickDay turns
 * the clicked label into a day number. A click on a day that is not selected selects it. A second
 * click on the already selected day opens a popup: a full-window ClickBlock plus Pic1, Pic2 and
 * Pic3 placed around the day's centre. Day32 instead goes straight to WindowCanvas2. ClickPic and
 * ClickBlockEvent both close the popup, and ClickPic then swaps the window's Content to one of
 * three canvases. MouseEnterPic and MouseLeavePic swap each picture's bitmap on hover.
 * ClickDayNumber and SelectDay carry state between clicks.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

partial class DialogBox1 : System.Windows.Window, IDisposable
{
    /// <summary>
    /// Shared click handler for every day label. Each day cell is made of three labels (DayN,
    /// DayHN, DayTN), and a click on any of them counts as day N. The popup anchor is always taken
    /// from DayN alone, so all three labels of a cell give the same point.
    /// </summary>
    public void ClickDay(object sender, MouseButtonEventArgs e)
    {
        // A label that matches no branch below leaves ClickDayNumber at its value from the
        // previous click and leaves clickPos at (0,0).
        var sender2 = sender as Label;
        Point clickPos = default(Point);

        if (sender2 == Day1 || sender2 == DayH1 || sender2 == DayT1)
        {
            ClickDayNumber = 1;
            // The anchor is the centre of the cell: the canvas left/top of DayN plus half of
            // DayWidth/DayHeight. For example, left 40 and DayWidth 60 give X = 70.
            clickPos.X = Canvas.GetLeft(Day1) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day1) + DayHeight * 0.5;
        }
        else if (sender2 == Day2 || sender2 == DayH2 || sender2 == DayT2)
        {
            ClickDayNumber = 2;
            clickPos.X = Canvas.GetLeft(Day2) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day2) + DayHeight * 0.5;
        }
        else if (sender2 == Day3 || sender2 == DayH3 || sender2 == DayT3)
        {
            ClickDayNumber = 3;
            clickPos.X = Canvas.GetLeft(Day3) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day3) + DayHeight * 0.5;
        }
        else if (sender2 == Day4 || sender2 == DayH4 || sender2 == DayT4)
        {
            ClickDayNumber = 4;
            clickPos.X = Canvas.GetLeft(Day4) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day4) + DayHeight * 0.5;
        }
        else if (sender2 == Day5 || sender2 == DayH5 || sender2 == DayT5)
        {
            ClickDayNumber = 5;
            clickPos.X = Canvas.GetLeft(Day5) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day5) + DayHeight * 0.5;
        }
        else if (sender2 == Day6 || sender2 == DayH6 || sender2 == DayT6)
        {
            ClickDayNumber = 6;
            clickPos.X = Canvas.GetLeft(Day6) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day6) + DayHeight * 0.5;
        }
        else if (sender2 == Day7 || sender2 == DayH7 || sender2 == DayT7)
        {
            ClickDayNumber = 7;
            clickPos.X = Canvas.GetLeft(Day7) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day7) + DayHeight * 0.5;
        }
        else if (sender2 == Day8 || sender2 == DayH8 || sender2 == DayT8)
        {
            ClickDayNumber = 8;
            clickPos.X = Canvas.GetLeft(Day8) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day8) + DayHeight * 0.5;
        }
        else if (sender2 == Day9 || sender2 == DayH9 || sender2 == DayT9)
        {
            ClickDayNumber = 9;
            clickPos.X = Canvas.GetLeft(Day9) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day9) + DayHeight * 0.5;
        }
        else if (sender2 == Day10 || sender2 == DayH10 || sender2 == DayT10)
        {
            ClickDayNumber = 10;
            clickPos.X = Canvas.GetLeft(Day10) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day10) + DayHeight * 0.5;
        }
        else if (sender2 == Day11 || sender2 == DayH11 || sender2 == DayT11)
        {
            ClickDayNumber = 11;
            clickPos.X = Canvas.GetLeft(Day11) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day11) + DayHeight * 0.5;
        }
        else if (sender2 == Day12 || sender2 == DayH12 || sender2 == DayT12)
        {
            ClickDayNumber = 12;
            clickPos.X = Canvas.GetLeft(Day12) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day12) + DayHeight * 0.5;
        }
        else if (sender2 == Day13 || sender2 == DayH13 || sender2 == DayT13)
        {
            ClickDayNumber = 13;
            clickPos.X = Canvas.GetLeft(Day13) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day13) + DayHeight * 0.5;
        }
        else if (sender2 == Day14 || sender2 == DayH14 || sender2 == DayT14)
        {
            ClickDayNumber = 14;
            clickPos.X = Canvas.GetLeft(Day14) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day14) + DayHeight * 0.5;
        }
        else if (sender2 == Day15 || sender2 == DayH15 || sender2 == DayT15)
        {
            ClickDayNumber = 15;
            clickPos.X = Canvas.GetLeft(Day15) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day15) + DayHeight * 0.5;
        }
        else if (sender2 == Day16 || sender2 == DayH16 || sender2 == DayT16)
        {
            ClickDayNumber = 16;
            clickPos.X = Canvas.GetLeft(Day16) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day16) + DayHeight * 0.5;
        }
        else if (sender2 == Day17 || sender2 == DayH17 || sender2 == DayT17)
        {
            ClickDayNumber = 17;
            clickPos.X = Canvas.GetLeft(Day17) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day17) + DayHeight * 0.5;
        }
        else if (sender2 == Day18 || sender2 == DayH18 || sender2 == DayT18)
        {
            ClickDayNumber = 18;
            clickPos.X = Canvas.GetLeft(Day18) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day18) + DayHeight * 0.5;
        }
        else if (sender2 == Day19 || sender2 == DayH19 || sender2 == DayT19)
        {
            ClickDayNumber = 19;
            clickPos.X = Canvas.GetLeft(Day19) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day19) + DayHeight * 0.5;
        }
        else if (sender2 == Day20 || sender2 == DayH20 || sender2 == DayT20)
        {
            ClickDayNumber = 20;
            clickPos.X = Canvas.GetLeft(Day20) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day20) + DayHeight * 0.5;
        }
        else if (sender2 == Day21 || sender2 == DayH21 || sender2 == DayT21)
        {
            ClickDayNumber = 21;
            clickPos.X = Canvas.GetLeft(Day21) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day21) + DayHeight * 0.5;
        }
        else if (sender2 == Day22 || sender2 == DayH22 || sender2 == DayT22)
        {
            ClickDayNumber = 22;
            clickPos.X = Canvas.GetLeft(Day22) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day22) + DayHeight * 0.5;
        }
        else if (sender2 == Day23 || sender2 == DayH23 || sender2 == DayT23)
        {
            ClickDayNumber = 23;
            clickPos.X = Canvas.GetLeft(Day23) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day23) + DayHeight * 0.5;
        }
        else if (sender2 == Day24 || sender2 == DayH24 || sender2 == DayT24)
        {
            ClickDayNumber = 24;
            clickPos.X = Canvas.GetLeft(Day24) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day24) + DayHeight * 0.5;
        }
        else if (sender2 == Day25 || sender2 == DayH25 || sender2 == DayT25)
        {
            ClickDayNumber = 25;
            clickPos.X = Canvas.GetLeft(Day25) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day25) + DayHeight * 0.5;
        }
        else if (sender2 == Day26 || sender2 == DayH26 || sender2 == DayT26)
        {
            ClickDayNumber = 26;
            clickPos.X = Canvas.GetLeft(Day26) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day26) + DayHeight * 0.5;
        }
        else if (sender2 == Day27 || sender2 == DayH27 || sender2 == DayT27)
        {
            ClickDayNumber = 27;
            clickPos.X = Canvas.GetLeft(Day27) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day27) + DayHeight * 0.5;
        }
        else if (sender2 == Day28 || sender2 == DayH28 || sender2 == DayT28)
        {
            ClickDayNumber = 28;
            clickPos.X = Canvas.GetLeft(Day28) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day28) + DayHeight * 0.5;
        }
        else if (sender2 == Day29 || sender2 == DayH29 || sender2 == DayT29)
        {
            ClickDayNumber = 29;
            clickPos.X = Canvas.GetLeft(Day29) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day29) + DayHeight * 0.5;
        }
        else if (sender2 == Day30 || sender2 == DayH30 || sender2 == DayT30)
        {
            ClickDayNumber = 30;
            clickPos.X = Canvas.GetLeft(Day30) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day30) + DayHeight * 0.5;
        }
        else if (sender2 == Day31 || sender2 == DayH31 || sender2 == DayT31)
        {
            ClickDayNumber = 31;
            clickPos.X = Canvas.GetLeft(Day31) + DayWidth * 0.5;
            clickPos.Y = Canvas.GetTop(Day31) + DayHeight * 0.5;
        }
        else if (sender2 == Day32)
            ClickDayNumber = 32;

        // c is the month on display and s is the current selection. A click counts as a repeat
        // only when both have the same year and month and s.Day equals the clicked number.
        var c = CalendarDay;
        var s = SelectDay;

        var sameYM = (c.Year == s.Year) && (c.Month == s.Month);
        // Example: c and s share a year and month, and s.Day is 5. Clicking any label of day 5
        // opens the popup, while clicking day 6 falls to the else branch and selects 6.
        if (sameYM && s.Day == ClickDayNumber)
        {
            // Day 32 sets no anchor, so it skips the popup and opens WindowCanvas2 directly, the
            // same page that Pic1 leads to.
            if (ClickDayNumber <= 31)
            {
                // ClickBlock is sized to the whole canvas while the popup is up, and
                // ClickBlockEvent hides it again.
                ClickBlock.Width = WindowCanvas.Width;
                ClickBlock.Height = WindowCanvas.Height;
                ClickBlock.Visibility = Visibility.Visible;

                // The anchor is clamped to at least 100 from every canvas edge, so the offsets
                // below stay on the canvas: Pic1's top is Y-100 and Pic2's left is X-100. Example:
                // with width 400 and X = 350, 400-350 = 50 < 100, so X becomes 300. On a canvas
                // narrower than 200, the later right-edge test wins.
                if (clickPos.X < 100)
                    clickPos.X = 100;
                if (clickPos.Y < 100)
                    clickPos.Y = 100;
                if (WindowCanvas.Width - clickPos.X < 100)
                    clickPos.X = WindowCanvas.Width - 100;
                if (WindowCanvas.Height - clickPos.Y < 100)
                    clickPos.Y = WindowCanvas.Height - 100;

                // Pic1 goes 100 above and 50 left of the anchor, Pic2 sits to the left at anchor
                // height, and Pic3 starts at the anchor. With anchor (300, 100) they land at (250,
                // 0), (200, 100) and (300, 100).
                Canvas.SetLeft(Pic1, clickPos.X - 50);
                Canvas.SetTop(Pic1, clickPos.Y - 100);
                Canvas.SetLeft(Pic2, clickPos.X - 100);
                Canvas.SetTop(Pic2, clickPos.Y);
                Canvas.SetLeft(Pic3, clickPos.X);
                Canvas.SetTop(Pic3, clickPos.Y);

                Pic1.Visibility = Visibility.Visible;
                Pic2.Visibility = Visibility.Visible;
                Pic3.Visibility = Visibility.Visible;
            }
            else
            {
                Content = WindowCanvas2;
                WindowCanvas2.Visibility = Visibility.Visible;
            }
        }
        else
        {
            // Not a repeat: the year and month come from the displayed month (c, CalendarDay) and
            // the day from ClickDayNumber. TodaySelectLine is called only after all three
            // assignments.
            s.Year = c.Year;
            SelectDay.Month = CalendarDay.Month;
            SelectDay.Day = ClickDayNumber;

            TodaySelectLine();
        }
    }

    /// <summary>
    /// Closes the popup by hiding the overlay and all three pictures. It reads neither argument,
    /// which lets ClickPic call it with nulls.
    /// </summary>
    public void ClickBlockEvent(object sender, MouseButtonEventArgs e)
    {
        ClickBlock.Visibility = Visibility.Hidden;
        Pic1.Visibility = Visibility.Hidden;
        Pic2.Visibility = Visibility.Hidden;
        Pic3.Visibility = Visibility.Hidden;
    }

    public void ClickPic(object sender, MouseButtonEventArgs e)
    {
        // The popup is hidden before any page switch, and it is hidden even when sender is none of
        // the three pictures.
        ClickBlockEvent(null, null);

        var sender2 = sender as Image;
        // Each picture opens its own page by replacing the window's Content: Pic1 opens
        // WindowCanvas2, Pic2 opens WindowCanvas3 and Pic3 opens WindowCanvas4. The new canvas is
        // made Visible as it is set.
        if (sender2 == Pic1)
        {
            Content = WindowCanvas2;
            WindowCanvas2.Visibility = Visibility.Visible;
        }
        else if (sender2 == Pic2)
        {
            Content = WindowCanvas3;
            WindowCanvas3.Visibility = Visibility.Visible;
        }
        else if (sender2 == Pic3)
        {
            Content = WindowCanvas4;
            WindowCanvas4.Visibility = Visibility.Visible;
        }
    }

    /// <summary>
    /// Hovering swaps a picture to its alternate bitmap, Bitmap1 to Bitmap3 for Pic1 to Pic3. Any
    /// other sender changes nothing.
    /// </summary>
    public void MouseEnterPic(object sender, MouseEventArgs e)
    {
        var sender2 = sender as Image;
        if (sender2 == Pic1)
            Pic1.Source = Bitmap1;
        else if (sender2 == Pic2)
            Pic2.Source = Bitmap2;
        else if (sender2 == Pic3)
            Pic3.Source = Bitmap3;
    }

    /// <summary>
    /// Counterpart of MouseEnterPic: leaving sets Pic1 to Pic3 to Bitmap4 to Bitmap6, so each
    /// picture alternates between a fixed pair of bitmaps.
    /// </summary>
    public void MouseLeavePic(object sender, MouseEventArgs e)
    {
        var sender2 = sender as Image;
        if (sender2 == Pic1)
            Pic1.Source = Bitmap4;
        else if (sender2 == Pic2)
            Pic2.Source = Bitmap5;
        else if (sender2 == Pic3)
            Pic3.Source = Bitmap6;
    }
}
