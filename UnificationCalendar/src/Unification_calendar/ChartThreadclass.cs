/*
 * Builds one ten-minute slot of the selected day's chart. ChartRenewal turns a slot index into a
 * time of day, then walks the global pattern lists reached through WPFData (full date ranges,
 * yearly, monthly, weekly and daily) and picks each pattern whose range covers that time on
 * WPFData.WindowData.SelectDay. Each picked pattern's number goes to SearchMinusSchedule, which
 * scans the MS lists for entries owned by that number that also cover the slot; it returns 0 to
 * drop the pattern and 1 to keep it. Kept numbers are joined into DayChart.SearchNumber, and their
 * count sets the slot's brush in DayChart.ChartColor. Both methods read SelectDay and the lists
 * when they run, so those must be filled before a slot is rebuilt, and a call writes only the
 * array elements at its own slot index.
 */
using System;

namespace Unification_calendar
{
    /// <summary>
    /// Has no fields. Each call works only on locals and on the state reached through WPFData by
    /// type name, so one instance can rebuild any number of slots.
    /// </summary>
    class ChartThreadclass
    {
        /// <summary>
        /// Rebuilds the chart entry for one slot and returns nothing; the results are stored
        /// instead. SearchNumber[slot] gets the kept pattern numbers, each followed by CRLF, and
        /// ChartColor[slot] gets a brush chosen from how many were kept. The parameter goes through
        /// Convert.ToInt32 at every use, so a boxed int or any value convertible to int works. A
        /// single object parameter matches delegates such as ParameterizedThreadStart. The
        /// converted value must be a valid index into both arrays.
        /// </summary>
        public void ChartRenewal(Object parameter) //パターン検索とScheduleの関連付け、Chartの色の設定（渡すパラメータが時間を表すパターン番号int）
        {
            // Holds the slot time. It stays 0:00 when the index matches no case below, so an index
            // outside 0 to 143 is tested as midnight but still used as the array index.
            int hour = 0;
            int minute = 0;
            // One loop index per pattern list; each loop restarts its own index at 0.
            int count;
            int weekcounter;
            int monthcounter;
            int yearcounter;
            int syearcounter;
            // Counts patterns that cover the slot and survive SearchMinusSchedule. It is never
            // reset between the five pattern loops, because the final colour depends on the total
            // across all of them.
            int i = 0;
            // The selected day's weekday value, read once. It is compared with the Sweek and Eweek
            // fields of weekly patterns here and passed on so SearchMinusSchedule tests weekly MS
            // entries against the same value.
            int searchweek;

            //パターンの数値から表示する時間に変換
            switch (System.Convert.ToInt32(parameter))
            {
                // Every case follows slot = hour * 6 + minute / 10, which gives hour = slot / 6
                // and minute = (slot % 6) * 10, for 144 ten-minute slots. For example, slot 55
                // gives 55 / 6 = 9 and 55 % 6 = 1, so 9:10. Slot 72 gives 12:00.
                case 0:
                    hour = 0;
                    minute = 0;
                    break;
                case 1:
                    hour = 0;
                    minute = 10;
                    break;
                case 2:
                    hour = 0;
                    minute = 20;
                    break;
                case 3:
                    hour = 0;
                    minute = 30;
                    break;
                case 4:
                    hour = 0;
                    minute = 40;
                    break;
                case 5:
                    hour = 0;
                    minute = 50;
                    break;
                case 6:
                    hour = 1;
                    minute = 0;
                    break;
                case 7:
                    hour = 1;
                    minute = 10;
                    break;
                case 8:
                    hour = 1;
                    minute = 20;
                    break;
                case 9:
                    hour = 1;
                    minute = 30;
                    break;
                case 10:
                    hour = 1;
                    minute = 40;
                    break;
                case 11:
                    hour = 1;
                    minute = 50;
                    break;
                case 12:
                    hour = 2;
                    minute = 0;
                    break;
                case 13:
                    hour = 2;
                    minute = 10;
                    break;
                case 14:
                    hour = 2;
                    minute = 20;
                    break;
                case 15:
                    hour = 2;
                    minute = 30;
                    break;
                case 16:
                    hour = 2;
                    minute = 40;
                    break;
                case 17:
                    hour = 2;
                    minute = 50;
                    break;
                case 18:
                    hour = 3;
                    minute = 0;
                    break;
                case 19:
                    hour = 3;
                    minute = 10;
                    break;
                case 20:
                    hour = 3;
                    minute = 20;
                    break;
                case 21:
                    hour = 3;
                    minute = 30;
                    break;
                case 22:
                    hour = 3;
                    minute = 40;
                    break;
                case 23:
                    hour = 3;
                    minute = 50;
                    break;
                case 24:
                    hour = 4;
                    minute = 0;
                    break;
                case 25:
                    hour = 4;
                    minute = 10;
                    break;
                case 26:
                    hour = 4;
                    minute = 20;
                    break;
                case 27:
                    hour = 4;
                    minute = 30;
                    break;
                case 28:
                    hour = 4;
                    minute = 40;
                    break;
                case 29:
                    hour = 4;
                    minute = 50;
                    break;
                case 30:
                    hour = 5;
                    minute = 0;
                    break;
                case 31:
                    hour = 5;
                    minute = 10;
                    break;
                case 32:
                    hour = 5;
                    minute = 20;
                    break;
                case 33:
                    hour = 5;
                    minute = 30;
                    break;
                case 34:
                    hour = 5;
                    minute = 40;
                    break;
                case 35:
                    hour = 5;
                    minute = 50;
                    break;
                case 36:
                    hour = 6;
                    minute = 0;
                    break;
                case 37:
                    hour = 6;
                    minute = 10;
                    break;
                case 38:
                    hour = 6;
                    minute = 20;
                    break;
                case 39:
                    hour = 6;
                    minute = 30;
                    break;
                case 40:
                    hour = 6;
                    minute = 40;
                    break;
                case 41:
                    hour = 6;
                    minute = 50;
                    break;
                case 42:
                    hour = 7;
                    minute = 0;
                    break;
                case 43:
                    hour = 7;
                    minute = 10;
                    break;
                case 44:
                    hour = 7;
                    minute = 20;
                    break;
                case 45:
                    hour = 7;
                    minute = 30;
                    break;
                case 46:
                    hour = 7;
                    minute = 40;
                    break;
                case 47:
                    hour = 7;
                    minute = 50;
                    break;
                case 48:
                    hour = 8;
                    minute = 0;
                    break;
                case 49:
                    hour = 8;
                    minute = 10;
                    break;
                case 50:
                    hour = 8;
                    minute = 20;
                    break;
                case 51:
                    hour = 8;
                    minute = 30;
                    break;
                case 52:
                    hour = 8;
                    minute = 40;
                    break;
                case 53:
                    hour = 8;
                    minute = 50;
                    break;
                case 54:
                    hour = 9;
                    minute = 0;
                    break;
                case 55:
                    hour = 9;
                    minute = 10;
                    break;
                case 56:
                    hour = 9;
                    minute = 20;
                    break;
                case 57:
                    hour = 9;
                    minute = 30;
                    break;
                case 58:
                    hour = 9;
                    minute = 40;
                    break;
                case 59:
                    hour = 9;
                    minute = 50;
                    break;
                case 60:
                    hour = 10;
                    minute = 0;
                    break;
                case 61:
                    hour = 10;
                    minute = 10;
                    break;
                case 62:
                    hour = 10;
                    minute = 20;
                    break;
                case 63:
                    hour = 10;
                    minute = 30;
                    break;
                case 64:
                    hour = 10;
                    minute = 40;
                    break;
                case 65:
                    hour = 10;
                    minute = 50;
                    break;
                case 66:
                    hour = 11;
                    minute = 0;
                    break;
                case 67:
                    hour = 11;
                    minute = 10;
                    break;
                case 68:
                    hour = 11;
                    minute = 20;
                    break;
                case 69:
                    hour = 11;
                    minute = 30;
                    break;
                case 70:
                    hour = 11;
                    minute = 40;
                    break;
                case 71:
                    hour = 11;
                    minute = 50;
                    break;
                case 72:
                    hour = 12;
                    minute = 0;
                    break;
                case 73:
                    hour = 12;
                    minute = 10;
                    break;
                case 74:
                    hour = 12;
                    minute = 20;
                    break;
                case 75:
                    hour = 12;
                    minute = 30;
                    break;
                case 76:
                    hour = 12;
                    minute = 40;
                    break;
                case 77:
                    hour = 12;
                    minute = 50;
                    break;
                case 78:
                    hour = 13;
                    minute = 0;
                    break;
                case 79:
                    hour = 13;
                    minute = 10;
                    break;
                case 80:
                    hour = 13;
                    minute = 20;
                    break;
                case 81:
                    hour = 13;
                    minute = 30;
                    break;
                case 82:
                    hour = 13;
                    minute = 40;
                    break;
                case 83:
                    hour = 13;
                    minute = 50;
                    break;
                case 84:
                    hour = 14;
                    minute = 0;
                    break;
                case 85:
                    hour = 14;
                    minute = 10;
                    break;
                case 86:
                    hour = 14;
                    minute = 20;
                    break;
                case 87:
                    hour = 14;
                    minute = 30;
                    break;
                case 88:
                    hour = 14;
                    minute = 40;
                    break;
                case 89:
                    hour = 14;
                    minute = 50;
                    break;
                case 90:
                    hour = 15;
                    minute = 0;
                    break;
                case 91:
                    hour = 15;
                    minute = 10;
                    break;
                case 92:
                    hour = 15;
                    minute = 20;
                    break;
                case 93:
                    hour = 15;
                    minute = 30;
                    break;
                case 94:
                    hour = 15;
                    minute = 40;
                    break;
                case 95:
                    hour = 15;
                    minute = 50;
                    break;
                case 96:
                    hour = 16;
                    minute = 0;
                    break;
                case 97:
                    hour = 16;
                    minute = 10;
                    break;
                case 98:
                    hour = 16;
                    minute = 20;
                    break;
                case 99:
                    hour = 16;
                    minute = 30;
                    break;
                case 100:
                    hour = 16;
                    minute = 40;
                    break;
                case 101:
                    hour = 16;
                    minute = 50;
                    break;
                case 102:
                    hour = 17;
                    minute = 0;
                    break;
                case 103:
                    hour = 17;
                    minute = 10;
                    break;
                case 104:
                    hour = 17;
                    minute = 20;
                    break;
                case 105:
                    hour = 17;
                    minute = 30;
                    break;
                case 106:
                    hour = 17;
                    minute = 40;
                    break;
                case 107:
                    hour = 17;
                    minute = 50;
                    break;
                case 108:
                    hour = 18;
                    minute = 0;
                    break;
                case 109:
                    hour = 18;
                    minute = 10;
                    break;
                case 110:
                    hour = 18;
                    minute = 20;
                    break;
                case 111:
                    hour = 18;
                    minute = 30;
                    break;
                case 112:
                    hour = 18;
                    minute = 40;
                    break;
                case 113:
                    hour = 18;
                    minute = 50;
                    break;
                case 114:
                    hour = 19;
                    minute = 0;
                    break;
                case 115:
                    hour = 19;
                    minute = 10;
                    break;
                case 116:
                    hour = 19;
                    minute = 20;
                    break;
                case 117:
                    hour = 19;
                    minute = 30;
                    break;
                case 118:
                    hour = 19;
                    minute = 40;
                    break;
                case 119:
                    hour = 19;
                    minute = 50;
                    break;
                case 120:
                    hour = 20;
                    minute = 0;
                    break;
                case 121:
                    hour = 20;
                    minute = 10;
                    break;
                case 122:
                    hour = 20;
                    minute = 20;
                    break;
                case 123:
                    hour = 20;
                    minute = 30;
                    break;
                case 124:
                    hour = 20;
                    minute = 40;
                    break;
                case 125:
                    hour = 20;
                    minute = 50;
                    break;
                case 126:
                    hour = 21;
                    minute = 0;
                    break;
                case 127:
                    hour = 21;
                    minute = 10;
                    break;
                case 128:
                    hour = 21;
                    minute = 20;
                    break;
                case 129:
                    hour = 21;
                    minute = 30;
                    break;
                case 130:
                    hour = 21;
                    minute = 40;
                    break;
                case 131:
                    hour = 21;
                    minute = 50;
                    break;
                case 132:
                    hour = 22;
                    minute = 0;
                    break;
                case 133:
                    hour = 22;
                    minute = 10;
                    break;
                case 134:
                    hour = 22;
                    minute = 20;
                    break;
                case 135:
                    hour = 22;
                    minute = 30;
                    break;
                case 136:
                    hour = 22;
                    minute = 40;
                    break;
                case 137:
                    hour = 22;
                    minute = 50;
                    break;
                case 138:
                    hour = 23;
                    minute = 0;
                    break;
                case 139:
                    hour = 23;
                    minute = 10;
                    break;
                case 140:
                    hour = 23;
                    minute = 20;
                    break;
                case 141:
                    hour = 23;
                    minute = 30;
                    break;
                case 142:
                    hour = 23;
                    minute = 40;
                    break;
                // This is the highest slot handled, 23:50. There is no default case, so larger or
                // negative values leave hour and minute at 0.
                case 143:
                    hour = 23;
                    minute = 50;
                    break;
            }

            // Cleared first because every match below appends to this string. Without the reset, a
            // second call for the same slot would keep the numbers from the earlier pass.
            WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] = "";
            // Only the weekly checks use this value. The other pattern kinds compare
            // SelectDay.Month and SelectDay.Day directly.
            searchweek = WPFData.WindowData.SelectDay.Week;

            // Patterns with full start and end timestamps, including the year. One counts when
            // start <= slot time < end, where the slot time is the selected calendar day at
            // hour:minute. For example, a range from 10:00 to 12:00 on the selected day covers
            // slots 60 to 71. Slot 72 (12:00) is left out because the end is exclusive. A range
            // that started on an earlier day and ends later covers every slot.
            for (yearcounter = 0; yearcounter < WPFData.PSselectCounter; yearcounter++)      //年のパターン
            {
                // Both variables end up holding the same slot timestamp. buftime1 is used for the
                // start test and buftime for the end test.
                DateTime buftime, buftime1;
                CalendarSelect Bufsel;
                // The DateTime constructor throws ArgumentOutOfRangeException if a stored field
                // cannot form a date, such as a month of 0 or a day past the month's end. Nothing
                // here catches it, so the whole slot update stops.
                DateTime st = new DateTime(WPFData.PSselect[yearcounter].Syear, WPFData.PSselect[yearcounter].Smonth, WPFData.PSselect[yearcounter].Sday, WPFData.PSselect[yearcounter].Shour, WPFData.PSselect[yearcounter].Sminute, 0);

                Bufsel = WPFData.WindowData.SelectDay;
                // Seconds are fixed at 0 on both sides, so the comparisons work at minute
                // precision. The slot minute is always a multiple of ten.
                buftime1 = new DateTime(Bufsel.Year, Bufsel.Month, Bufsel.Day, hour, minute, 0);
                // The start is inclusive: a pattern that starts exactly at the slot time counts
                // for that slot. A pattern starting at 9:15 first shows at slot 56 (9:20), because
                // slot 55 (9:10) is earlier.
                if(DateTime.Compare(buftime1, st) >= 0)
                {
                    Bufsel = WPFData.WindowData.SelectDay;
                    buftime = new DateTime(Bufsel.Year, Bufsel.Month, Bufsel.Day, hour, minute, 0);
                    
                    // The end timestamp is built only after the start test passes, so a bad end
                    // field throws only for slots at or after the start.
                    DateTime et = new DateTime(WPFData.PSselect[yearcounter].Eyear, WPFData.PSselect[yearcounter].Emonth, WPFData.PSselect[yearcounter].Eday, WPFData.PSselect[yearcounter].Ehour, WPFData.PSselect[yearcounter].Eminute, 0);

                    // The end is exclusive. Compare(et, buftime) > 0 needs the end to be strictly
                    // later than the slot, so a range ending at 12:00 does not mark the 12:00
                    // slot.
                    if(DateTime.Compare(et, buftime) > 0)
                    {
                        // Type 5 makes SearchMinusSchedule scan only MSselect entries owned by
                        // this number. A nonzero result means none of them covers the slot, so the
                        // pattern is kept.
                        if (SearchMinusSchedule(5, WPFData.PSselect[yearcounter].number, hour, minute, searchweek) != 0)
                        {
                            // Counted once per kept pattern. If two list entries share a number,
                            // both are counted and the number is listed twice.
                            i++;
                            // Each number is followed by CRLF, so a non-empty result always ends
                            // with a line break and has one line per kept pattern.
                            WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSselect[yearcounter].number + "\r\n";
                        }
                    }
                }
            }
            // Yearly patterns repeat every year and store only month, day, hour and minute for
            // start and end. The branches split on how the selected month relates to Smonth and
            // Emonth. Whole days inside the range need no time test, while the start day is cut at
            // the start time and the end day at the end time. Every branch passes type 1, so
            // SearchMinusSchedule checks all five MS lists.
            for (syearcounter = 0; syearcounter < WPFData.PSyearCounter; syearcounter++)      //毎年パターン
            {
                // When the selected month lies strictly between the start and end months, every
                // slot of the day is covered. Only Smonth < month < Emonth is tested, so a pattern
                // whose Smonth is greater than its Emonth never meets this condition.
                if (WPFData.PSyear[syearcounter].Smonth < WPFData.WindowData.SelectDay.Month && WPFData.PSyear[syearcounter].Emonth > WPFData.WindowData.SelectDay.Month)	//月を跨ぐ
                {
                    if (SearchMinusSchedule(1, WPFData.PSyear[syearcounter].number, hour, minute, searchweek) != 0)
                    {
                        i++;
                        WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSyear[syearcounter].number + "\r\n";
                    }
                }
                else if (WPFData.PSyear[syearcounter].Smonth == WPFData.WindowData.SelectDay.Month && WPFData.PSyear[syearcounter].Emonth == WPFData.WindowData.SelectDay.Month) //月のみ
                {
                    // Start and end both fall in the selected month. A day strictly between Sday
                    // and Eday is covered whole. For example, Sday 10 and Eday 15 cover days 11 to
                    // 14 at any time, while days 10 and 15 go to the time-limited branches below.
                    if (WPFData.PSyear[syearcounter].Sday < WPFData.WindowData.SelectDay.Day && WPFData.PSyear[syearcounter].Eday > WPFData.WindowData.SelectDay.Day) //日をまたぐ
                    {
                        if (SearchMinusSchedule(1, WPFData.PSyear[syearcounter].number, hour, minute, searchweek) != 0)
                        {
                            i++;
                            WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSyear[syearcounter].number + "\r\n";
                        }
                    }
                    else if (WPFData.PSyear[syearcounter].Sday == WPFData.WindowData.SelectDay.Day && WPFData.PSyear[syearcounter].Eday == WPFData.WindowData.SelectDay.Day) //日のみ
                    {
                        // Start and end are on the selected day, so a slot counts when start <=
                        // slot < end. Hours are compared first, and minutes only when the hours
                        // tie. Example: 9:05 to 10:00 covers slot 55 (9:10). It does not cover
                        // slot 54 (9:00), because 5 <= 0 fails, or slot 60 (10:00), because the
                        // end is exclusive.
                        if (((WPFData.PSyear[syearcounter].Shour == hour && WPFData.PSyear[syearcounter].Sminute <= minute) || WPFData.PSyear[syearcounter].Shour < hour) && ((WPFData.PSyear[syearcounter].Ehour > hour) || (WPFData.PSyear[syearcounter].Ehour == hour && WPFData.PSyear[syearcounter].Eminute > minute)))
                        {
                            if (SearchMinusSchedule(1, WPFData.PSyear[syearcounter].number, hour, minute, searchweek) != 0)
                            {
                                i++;
                                WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSyear[syearcounter].number + "\r\n";
                            }
                        }
                    }
                    else if (WPFData.PSyear[syearcounter].Sday == WPFData.WindowData.SelectDay.Day) //開始日のみ
                    {
                        // The selected day is the start day of a range that ends on a later day of
                        // the month. Slots from the start time to the end of the day count.
                        if ((WPFData.PSyear[syearcounter].Shour == hour && WPFData.PSyear[syearcounter].Sminute <= minute) || WPFData.PSyear[syearcounter].Shour < hour)
                        {
                            if (SearchMinusSchedule(1, WPFData.PSyear[syearcounter].number, hour, minute, searchweek) != 0)
                            {
                                i++;
                                WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSyear[syearcounter].number + "\r\n";
                            }
                        }
                    }
                    else if (WPFData.PSyear[syearcounter].Eday == WPFData.WindowData.SelectDay.Day) //終了日のみ
                    {
                        // The selected day is the end day. Slots from midnight up to, but not
                        // including, the end time count. An end of 0:00 therefore covers nothing
                        // on that day.
                        if ((WPFData.PSyear[syearcounter].Ehour > hour) || (WPFData.PSyear[syearcounter].Ehour == hour && WPFData.PSyear[syearcounter].Eminute > minute))
                        {
                            if (SearchMinusSchedule(1, WPFData.PSyear[syearcounter].number, hour, minute, searchweek) != 0)
                            {
                                i++;
                                WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSyear[syearcounter].number + "\r\n";
                            }
                        }
                    }
                }
                else if (WPFData.PSyear[syearcounter].Smonth == WPFData.WindowData.SelectDay.Month) //開始月のみ
                {
                    // The range begins in the selected month and ends in a later month. Any day
                    // after Sday is covered whole, whatever the end day is.
                    if (WPFData.PSyear[syearcounter].Sday < WPFData.WindowData.SelectDay.Day)   //開始月で開始日を過ぎている
                    {
                        if (SearchMinusSchedule(1, WPFData.PSyear[syearcounter].number, hour, minute, searchweek) != 0)
                        {
                            i++;
                            WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSyear[syearcounter].number + "\r\n";
                        }
                    }
                    else if (WPFData.PSyear[syearcounter].Sday == WPFData.WindowData.SelectDay.Day) //開始月開始日のみ
                    {
                        // On the start day itself, only slots at or after the start time count.
                        // Days before Sday match none of the branches and add nothing.
                        if ((WPFData.PSyear[syearcounter].Shour == hour && WPFData.PSyear[syearcounter].Sminute <= minute) || WPFData.PSyear[syearcounter].Shour < hour)
                        {
                            if (SearchMinusSchedule(1, WPFData.PSyear[syearcounter].number, hour, minute, searchweek) != 0)
                            {
                                i++;
                                WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSyear[syearcounter].number + "\r\n";
                            }
                        }
                    }
                }
                else if (WPFData.PSyear[syearcounter].Emonth == WPFData.WindowData.SelectDay.Month) //終了月のみ
                {
                    // The range ends in the selected month after starting in an earlier one. Any
                    // day before Eday is covered whole.
                    if (WPFData.PSyear[syearcounter].Eday > WPFData.WindowData.SelectDay.Day) //終了月で終了日を過ぎていない
                    {
                        if (SearchMinusSchedule(1, WPFData.PSyear[syearcounter].number, hour, minute, searchweek) != 0)
                        {
                            i++;
                            WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSyear[syearcounter].number + "\r\n";
                        }
                    }
                    else if (WPFData.PSyear[syearcounter].Eday == WPFData.WindowData.SelectDay.Day) //終了月終了日のみ
                    {
                        // On the end day, only slots before the end time count. Days after Eday
                        // match none of the branches.
                        if ((WPFData.PSyear[syearcounter].Ehour > hour) || (WPFData.PSyear[syearcounter].Ehour == hour && WPFData.PSyear[syearcounter].Eminute > minute))
                        {
                            if (SearchMinusSchedule(1, WPFData.PSyear[syearcounter].number, hour, minute, searchweek) != 0)
                            {
                                i++;
                                WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSyear[syearcounter].number + "\r\n";
                            }
                        }
                    }
                }
            }
            // Monthly patterns repeat every month by day of month and follow the same rules as the
            // within-month branches of the yearly loop. Type 3 limits SearchMinusSchedule to the
            // MSmonth, MSyear and MSselect lists. If Sday is after Eday, only the separate
            // start-day and end-day branches can match, because the first two conditions can never
            // hold.
            for (monthcounter = 0; monthcounter < WPFData.PSmonthCounter; monthcounter++)      //月のパターン
            {
                // A day strictly between Sday and Eday is covered whole. For example, Sday 1 and
                // Eday 31 cover days 2 to 30 at any time.
                if (WPFData.PSmonth[monthcounter].Sday < WPFData.WindowData.SelectDay.Day && WPFData.PSmonth[monthcounter].Eday > WPFData.WindowData.SelectDay.Day) //日をまたぐ
                {
                    if (SearchMinusSchedule(3, WPFData.PSmonth[monthcounter].number, hour, minute, searchweek) != 0)
                    {
                        i++;
                        WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSmonth[monthcounter].number + "\r\n";
                    }
                }
                else if (WPFData.PSmonth[monthcounter].Sday == WPFData.WindowData.SelectDay.Day && WPFData.PSmonth[monthcounter].Eday == WPFData.WindowData.SelectDay.Day) //日のみ
                {
                    // For a single-day range, the slot must satisfy start <= slot < end, the same
                    // two-part comparison as the yearly single-day case.
                    if (((WPFData.PSmonth[monthcounter].Shour == hour && WPFData.PSmonth[monthcounter].Sminute <= minute) || WPFData.PSmonth[monthcounter].Shour < hour) && ((WPFData.PSmonth[monthcounter].Ehour > hour) || (WPFData.PSmonth[monthcounter].Ehour == hour && WPFData.PSmonth[monthcounter].Eminute > minute)))
                    {
                        if (SearchMinusSchedule(3, WPFData.PSmonth[monthcounter].number, hour, minute, searchweek) != 0)
                        {
                            i++;
                            WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSmonth[monthcounter].number + "\r\n";
                        }
                    }
                }
                else if (WPFData.PSmonth[monthcounter].Sday == WPFData.WindowData.SelectDay.Day) //開始日のみ
                {
                    // On the start day of a multi-day range, slots at or after the start time
                    // count.
                    if ((WPFData.PSmonth[monthcounter].Shour == hour && WPFData.PSmonth[monthcounter].Sminute <= minute) || WPFData.PSmonth[monthcounter].Shour < hour)
                    {
                        if (SearchMinusSchedule(3, WPFData.PSmonth[monthcounter].number, hour, minute, searchweek) != 0)
                        {
                            i++;
                            WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSmonth[monthcounter].number + "\r\n";
                        }
                    }
                }
                else if (WPFData.PSmonth[monthcounter].Eday == WPFData.WindowData.SelectDay.Day) //終了日のみ
                {
                    // On the end day, slots before the end time count.
                    if ((WPFData.PSmonth[monthcounter].Ehour > hour) || (WPFData.PSmonth[monthcounter].Ehour == hour && WPFData.PSmonth[monthcounter].Eminute > minute))
                    {
                        if (SearchMinusSchedule(3, WPFData.PSmonth[monthcounter].number, hour, minute, searchweek) != 0)
                        {
                            i++;
                            WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSmonth[monthcounter].number + "\r\n";
                        }
                    }
                }
            }
            // Weekly patterns are keyed by weekday values, Sweek and Eweek, compared with
            // searchweek. Three shapes are handled: Sweek < Eweek, Sweek > Eweek, and Sweek ==
            // Eweek. Type 2 starts SearchMinusSchedule at MSweek and then falls through to the
            // monthly, yearly and select lists, skipping MSday.
            for (weekcounter = 0; weekcounter < WPFData.PSweekCounter; weekcounter++)      //週のパターン
            {
                // This range lies inside one run of weekday values. Days strictly between are
                // whole-day matches, the start weekday is cut at the start time and the end
                // weekday at the end time.
                if (WPFData.PSweek[weekcounter].Sweek < WPFData.PSweek[weekcounter].Eweek)  //週を跨ぐ
                {
                    // Example: with Sweek 1 and Eweek 4, weekdays 2 and 3 match at any time, 1
                    // from the start time, 4 until the end time, and 5 not at all.
                    if (WPFData.PSweek[weekcounter].Sweek < searchweek && searchweek < WPFData.PSweek[weekcounter].Eweek)
                    {
                        if (SearchMinusSchedule(2, WPFData.PSweek[weekcounter].number, hour, minute, searchweek) != 0)
                        {
                            i++;
                            WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSweek[weekcounter].number + "\r\n";
                        }
                    }
                    else if (WPFData.PSweek[weekcounter].Sweek == searchweek)   //開始週のみ
                    {
                        // On the start weekday, slots at or after the start time count.
                        if ((WPFData.PSweek[weekcounter].Shour == hour && WPFData.PSweek[weekcounter].Sminute <= minute) || WPFData.PSweek[weekcounter].Shour < hour)
                        {
                            if (SearchMinusSchedule(2, WPFData.PSweek[weekcounter].number, hour, minute, searchweek) != 0)
                            {
                                i++;
                                WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSweek[weekcounter].number + "\r\n";
                            }
                        }
                    }
                    else if (WPFData.PSweek[weekcounter].Eweek == searchweek)    //終了週のみ
                    {
                        // On the end weekday, slots before the end time count.
                        if ((WPFData.PSweek[weekcounter].Ehour > hour) || (WPFData.PSweek[weekcounter].Ehour == hour && WPFData.PSweek[weekcounter].Eminute > minute))
                        {
                            if (SearchMinusSchedule(2, WPFData.PSweek[weekcounter].number, hour, minute, searchweek) != 0)
                            {
                                i++;
                                WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSweek[weekcounter].number + "\r\n";
                            }
                        }
                    }
                }
                else if (WPFData.PSweek[weekcounter].Sweek > WPFData.PSweek[weekcounter].Eweek) //週をまたいでいる
                {
                    // Here Sweek > Eweek. Weekdays from Eweek to Sweek inclusive are tested only
                    // on the two end weekdays, and those strictly between get no match. Weekdays
                    // outside that span go to the else branch and match whole. Example: with Sweek
                    // 5 and Eweek 1, searchweek 3 gives nothing, 6 gives a whole-day match, 5 is
                    // cut at the start time and 1 at the end time.
                    if (WPFData.PSweek[weekcounter].Sweek >= searchweek && searchweek >= WPFData.PSweek[weekcounter].Eweek)
                    {
                        // On the start weekday, only slots at or after the start time count.
                        if (WPFData.PSweek[weekcounter].Sweek == searchweek)   //開始週のみ
                        {
                            if ((WPFData.PSweek[weekcounter].Shour == hour && WPFData.PSweek[weekcounter].Sminute <= minute) || WPFData.PSweek[weekcounter].Shour < hour)
                            {
                                if (SearchMinusSchedule(2, WPFData.PSweek[weekcounter].number, hour, minute, searchweek) != 0)
                                {
                                    i++;
                                    WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSweek[weekcounter].number + "\r\n";
                                }
                            }
                        }
                        else if (WPFData.PSweek[weekcounter].Eweek == searchweek)    //終了週のみ
                        {
                            // On the end weekday, only slots before the end time count.
                            if ((WPFData.PSweek[weekcounter].Ehour > hour) || (WPFData.PSweek[weekcounter].Ehour == hour && WPFData.PSweek[weekcounter].Eminute > minute))
                            {
                                if (SearchMinusSchedule(2, WPFData.PSweek[weekcounter].number, hour, minute, searchweek) != 0)
                                {
                                    i++;
                                    WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSweek[weekcounter].number + "\r\n";
                                }
                            }
                        }
                    }
                    else
                    {
                        // Outside the Eweek to Sweek span, every slot of the day counts.
                        if (SearchMinusSchedule(2, WPFData.PSweek[weekcounter].number, hour, minute, searchweek) != 0)
                        {
                            i++;
                            WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSweek[weekcounter].number + "\r\n";
                        }
                    }
                }
                else if (WPFData.PSweek[weekcounter].Sweek == WPFData.PSweek[weekcounter].Eweek) //週のみ
                {
                    // Start and end share a weekday, and the start time is later than the end
                    // time. The range therefore runs from the start time through the rest of the
                    // week back to the end time on that same weekday.
                    if (WPFData.PSweek[weekcounter].Shour > WPFData.PSweek[weekcounter].Ehour || (WPFData.PSweek[weekcounter].Shour == WPFData.PSweek[weekcounter].Ehour && WPFData.PSweek[weekcounter].Sminute > WPFData.PSweek[weekcounter].Eminute))    //開始時刻が終了時刻より後
                    {
                        if (WPFData.PSweek[weekcounter].Sweek == searchweek)   //開始終了週のみ
                        {
                            // On that weekday, a slot counts if it is at or after the start or
                            // before the end. Example: start 22:00 and end 2:00 cover slots 0 to
                            // 11 and 132 to 143 and leave out 12 to 131.
                            if (((WPFData.PSweek[weekcounter].Shour == hour && WPFData.PSweek[weekcounter].Sminute <= minute) || WPFData.PSweek[weekcounter].Shour < hour) || ((WPFData.PSweek[weekcounter].Ehour > hour) || (WPFData.PSweek[weekcounter].Ehour == hour && WPFData.PSweek[weekcounter].Eminute > minute)))
                            {
                                if (SearchMinusSchedule(2, WPFData.PSweek[weekcounter].number, hour, minute, searchweek) != 0)
                                {
                                    i++;
                                    WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSweek[weekcounter].number + "\r\n";
                                }
                            }
                        }
                        else
                        {
                            // Every other weekday lies wholly inside the wrapped range, so any
                            // slot counts.
                            if (SearchMinusSchedule(2, WPFData.PSweek[weekcounter].number, hour, minute, searchweek) != 0)
                            {
                                i++;
                                WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSweek[weekcounter].number + "\r\n";
                            }
                        }
                    }
                    else if (WPFData.PSweek[weekcounter].Sweek == searchweek)    //非またぎ
                    {
                        // When the start time is not after the end time, the pattern covers only
                        // that weekday and only start <= slot < end. If start equals end exactly,
                        // no slot passes both tests, so the pattern matches nothing.
                        if ((WPFData.PSweek[weekcounter].Shour == hour && WPFData.PSweek[weekcounter].Sminute <= minute) || WPFData.PSweek[weekcounter].Shour < hour)
                        {
                            if ((WPFData.PSweek[weekcounter].Ehour > hour) || (WPFData.PSweek[weekcounter].Ehour == hour && WPFData.PSweek[weekcounter].Eminute > minute))
                            {
                                if (SearchMinusSchedule(2, WPFData.PSweek[weekcounter].number, hour, minute, searchweek) != 0)
                                {
                                    i++;
                                    WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSweek[weekcounter].number + "\r\n";
                                }
                            }
                        }
                    }
                }
            }
            // Daily patterns apply to every day and compare only times: start <= slot < end. If
            // the start time is after the end time, no slot passes both tests, so the pattern
            // matches nothing. Type 1 makes SearchMinusSchedule check every MS list.
            for (count = 0; count < WPFData.PSdayCounter; count++)      //日のパターン
            {
                // The start is inclusive. With equal hours the minutes compare with <=, so 9:10 to
                // 9:30 covers slot 55.
                if ((WPFData.PSday[count].Shour == hour && WPFData.PSday[count].Sminute <= minute) || WPFData.PSday[count].Shour < hour)
                {
                    // The end is exclusive. With equal hours, Eminute must be strictly greater, so
                    // 9:10 to 9:30 leaves out slot 57 (9:30).
                    if ((WPFData.PSday[count].Ehour > hour) || (WPFData.PSday[count].Ehour == hour && WPFData.PSday[count].Eminute > minute))
                    {
                        // Only patterns inside their time window reach the MS check, so
                        // SearchMinusSchedule runs once per covering pattern, not once per list
                        // entry.
                        if (SearchMinusSchedule(1, WPFData.PSday[count].number, hour, minute, searchweek) != 0)
                        {
                            i++;
                            WPFData.WindowData.DayChart.SearchNumber[System.Convert.ToInt32(parameter)] += WPFData.PSday[count].number + "\r\n";
                        }
                    }
                }
            }
             
            // The colour depends on how many patterns were kept across all five loops: two or more
            // give Red, exactly one gives Lime, and none gives White. For example, a daily pattern
            // and a weekly pattern both covering 9:10 turn slot 55 Red even though they come from
            // different loops.
            if(i > 1)
                WPFData.WindowData.DayChart.ChartColor[System.Convert.ToInt32(parameter)] = System.Windows.Media.Brushes.Red;
            else if(i == 1)
                WPFData.WindowData.DayChart.ChartColor[System.Convert.ToInt32(parameter)] = System.Windows.Media.Brushes.Lime;
            else
                WPFData.WindowData.DayChart.ChartColor[System.Convert.ToInt32(parameter)] = System.Windows.Media.Brushes.White;
        }

        /// <summary>
        /// Returns 0 when some MS entry whose owner equals PSnumber covers the slot at Hour:Minute
        /// on the selected day, and 1 when none does. ChartRenewal keeps a pattern only on a
        /// nonzero result. Type picks the first list scanned, and the goto case chain then runs
        /// through the later ones: 1 covers MSday, MSweek, MSmonth, MSyear and MSselect; 2 starts
        /// at MSweek; 3 at MSmonth; 4 at MSyear; 5 scans MSselect only. Any other Type returns 1
        /// without scanning.
        /// </summary>
        public int SearchMinusSchedule(int Type, string PSnumber, int Hour, int Minute, int SelectWeek)
        {
            int yearcounter, monthcounter, weekcounter, daycounter, monthselectcounter;
            switch (Type)
            {
                case 1:
                    // Daily MS entries apply to any day. A match needs the same owner plus start
                    // <= slot < end.
                    for (daycounter = 0; daycounter < WPFData.MSdayCounter; daycounter++)      //日のパターン
                    {
                        // Owners are matched with string.Compare(string, string), a
                        // culture-sensitive comparison where 0 means equal. In the time part &&
                        // binds tighter than ||, so it groups as (Shour == Hour && Sminute <=
                        // Minute) || Shour < Hour. That is the same inclusive start test used in
                        // ChartRenewal.
                        if ((string.Compare(PSnumber, WPFData.MSday[daycounter].owner) == 0) && (WPFData.MSday[daycounter].Shour == Hour && WPFData.MSday[daycounter].Sminute <= Minute || WPFData.MSday[daycounter].Shour < Hour) && (WPFData.MSday[daycounter].Ehour > Hour || WPFData.MSday[daycounter].Ehour == Hour && WPFData.MSday[daycounter].Eminute > Minute))
                        {
                            // The first covering entry ends the search, and later entries and
                            // lists are not examined.
                            return 0;
                        }
                    }
                    // C# does not allow falling from one case into the next, so goto case links
                    // the scans. Without it, type 1 would stop after the daily list.
                    goto case 2;
                // Entry point for weekly candidates and the second step for type 1. SelectWeek is
                // the caller's searchweek.
                case 2:
                    for (weekcounter = 0; weekcounter < WPFData.MSweekCounter; weekcounter++)      //週のパターン
                    {
                        // Entries owned by another number are skipped. The weekday and time rules
                        // below mirror the weekly loop in ChartRenewal, but a match returns 0
                        // instead of counting.
                        if (string.Compare(PSnumber, WPFData.MSweek[weekcounter].owner) == 0)
                        {
                            if (WPFData.MSweek[weekcounter].Sweek < WPFData.MSweek[weekcounter].Eweek)  //週を跨ぐ
                            {
                                // Weekdays strictly between Sweek and Eweek are covered whole.
                                if (WPFData.MSweek[weekcounter].Sweek < SelectWeek && SelectWeek < WPFData.MSweek[weekcounter].Eweek)
                                {
                                    return 0;
                                }
                                else if (WPFData.MSweek[weekcounter].Sweek == SelectWeek)   //開始週のみ
                                {
                                    // On the start weekday, the entry covers slots at or after its
                                    // start time.
                                    if ((WPFData.MSweek[weekcounter].Shour == Hour && WPFData.MSweek[weekcounter].Sminute <= Minute) || WPFData.MSweek[weekcounter].Shour < Hour)
                                    {
                                        return 0;
                                    }
                                }
                                else if (WPFData.MSweek[weekcounter].Eweek == SelectWeek)    //終了週のみ
                                {
                                    // On the end weekday, the entry covers slots before its end
                                    // time.
                                    if ((WPFData.MSweek[weekcounter].Ehour > Hour) || (WPFData.MSweek[weekcounter].Ehour == Hour && WPFData.MSweek[weekcounter].Eminute > Minute))
                                    {
                                        return 0;
                                    }
                                }
                            }
                            else if (WPFData.MSweek[weekcounter].Sweek > WPFData.MSweek[weekcounter].Eweek) //週をまたいでいる
                            {
                                // This is a wrapped range with Sweek > Eweek. The two end weekdays
                                // are cut at their times, weekdays strictly between them inside
                                // the span are not covered, and weekdays outside the span reach
                                // the else branch and are covered.
                                if (WPFData.MSweek[weekcounter].Sweek >= SelectWeek && SelectWeek >= WPFData.MSweek[weekcounter].Eweek)
                                {
                                    if (WPFData.MSweek[weekcounter].Sweek == SelectWeek)   //開始週のみ
                                    {
                                        // On the start weekday of the wrapped range, slots at or
                                        // after the start time are covered.
                                        if ((WPFData.MSweek[weekcounter].Shour == Hour && WPFData.MSweek[weekcounter].Sminute <= Minute) || WPFData.MSweek[weekcounter].Shour < Hour)
                                        {
                                            return 0;
                                        }
                                    }
                                    else if (WPFData.MSweek[weekcounter].Eweek == SelectWeek)    //終了週のみ
                                    {
                                        // On the end weekday of the wrapped range, slots before
                                        // the end time are covered.
                                        if ((WPFData.MSweek[weekcounter].Ehour > Hour) || (WPFData.MSweek[weekcounter].Ehour == Hour && WPFData.MSweek[weekcounter].Eminute > Minute))
                                        {
                                            return 0;
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside the Eweek to Sweek span, the entry covers the slot
                                    // at any time.
                                    return 0;
                                }
                            }
                            else if (WPFData.MSweek[weekcounter].Sweek == WPFData.MSweek[weekcounter].Eweek) //週のみ
                            {
                                // Start and end share a weekday and the start time is later, so
                                // the entry wraps through the whole week.
                                if (WPFData.MSweek[weekcounter].Shour > WPFData.MSweek[weekcounter].Ehour || (WPFData.MSweek[weekcounter].Shour == WPFData.MSweek[weekcounter].Ehour && WPFData.MSweek[weekcounter].Sminute > WPFData.MSweek[weekcounter].Eminute))    //開始時刻が終了時刻より後
                                {
                                    if (WPFData.MSweek[weekcounter].Sweek == SelectWeek)   //開始終了週のみ
                                    {
                                        // On that weekday, a slot is covered if it is at or after
                                        // the start or before the end.
                                        if (((WPFData.MSweek[weekcounter].Shour == Hour && WPFData.MSweek[weekcounter].Sminute <= Minute) || WPFData.MSweek[weekcounter].Shour < Hour) || ((WPFData.MSweek[weekcounter].Ehour > Hour) || (WPFData.MSweek[weekcounter].Ehour == Hour && WPFData.MSweek[weekcounter].Eminute > Minute)))
                                        {
                                            return 0;
                                        }
                                    }
                                    else
                                    {
                                        // Every other weekday lies wholly inside the wrapped
                                        // range.
                                        return 0;
                                    }
                                }
                                else if (WPFData.MSweek[weekcounter].Sweek == SelectWeek)    //非またぎ
                                {
                                    // This entry does not wrap, so it covers start <= slot < end
                                    // on that weekday only. An entry whose start equals its end
                                    // covers nothing.
                                    if ((WPFData.MSweek[weekcounter].Shour == Hour && WPFData.MSweek[weekcounter].Sminute <= Minute) || WPFData.MSweek[weekcounter].Shour < Hour)
                                    {
                                        if ((WPFData.MSweek[weekcounter].Ehour > Hour) || (WPFData.MSweek[weekcounter].Ehour == Hour && WPFData.MSweek[weekcounter].Eminute > Minute))
                                        {
                                            return 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Continue into the monthly list, so weekly candidates are also checked
                    // against MSmonth, MSyear and MSselect.
                    goto case 3;
                // Entry point for monthly candidates. Types 1 and 2 also arrive here through the
                // chain.
                case 3:
                    for (monthcounter = 0; monthcounter < WPFData.MSmonthCounter; monthcounter++)      //月のパターン
                    {
                        if (string.Compare(PSnumber, WPFData.MSmonth[monthcounter].owner) == 0)
                        {
                            // Uses the same day-of-month rules as the monthly loop in
                            // ChartRenewal, keyed on the selected day's Day. A day strictly
                            // between Sday and Eday is covered at any time.
                            if (WPFData.MSmonth[monthcounter].Sday < WPFData.WindowData.SelectDay.Day && WPFData.MSmonth[monthcounter].Eday > WPFData.WindowData.SelectDay.Day) //日をまたぐ
                            {
                                return 0;
                            }
                            else if (WPFData.MSmonth[monthcounter].Sday == WPFData.WindowData.SelectDay.Day && WPFData.MSmonth[monthcounter].Eday == WPFData.WindowData.SelectDay.Day) //日のみ
                            {
                                // For a single-day entry, the slot must satisfy start <= slot <
                                // end.
                                if (((WPFData.MSmonth[monthcounter].Shour == Hour && WPFData.MSmonth[monthcounter].Sminute <= Minute) || WPFData.MSmonth[monthcounter].Shour < Hour) && ((WPFData.MSmonth[monthcounter].Ehour > Hour) || (WPFData.MSmonth[monthcounter].Ehour == Hour && WPFData.MSmonth[monthcounter].Eminute > Minute)))
                                {
                                    return 0;
                                }
                            }
                            else if (WPFData.MSmonth[monthcounter].Sday == WPFData.WindowData.SelectDay.Day) //開始日のみ
                            {
                                // On the start day of a multi-day entry, slots at or after the
                                // start time are covered.
                                if ((WPFData.MSmonth[monthcounter].Shour == Hour && WPFData.MSmonth[monthcounter].Sminute <= Minute) || WPFData.MSmonth[monthcounter].Shour < Hour)
                                {
                                    return 0;
                                }
                            }
                            else if (WPFData.MSmonth[monthcounter].Eday == WPFData.WindowData.SelectDay.Day) //終了日のみ
                            {
                                // On the end day, slots before the end time are covered.
                                if ((WPFData.MSmonth[monthcounter].Ehour > Hour) || (WPFData.MSmonth[monthcounter].Ehour == Hour && WPFData.MSmonth[monthcounter].Eminute > Minute))
                                {
                                    return 0;
                                }
                            }
                        }
                    }
                    // Continue into the yearly list.
                    goto case 4;
                // Entry point when Type is 4. ChartRenewal never passes 4; yearly candidates use 1
                // and reach this list through the chain.
                case 4:
                    for (yearcounter = 0; yearcounter < WPFData.MSyearCounter; yearcounter++)      //毎年パターン
                    {
                        // Owner filter, as in every list, so only entries tied to this pattern
                        // number can drop it.
                        if (string.Compare(PSnumber, WPFData.MSyear[yearcounter].owner) == 0)
                        {
                            // The month and day rules mirror the yearly loop in ChartRenewal. A
                            // month strictly between the start and end months is covered whole;
                            // start and end months are cut at the stored day, and start and end
                            // days at the stored time.
                            if (WPFData.MSyear[yearcounter].Smonth < WPFData.WindowData.SelectDay.Month && WPFData.MSyear[yearcounter].Emonth > WPFData.WindowData.SelectDay.Month) //月を跨ぐ
                            {
                                return 0;
                            }
                            else if (WPFData.MSyear[yearcounter].Smonth == WPFData.WindowData.SelectDay.Month && WPFData.MSyear[yearcounter].Emonth == WPFData.WindowData.SelectDay.Month) //月のみ
                            {
                                // Within a single month, a day strictly between Sday and Eday is
                                // covered at any time.
                                if (WPFData.MSyear[yearcounter].Sday < WPFData.WindowData.SelectDay.Day && WPFData.MSyear[yearcounter].Eday > WPFData.WindowData.SelectDay.Day) //日をまたぐ
                                {
                                    return 0;
                                }
                                else if (WPFData.MSyear[yearcounter].Sday == WPFData.WindowData.SelectDay.Day && WPFData.MSyear[yearcounter].Eday == WPFData.WindowData.SelectDay.Day) //日のみ
                                {
                                    // For a single-day entry within the month, the slot must
                                    // satisfy start <= slot < end.
                                    if (((WPFData.MSyear[yearcounter].Shour == Hour && WPFData.MSyear[yearcounter].Sminute <= Minute) || WPFData.MSyear[yearcounter].Shour < Hour) && ((WPFData.MSyear[yearcounter].Ehour > Hour) || (WPFData.MSyear[yearcounter].Ehour == Hour && WPFData.MSyear[yearcounter].Eminute > Minute)))
                                    {
                                        return 0;
                                    }
                                }
                                else if (WPFData.MSyear[yearcounter].Sday == WPFData.WindowData.SelectDay.Day) //開始日のみ
                                {
                                    // On the start day inside the month, slots at or after the
                                    // start time are covered.
                                    if ((WPFData.MSyear[yearcounter].Shour == Hour && WPFData.MSyear[yearcounter].Sminute <= Minute) || WPFData.MSyear[yearcounter].Shour < Hour)
                                    {
                                        return 0;
                                    }
                                }
                                else if (WPFData.MSyear[yearcounter].Eday == WPFData.WindowData.SelectDay.Day) //終了日のみ
                                {
                                    // On the end day inside the month, slots before the end time
                                    // are covered.
                                    if ((WPFData.MSyear[yearcounter].Ehour > Hour) || (WPFData.MSyear[yearcounter].Ehour == Hour && WPFData.MSyear[yearcounter].Eminute > Minute))
                                    {
                                        return 0;
                                    }
                                }
                            }
                            else if (WPFData.MSyear[yearcounter].Smonth == WPFData.WindowData.SelectDay.Month) //開始月のみ
                            {
                                // In the start month, any day after the start day is covered at
                                // any time.
                                if (WPFData.MSyear[yearcounter].Sday < WPFData.WindowData.SelectDay.Day)   //開始月で開始日を過ぎている
                                {
                                    return 0;
                                }
                                else if (WPFData.MSyear[yearcounter].Sday == WPFData.WindowData.SelectDay.Day) //開始月開始日のみ
                                {
                                    // On the start day in the start month, only slots at or after
                                    // the start time are covered.
                                    if ((WPFData.MSyear[yearcounter].Shour == Hour && WPFData.MSyear[yearcounter].Sminute <= Minute) || WPFData.MSyear[yearcounter].Shour < Hour)
                                    {
                                        return 0;
                                    }
                                }
                            }
                            else if (WPFData.MSyear[yearcounter].Emonth == WPFData.WindowData.SelectDay.Month) //終了月のみ
                            {
                                // In the end month, any day before the end day is covered at any
                                // time.
                                if (WPFData.MSyear[yearcounter].Eday > WPFData.WindowData.SelectDay.Day) //終了月で終了日を過ぎていない
                                {
                                    return 0;
                                }
                                else if (WPFData.MSyear[yearcounter].Eday == WPFData.WindowData.SelectDay.Day) //終了月終了日のみ
                                {
                                    // On the end day in the end month, only slots before the end
                                    // time are covered.
                                    if ((WPFData.MSyear[yearcounter].Ehour > Hour) || (WPFData.MSyear[yearcounter].Ehour == Hour && WPFData.MSyear[yearcounter].Eminute > Minute))
                                    {
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                    // Continue into the select list, which is the last step of every chain.
                    goto case 5;
                // The only step for select candidates. An entry covers the slot when its start <=
                // slot timestamp < end, using full dates including the year.
                case 5:
                    for (monthselectcounter = 0; monthselectcounter < WPFData.MSselectCounter; monthselectcounter++)
                    {
                        // Owner filter. Only entries whose owner equals PSnumber get their
                        // timestamps built, so bad date fields elsewhere in the list do not throw
                        // here.
                        if (string.Compare(PSnumber, WPFData.MSselect[monthselectcounter].owner) == 0)
                        {
                            DateTime buftime, buftime1;
                            CalendarSelect Bufsel;
                            // Throws ArgumentOutOfRangeException if any stored start field cannot
                            // form a date; nothing here catches it.
                            DateTime bst = new DateTime(WPFData.MSselect[monthselectcounter].Syear, WPFData.MSselect[monthselectcounter].Smonth, WPFData.MSselect[monthselectcounter].Sday, WPFData.MSselect[monthselectcounter].Shour, WPFData.MSselect[monthselectcounter].Sminute, 0);

                            Bufsel = WPFData.WindowData.SelectDay;
                            // The selected day at the slot time, with seconds fixed at 0 to match
                            // the entry's timestamps.
                            buftime1 = new DateTime(Bufsel.Year, Bufsel.Month, Bufsel.Day, Hour, Minute, 0);
                            // The start is inclusive, the same as the PSselect test in
                            // ChartRenewal.
                            if (DateTime.Compare(buftime1, bst) >= 0)
                            {
                                Bufsel = WPFData.WindowData.SelectDay;
                                buftime = new DateTime(Bufsel.Year, Bufsel.Month, Bufsel.Day, Hour, Minute, 0);

                                DateTime bet = new DateTime(WPFData.MSselect[monthselectcounter].Eyear, WPFData.MSselect[monthselectcounter].Emonth, WPFData.MSselect[monthselectcounter].Eday, WPFData.MSselect[monthselectcounter].Ehour, WPFData.MSselect[monthselectcounter].Eminute, 0);

                                // The end is exclusive: an entry ending exactly at the slot time
                                // leaves that slot uncovered, and the search moves to the next
                                // entry.
                                if (DateTime.Compare(bet, buftime) > 0)
                                {
                                    return 0;
                                }
                            }
                        }
                    }
                    // Leaves the switch after the last list. Reaching this point means no owned
                    // entry covered the slot.
                    break;
                // An unknown Type skips every scan and reports the candidate as kept.
                default:
                    return 1;
            }
            // No owned entry covers the slot, so the caller counts the pattern and lists its
            // number.
            return 1;
        }
    }
}
