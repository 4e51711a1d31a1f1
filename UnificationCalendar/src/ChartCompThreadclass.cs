/*
 * Colours one ten-minute cell of a comparison chart by how many schedule entries cover that moment
 * on the selected day. ChartRenewal turns the slot index into a time of day. It then walks the
 * dated, yearly, monthly, weekly and daily entry lists of WPFData.CompData[ChartNumber] and counts
 * each entry whose range holds that time. Each hit is first passed to SearchMinusSchedule, which
 * looks through the MS lists for an entry with the same owner number covering the same moment; a
 * covered hit is not counted. The count picks the brush stored in
 * WPFData.WindowData.CompChart[ChartNumber].ChartColor[ArrayNumber]: red for two or more, lime for
 * one, white otherwise. All data is read from and written to the static WPFData, and an instance
 * keeps only its three constructor values.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

using System.Windows.Media;
using System.Windows.Media.Effects;

class ChartCompThreadclass
{
    /// <summary>
    /// ChartNumber indexes both WPFData.CompData and WPFData.WindowData.CompChart. ArrayNumber is
    /// the slot index: it is read as a count of ten-minute steps from midnight and is also the
    /// index into ChartColor where the result is written.
    /// </summary>
    private int ChartNumber, ArrayNumber;
    /// <summary>
    /// Supplies the Year, Month, Day and Week of the day being judged. SearchMinusSchedule reads
    /// SelectDay directly for its date, month and day checks, while the week value reaches it as a
    /// parameter.
    /// </summary>
    private CalendarSelect SelectDay;

    /// <summary>
    /// Only stores the three values and checks none of them, so a chart or slot index that does not
    /// fit the shared data shows up only when ChartRenewal indexes WPFData with it.
    /// </summary>
    public ChartCompThreadclass(int chartnumber, int arraynumber, CalendarSelect selectday)
    {
        this.ChartNumber = chartnumber;
        this.ArrayNumber = arraynumber;
        this.SelectDay = selectday;
    }

    /// <summary>
    /// Recomputes one cell's colour. Every path ends in exactly one assignment to
    /// ChartColor[ArrayNumber]: the red and lime branches return at once, and all other cases fall
    /// through to the white assignment at the end. If building a DateTime throws, no assignment
    /// runs and the previous colour stays.
    /// </summary>
    public void ChartRenewal()
    {
        // Hour and Minute stay at 0 unless a case below sets them, so an ArrayNumber outside
        // 0..143 is judged as 00:00.
        int Hour = 0, Minute = 0;
        // Comp is the loop index shared by all five entry loops, and each loop resets it to 0.
        int Comp = 0;
        // Totals the entries that cover the slot and are not cancelled by SearchMinusSchedule. At
        // the end only three outcomes matter: 0, 1 or more than 1.
        int Count = 0;

        // Each case sets Hour = ArrayNumber / 6 and Minute = (ArrayNumber % 6) * 10, which gives
        // 144 ten-minute slots across one day. For example, ArrayNumber 75 gives 75 / 6 = 12 and
        // 75 % 6 = 3, so the slot is 12:30.
        switch (ArrayNumber)
        {
            // Slot 0 is midnight. Each following case adds ten minutes, and the hour goes up by
            // one every six cases.
            case 0:
                Hour = 0;
                Minute = 0;
                break;
            case 1:
                Hour = 0;
                Minute = 10;
                break;
            case 2:
                Hour = 0;
                Minute = 20;
                break;
            case 3:
                Hour = 0;
                Minute = 30;
                break;
            case 4:
                Hour = 0;
                Minute = 40;
                break;
            case 5:
                Hour = 0;
                Minute = 50;
                break;
            case 6:
                Hour = 1;
                Minute = 0;
                break;
            case 7:
                Hour = 1;
                Minute = 10;
                break;
            case 8:
                Hour = 1;
                Minute = 20;
                break;
            case 9:
                Hour = 1;
                Minute = 30;
                break;
            // 10 / 6 = 1 with remainder 4, so slot 10 is 01:40.
            case 10:
                Hour = 1;
                Minute = 40;
                break;
            case 11:
                Hour = 1;
                Minute = 50;
                break;
            case 12:
                Hour = 2;
                Minute = 0;
                break;
            case 13:
                Hour = 2;
                Minute = 10;
                break;
            case 14:
                Hour = 2;
                Minute = 20;
                break;
            case 15:
                Hour = 2;
                Minute = 30;
                break;
            case 16:
                Hour = 2;
                Minute = 40;
                break;
            case 17:
                Hour = 2;
                Minute = 50;
                break;
            case 18:
                Hour = 3;
                Minute = 0;
                break;
            case 19:
                Hour = 3;
                Minute = 10;
                break;
            case 20:
                Hour = 3;
                Minute = 20;
                break;
            case 21:
                Hour = 3;
                Minute = 30;
                break;
            case 22:
                Hour = 3;
                Minute = 40;
                break;
            case 23:
                Hour = 3;
                Minute = 50;
                break;
            case 24:
                Hour = 4;
                Minute = 0;
                break;
            case 25:
                Hour = 4;
                Minute = 10;
                break;
            case 26:
                Hour = 4;
                Minute = 20;
                break;
            case 27:
                Hour = 4;
                Minute = 30;
                break;
            case 28:
                Hour = 4;
                Minute = 40;
                break;
            case 29:
                Hour = 4;
                Minute = 50;
                break;
            case 30:
                Hour = 5;
                Minute = 0;
                break;
            case 31:
                Hour = 5;
                Minute = 10;
                break;
            case 32:
                Hour = 5;
                Minute = 20;
                break;
            case 33:
                Hour = 5;
                Minute = 30;
                break;
            case 34:
                Hour = 5;
                Minute = 40;
                break;
            case 35:
                Hour = 5;
                Minute = 50;
                break;
            case 36:
                Hour = 6;
                Minute = 0;
                break;
            case 37:
                Hour = 6;
                Minute = 10;
                break;
            case 38:
                Hour = 6;
                Minute = 20;
                break;
            case 39:
                Hour = 6;
                Minute = 30;
                break;
            case 40:
                Hour = 6;
                Minute = 40;
                break;
            case 41:
                Hour = 6;
                Minute = 50;
                break;
            case 42:
                Hour = 7;
                Minute = 0;
                break;
            case 43:
                Hour = 7;
                Minute = 10;
                break;
            case 44:
                Hour = 7;
                Minute = 20;
                break;
            case 45:
                Hour = 7;
                Minute = 30;
                break;
            case 46:
                Hour = 7;
                Minute = 40;
                break;
            case 47:
                Hour = 7;
                Minute = 50;
                break;
            case 48:
                Hour = 8;
                Minute = 0;
                break;
            case 49:
                Hour = 8;
                Minute = 10;
                break;
            case 50:
                Hour = 8;
                Minute = 20;
                break;
            case 51:
                Hour = 8;
                Minute = 30;
                break;
            case 52:
                Hour = 8;
                Minute = 40;
                break;
            case 53:
                Hour = 8;
                Minute = 50;
                break;
            case 54:
                Hour = 9;
                Minute = 0;
                break;
            case 55:
                Hour = 9;
                Minute = 10;
                break;
            case 56:
                Hour = 9;
                Minute = 20;
                break;
            case 57:
                Hour = 9;
                Minute = 30;
                break;
            case 58:
                Hour = 9;
                Minute = 40;
                break;
            case 59:
                Hour = 9;
                Minute = 50;
                break;
            case 60:
                Hour = 10;
                Minute = 0;
                break;
            case 61:
                Hour = 10;
                Minute = 10;
                break;
            case 62:
                Hour = 10;
                Minute = 20;
                break;
            case 63:
                Hour = 10;
                Minute = 30;
                break;
            case 64:
                Hour = 10;
                Minute = 40;
                break;
            case 65:
                Hour = 10;
                Minute = 50;
                break;
            case 66:
                Hour = 11;
                Minute = 0;
                break;
            case 67:
                Hour = 11;
                Minute = 10;
                break;
            case 68:
                Hour = 11;
                Minute = 20;
                break;
            case 69:
                Hour = 11;
                Minute = 30;
                break;
            case 70:
                Hour = 11;
                Minute = 40;
                break;
            case 71:
                Hour = 11;
                Minute = 50;
                break;
            // Slot 72 is 12:00, because 72 = 12 * 6 with no remainder.
            case 72:
                Hour = 12;
                Minute = 0;
                break;
            case 73:
                Hour = 12;
                Minute = 10;
                break;
            case 74:
                Hour = 12;
                Minute = 20;
                break;
            case 75:
                Hour = 12;
                Minute = 30;
                break;
            case 76:
                Hour = 12;
                Minute = 40;
                break;
            case 77:
                Hour = 12;
                Minute = 50;
                break;
            case 78:
                Hour = 13;
                Minute = 0;
                break;
            case 79:
                Hour = 13;
                Minute = 10;
                break;
            case 80:
                Hour = 13;
                Minute = 20;
                break;
            case 81:
                Hour = 13;
                Minute = 30;
                break;
            case 82:
                Hour = 13;
                Minute = 40;
                break;
            case 83:
                Hour = 13;
                Minute = 50;
                break;
            case 84:
                Hour = 14;
                Minute = 0;
                break;
            case 85:
                Hour = 14;
                Minute = 10;
                break;
            case 86:
                Hour = 14;
                Minute = 20;
                break;
            case 87:
                Hour = 14;
                Minute = 30;
                break;
            case 88:
                Hour = 14;
                Minute = 40;
                break;
            case 89:
                Hour = 14;
                Minute = 50;
                break;
            case 90:
                Hour = 15;
                Minute = 0;
                break;
            case 91:
                Hour = 15;
                Minute = 10;
                break;
            case 92:
                Hour = 15;
                Minute = 20;
                break;
            case 93:
                Hour = 15;
                Minute = 30;
                break;
            case 94:
                Hour = 15;
                Minute = 40;
                break;
            case 95:
                Hour = 15;
                Minute = 50;
                break;
            case 96:
                Hour = 16;
                Minute = 0;
                break;
            case 97:
                Hour = 16;
                Minute = 10;
                break;
            case 98:
                Hour = 16;
                Minute = 20;
                break;
            case 99:
                Hour = 16;
                Minute = 30;
                break;
            case 100:
                Hour = 16;
                Minute = 40;
                break;
            case 101:
                Hour = 16;
                Minute = 50;
                break;
            case 102:
                Hour = 17;
                Minute = 0;
                break;
            case 103:
                Hour = 17;
                Minute = 10;
                break;
            case 104:
                Hour = 17;
                Minute = 20;
                break;
            case 105:
                Hour = 17;
                Minute = 30;
                break;
            case 106:
                Hour = 17;
                Minute = 40;
                break;
            case 107:
                Hour = 17;
                Minute = 50;
                break;
            case 108:
                Hour = 18;
                Minute = 0;
                break;
            case 109:
                Hour = 18;
                Minute = 10;
                break;
            case 110:
                Hour = 18;
                Minute = 20;
                break;
            case 111:
                Hour = 18;
                Minute = 30;
                break;
            case 112:
                Hour = 18;
                Minute = 40;
                break;
            case 113:
                Hour = 18;
                Minute = 50;
                break;
            case 114:
                Hour = 19;
                Minute = 0;
                break;
            case 115:
                Hour = 19;
                Minute = 10;
                break;
            case 116:
                Hour = 19;
                Minute = 20;
                break;
            case 117:
                Hour = 19;
                Minute = 30;
                break;
            case 118:
                Hour = 19;
                Minute = 40;
                break;
            case 119:
                Hour = 19;
                Minute = 50;
                break;
            case 120:
                Hour = 20;
                Minute = 0;
                break;
            case 121:
                Hour = 20;
                Minute = 10;
                break;
            case 122:
                Hour = 20;
                Minute = 20;
                break;
            case 123:
                Hour = 20;
                Minute = 30;
                break;
            case 124:
                Hour = 20;
                Minute = 40;
                break;
            case 125:
                Hour = 20;
                Minute = 50;
                break;
            case 126:
                Hour = 21;
                Minute = 0;
                break;
            case 127:
                Hour = 21;
                Minute = 10;
                break;
            case 128:
                Hour = 21;
                Minute = 20;
                break;
            case 129:
                Hour = 21;
                Minute = 30;
                break;
            case 130:
                Hour = 21;
                Minute = 40;
                break;
            case 131:
                Hour = 21;
                Minute = 50;
                break;
            case 132:
                Hour = 22;
                Minute = 0;
                break;
            case 133:
                Hour = 22;
                Minute = 10;
                break;
            case 134:
                Hour = 22;
                Minute = 20;
                break;
            case 135:
                Hour = 22;
                Minute = 30;
                break;
            case 136:
                Hour = 22;
                Minute = 40;
                break;
            case 137:
                Hour = 22;
                Minute = 50;
                break;
            case 138:
                Hour = 23;
                Minute = 0;
                break;
            case 139:
                Hour = 23;
                Minute = 10;
                break;
            case 140:
                Hour = 23;
                Minute = 20;
                break;
            case 141:
                Hour = 23;
                Minute = 30;
                break;
            case 142:
                Hour = 23;
                Minute = 40;
                break;
            // The last slot, 23:50, covers the final ten minutes of the day. No case goes past
            // 143, so the switch has no default.
            case 143:
                Hour = 23;
                Minute = 50;
                break;
        }

        // A value of -1 means no comparison group is chosen; any other value is used as an index
        // into WPFData.CompMemberData.
        int ComparisonGroupNumber = WPFData.WindowData.WPF6ComparisonGroupNumber;
        // Entries are counted only when no group is chosen, or when ChartNumber does not exceed
        // the length of that group's Name. Otherwise control skips to the white assignment at the
        // end. When a group is chosen, ComparisonGroupNumber is used as an index before
        // ChartNumber is compared, so it must fit CompMemberData.
        if (ComparisonGroupNumber == -1 || ChartNumber <= WPFData.CompMemberData[ComparisonGroupNumber].Name.Length)
        {
            // Read once and passed to every SearchMinusSchedule call, so all weekly checks in both
            // methods use the same week value.
            int SelectWeek = SelectDay.Week;

            // Dated entries: each counts when the slot time lies in [start, end), with the start
            // included and the end excluded, both given with full year, month, day, hour and
            // minute.
            for (Comp = 0; Comp < WPFData.CompData[ChartNumber].PSselect.Length; Comp++)
            {
                // DateTime throws ArgumentOutOfRangeException when the stored fields do not form a
                // valid date and time. The exception leaves ChartRenewal before any colour is
                // written.
                DateTime PSselectStart = new DateTime(WPFData.CompData[ChartNumber].PSselect[Comp].Syear,
                    WPFData.CompData[ChartNumber].PSselect[Comp].Smonth,
                    WPFData.CompData[ChartNumber].PSselect[Comp].Sday,
                    WPFData.CompData[ChartNumber].PSselect[Comp].Shour,
                    WPFData.CompData[ChartNumber].PSselect[Comp].Sminute, 0);
                // Seconds are zero on both sides, so a slot equal to the entry's start minute
                // compares equal and counts. For example, start 12:30 and slot 12:30 give Compare
                // 0, which passes the >= test.
                DateTime JudgeDate = new DateTime(SelectDay.Year, SelectDay.Month, SelectDay.Day, Hour, Minute, 0);

                // The start is checked first, and the end date is built only for entries that have
                // already started.
                if (DateTime.Compare(JudgeDate, PSselectStart) >= 0)
                {
                    DateTime PSselectEnd = new DateTime(WPFData.CompData[ChartNumber].PSselect[Comp].Eyear,
                        WPFData.CompData[ChartNumber].PSselect[Comp].Emonth,
                        WPFData.CompData[ChartNumber].PSselect[Comp].Eday,
                        WPFData.CompData[ChartNumber].PSselect[Comp].Ehour,
                        WPFData.CompData[ChartNumber].PSselect[Comp].Eminute, 0);

                    // The end must be strictly later than the slot, so an entry ending at 13:00
                    // covers 12:50 but not 13:00. Type 5 makes SearchMinusSchedule search only
                    // MSselect, so only dated MS entries with the same owner can cancel a dated
                    // hit.
                    if (DateTime.Compare(PSselectEnd, JudgeDate) > 0 && SearchMinusSchedule(5, WPFData.CompData[ChartNumber].PSselect[Comp].number, Hour, Minute, SelectWeek) != 0)
                    {
                        // Count goes up by one for each covering entry, so two dated entries
                        // spanning the slot already make Count 2 and the cell red.
                        Count++;
                    }
                }
            }

            // Yearly entries are matched on month, day, hour and minute, with no year, so they
            // repeat every year. A month strictly between Smonth and Emonth counts for the whole
            // day; when Smonth is later than Emonth the range runs on past December. In the start
            // month the entry counts from Sday Shour:Sminute onward, and in the end month it
            // counts up to but not including Eday Ehour:Eminute.
            for (Comp = 0; Comp < WPFData.CompData[ChartNumber].PSyear.Length; Comp++)
            {
                // Whole-day case. For example, with Smonth 11 and Emonth 2: month 12 counts
                // because 11 < 12, and month 1 counts because 1 < 2. Months 11 and 2 themselves
                // fall to the branches below, where the day and time are checked.
                if ((WPFData.CompData[ChartNumber].PSyear[Comp].Smonth < SelectDay.Month && WPFData.CompData[ChartNumber].PSyear[Comp].Emonth > SelectDay.Month) || (WPFData.CompData[ChartNumber].PSyear[Comp].Smonth > WPFData.CompData[ChartNumber].PSyear[Comp].Emonth && (WPFData.CompData[ChartNumber].PSyear[Comp].Smonth < SelectDay.Month || SelectDay.Month < WPFData.CompData[ChartNumber].PSyear[Comp].Emonth)))
                {
                    // Yearly entries pass Type 1, so the daily, weekly, monthly, yearly and dated
                    // MS lists are all searched for a matching owner.
                    if (SearchMinusSchedule(1, WPFData.CompData[ChartNumber].PSyear[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                }
                else if (WPFData.CompData[ChartNumber].PSyear[Comp].Smonth == SelectDay.Month && WPFData.CompData[ChartNumber].PSyear[Comp].Emonth == SelectDay.Month)
                {
                    // The range starts and ends in the selected month. Days strictly between Sday
                    // and Eday count all day, whatever the hour.
                    if (WPFData.CompData[ChartNumber].PSyear[Comp].Sday < SelectDay.Day && WPFData.CompData[ChartNumber].PSyear[Comp].Eday > SelectDay.Day)
                    {
                        if (SearchMinusSchedule(1, WPFData.CompData[ChartNumber].PSyear[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                    }
                    else if (WPFData.CompData[ChartNumber].PSyear[Comp].Sday == SelectDay.Day && WPFData.CompData[ChartNumber].PSyear[Comp].Eday == SelectDay.Day)
                    {
                        // Single-day entry: counts when Shour:Sminute <= slot < Ehour:Eminute. For
                        // example, 09:00 to 10:00 covers slots 09:00 through 09:50 but not 10:00.
                        if (((WPFData.CompData[ChartNumber].PSyear[Comp].Shour == Hour && WPFData.CompData[ChartNumber].PSyear[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].PSyear[Comp].Shour < Hour) &&
                            (WPFData.CompData[ChartNumber].PSyear[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].PSyear[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].PSyear[Comp].Eminute > Minute)))
                        {
                            if (SearchMinusSchedule(1, WPFData.CompData[ChartNumber].PSyear[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                        }
                    }
                    else if (WPFData.CompData[ChartNumber].PSyear[Comp].Sday == SelectDay.Day)
                    {
                        // Start day of a range within this month: every slot from the start time
                        // onward counts.
                        if (((WPFData.CompData[ChartNumber].PSyear[Comp].Shour == Hour && WPFData.CompData[ChartNumber].PSyear[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].PSyear[Comp].Shour < Hour))
                        {
                            if (SearchMinusSchedule(1, WPFData.CompData[ChartNumber].PSyear[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                        }
                    }
                    else if (WPFData.CompData[ChartNumber].PSyear[Comp].Eday == SelectDay.Day)
                    {
                        // End day of a range within this month: only slots before the end time
                        // count.
                        if ((WPFData.CompData[ChartNumber].PSyear[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].PSyear[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].PSyear[Comp].Eminute > Minute)))
                        {
                            if (SearchMinusSchedule(1, WPFData.CompData[ChartNumber].PSyear[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                        }
                    }
                }
                else if (WPFData.CompData[ChartNumber].PSyear[Comp].Smonth == SelectDay.Month)
                {
                    // Start month of a range that ends in another month. Days after Sday count all
                    // day, and days before Sday do not count at all.
                    if (WPFData.CompData[ChartNumber].PSyear[Comp].Sday < SelectDay.Day)
                    {
                        if (SearchMinusSchedule(1, WPFData.CompData[ChartNumber].PSyear[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                    }
                    else if (WPFData.CompData[ChartNumber].PSyear[Comp].Sday == SelectDay.Day)
                    {
                        // On Sday itself, only slots at or after Shour:Sminute count.
                        if (((WPFData.CompData[ChartNumber].PSyear[Comp].Shour == Hour && WPFData.CompData[ChartNumber].PSyear[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].PSyear[Comp].Shour < Hour))
                        {
                            if (SearchMinusSchedule(1, WPFData.CompData[ChartNumber].PSyear[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                        }
                    }
                }
                else if (WPFData.CompData[ChartNumber].PSyear[Comp].Emonth == SelectDay.Month)
                {
                    // End month of a range that began in another month. Days before Eday count all
                    // day, and days after it do not count.
                    if (WPFData.CompData[ChartNumber].PSyear[Comp].Eday > SelectDay.Day)
                    {
                        if (SearchMinusSchedule(1, WPFData.CompData[ChartNumber].PSyear[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                    }
                    else if (WPFData.CompData[ChartNumber].PSyear[Comp].Eday == SelectDay.Day)
                    {
                        // On Eday itself, only slots before Ehour:Eminute count.
                        if ((WPFData.CompData[ChartNumber].PSyear[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].PSyear[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].PSyear[Comp].Eminute > Minute)))
                        {
                            if (SearchMinusSchedule(1, WPFData.CompData[ChartNumber].PSyear[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                        }
                    }
                }
            }

            // Monthly entries repeat on the same day numbers every month, compared only against
            // SelectDay.Day. A day strictly between Sday and Eday counts all day; when Sday is
            // later than Eday the range runs on into the next month. The start day
            // counts from Shour:Sminute, and the end day counts up to but not including
            // Ehour:Eminute.
            for (Comp = 0; Comp < WPFData.CompData[ChartNumber].PSmonth.Length; Comp++)
            {
                // For example, with Sday 28 and Eday 3: day 30 counts because 28 < 30, and day 1
                // counts because 1 < 3. Days 28 and 3 go to the start-day and end-day branches
                // below.
                if ((WPFData.CompData[ChartNumber].PSmonth[Comp].Sday < SelectDay.Day && WPFData.CompData[ChartNumber].PSmonth[Comp].Eday > SelectDay.Day) || (WPFData.CompData[ChartNumber].PSmonth[Comp].Sday > WPFData.CompData[ChartNumber].PSmonth[Comp].Eday && (WPFData.CompData[ChartNumber].PSmonth[Comp].Sday < SelectDay.Day || SelectDay.Day < WPFData.CompData[ChartNumber].PSmonth[Comp].Eday)))
                {
                    // Type 3 skips the MSday and MSweek blocks, so only monthly, yearly and dated
                    // MS entries can cancel a monthly hit.
                    if (SearchMinusSchedule(3, WPFData.CompData[ChartNumber].PSmonth[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                }
                else if (WPFData.CompData[ChartNumber].PSmonth[Comp].Sday == SelectDay.Day && WPFData.CompData[ChartNumber].PSmonth[Comp].Eday == SelectDay.Day)
                {
                    // Single-day range: counts when Shour:Sminute <= slot < Ehour:Eminute.
                    if (((WPFData.CompData[ChartNumber].PSmonth[Comp].Shour == Hour && WPFData.CompData[ChartNumber].PSmonth[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].PSmonth[Comp].Shour < Hour) &&
                    (WPFData.CompData[ChartNumber].PSmonth[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].PSmonth[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].PSmonth[Comp].Eminute > Minute)))
                    {
                        if (SearchMinusSchedule(3, WPFData.CompData[ChartNumber].PSmonth[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                    }
                }
                else if (WPFData.CompData[ChartNumber].PSmonth[Comp].Sday == SelectDay.Day)
                {
                    // Start day: slots from Shour:Sminute onward count.
                    if (((WPFData.CompData[ChartNumber].PSmonth[Comp].Shour == Hour && WPFData.CompData[ChartNumber].PSmonth[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].PSmonth[Comp].Shour < Hour))
                    {
                        if (SearchMinusSchedule(3, WPFData.CompData[ChartNumber].PSmonth[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                    }
                }
                else if (WPFData.CompData[ChartNumber].PSmonth[Comp].Eday == SelectDay.Day)
                {
                    // End day: slots before Ehour:Eminute count.
                    if ((WPFData.CompData[ChartNumber].PSmonth[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].PSmonth[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].PSmonth[Comp].Eminute > Minute)))
                    {
                        if (SearchMinusSchedule(3, WPFData.CompData[ChartNumber].PSmonth[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                    }
                }
            }

            // Weekly entries compare SelectWeek with Sweek and Eweek under the same rule: start
            // time included, end time excluded. Three shapes are handled: Sweek before Eweek,
            // Sweek after Eweek (wrapping past the largest week value), and Sweek equal to Eweek.
            for (Comp = 0; Comp < WPFData.CompData[ChartNumber].PSweek.Length; Comp++)
            {
                // Plain range: weeks strictly between count all day, the start week counts from
                // the start time, and the end week counts until the end time.
                if (WPFData.CompData[ChartNumber].PSweek[Comp].Sweek < WPFData.CompData[ChartNumber].PSweek[Comp].Eweek)
                {
                    if (WPFData.CompData[ChartNumber].PSweek[Comp].Sweek < SelectWeek && SelectWeek < WPFData.CompData[ChartNumber].PSweek[Comp].Eweek)
                    {
                        // Type 2 skips only MSday, so weekly, monthly, yearly and dated MS entries
                        // are searched.
                        if (SearchMinusSchedule(2, WPFData.CompData[ChartNumber].PSweek[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                    }
                    else if (WPFData.CompData[ChartNumber].PSweek[Comp].Sweek == SelectWeek)
                    {
                        if (((WPFData.CompData[ChartNumber].PSweek[Comp].Shour == Hour && WPFData.CompData[ChartNumber].PSweek[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].PSweek[Comp].Shour < Hour))
                        {
                            if (SearchMinusSchedule(2, WPFData.CompData[ChartNumber].PSweek[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                        }
                    }
                    else if (WPFData.CompData[ChartNumber].PSweek[Comp].Eweek == SelectWeek)
                    {
                        if ((WPFData.CompData[ChartNumber].PSweek[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].PSweek[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].PSweek[Comp].Eminute > Minute)))
                        {
                            if (SearchMinusSchedule(2, WPFData.CompData[ChartNumber].PSweek[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                        }
                    }
                }
                else if (WPFData.CompData[ChartNumber].PSweek[Comp].Sweek > WPFData.CompData[ChartNumber].PSweek[Comp].Eweek)
                {
                    // Wrapped range. For example, with Sweek 5 and Eweek 1, any week value above 5
                    // or below 1 counts all day. Week 5 counts from the start time, and week 1
                    // counts up to the end time.
                    if (WPFData.CompData[ChartNumber].PSweek[Comp].Sweek < SelectWeek || SelectWeek < WPFData.CompData[ChartNumber].PSweek[Comp].Eweek)
                    {
                        if (SearchMinusSchedule(2, WPFData.CompData[ChartNumber].PSweek[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                    }
                    else if (WPFData.CompData[ChartNumber].PSweek[Comp].Sweek == SelectWeek)
                    {
                        if (((WPFData.CompData[ChartNumber].PSweek[Comp].Shour == Hour && WPFData.CompData[ChartNumber].PSweek[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].PSweek[Comp].Shour < Hour))
                        {
                            if (SearchMinusSchedule(2, WPFData.CompData[ChartNumber].PSweek[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                        }
                    }
                    else if (WPFData.CompData[ChartNumber].PSweek[Comp].Eweek == SelectWeek)
                    {
                        if ((WPFData.CompData[ChartNumber].PSweek[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].PSweek[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].PSweek[Comp].Eminute > Minute)))
                        {
                            if (SearchMinusSchedule(2, WPFData.CompData[ChartNumber].PSweek[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                        }
                    }
                }
                else if (WPFData.CompData[ChartNumber].PSweek[Comp].Sweek == WPFData.CompData[ChartNumber].PSweek[Comp].Eweek)
                {
                    // Start and end share one week value. If the start time is earlier, only that
                    // week counts, and only between the two times. If the two times are equal,
                    // neither this branch nor the next matches, so the entry never counts.
                    if (WPFData.CompData[ChartNumber].PSweek[Comp].Shour < WPFData.CompData[ChartNumber].PSweek[Comp].Ehour || (WPFData.CompData[ChartNumber].PSweek[Comp].Shour == WPFData.CompData[ChartNumber].PSweek[Comp].Ehour && WPFData.CompData[ChartNumber].PSweek[Comp].Sminute < WPFData.CompData[ChartNumber].PSweek[Comp].Eminute))
                    {
                        if (WPFData.CompData[ChartNumber].PSweek[Comp].Sweek == SelectWeek)
                        {
                            if (((WPFData.CompData[ChartNumber].PSweek[Comp].Shour == Hour && WPFData.CompData[ChartNumber].PSweek[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].PSweek[Comp].Shour < Hour))
                            {
                                if ((WPFData.CompData[ChartNumber].PSweek[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].PSweek[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].PSweek[Comp].Eminute > Minute)))
                                {
                                    if (SearchMinusSchedule(2, WPFData.CompData[ChartNumber].PSweek[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                                }
                            }
                        }
                    }
                    else if (WPFData.CompData[ChartNumber].PSweek[Comp].Shour > WPFData.CompData[ChartNumber].PSweek[Comp].Ehour || (WPFData.CompData[ChartNumber].PSweek[Comp].Shour == WPFData.CompData[ChartNumber].PSweek[Comp].Ehour && WPFData.CompData[ChartNumber].PSweek[Comp].Sminute > WPFData.CompData[ChartNumber].PSweek[Comp].Eminute))
                    {
                        // The start time is later than the end time on the same week value, so the
                        // entry wraps all the way round. Every other week value counts all day.
                        if (WPFData.CompData[ChartNumber].PSweek[Comp].Sweek != SelectWeek)
                        {
                            if (SearchMinusSchedule(2, WPFData.CompData[ChartNumber].PSweek[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                        }
                        else if (((WPFData.CompData[ChartNumber].PSweek[Comp].Shour == Hour && WPFData.CompData[ChartNumber].PSweek[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].PSweek[Comp].Shour < Hour) ||
                            ((WPFData.CompData[ChartNumber].PSweek[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].PSweek[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].PSweek[Comp].Eminute > Minute))))
                        {
                            // On the shared week itself, slots from the start time onward or
                            // before the end time count. For example, with start 22:00 and end
                            // 06:00, slots 23:00 and 05:00 count and 12:00 does not.
                            if (SearchMinusSchedule(2, WPFData.CompData[ChartNumber].PSweek[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                        }
                    }
                }
            }

            // Daily entries ignore the date and count every day when Shour:Sminute <= slot <
            // Ehour:Eminute. A range whose end is not after its start, such as 22:00 to 06:00, can
            // satisfy both tests at no slot and never counts here.
            for (Comp = 0; Comp < WPFData.CompData[ChartNumber].PSday.Length; Comp++)
            {
                if ((WPFData.CompData[ChartNumber].PSday[Comp].Shour == Hour && WPFData.CompData[ChartNumber].PSday[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].PSday[Comp].Shour < Hour)
                {
                    if ((WPFData.CompData[ChartNumber].PSday[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].PSday[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].PSday[Comp].Eminute > Minute)))
                    {
                        // Type 1, so every MS list is searched for this owner.
                        if (SearchMinusSchedule(1, WPFData.CompData[ChartNumber].PSday[Comp].number, Hour, Minute, SelectWeek) != 0) Count++;
                    }
                }
            }

            // More than one surviving entry at this slot marks an overlap in red.
            if (Count > 1)
            {
                WPFData.WindowData.CompChart[ChartNumber].ChartColor[ArrayNumber] = Brushes.Red;
                return;
            }
            else if (Count == 1)
            {
                // Exactly one surviving entry gives lime.
                WPFData.WindowData.CompChart[ChartNumber].ChartColor[ArrayNumber] = Brushes.Lime;
                return;
            }
        }
        // Reached when Count is 0, or when the group check at the top failed and no entries were
        // counted.
        WPFData.WindowData.CompChart[ChartNumber].ChartColor[ArrayNumber] = Brushes.White;
    }

    /// <summary>
    /// Returns 0 when an MS entry owned by PSnumber covers the slot on SelectDay, and 1 otherwise;
    /// ChartRenewal counts an entry only on a nonzero result. Type sets which lists are searched:
    /// the MSday, MSweek, MSmonth and MSyear blocks run while Type is at most 1, 2, 3 and 4, and
    /// MSselect is always searched. So Type 1 searches all five lists and Type 5 only MSselect. The
    /// first covering entry returns at once.
    /// </summary>
    public int SearchMinusSchedule(int Type, string PSnumber, int Hour, int Minute, int SelectWeek)
    {
        // Any Type outside 1..5 returns 1 without searching, so the caller counts the entry.
        if (Type < 1 || Type > 5) return 1;

        if (Type == 1)
        {
            // Daily MS entries match on owner and time of day only: Shour:Sminute <= slot <
            // Ehour:Eminute on every date.
            for (int Comp = 0; Comp < WPFData.CompData[ChartNumber].MSday.Length; Comp++)
            {
                // string.Compare returning 0 means the owner equals PSnumber under the default
                // culture-sensitive, case-sensitive comparison.
                if (string.Compare(PSnumber, WPFData.CompData[ChartNumber].MSday[Comp].owner) == 0)
                {
                    if ((WPFData.CompData[ChartNumber].MSday[Comp].Shour == Hour && WPFData.CompData[ChartNumber].MSday[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].MSday[Comp].Shour < Hour)
                    {
                        if ((WPFData.CompData[ChartNumber].MSday[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].MSday[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].MSday[Comp].Eminute > Minute)))
                        {
                            return 0;
                        }
                    }
                }
            }
        }
        // Weekly MS entries, searched for Types 1 and 2. They use the same three shapes and time
        // rules as the PSweek loop in ChartRenewal.
        if (Type <= 2)
        {
            for (int Comp = 0; Comp < WPFData.CompData[ChartNumber].MSweek.Length; Comp++)
            {
                if (string.Compare(PSnumber, WPFData.CompData[ChartNumber].MSweek[Comp].owner) == 0)
                {
                    // Plain range: weeks strictly between are covered all day, the start week from
                    // the start time, and the end week until the end time.
                    if (WPFData.CompData[ChartNumber].MSweek[Comp].Sweek < WPFData.CompData[ChartNumber].MSweek[Comp].Eweek)
                    {
                        if (WPFData.CompData[ChartNumber].MSweek[Comp].Sweek < SelectWeek && SelectWeek < WPFData.CompData[ChartNumber].MSweek[Comp].Eweek)
                        {
                            return 0;
                        }
                        else if (WPFData.CompData[ChartNumber].MSweek[Comp].Sweek == SelectWeek)
                        {
                            if (((WPFData.CompData[ChartNumber].MSweek[Comp].Shour == Hour && WPFData.CompData[ChartNumber].MSweek[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].MSweek[Comp].Shour < Hour))
                            {
                                return 0;
                            }
                        }
                        else if (WPFData.CompData[ChartNumber].MSweek[Comp].Eweek == SelectWeek)
                        {
                            if ((WPFData.CompData[ChartNumber].MSweek[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].MSweek[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].MSweek[Comp].Eminute > Minute)))
                            {
                                return 0;
                            }
                        }
                    }
                    else if (WPFData.CompData[ChartNumber].MSweek[Comp].Sweek > WPFData.CompData[ChartNumber].MSweek[Comp].Eweek)
                    {
                        // Wrapped range: any week value after Sweek or before Eweek is covered all
                        // day.
                        if (WPFData.CompData[ChartNumber].MSweek[Comp].Sweek < SelectWeek || SelectWeek < WPFData.CompData[ChartNumber].MSweek[Comp].Eweek)
                        {
                            return 0;
                        }
                        else if (WPFData.CompData[ChartNumber].MSweek[Comp].Sweek == SelectWeek)
                        {
                            if (((WPFData.CompData[ChartNumber].MSweek[Comp].Shour == Hour && WPFData.CompData[ChartNumber].MSweek[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].MSweek[Comp].Shour < Hour))
                            {
                                return 0;
                            }
                        }
                        else if (WPFData.CompData[ChartNumber].MSweek[Comp].Eweek == SelectWeek)
                        {
                            if ((WPFData.CompData[ChartNumber].MSweek[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].MSweek[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].MSweek[Comp].Eminute > Minute)))
                            {
                                return 0;
                            }
                        }
                    }
                    else if (WPFData.CompData[ChartNumber].MSweek[Comp].Sweek == WPFData.CompData[ChartNumber].MSweek[Comp].Eweek)
                    {
                        // Same week value with the start before the end: only that week is
                        // covered, and only between the two times. Equal times match neither this
                        // branch nor the next.
                        if (WPFData.CompData[ChartNumber].MSweek[Comp].Shour < WPFData.CompData[ChartNumber].MSweek[Comp].Ehour || (WPFData.CompData[ChartNumber].MSweek[Comp].Shour == WPFData.CompData[ChartNumber].MSweek[Comp].Ehour && WPFData.CompData[ChartNumber].MSweek[Comp].Sminute < WPFData.CompData[ChartNumber].MSweek[Comp].Eminute))
                        {
                            if (WPFData.CompData[ChartNumber].MSweek[Comp].Sweek == SelectWeek)
                            {
                                // Both bounds must hold: Shour:Sminute <= slot < Ehour:Eminute.
                                if (((WPFData.CompData[ChartNumber].MSweek[Comp].Shour == Hour && WPFData.CompData[ChartNumber].MSweek[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].MSweek[Comp].Shour < Hour) &&
                                ((WPFData.CompData[ChartNumber].MSweek[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].MSweek[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].MSweek[Comp].Eminute > Minute))))
                                {
                                    return 0;
                                }
                            }
                        }
                        else if (WPFData.CompData[ChartNumber].MSweek[Comp].Shour > WPFData.CompData[ChartNumber].MSweek[Comp].Ehour || (WPFData.CompData[ChartNumber].MSweek[Comp].Shour == WPFData.CompData[ChartNumber].MSweek[Comp].Ehour && WPFData.CompData[ChartNumber].MSweek[Comp].Sminute > WPFData.CompData[ChartNumber].MSweek[Comp].Eminute))
                        {
                            // Same week value with the start after the end: the range wraps the
                            // whole cycle, so every other week value is covered.
                            if (WPFData.CompData[ChartNumber].MSweek[Comp].Sweek != SelectWeek)
                            {
                                return 0;
                            }
                            else if (((WPFData.CompData[ChartNumber].MSweek[Comp].Shour == Hour && WPFData.CompData[ChartNumber].MSweek[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].MSweek[Comp].Shour < Hour) ||
                            ((WPFData.CompData[ChartNumber].MSweek[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].MSweek[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].MSweek[Comp].Eminute > Minute))))
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
        }
        // Monthly MS entries, searched for Types 1 to 3. They are compared against SelectDay.Day
        // with the same whole-day, single-day, start-day and end-day rules as the PSmonth loop.
        if (Type <= 3)
        {
            for (int Comp = 0; Comp < WPFData.CompData[ChartNumber].MSmonth.Length; Comp++)
            {
                if (string.Compare(PSnumber, WPFData.CompData[ChartNumber].MSmonth[Comp].owner) == 0)
                {
                    // Covers the whole day when the day lies strictly inside the range, or when
                    // the range wraps (Sday > Eday) and the day is after Sday or before Eday.
                    if ((WPFData.CompData[ChartNumber].MSmonth[Comp].Sday < SelectDay.Day && WPFData.CompData[ChartNumber].MSmonth[Comp].Eday > SelectDay.Day) || (WPFData.CompData[ChartNumber].MSmonth[Comp].Sday > WPFData.CompData[ChartNumber].MSmonth[Comp].Eday && (WPFData.CompData[ChartNumber].MSmonth[Comp].Sday < SelectDay.Day || SelectDay.Day < WPFData.CompData[ChartNumber].MSmonth[Comp].Eday)))
                    {
                        return 0;
                    }
                    else if (WPFData.CompData[ChartNumber].MSmonth[Comp].Sday == SelectDay.Day && WPFData.CompData[ChartNumber].MSmonth[Comp].Eday == SelectDay.Day)
                    {
                        // Single-day range: covered when Shour:Sminute <= slot < Ehour:Eminute.
                        if (((WPFData.CompData[ChartNumber].MSmonth[Comp].Shour == Hour && WPFData.CompData[ChartNumber].MSmonth[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].MSmonth[Comp].Shour < Hour) &&
                        (WPFData.CompData[ChartNumber].MSmonth[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].MSmonth[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].MSmonth[Comp].Eminute > Minute)))
                        {
                            return 0;
                        }
                    }
                    else if (WPFData.CompData[ChartNumber].MSmonth[Comp].Sday == SelectDay.Day)
                    {
                        if ((WPFData.CompData[ChartNumber].MSmonth[Comp].Shour == Hour && WPFData.CompData[ChartNumber].MSmonth[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].MSmonth[Comp].Shour < Hour)
                        {
                            return 0;
                        }
                    }
                    else if (WPFData.CompData[ChartNumber].MSmonth[Comp].Eday == SelectDay.Day)
                    {
                        if ((WPFData.CompData[ChartNumber].MSmonth[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].MSmonth[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].MSmonth[Comp].Eminute > Minute)))
                        {
                            return 0;
                        }
                    }
                }
            }
        }
        // Yearly MS entries, searched for Types 1 to 4. SelectDay.Month chooses between the
        // whole-day, same-month, start-month and end-month cases, as in the PSyear loop.
        if (Type <= 4)
        {
            for (int Comp = 0; Comp < WPFData.CompData[ChartNumber].MSyear.Length; Comp++)
            {
                if (string.Compare(PSnumber, WPFData.CompData[ChartNumber].MSyear[Comp].owner) == 0)
                {
                    // Whole-day cover. For example, with Smonth 11 and Emonth 2, months 12 and 1
                    // are covered in full.
                    if ((WPFData.CompData[ChartNumber].MSyear[Comp].Smonth < SelectDay.Month && WPFData.CompData[ChartNumber].MSyear[Comp].Emonth > SelectDay.Month) || (WPFData.CompData[ChartNumber].MSyear[Comp].Smonth > WPFData.CompData[ChartNumber].MSyear[Comp].Emonth && (WPFData.CompData[ChartNumber].MSyear[Comp].Smonth < SelectDay.Month || SelectDay.Month < WPFData.CompData[ChartNumber].MSyear[Comp].Emonth)))
                    {
                        return 0;
                    }
                    else if (WPFData.CompData[ChartNumber].MSyear[Comp].Smonth == SelectDay.Month && WPFData.CompData[ChartNumber].MSyear[Comp].Emonth == SelectDay.Month)
                    {
                        // Range inside the selected month: days strictly between Sday and Eday are
                        // covered all day.
                        if (WPFData.CompData[ChartNumber].MSyear[Comp].Sday < SelectDay.Day && WPFData.CompData[ChartNumber].MSyear[Comp].Eday > SelectDay.Day)
                        {
                            return 0;
                        }
                        else if (WPFData.CompData[ChartNumber].MSyear[Comp].Sday == SelectDay.Day && WPFData.CompData[ChartNumber].MSyear[Comp].Eday == SelectDay.Day)
                        {
                            if (((WPFData.CompData[ChartNumber].MSyear[Comp].Shour == Hour && WPFData.CompData[ChartNumber].MSyear[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].MSyear[Comp].Shour < Hour) &&
                            (WPFData.CompData[ChartNumber].MSyear[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].MSyear[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].MSyear[Comp].Eminute > Minute)))
                            {
                                return 0;
                            }
                        }
                        else if (WPFData.CompData[ChartNumber].MSyear[Comp].Sday == SelectDay.Day)
                        {
                            if ((WPFData.CompData[ChartNumber].MSyear[Comp].Shour == Hour && WPFData.CompData[ChartNumber].MSyear[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].MSyear[Comp].Shour < Hour)
                            {
                                return 0;
                            }
                        }
                        else if (WPFData.CompData[ChartNumber].MSyear[Comp].Eday == SelectDay.Day)
                        {
                            if ((WPFData.CompData[ChartNumber].MSyear[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].MSyear[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].MSyear[Comp].Eminute > Minute)))
                            {
                                return 0;
                            }
                        }
                    }
                    else if (WPFData.CompData[ChartNumber].MSyear[Comp].Smonth == SelectDay.Month)
                    {
                        // Start month only: days after Sday are covered in full, and on Sday
                        // coverage starts at Shour:Sminute.
                        if (WPFData.CompData[ChartNumber].MSyear[Comp].Sday < SelectDay.Day)
                        {
                            return 0;
                        }
                        else if (WPFData.CompData[ChartNumber].MSyear[Comp].Sday == SelectDay.Day)
                        {
                            if (((WPFData.CompData[ChartNumber].MSyear[Comp].Shour == Hour && WPFData.CompData[ChartNumber].MSyear[Comp].Sminute <= Minute) || WPFData.CompData[ChartNumber].MSyear[Comp].Shour < Hour))
                            {
                                return 0;
                            }
                        }
                    }
                    else if (WPFData.CompData[ChartNumber].MSyear[Comp].Emonth == SelectDay.Month)
                    {
                        // End month only: days before Eday are covered in full, and on Eday
                        // coverage stops before Ehour:Eminute.
                        if (WPFData.CompData[ChartNumber].MSyear[Comp].Eday > SelectDay.Day)
                        {
                            return 0;
                        }
                        else if (WPFData.CompData[ChartNumber].MSyear[Comp].Eday == SelectDay.Day)
                        {
                            if ((WPFData.CompData[ChartNumber].MSyear[Comp].Ehour > Hour || (WPFData.CompData[ChartNumber].MSyear[Comp].Ehour == Hour && WPFData.CompData[ChartNumber].MSyear[Comp].Eminute > Minute)))
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
        }
        // Dated MS entries are searched for every Type from 1 to 5, because this loop sits outside
        // all the Type guards.
        for (int Comp = 0; Comp < WPFData.CompData[ChartNumber].MSselect.Length; Comp++)
        {
            if (string.Compare(PSnumber, WPFData.CompData[ChartNumber].MSselect[Comp].owner) == 0)
            {
                // DateTime throws ArgumentOutOfRangeException if the stored fields do not form a
                // valid date and time. The exception passes up through ChartRenewal.
                DateTime MSselectStart = new DateTime(WPFData.CompData[ChartNumber].MSselect[Comp].Syear,
                WPFData.CompData[ChartNumber].MSselect[Comp].Smonth,
                WPFData.CompData[ChartNumber].MSselect[Comp].Sday,
                WPFData.CompData[ChartNumber].MSselect[Comp].Shour,
                WPFData.CompData[ChartNumber].MSselect[Comp].Sminute, 0);
                // The same slot time ChartRenewal builds for PSselect, made from SelectDay and the
                // passed Hour and Minute with zero seconds.
                DateTime JudgeDate = new DateTime(SelectDay.Year, SelectDay.Month, SelectDay.Day, Hour, Minute, 0);

                // The start is included: a slot equal to the start minute is covered.
                if (DateTime.Compare(JudgeDate, MSselectStart) >= 0)
                {
                    DateTime MSselectEnd = new DateTime(WPFData.CompData[ChartNumber].MSselect[Comp].Eyear,
                    WPFData.CompData[ChartNumber].MSselect[Comp].Emonth,
                    WPFData.CompData[ChartNumber].MSselect[Comp].Eday,
                    WPFData.CompData[ChartNumber].MSselect[Comp].Ehour,
                    WPFData.CompData[ChartNumber].MSselect[Comp].Eminute, 0);

                    // The end is excluded: an entry ending at 13:00 covers 12:50 but not 13:00.
                    if (DateTime.Compare(MSselectEnd, JudgeDate) > 0)
                    {
                        return 0;
                    }
                }
            }
        }
        // No MS entry for this owner covers the slot, so the caller counts the entry.
        return 1;
    }
}
