/*
 * Draws the frames that mark today and the selected day on the month grid of DialogBox1, then
 * works out which column the selected day sits in. TodaySelectLine compares the current date and
 * SelectDay against CalendarDay, which holds the month being shown. On a match it sizes TodayLine,
 * SelectLine1 and SelectLine2 from DayWidth and DayHeight and moves them over the matching DayN
 * element on the Canvas; otherwise it hides them. The column is read back from where SelectLine1
 * was placed rather than computed from the date. That only works because the positioning runs
 * first in the same call.
 */
using System;
using System.Windows;
using System.Windows.Controls;

partial class DialogBox1 : Window
{  
    /// <summary>
    /// Call this after CalendarDay, SelectDay and the DayN cell positions are up to date, because
    /// every frame position is copied from a cell's current Canvas.Left and Canvas.Top. It changes
    /// no dates except SelectDay.Week.
    /// </summary>
    public void TodaySelectLine()
    {
        // Both year and month must match. The same month number in another year hides the frame.
        if(DateTime.Now.Year == CalendarDay.Year && DateTime.Now.Month == CalendarDay.Month)
        {
            // Each time it is shown, the frame is also resized, so it follows any change to
            // DayWidth or DayHeight since the last call.
            TodayLine.Visibility = Visibility.Visible;
            // The 2 extra units pair with the -1 offsets below, so the frame reaches one unit past
            // the cell on every side. For example, a 40 by 30 cell at (100, 50) gets a 42 by 32
            // frame at (99, 49).
            TodayLine.Width = DayWidth + 2;
            TodayLine.Height = DayHeight + 2;

            // The switch index is today's day minus 1, so cases 0 to 30 map to Day1 to Day31.
            switch(DateTime.Now.Day -1)
            {
                // Each case copies the cell's left and top minus 1. A cell that has not been given
                // Canvas.Left or Canvas.Top yields NaN, and the frame inherits it.
                case 0:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day1) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day1) - 1);
                    break;
                case 1:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day2) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day2) - 1);
                    break;
                case 2:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day3) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day3) - 1);
                    break;
                case 3:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day4) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day4) - 1);
                    break;
                case 4:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day5) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day5) - 1);
                    break;
                case 5:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day6) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day6) - 1);
                    break;
                case 6:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day7) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day7) - 1);
                    break;
                case 7:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day8) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day8) -1);
                    break;
                case 8:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day9) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day9) -1);
                    break;
                case 9:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day10) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day10) -1);
                    break;
                case 10:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day11) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day11) -1);
                    break;
                case 11:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day12) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day12) - 1);
                    break;
                case 12:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day13) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day13) - 1);
                    break;
                case 13:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day14) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day14) - 1);
                    break;
                case 14:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day15) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day15) - 1);
                    break;
                case 15:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day16) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day16) -1);
                    break;
                case 16:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day17) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day17) -1);
                    break;
                case 17:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day18) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day18) -1);
                    break;
                case 18:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day19) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day19) -1);
                    break;
                case 19:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day20) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day20) -1);
                    break;
                case 20:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day21) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day21) -1);
                    break;
                case 21:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day22) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day22) - 1);
                    break;
                case 22:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day23) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day23) - 1);
                    break;
                case 23:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day24) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day24) - 1);
                    break;
                case 24:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day25) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day25) - 1);
                    break;
                case 25:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day26) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day26) - 1);
                    break;
                case 26:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day27) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day27) -1);
                    break;
                case 27:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day28) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day28) -1);
                    break;
                case 28:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day29) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day29) -1);
                    break;
                case 29:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day30) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day30) -1);
                    break;
                case 30:
                    Canvas.SetLeft(TodayLine,Canvas.GetLeft(Day31) - 1);
                    Canvas.SetTop(TodayLine,Canvas.GetTop(Day31) -1);
                    break;
            }
        }
        else
        {
            // Hidden keeps the frame's layout space and its last position. The next visible call
            // recomputes both, so the stale position is never shown.
            TodayLine.Visibility = Visibility.Hidden;
        }        

        // Same year and month test as for today, applied to SelectDay. A selection in another
        // month leaves both select frames hidden, while SelectDay itself is untouched.
        if(SelectDay.Year == CalendarDay.Year && SelectDay.Month == CalendarDay.Month)
        {
            // Two frames are used so that the selection appears as a double border around the
            // cell.
            SelectLine1.Visibility = Visibility.Visible;
            SelectLine2.Visibility = Visibility.Visible;
            // SelectLine1 grows by 4 and is offset by 2, so it sits one unit outside TodayLine.
            // With a 40 by 30 cell it is 44 by 34.
            SelectLine1.Width = DayWidth + 4;
            SelectLine1.Height = DayHeight + 4;
            // SelectLine2 grows by 6 and is offset by 3, one unit further out again. With a 40 by
            // 30 cell it is 46 by 36. Keep each size and offset pair in step, or the rings stop
            // being centred on the cell.
            SelectLine2.Width = DayWidth + 6;
            SelectLine2.Height = DayHeight + 6;

            // The index is the selected day minus 1, so SelectDay.Day is expected to run from 1 to
            // 32. A value outside that range matches no case and leaves both frames wherever they
            // were last placed, while still shown.
            switch(SelectDay.Day -1)
            {
                // Every case moves SelectLine1 by -2 and SelectLine2 by -3 from the same cell
                // corner, matching the +4 and +6 sizes set above.
                case 0:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day1) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day1) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day1) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day1) - 3);
                    break;
                case 1:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day2) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day2) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day2) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day2) - 3);
                    break;
                case 2:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day3) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day3) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day3) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day3) - 3);
                    break;
                case 3:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day4) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day4) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day4) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day4) - 3);
                    break;
                case 4:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day5) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day5) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day5) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day5) - 3);
                    break;
                case 5:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day6) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day6) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day6) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day6) - 3);
                    break;
                case 6:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day7) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day7) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day7) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day7) - 3);
                    break;
                case 7:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day8) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day8) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day8) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day8) - 3);
                    break;
                case 8:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day9) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day9) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day9) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day9) - 3);
                    break;
                case 9:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day10) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day10) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day10) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day10) - 3);
                    break;
                case 10:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day11) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day11) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day11) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day11) - 3);
                    break;
                case 11:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day12) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day12) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day12) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day12) - 3);
                    break;
                case 12:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day13) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day13) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day13) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day13) - 3);
                    break;
                case 13:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day14) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day14) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day14) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day14) - 3);
                    break;
                case 14:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day15) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day15) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day15) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day15) - 3);
                    break;
                case 15:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day16) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day16) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day16) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day16) - 3);
                    break;
                case 16:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day17) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day17) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day17) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day17) - 3);
                    break;
                case 17:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day18) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day18) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day18) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day18) - 3);
                    break;
                case 18:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day19) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day19) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day19) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day19) - 3);
                    break;
                case 19:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day20) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day20) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day20) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day20) - 3);
                    break;
                case 20:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day21) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day21) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day21) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day21) - 3);
                    break;
                case 21:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day22) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day22) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day22) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day22) - 3);
                    break;
                case 22:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day23) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day23) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day23) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day23) - 3);
                    break;
                case 23:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day24) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day24) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day24) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day24) - 3);
                    break;
                case 24:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day25) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day25) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day25) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day25) - 3);
                    break;
                case 25:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day26) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day26) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day26) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day26) - 3);
                    break;
                case 26:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day27) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day27) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day27) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day27) - 3);
                    break;
                case 27:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day28) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day28) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day28) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day28) - 3);
                    break;
                case 28:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day29) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day29) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day29) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day29) - 3);
                    break;
                case 29:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day30) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day30) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day30) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day30) - 3);
                    break;
                case 30:
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day31) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day31) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day31) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day31) - 3);
                    break;
                // A day value of 32 anchors the selection on Day32 instead of a single date cell,
                // and it is the only case that changes the frame width.
                case 31:
                    // The width spans five cells plus 8 before the usual +4 or +6 border padding.
                    // With DayWidth 40 this gives 212 for SelectLine1 and 214 for SelectLine2. The
                    // heights keep the single-cell values set above.
                    SelectLine1.Width = DayWidth * 5 + 8 + 4;
                    SelectLine2.Width = DayWidth * 5 + 8 + 6;
                    // The offsets are the same as in the other cases, so the wide frame still
                    // starts two and three units left of Day32.
                    Canvas.SetLeft(SelectLine1,Canvas.GetLeft(Day32) - 2);
                    Canvas.SetTop(SelectLine1,Canvas.GetTop(Day32) - 2);
                    Canvas.SetLeft(SelectLine2,Canvas.GetLeft(Day32) - 3);
                    Canvas.SetTop(SelectLine2,Canvas.GetTop(Day32) - 3);
                    break;
            }
        }
        else
        {
            // Both frames are hidden together so the double border never appears half drawn. Their
            // positions are left as they were, which matters for the column test below.
            SelectLine1.Visibility = Visibility.Hidden;
            SelectLine2.Visibility = Visibility.Hidden;
        }

        // SelectLine1's left plus 1 equals the selected cell's left minus 1, so a column is found
        // when a LineN starts exactly at that point. The test runs whether the select frames are
        // shown or hidden, using the last left value set. It needs an exact floating-point match.
        if(Line1.X1 == Canvas.GetLeft(SelectLine1) + 1)
        {
            // Columns are numbered 0 to 6 in the order Line1 to Line7. The first LineN that
            // matches wins.
            SelectDay.Week = 0;
        }
        else if(Line2.X1 == Canvas.GetLeft(SelectLine1) + 1)
        {
            // Each branch stores only the column index. If no LineN matches, SelectDay.Week keeps
            // its previous value.
            SelectDay.Week = 1;            
        }
        else if(Line3.X1 == Canvas.GetLeft(SelectLine1) + 1)
        {
            SelectDay.Week = 2;
        }
        else if(Line4.X1 == Canvas.GetLeft(SelectLine1) + 1)
        {
            SelectDay.Week = 3;
        }
        else if(Line5.X1 == Canvas.GetLeft(SelectLine1) + 1)
        {
            SelectDay.Week = 4;
        }
        else if(Line6.X1 == Canvas.GetLeft(SelectLine1) + 1)
        {
            SelectDay.Week = 5;
        }
        else if(Line7.X1 == Canvas.GetLeft(SelectLine1) + 1)
        {
            // Line7 is the last column checked, so 6 is the highest value this method assigns.
            SelectDay.Week = 6;
        }

    }
}
