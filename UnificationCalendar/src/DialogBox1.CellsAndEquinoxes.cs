/*
 * Resets the calendar's day cells and their stored text and color entries, turns a grid cell index
 * into a screen point, and works out two equinox day numbers for the year in CalendarDay.
 * ClearCalendarData empties the window's day controls and the WPFData.PrivateData entry selected
 * by WriteCount together. Xpoint and Ypoint read the X1 and Y1 of the grid's drawn lines, so their
 * results follow wherever those lines sit. VernalEquinox and AutumnalEquinox run the same steps on
 * the year and differ only in their constants, final ranges and fallback day.
 */
using System;
using System.Windows;
using System.Windows.Media;

internal partial class DialogBox1 : Window, IDisposable
{
    /// <summary>
    /// Day1 to Day31 each get black on white and their DayH and DayT labels emptied. Day32 has no
    /// such labels here, so its own Content is cleared instead.
    /// </summary>
    public void ClearCalendarData()
    {
        Day1.Foreground = Brushes.Black;
        Day1.Background = Brushes.White;
        DayH1.Content = "";
        DayT1.Content = "";
        Day2.Foreground = Brushes.Black;
        Day2.Background = Brushes.White;
        DayH2.Content = "";
        DayT2.Content = "";
        Day3.Foreground = Brushes.Black;
        Day3.Background = Brushes.White;
        DayH3.Content = "";
        DayT3.Content = "";
        Day4.Foreground = Brushes.Black;
        Day4.Background = Brushes.White;
        DayH4.Content = "";
        DayT4.Content = "";
        Day5.Foreground = Brushes.Black;
        Day5.Background = Brushes.White;
        DayH5.Content = "";
        DayT5.Content = "";
        Day6.Foreground = Brushes.Black;
        Day6.Background = Brushes.White;
        DayH6.Content = "";
        DayT6.Content = "";
        Day7.Foreground = Brushes.Black;
        Day7.Background = Brushes.White;
        DayH7.Content = "";
        DayT7.Content = "";
        Day8.Foreground = Brushes.Black;
        Day8.Background = Brushes.White;
        DayH8.Content = "";
        DayT8.Content = "";
        Day9.Foreground = Brushes.Black;
        Day9.Background = Brushes.White;
        DayH9.Content = "";
        DayT9.Content = "";
        Day10.Foreground = Brushes.Black;
        Day10.Background = Brushes.White;
        DayH10.Content = "";
        DayT10.Content = "";
        Day11.Foreground = Brushes.Black;
        Day11.Background = Brushes.White;
        DayH11.Content = "";
        DayT11.Content = "";
        Day12.Foreground = Brushes.Black;
        Day12.Background = Brushes.White;
        DayH12.Content = "";
        DayT12.Content = "";
        Day13.Foreground = Brushes.Black;
        Day13.Background = Brushes.White;
        DayH13.Content = "";
        DayT13.Content = "";
        Day14.Foreground = Brushes.Black;
        Day14.Background = Brushes.White;
        DayH14.Content = "";
        DayT14.Content = "";
        Day15.Foreground = Brushes.Black;
        Day15.Background = Brushes.White;
        DayH15.Content = "";
        DayT15.Content = "";
        Day16.Foreground = Brushes.Black;
        Day16.Background = Brushes.White;
        DayH16.Content = "";
        DayT16.Content = "";
        Day17.Foreground = Brushes.Black;
        Day17.Background = Brushes.White;
        DayH17.Content = "";
        DayT17.Content = "";
        Day18.Foreground = Brushes.Black;
        Day18.Background = Brushes.White;
        DayH18.Content = "";
        DayT18.Content = "";
        Day19.Foreground = Brushes.Black;
        Day19.Background = Brushes.White;
        DayH19.Content = "";
        DayT19.Content = "";
        Day20.Foreground = Brushes.Black;
        Day20.Background = Brushes.White;
        DayH20.Content = "";
        DayT20.Content = "";
        Day21.Foreground = Brushes.Black;
        Day21.Background = Brushes.White;
        DayH21.Content = "";
        DayT21.Content = "";
        Day22.Foreground = Brushes.Black;
        Day22.Background = Brushes.White;
        DayH22.Content = "";
        DayT22.Content = "";
        Day23.Foreground = Brushes.Black;
        Day23.Background = Brushes.White;
        DayH23.Content = "";
        DayT23.Content = "";
        Day24.Foreground = Brushes.Black;
        Day24.Background = Brushes.White;
        DayH24.Content = "";
        DayT24.Content = "";
        Day25.Foreground = Brushes.Black;
        Day25.Background = Brushes.White;
        DayH25.Content = "";
        DayT25.Content = "";
        Day26.Foreground = Brushes.Black;
        Day26.Background = Brushes.White;
        DayH26.Content = "";
        DayT26.Content = "";
        Day27.Foreground = Brushes.Black;
        Day27.Background = Brushes.White;
        DayH27.Content = "";
        DayT27.Content = "";
        Day28.Foreground = Brushes.Black;
        Day28.Background = Brushes.White;
        DayH28.Content = "";
        DayT28.Content = "";
        Day29.Foreground = Brushes.Black;
        Day29.Background = Brushes.White;
        DayH29.Content = "";
        DayT29.Content = "";
        Day30.Foreground = Brushes.Black;
        Day30.Background = Brushes.White;
        DayH30.Content = "";
        DayT30.Content = "";
        Day31.Foreground = Brushes.Black;
        Day31.Background = Brushes.White;
        DayH31.Content = "";
        DayT31.Content = "";
        Day32.Foreground = Brushes.Black;
        Day32.Background = Brushes.White;
        Day32.Content = "";
        // The do-while writes slots 0 to 31, 32 in all, so both arrays of the selected entry must
        // hold at least 32 items or the last writes throw IndexOutOfRangeException.
        var index = 0;
        do
        {
            WPFData.PrivateData[WriteCount].CalendarTextData[index] = "";
            // Every slot gets the same default color string, whatever colors the cells had before.
            WPFData.PrivateData[WriteCount].CalendarColorData[index] = "0.0.0.255.255.255.255.255.255.";
            index = index + 1;
        } while (index < 32);
    }

    /// <summary>
    /// The column is CellIndex modulo 7, taken from Line1 to Line7. For example, cell 16 is 2 past
    /// 14, so it gets Line3.X1 + 1. Cells 35 to 37 exist only in the first three columns, and any
    /// index outside 0 to 37, negative ones included, returns 0.
    /// </summary>
    public double Xpoint(int CellIndex)
    {
        switch (CellIndex)
        {
            case 0:
            case 7:
            case 14:
            case 21:
            case 28:
            case 35:
                return Line1.X1 + 1;
            case 1:
            case 8:
            case 15:
            case 22:
            case 29:
            case 36:
                return Line2.X1 + 1;
            case 2:
            case 9:
            case 16:
            case 23:
            case 30:
            case 37:
                return Line3.X1 + 1;
            case 3:
            case 10:
            case 17:
            case 24:
            case 31:
                return Line4.X1 + 1;
            case 4:
            case 11:
            case 18:
            case 25:
            case 32:
                return Line5.X1 + 1;
            case 5:
            case 12:
            case 19:
            case 26:
            case 33:
                return Line6.X1 + 1;
            case 6:
            case 13:
            case 20:
            case 27:
            case 34:
                return Line7.X1 + 1;
            default:
                return 0;
        }
    }

    /// <summary>
    /// The row is CellIndex divided by 7, taken from Line10 to Line15, so cell 16 is in row 2 and
    /// gets Line12.Y1 + 1. Used with Xpoint, this gives a point one unit inside the cell's top-left
    /// corner. The sixth row holds only cells 35 to 37, and any other index returns 0.
    /// </summary>
    public double Ypoint(int CellIndex)
    {
        switch (CellIndex)
        {
            case 0:
            case 1:
            case 2:
            case 3:
            case 4:
            case 5:
            case 6:
                return Line10.Y1 + 1;
            case 7:
            case 8:
            case 9:
            case 10:
            case 11:
            case 12:
            case 13:
                return Line11.Y1 + 1;
            case 14:
            case 15:
            case 16:
            case 17:
            case 18:
            case 19:
            case 20:
                return Line12.Y1 + 1;
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
            case 26:
            case 27:
                return Line13.Y1 + 1;
            case 28:
            case 29:
            case 30:
            case 31:
            case 32:
            case 33:
            case 34:
                return Line14.Y1 + 1;
            case 35:
            case 36:
            case 37:
                return Line15.Y1 + 1;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Returns a day number from 18 to 24. It starts from a base value, adds or takes off fixed
    /// amounts according to where the year falls in a 400-year cycle, and then maps the total to a
    /// day through the ranges below. For 2050 the folded year is 50 with no century step, the
    /// blocks leave 20.287575, position 2 adds 0.485, and the non-bisextile offset brings it to
    /// 19.8332, which falls in the range for 20.
    /// </summary>
    public int VernalEquinox()
    {
        // For a folded year of 0, no step below changes this value before the final offset, so
        // 2000 gives 20.647575 - 0.939375 = 19.7082 and returns 20.
        var equinoxDayTime = 20.647575; var bisextile = 0;
        // 算出開始年
        var year = CalendarDay.Year;
        // Folds years of 400 and above into 0 to 399, the same as year % 400 there. For 2050,
        // (1650 / 400) * 400 is 1600, and -400 - 1600 + 2050 gives 50. Years under 400 pass
        // through unchanged.
        if (year > 399) { year = -400 - ((year - 400) / 400) * 400 + year; }
        // Years 100-103, 200-203 and 300-303 of the cycle take the other final offset below. The
        // check must run on the folded year and before the 4-year steps that follow change year.
        if (year > 99 && year < 104 || year > 199 && year < 204 || year > 299 && year < 304) { bisextile = 1; }
        // 算出開始年
        if (year > 303) {
            // These three steps cascade. A year from 304 up still exceeds 203 and then 103 after
            // each cut, so it takes all three steps, losing 12 years and gaining 0.97 three times.
            // Years 204 to 303 take two steps, and 104 to 203 take one. Setting 21.617575 here
            // equals adding 0.97 to the untouched start value.
            year = year - 4;
            equinoxDayTime = 21.617575;
        }
        if (year > 203) {
            year = year - 4;
            equinoxDayTime = equinoxDayTime + 0.97;
        }
        if (year > 103) {
            year = year - 4;
            equinoxDayTime = equinoxDayTime + 0.97;
        }
        // Each whole 40-year block takes 0.3 off the value. For 2050, the folded year is 50: one
        // block, so 0.3 comes off and year becomes 10. The do-while runs at least once, which is
        // safe only because this branch is entered with a count of 1 or more.
        if (year >= 40) {
            var fortyYearCount = (uint)year / 40U;
            year = ((int)fortyYearCount * -40) + year;
            do {
                equinoxDayTime = equinoxDayTime - 0.3;
                fortyYearCount = fortyYearCount - 1;
            } while (fortyYearCount > 0U);
        }
        // Each whole 4-year block takes 0.03 off the value. Continuing 2050, year 10 gives two
        // blocks, taking off 0.06 and leaving year at 2. The shift by 2 equals dividing by 4
        // because year is never negative here.
        if (year >= 4) {
            var fourYearCount = (uint)year >> 2;
            year = ((int)fourYearCount * -4) + year;
            do {
                equinoxDayTime = equinoxDayTime - 0.03;
                fourYearCount = fourYearCount - 1;
            } while (fourYearCount > 0U);
        }
        // After the block steps, year holds its position (0-3) within its 4-year cycle. Each
        // position adds 0.2425 more than the one before, and position 0 adds nothing.
        if (year == 1) {
            equinoxDayTime = equinoxDayTime + 0.2425;
        } else if (year == 2) {
            equinoxDayTime = equinoxDayTime + 0.485;
        } else if (year == 3) {
            equinoxDayTime = equinoxDayTime + 0.7275;
        }
        // Bisextile years get +0.060625 and all others get -0.939375, and the two differ by
        // exactly 1. For 2100 the folded year 100 is bisextile: two 40-year blocks and five 4-year
        // blocks leave 19.897575, adding 0.060625 gives 19.9582, and the result is 20.
        if (bisextile != 0) {
            equinoxDayTime = equinoxDayTime + 0.060625;
        } else {
            equinoxDayTime = equinoxDayTime + 0 - 0.939375;
        }
        // 算出した値から18日-24日のいずれかを判定
        if (equinoxDayTime > 17.011288 && equinoxDayTime < 18.011952) { return 18; }
        if (equinoxDayTime > 18.011952 && equinoxDayTime < 19.012616) { return 19; }
        if (equinoxDayTime > 19.012616 && equinoxDayTime < 20.01328) { return 20; }
        if (equinoxDayTime > 20.01328 && equinoxDayTime < 21.013944) { return 21; }
        if (equinoxDayTime > 21.013944 && equinoxDayTime < 22.014608) { return 22; }
        if (equinoxDayTime > 22.014608 && equinoxDayTime < 23.015272) { return 23; }
        if (equinoxDayTime > 23.015272 && equinoxDayTime < 24.015936) { return 24; }
        // Values at or below 17.011288, at or above 24.015936, or exactly on a boundary between
        // ranges match none of the strict checks above and fall back to 20.
        return 20;
    }

    /// <summary>
    /// Runs the same folding, century, block and position steps as VernalEquinox, with base
    /// 22.922725, century value 23.892725 and final offsets +0.181875 or -0.818125, then maps the
    /// total to a day from 20 to 26. For 2050, taking off 0.3 and 0.06, adding 0.485 and taking off
    /// 0.818125 gives 22.2296, which returns 22.
    /// </summary>
    public int AutumnalEquinox()
    {
        var equinoxDayTime = 22.922725; var bisextile = 0;
        // 算出開始年
        var year = CalendarDay.Year;
        if (year > 399) { year = -400 - ((year - 400) / 400) * 400 + year; }
        // As in VernalEquinox, this flag must come from the folded year before the century and
        // block steps change it, because it picks the final offset below.
        if (year > 99 && year < 104 || year > 199 && year < 204 || year > 299 && year < 304) { bisextile = 1; }
        // 算出開始年
        if (year > 303) {
            year = year - 4;
            equinoxDayTime = 23.892725;
        }
        if (year > 203) {
            year = year - 4;
            equinoxDayTime = equinoxDayTime + 0.97;
        }
        if (year > 103) {
            year = year - 4;
            equinoxDayTime = equinoxDayTime + 0.97;
        }
        if (year >= 40) {
            var fortyYearCount = (uint)year / 40U;
            year = ((int)fortyYearCount * -40) + year;
            do {
                equinoxDayTime = equinoxDayTime - 0.3;
                fortyYearCount = fortyYearCount - 1;
            } while (fortyYearCount > 0U);
        }
        if (year >= 4) {
            var fourYearCount = (uint)year >> 2;
            year = ((int)fourYearCount * -4) + year;
            do {
                equinoxDayTime = equinoxDayTime - 0.03;
                fourYearCount = fourYearCount - 1;
            } while (fourYearCount > 0U);
        }
        if (year == 1) {
            equinoxDayTime = equinoxDayTime + 0.2425;
        } else if (year == 2) {
            equinoxDayTime = equinoxDayTime + 0.485;
        } else if (year == 3) {
            equinoxDayTime = equinoxDayTime + 0.7275;
        }
        // These offsets also differ by exactly 1, so a bisextile year lands one unit above other
        // years at the same position.
        if (bisextile != 0) {
            equinoxDayTime = equinoxDayTime + 0.181875;
        } else {
            equinoxDayTime = equinoxDayTime + 0 - 0.818125;
        }
        // 算出した値から20日-26日のいずれかを判定
        if (equinoxDayTime > 19.012616 && equinoxDayTime < 20.01328) { return 20; }
        if (equinoxDayTime > 20.01328 && equinoxDayTime < 21.013524) { return 21; }
        if (equinoxDayTime > 21.013524 && equinoxDayTime < 22.014608) { return 22; }
        if (equinoxDayTime > 22.014608 && equinoxDayTime < 23.015272) { return 23; }
        if (equinoxDayTime > 23.015272 && equinoxDayTime < 24.015936) { return 24; }
        if (equinoxDayTime > 24.015936 && equinoxDayTime < 25.0166) { return 25; }
        if (equinoxDayTime > 25.0166 && equinoxDayTime < 26.017264) { return 26; }
        // Values outside 19.012616 to 26.017264, or exactly on a boundary, match no range and fall
        // back to 22.
        return 22;
    }
}
