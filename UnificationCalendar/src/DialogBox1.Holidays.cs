/*
 * Marks the shown month's public holidays on the calendar canvas. RefreshData clears the old data,
 * colours the days, then loads data. SetHolidayColor does the colouring: it turns a day label red
 * and writes the holiday's name into the matching DayH label. Holidays that move are found by
 * position, not by date arithmetic: a label whose Canvas left equals a column line's X1 plus one
 * counts as sitting in that column, so the layout set before this runs decides the result. Equinox
 * days come from VernalEquinox and AutumnalEquinox, and a holiday in the Line1 column makes the
 * next day a substitute holiday.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

internal partial class DialogBox1 : System.Windows.Window, IDisposable
{
    /// <summary>
    /// The order matters here. Clearing first keeps the previous month's labels off. Colouring runs
    /// before loading; every month change and resize runs MoveDay before this, so the holiday
    /// columns are read from the shown month's layout.
    /// </summary>
    public void RefreshData()
    {
        ClearCalendarData();
        SetHolidayColor();
        LoadCalendarData();
    }

    /// <summary>
    /// Only colours by weekday unless SCheck8 is ticked. Months 6 and 8 have no branch, so they
    /// only ever get the weekday colours.
    /// </summary>
    public void SetHolidayColor()
    {
        // Weekday colours are applied first so that the red set below is the last colour written
        // to a holiday's label.
        SetDayOfWeekColor();

        // IsChecked is a nullable bool, so comparing it with true treats both unchecked and
        // indeterminate (null) as off.
        if (this.SCheck8.IsChecked == true)
        {
            // January 1 is fixed. If it sits in the Line1 column, day 2 is labelled as the
            // substitute holiday.
            if (CalendarDay.Month == 1)
            {
                Day1.Foreground = Brushes.Red;
                DayH1.Content = "元日";
                if (Canvas.GetLeft(Day1) == Line1.X1 + 1)
                {
                    Day2.Foreground = Brushes.Red;
                    DayH2.Content = "振替休日";
                }
                // The chain stops at the first of days 8 to 14 found in the Line2 column, so at
                // most one of them is labelled. For example, a month whose 8th sits in that column
                // marks the 8th and checks nothing further.
                if (Canvas.GetLeft(Day8) == Line2.X1 + 1)
                {
                    Day8.Foreground = Brushes.Red;
                    DayH8.Content = "成人の日";
                }
                else if (Canvas.GetLeft(Day9) == Line2.X1 + 1)
                {
                    Day9.Foreground = Brushes.Red;
                    DayH9.Content = "成人の日";
                }
                else if (Canvas.GetLeft(Day10) == Line2.X1 + 1)
                {
                    Day10.Foreground = Brushes.Red;
                    DayH10.Content = "成人の日";
                }
                else if (Canvas.GetLeft(Day11) == Line2.X1 + 1)
                {
                    Day11.Foreground = Brushes.Red;
                    DayH11.Content = "成人の日";
                }
                else if (Canvas.GetLeft(Day12) == Line2.X1 + 1)
                {
                    Day12.Foreground = Brushes.Red;
                    DayH12.Content = "成人の日";
                }
                else if (Canvas.GetLeft(Day13) == Line2.X1 + 1)
                {
                    Day13.Foreground = Brushes.Red;
                    DayH13.Content = "成人の日";
                }
                else if (Canvas.GetLeft(Day14) == Line2.X1 + 1)
                {
                    Day14.Foreground = Brushes.Red;
                    DayH14.Content = "成人の日";
                }
            }

            // February 11 is fixed, and day 12 becomes the substitute when day 11 sits in the
            // Line1 column.
            if (CalendarDay.Month == 2)
            {
                Day11.Foreground = Brushes.Red;
                DayH11.Content = "建国記念の日";
                if (Canvas.GetLeft(Day11) == Line1.X1 + 1)
                {
                    Day12.Foreground = Brushes.Red;
                    DayH12.Content = "振替休日";
                }
            }

            if (CalendarDay.Month == 3)
            {
                int VNum;

                // VernalEquinox supplies a day of the month. Only 19 to 22 are handled, so any
                // other value leaves March with weekday colours only.
                VNum = VernalEquinox();
                // Each branch checks its own equinox day for the Line1 column. For example, VNum
                // 20 with Day20 in that column also marks Day21 as the substitute.
                if (VNum == 19)
                {
                    Day19.Foreground = Brushes.Red;
                    DayH19.Content = "春分の日";
                    if (Canvas.GetLeft(Day19) == Line1.X1 + 1)
                    {
                        Day20.Foreground = Brushes.Red;
                        DayH20.Content = "振替休日";
                    }
                }
                else if (VNum == 20)
                {
                    Day20.Foreground = Brushes.Red;
                    DayH20.Content = "春分の日";
                    if (Canvas.GetLeft(Day20) == Line1.X1 + 1)
                    {
                        Day21.Foreground = Brushes.Red;
                        DayH21.Content = "振替休日";
                    }
                }
                else if (VNum == 21)
                {
                    Day21.Foreground = Brushes.Red;
                    DayH21.Content = "春分の日";
                    if (Canvas.GetLeft(Day21) == Line1.X1 + 1)
                    {
                        Day22.Foreground = Brushes.Red;
                        DayH22.Content = "振替休日";
                    }
                }
                else if (VNum == 22)
                {
                    Day22.Foreground = Brushes.Red;
                    DayH22.Content = "春分の日";
                    if (Canvas.GetLeft(Day22) == Line1.X1 + 1)
                    {
                        Day23.Foreground = Brushes.Red;
                        DayH23.Content = "振替休日";
                    }
                }

            }

            // April 29 is fixed, and day 30 becomes the substitute when day 29 sits in the Line1
            // column.
            if (CalendarDay.Month == 4)
            {
                Day29.Foreground = Brushes.Red;
                DayH29.Content = "昭和の日";
                if (Canvas.GetLeft(Day29) == Line1.X1 + 1)
                {
                    Day30.Foreground = Brushes.Red;
                    DayH30.Content = "振替休日";
                }
            }

            // May 3, 4 and 5 are always marked, with no Line1 check on any of them.
            if (CalendarDay.Month == 5)
            {
                Day3.Foreground = Brushes.Red;
                DayH3.Content = "憲法記念日";
                Day4.Foreground = Brushes.Red;
                DayH4.Content = "みどりの日";
                Day5.Foreground = Brushes.Red;
                DayH5.Content = "こどもの日";
                // With consecutive days in consecutive columns, day 6 lands in the Line2, Line3 or
                // Line4 column exactly when day 5, 4 or 3 sits in the Line1 column. That is the
                // case where day 6 takes the substitute. The single | evaluates all three
                // comparisons, but the outcome is the same as with ||.
                if (Canvas.GetLeft(Day6) == Line2.X1 + 1 | Canvas.GetLeft(Day6) == Line3.X1 + 1 | Canvas.GetLeft(Day6) == Line4.X1 + 1)
                {
                    Day6.Foreground = Brushes.Red;
                    DayH6.Content = "振替休日";
                }
            }

            // Scans days 15 to 21, the third week, for the one label in the Line2 column. The
            // first match gets the July holiday, and the chain stops there.
            if (CalendarDay.Month == 7)
            {
                if (Canvas.GetLeft(Day15) == Line2.X1 + 1)
                {
                    Day15.Foreground = Brushes.Red;
                    DayH15.Content = "海の日";
                }
                else if (Canvas.GetLeft(Day16) == Line2.X1 + 1)
                {
                    Day16.Foreground = Brushes.Red;
                    DayH16.Content = "海の日";
                }
                else if (Canvas.GetLeft(Day17) == Line2.X1 + 1)
                {
                    Day17.Foreground = Brushes.Red;
                    DayH17.Content = "海の日";
                }
                else if (Canvas.GetLeft(Day18) == Line2.X1 + 1)
                {
                    Day18.Foreground = Brushes.Red;
                    DayH18.Content = "海の日";
                }
                else if (Canvas.GetLeft(Day19) == Line2.X1 + 1)
                {
                    Day19.Foreground = Brushes.Red;
                    DayH19.Content = "海の日";
                }
                else if (Canvas.GetLeft(Day20) == Line2.X1 + 1)
                {
                    Day20.Foreground = Brushes.Red;
                    DayH20.Content = "海の日";
                }
                else if (Canvas.GetLeft(Day21) == Line2.X1 + 1)
                {
                    Day21.Foreground = Brushes.Red;
                    DayH21.Content = "海の日";
                }
            }

            // Same third-week scan as July, using the Line2 column for the September holiday.
            if (CalendarDay.Month == 9)
            {
                if (Canvas.GetLeft(Day15) == Line2.X1 + 1)
                {
                    Day15.Foreground = Brushes.Red;
                    DayH15.Content = "敬老の日";
                }
                else if (Canvas.GetLeft(Day16) == Line2.X1 + 1)
                {
                    Day16.Foreground = Brushes.Red;
                    DayH16.Content = "敬老の日";
                }
                else if (Canvas.GetLeft(Day17) == Line2.X1 + 1)
                {
                    Day17.Foreground = Brushes.Red;
                    DayH17.Content = "敬老の日";
                }
                else if (Canvas.GetLeft(Day18) == Line2.X1 + 1)
                {
                    Day18.Foreground = Brushes.Red;
                    DayH18.Content = "敬老の日";
                }
                else if (Canvas.GetLeft(Day19) == Line2.X1 + 1)
                {
                    Day19.Foreground = Brushes.Red;
                    DayH19.Content = "敬老の日";
                }
                else if (Canvas.GetLeft(Day20) == Line2.X1 + 1)
                {
                    Day20.Foreground = Brushes.Red;
                    DayH20.Content = "敬老の日";
                }
                else if (Canvas.GetLeft(Day21) == Line2.X1 + 1)
                {
                    Day21.Foreground = Brushes.Red;
                    DayH21.Content = "敬老の日";
                }

                // The equinox is written after the holiday above. If both fall on the same day,
                // the equinox name replaces the earlier label on that day.
                int ANum;

                // AutumnalEquinox supplies a day of the month. Only 21 to 24 are handled; any
                // other value marks no equinox.
                ANum = AutumnalEquinox();
                if (ANum == 21)
                {
                    Day21.Foreground = Brushes.Red;
                    DayH21.Content = "秋分の日";
                    if (Canvas.GetLeft(Day21) == Line1.X1 + 1)
                    {
                        Day22.Foreground = Brushes.Red;
                        DayH22.Content = "振替休日";
                    }
                }
                else if (ANum == 22)
                {
                    Day22.Foreground = Brushes.Red;
                    DayH22.Content = "秋分の日";
                    // If day 21 sits in the Line3 column, then day 20 sits in the Line2 column and
                    // was marked by the scan above. Day 21 is then wedged between that holiday and
                    // the equinox on the 22nd, so it is labelled as a citizens' holiday.
                    if (Canvas.GetLeft(Day21) == Line3.X1 + 1)
                    {
                        Day21.Foreground = Brushes.Red;
                        DayH21.Content = "国民の休日";
                    }
                    // This check is independent of the one above, so a month can get both the
                    // in-between day and a substitute day after the equinox.
                    if (Canvas.GetLeft(Day22) == Line1.X1 + 1)
                    {
                        Day23.Foreground = Brushes.Red;
                        DayH23.Content = "振替休日";
                    }
                }
                else if (ANum == 23)
                {
                    Day23.Foreground = Brushes.Red;
                    DayH23.Content = "秋分の日";
                    // Same wedge rule one day later: day 22 in the Line3 column means day 21 holds
                    // the Line2 holiday. The 22nd then sits between it and the equinox on the
                    // 23rd.
                    if (Canvas.GetLeft(Day22) == Line3.X1 + 1)
                    {
                        Day22.Foreground = Brushes.Red;
                        DayH22.Content = "国民の休日";
                    }
                    if (Canvas.GetLeft(Day23) == Line1.X1 + 1)
                    {
                        Day24.Foreground = Brushes.Red;
                        DayH24.Content = "振替休日";
                    }
                }
                else if (ANum == 24)
                {
                    Day24.Foreground = Brushes.Red;
                    DayH24.Content = "秋分の日";
                    if (Canvas.GetLeft(Day24) == Line1.X1 + 1)
                    {
                        Day25.Foreground = Brushes.Red;
                        DayH25.Content = "振替休日";
                    }
                }
            }

            // October uses the same second-week scan as January: the first of days 8 to 14 in the
            // Line2 column is the holiday.
            if (CalendarDay.Month == 10)
            {
                if (Canvas.GetLeft(Day8) == Line2.X1 + 1)
                {
                    Day8.Foreground = Brushes.Red;
                    DayH8.Content = "体育の日";
                }
                else if (Canvas.GetLeft(Day9) == Line2.X1 + 1)
                {
                    Day9.Foreground = Brushes.Red;
                    DayH9.Content = "体育の日";
                }
                else if (Canvas.GetLeft(Day10) == Line2.X1 + 1)
                {
                    Day10.Foreground = Brushes.Red;
                    DayH10.Content = "体育の日";
                }
                else if (Canvas.GetLeft(Day11) == Line2.X1 + 1)
                {
                    Day11.Foreground = Brushes.Red;
                    DayH11.Content = "体育の日";
                }
                else if (Canvas.GetLeft(Day12) == Line2.X1 + 1)
                {
                    Day12.Foreground = Brushes.Red;
                    DayH12.Content = "体育の日";
                }
                else if (Canvas.GetLeft(Day13) == Line2.X1 + 1)
                {
                    Day13.Foreground = Brushes.Red;
                    DayH13.Content = "体育の日";
                }
                else if (Canvas.GetLeft(Day14) == Line2.X1 + 1)
                {
                    Day14.Foreground = Brushes.Red;
                    DayH14.Content = "体育の日";
                }
            }

            // November has two fixed holidays. Each one's Line1 check runs on its own, so both the
            // 4th and the 24th can become substitutes in the same month.
            if (CalendarDay.Month == 11)
            {
                Day3.Foreground = Brushes.Red;
                DayH3.Content = "文化の日";
                if (Canvas.GetLeft(Day3) == Line1.X1 + 1)
                {
                    Day4.Foreground = Brushes.Red;
                    DayH4.Content = "振替休日";
                }
                Day23.Foreground = Brushes.Red;
                DayH23.Content = "勤労感謝の日";
                if (Canvas.GetLeft(Day23) == Line1.X1 + 1)
                {
                    Day24.Foreground = Brushes.Red;
                    DayH24.Content = "振替休日";
                }
            }

            // December 23 is fixed, and day 24 becomes the substitute when day 23 sits in the
            // Line1 column.
            if (CalendarDay.Month == 12)
            {
                Day23.Foreground = Brushes.Red;
                DayH23.Content = "天皇誕生日";
                if (Canvas.GetLeft(Day23) == Line1.X1 + 1)
                {
                    Day24.Foreground = Brushes.Red;
                    DayH24.Content = "振替休日";
                }
            }
        }
    }
}
