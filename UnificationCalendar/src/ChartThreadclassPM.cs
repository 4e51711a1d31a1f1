/*
 * Fills one ten-minute cell of a day chart. The cell is picked by ArrayNumber, within the
 * WPFData.PrivateData entry picked by WriteCount, and its day is that entry's Dialog.SelectDay.
 * ChartRenewalPM turns the slot into an hour and minute, then tests the PSselect, PSyear, PSmonth,
 * PSweek and PSday lists, each by its own recurrence rule. Every hit is passed to
 * SearchMinusSchedulePM, which rejects it when an entry in the MS lists whose B2 equals the hit's
 * B1 also covers that moment. The B1 strings of the surviving hits are joined into
 * SearchNumber[ArrayNumber], and their count picks ChartColor[ArrayNumber]. Those two slots are
 * the only shared state written; everything else is only read.
 */
using System;
using System.Drawing;
using System.Windows.Media;

/// <summary>
/// One instance serves one chart cell; ChartRenewalPM must be called to compute and store the
/// cell's text and colour.
/// </summary>
class ChartThreadclassPM
{
    /// <summary>
    /// WriteCount is the index into WPFData.PrivateData for every read and write; ArrayNumber is
    /// both the slot index into SearchNumber and ChartColor and the source of the slot's time of
    /// day.
    /// </summary>
    private int WriteCount, ArrayNumber;

    /// <summary>
    /// Neither value is checked here. An ArrayNumber outside 0 to 143 leaves h and m at 0 in
    /// ChartRenewalPM, but the same number is still used as the array index there.
    /// </summary>
    public ChartThreadclassPM(int writecount, int arraynumber)
    {
        WriteCount = writecount;
        ArrayNumber = arraynumber;
    }

    /// <summary>
    /// Recomputes the cell from scratch. It clears the slot's string, counts every scheduled entry
    /// active at the slot's time that no matching MS entry cancels, appends each survivor's B1, and
    /// finally sets the slot's colour from the count.
    /// </summary>
    public void ChartRenewalPM()
    {
        // h and m start at 0, so any ArrayNumber not listed below is treated as 00:00.
        int h=0, m=0;
        // The table follows h = ArrayNumber / 6 and m = (ArrayNumber % 6) * 10. For example, slot
        // 75 gives 75 / 6 = 12 and 75 % 6 = 3, so 12:30; the cases run from 0 (00:00) to 143
        // (23:50).
        switch(ArrayNumber)
        {
            case 0: h=0; m=0; break;
            case 1: h=0; m=10; break;
            case 2: h=0; m=20; break;
            case 3: h=0; m=30; break;
            case 4: h=0; m=40; break;
            case 5: h=0; m=50; break;
            case 6: h=1; m=0; break;
            case 7: h=1; m=10; break;
            case 8: h=1; m=20; break;
            case 9: h=1; m=30; break;
            case 10: h=1; m=40; break;
            case 11: h=1; m=50; break;
            case 12: h=2; m=0; break;
            case 13: h=2; m=10; break;
            case 14: h=2; m=20; break;
            case 15: h=2; m=30; break;
            case 16: h=2; m=40; break;
            case 17: h=2; m=50; break;
            case 18: h=3; m=0; break;
            case 19: h=3; m=10; break;
            case 20: h=3; m=20; break;
            case 21: h=3; m=30; break;
            case 22: h=3; m=40; break;
            case 23: h=3; m=50; break;
            case 24: h=4; m=0; break;
            case 25: h=4; m=10; break;
            case 26: h=4; m=20; break;
            case 27: h=4; m=30; break;
            case 28: h=4; m=40; break;
            case 29: h=4; m=50; break;
            case 30: h=5; m=0; break;
            case 31: h=5; m=10; break;
            case 32: h=5; m=20; break;
            case 33: h=5; m=30; break;
            case 34: h=5; m=40; break;
            case 35: h=5; m=50; break;
            case 36: h=6; m=0; break;
            case 37: h=6; m=10; break;
            case 38: h=6; m=20; break;
            case 39: h=6; m=30; break;
            case 40: h=6; m=40; break;
            case 41: h=6; m=50; break;
            case 42: h=7; m=0; break;
            case 43: h=7; m=10; break;
            case 44: h=7; m=20; break;
            case 45: h=7; m=30; break;
            case 46: h=7; m=40; break;
            case 47: h=7; m=50; break;
            case 48: h=8; m=0; break;
            case 49: h=8; m=10; break;
            case 50: h=8; m=20; break;
            case 51: h=8; m=30; break;
            case 52: h=8; m=40; break;
            case 53: h=8; m=50; break;
            case 54: h=9; m=0; break;
            case 55: h=9; m=10; break;
            case 56: h=9; m=20; break;
            case 57: h=9; m=30; break;
            case 58: h=9; m=40; break;
            case 59: h=9; m=50; break;
            case 60: h=10; m=0; break;
            case 61: h=10; m=10; break;
            case 62: h=10; m=20; break;
            case 63: h=10; m=30; break;
            case 64: h=10; m=40; break;
            case 65: h=10; m=50; break;
            case 66: h=11; m=0; break;
            case 67: h=11; m=10; break;
            case 68: h=11; m=20; break;
            case 69: h=11; m=30; break;
            case 70: h=11; m=40; break;
            case 71: h=11; m=50; break;
            case 72: h=12; m=0; break;
            case 73: h=12; m=10; break;
            case 74: h=12; m=20; break;
            case 75: h=12; m=30; break;
            case 76: h=12; m=40; break;
            case 77: h=12; m=50; break;
            case 78: h=13; m=0; break;
            case 79: h=13; m=10; break;
            case 80: h=13; m=20; break;
            case 81: h=13; m=30; break;
            case 82: h=13; m=40; break;
            case 83: h=13; m=50; break;
            case 84: h=14; m=0; break;
            case 85: h=14; m=10; break;
            case 86: h=14; m=20; break;
            case 87: h=14; m=30; break;
            case 88: h=14; m=40; break;
            case 89: h=14; m=50; break;
            case 90: h=15; m=0; break;
            case 91: h=15; m=10; break;
            case 92: h=15; m=20; break;
            case 93: h=15; m=30; break;
            case 94: h=15; m=40; break;
            case 95: h=15; m=50; break;
            case 96: h=16; m=0; break;
            case 97: h=16; m=10; break;
            case 98: h=16; m=20; break;
            case 99: h=16; m=30; break;
            case 100: h=16; m=40; break;
            case 101: h=16; m=50; break;
            case 102: h=17; m=0; break;
            case 103: h=17; m=10; break;
            case 104: h=17; m=20; break;
            case 105: h=17; m=30; break;
            case 106: h=17; m=40; break;
            case 107: h=17; m=50; break;
            case 108: h=18; m=0; break;
            case 109: h=18; m=10; break;
            case 110: h=18; m=20; break;
            case 111: h=18; m=30; break;
            case 112: h=18; m=40; break;
            case 113: h=18; m=50; break;
            case 114: h=19; m=0; break;
            case 115: h=19; m=10; break;
            case 116: h=19; m=20; break;
            case 117: h=19; m=30; break;
            case 118: h=19; m=40; break;
            case 119: h=19; m=50; break;
            case 120: h=20; m=0; break;
            case 121: h=20; m=10; break;
            case 122: h=20; m=20; break;
            case 123: h=20; m=30; break;
            case 124: h=20; m=40; break;
            case 125: h=20; m=50; break;
            case 126: h=21; m=0; break;
            case 127: h=21; m=10; break;
            case 128: h=21; m=20; break;
            case 129: h=21; m=30; break;
            case 130: h=21; m=40; break;
            case 131: h=21; m=50; break;
            case 132: h=22; m=0; break;
            case 133: h=22; m=10; break;
            case 134: h=22; m=20; break;
            case 135: h=22; m=30; break;
            case 136: h=22; m=40; break;
            case 137: h=22; m=50; break;
            case 138: h=23; m=0; break;
            case 139: h=23; m=10; break;
            case 140: h=23; m=20; break;
            case 141: h=23; m=30; break;
            case 142: h=23; m=40; break;
            case 143: h=23; m=50; break;
        }

        // WriteOn counts the entries that survive all checks for this slot; its final value alone
        // decides the colour at the end.
        int WriteOn=0, pday, c1, c2, c3, c4, c5, c6, c7, c8;
        // Clearing first matters because every hit below appends with +=; without it, a second
        // call for the same slot would repeat the names from the previous run.
        WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] = "";

        //a土
        pday = WPFData.PrivateData[WriteCount].Dialog.SelectDay.Week;
        // Entries of PSselect are tested by full date and time: the entry is active when its start
        // is at or before the slot's moment and its end is after it.
        for(c1=0; c1<WPFData.PrivateData[WriteCount].PSselectCounter; c1++)
        {
            // The start is built from D1, D2, D3, D5 and D6 as year, month, day, hour and minute,
            // with seconds fixed at 0. D4 is not used here, and a component outside the DateTime
            // ranges makes the constructor throw ArgumentOutOfRangeException.
            DateTime fromtime = new DateTime(WPFData.PrivateData[WriteCount].PSselect[c1].D1, WPFData.PrivateData[WriteCount].PSselect[c1].D2, WPFData.PrivateData[WriteCount].PSselect[c1].D3, WPFData.PrivateData[WriteCount].PSselect[c1].D5, WPFData.PrivateData[WriteCount].PSselect[c1].D6, 0);  //スケジュールの開始年月日時間取得
            // The slot's moment is the selected year, month and day combined with h and m from the
            // switch above.
            DateTime nowtime = new DateTime(WPFData.PrivateData[WriteCount].Dialog.SelectDay.Year, WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month, WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day, h, m, 0);  //現在選択されている日と時間取得
            // The start is inclusive: an entry starting at exactly 09:30 is active in the 09:30
            // slot.
            if (DateTime.Compare(nowtime, fromtime) >= 0)
            {
                // totime is built from the same values as nowtime, so both hold the same moment.
                DateTime totime = new DateTime(WPFData.PrivateData[WriteCount].Dialog.SelectDay.Year, WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month, WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day, h, m, 0);  //現在選択されている日と時間取得
                // The end uses E1, E2, E3, E5 and E6 in the same positions as the start.
                DateTime exittime = new DateTime(WPFData.PrivateData[WriteCount].PSselect[c1].E1, WPFData.PrivateData[WriteCount].PSselect[c1].E2, WPFData.PrivateData[WriteCount].PSselect[c1].E3, WPFData.PrivateData[WriteCount].PSselect[c1].E5, WPFData.PrivateData[WriteCount].PSselect[c1].E6, 0);  //スケジュールの終了年月日時間取得
                // The end is exclusive. An entry running 09:30 to 10:00 fills slot 57 (09:30) but
                // not slot 60 (10:00), because exittime equals totime there and Compare returns 0.
                if (DateTime.Compare(exittime, totime) > 0)   //現在の時間がスケジュールの終了時間でなければスケジュールを表示
                {
                    // Type 5 makes SearchMinusSchedulePM consult only MSselect; a nonzero result
                    // means no matching MS entry covers this moment.
                    if(SearchMinusSchedulePM(5, WPFData.PrivateData[WriteCount].PSselect[c1].B1, h, m, pday) != 0)
                    {
                        // Each surviving entry adds one to the count and one CRLF-terminated line
                        // to the slot's text, in list order.
                        WriteOn += 1;
                        //文字列代入
                        WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSselect[c1].B1 + "\r\n";
                    }
              }
            }
        }

        //y年
        for(c2=0; c2<WPFData.PrivateData[WriteCount].PSyearCounter; c2++)
        {
            //該当する時間に入っていたら
            if((WPFData.PrivateData[WriteCount].PSyear[c2].D2 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month && WPFData.PrivateData[WriteCount].PSyear[c2].E2 > WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month) || (WPFData.PrivateData[WriteCount].PSyear[c2].D2 > WPFData.PrivateData[WriteCount].PSyear[c2].E2 && (WPFData.PrivateData[WriteCount].PSyear[c2].D2 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month || WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month < WPFData.PrivateData[WriteCount].PSyear[c2].E2)))
            {
                // Reached when the selected month lies strictly between D2 and E2, or when D2 > E2
                // (a range wrapping past year end) and the month is after D2 or before E2.
                // Example: D2 = 11, E2 = 2, month 1 matches because 11 > 2 and 1 < 2. The whole
                // day is active, so no time test is made. Yearly entries pass type 1, so all five
                // MS lists are searched.
                if (SearchMinusSchedulePM(1, WPFData.PrivateData[WriteCount].PSyear[c2].B1, h, m, pday) != 0)
                {
                    WriteOn += 1;
                    //文字列代入
                    WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSyear[c2].B1 + "\r\n";
                }
            }
            else if(WPFData.PrivateData[WriteCount].PSyear[c2].D2 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month && WPFData.PrivateData[WriteCount].PSyear[c2].E2 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month)
            {
                // Start and end fall in the selected month. A day strictly between D3 and E3 is
                // active all day; boundary days are handled by the branches below.
                if(WPFData.PrivateData[WriteCount].PSyear[c2].D3 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day && WPFData.PrivateData[WriteCount].PSyear[c2].E3 > WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                {
                    if (SearchMinusSchedulePM(1, WPFData.PrivateData[WriteCount].PSyear[c2].B1, h, m, pday) != 0)
                    {
                        WriteOn = WriteOn + 1;
                        //文字列代入
                        WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSyear[c2].B1 + "\r\n";
                    }
                }
                else if(WPFData.PrivateData[WriteCount].PSyear[c2].D3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day && WPFData.PrivateData[WriteCount].PSyear[c2].E3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                {
                    // The entry starts and ends on the selected day, so the slot must satisfy both
                    // bounds: at or after D5:D6 and before E5:E6.
                    if(((WPFData.PrivateData[WriteCount].PSyear[c2].D5 == h && WPFData.PrivateData[WriteCount].PSyear[c2].D6 <= m) || WPFData.PrivateData[WriteCount].PSyear[c2].D5 < h) && ((WPFData.PrivateData[WriteCount].PSyear[c2].E5 > h) || (WPFData.PrivateData[WriteCount].PSyear[c2].E5 == h && WPFData.PrivateData[WriteCount].PSyear[c2].E6 > m)))
                    {
                        if (SearchMinusSchedulePM(1, WPFData.PrivateData[WriteCount].PSyear[c2].B1, h, m, pday) != 0)
                        {
                            WriteOn = WriteOn + 1;
                            //文字列代入
                            WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSyear[c2].B1 + "\r\n";
                        }
                    }
                }
                else if (WPFData.PrivateData[WriteCount].PSyear[c2].D3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                {
                    // Only the start falls on the selected day, so every slot from D5:D6 onward is
                    // active.
                    if((WPFData.PrivateData[WriteCount].PSyear[c2].D5 == h && WPFData.PrivateData[WriteCount].PSyear[c2].D6 <= m) || WPFData.PrivateData[WriteCount].PSyear[c2].D5 < h)
                    {
                        if (SearchMinusSchedulePM(1, WPFData.PrivateData[WriteCount].PSyear[c2].B1, h, m, pday) != 0)
                        {
                            WriteOn = WriteOn + 1;
                            //文字列代入
                            WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSyear[c2].B1 + "\r\n";
                        }
                    }
                }
                else if(WPFData.PrivateData[WriteCount].PSyear[c2].E3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                {
                    // Only the end falls on the selected day, so every slot before E5:E6 is
                    // active.
                    if(WPFData.PrivateData[WriteCount].PSyear[c2].E5 > h || (WPFData.PrivateData[WriteCount].PSyear[c2].E5 == h && WPFData.PrivateData[WriteCount].PSyear[c2].E6 > m))
                    {
                        if (SearchMinusSchedulePM(1, WPFData.PrivateData[WriteCount].PSyear[c2].B1, h, m, pday) != 0)
                        {
                            WriteOn = WriteOn + 1;
                            //文字列代入
                            WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSyear[c2].B1 + "\r\n";
                        }
                    }
                }
            }
            else if(WPFData.PrivateData[WriteCount].PSyear[c2].D2 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month)
            {
                // Only the start month matches here, so any day after D3 is active all day and the
                // start day is active from D5:D6 on; days before D3 are skipped.
                if(WPFData.PrivateData[WriteCount].PSyear[c2].D3 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                {
                    if (SearchMinusSchedulePM(1, WPFData.PrivateData[WriteCount].PSyear[c2].B1, h, m, pday) != 0)
                    {
                        WriteOn = WriteOn + 1;
                        //文字列代入
                        WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSyear[c2].B1 + "\r\n";
                    }
                }
                else if (WPFData.PrivateData[WriteCount].PSyear[c2].D3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                {
                    // On the start day, the same inclusive start test as above applies: D5 equal
                    // to h with D6 at or below m, or D5 below h.
                    if ((WPFData.PrivateData[WriteCount].PSyear[c2].D5 == h && WPFData.PrivateData[WriteCount].PSyear[c2].D6 <= m) || WPFData.PrivateData[WriteCount].PSyear[c2].D5 < h)
                    {
                        if (SearchMinusSchedulePM(1, WPFData.PrivateData[WriteCount].PSyear[c2].B1, h, m, pday) != 0)
                        {
                            WriteOn = WriteOn + 1;
                            //文字列代入
                            WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSyear[c2].B1 + "\r\n";
                        }
                    }
                }
            }
            else if(WPFData.PrivateData[WriteCount].PSyear[c2].E2 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month)
            {
                // Only the end month matches, so any day before E3 is active all day; days after
                // E3 are skipped.
                if(WPFData.PrivateData[WriteCount].PSyear[c2].E3 > WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                {
                    if (SearchMinusSchedulePM(1, WPFData.PrivateData[WriteCount].PSyear[c2].B1, h, m, pday) != 0)
                    {
                        WriteOn = WriteOn + 1;
                        //文字列代入
                        WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSyear[c2].B1 + "\r\n";
                    }
                }
                else if (WPFData.PrivateData[WriteCount].PSyear[c2].E3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                {
                    // On the end day the slot must be before E5:E6, which keeps the end exclusive.
                    if((WPFData.PrivateData[WriteCount].PSyear[c2].E5 > h) || (WPFData.PrivateData[WriteCount].PSyear[c2].E5 == h && WPFData.PrivateData[WriteCount].PSyear[c2].E6 > m))
                    {
                        if (SearchMinusSchedulePM(1, WPFData.PrivateData[WriteCount].PSyear[c2].B1, h, m, pday) != 0)
                        {
                            WriteOn = WriteOn + 1;
                            //文字列代
                            WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSyear[c2].B1 + "\r\n";
                        }
                    }
                }
            }
        }

        //m月
        for(c3=0; c3<WPFData.PrivateData[WriteCount].PSmonthCounter; c3++)
        {
            // Monthly entries use the same day logic as the yearly month test, applied to D3 and
            // E3 against the selected day. Example: D3 = 28, E3 = 3 wraps past month end, so day
            // 30 matches (28 < 30) and day 2 matches (2 < 3), while day 15 does not.
            if((WPFData.PrivateData[WriteCount].PSmonth[c3].D3 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day && WPFData.PrivateData[WriteCount].PSmonth[c3].E3 > WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day) || (WPFData.PrivateData[WriteCount].PSmonth[c3].D3 > WPFData.PrivateData[WriteCount].PSmonth[c3].E3 && (WPFData.PrivateData[WriteCount].PSmonth[c3].D3 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day || WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day < WPFData.PrivateData[WriteCount].PSmonth[c3].E3)))
            {
                // Type 3 makes SearchMinusSchedulePM start at MSmonth and continue through MSyear
                // and MSselect, skipping MSday and MSweek.
                if (SearchMinusSchedulePM(3, WPFData.PrivateData[WriteCount].PSmonth[c3].B1, h, m, pday) != 0)
                {
                    WriteOn = WriteOn + 1;
                    //文字列代入
                    WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSmonth[c3].B1 + "\r\n";
                }
            }
            else if(WPFData.PrivateData[WriteCount].PSmonth[c3].D3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day && WPFData.PrivateData[WriteCount].PSmonth[c3].E3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
            {
                // Both boundary days equal the selected day, so the slot must lie inside the
                // same-day window.
                if(((WPFData.PrivateData[WriteCount].PSmonth[c3].D5 == h && WPFData.PrivateData[WriteCount].PSmonth[c3].D6 <= m) || WPFData.PrivateData[WriteCount].PSmonth[c3].D5 < h) && ((WPFData.PrivateData[WriteCount].PSmonth[c3].E5 > h) || (WPFData.PrivateData[WriteCount].PSmonth[c3].E5 == h && WPFData.PrivateData[WriteCount].PSmonth[c3].E6 > m)))
                {
                    if (SearchMinusSchedulePM(3, WPFData.PrivateData[WriteCount].PSmonth[c3].B1, h, m, pday) != 0)
                    {
                        WriteOn = WriteOn + 1;
                        //文字列代入
                        WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSmonth[c3].B1 + "\r\n";
                    }
                }
            }
            else if(WPFData.PrivateData[WriteCount].PSmonth[c3].D3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
            {
                // The start day is active from D5:D6 on.
                if((WPFData.PrivateData[WriteCount].PSmonth[c3].D5 == h && WPFData.PrivateData[WriteCount].PSmonth[c3].D6 <= m) || WPFData.PrivateData[WriteCount].PSmonth[c3].D5 < h)
                {
                    if (SearchMinusSchedulePM(3, WPFData.PrivateData[WriteCount].PSmonth[c3].B1, h, m, pday) != 0)
                    {
                        WriteOn = WriteOn + 1;
                        //文字列代入
                        WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSmonth[c3].B1 + "\r\n";
                    }
                }
            }
            else if(WPFData.PrivateData[WriteCount].PSmonth[c3].E3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
            {
                // The end day is active until E5:E6, with the end excluded.
                if(WPFData.PrivateData[WriteCount].PSmonth[c3].E5 > h || (WPFData.PrivateData[WriteCount].PSmonth[c3].E5 == h && WPFData.PrivateData[WriteCount].PSmonth[c3].E6 > m))
                {
                    if (SearchMinusSchedulePM(3, WPFData.PrivateData[WriteCount].PSmonth[c3].B1, h, m, pday) != 0)
                    {
                        WriteOn = WriteOn + 1;
                        //文字列代入
                        WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSmonth[c3].B1 + "\r\n";
                    }
                }
            }
        }

        //w週
        for(c4=0; c4<WPFData.PrivateData[WriteCount].PSweekCounter; c4++)
        {
            //a<e
            if(WPFData.PrivateData[WriteCount].PSweek[c4].D4 < WPFData.PrivateData[WriteCount].PSweek[c4].E4)
            {
                // With D4 < E4 the range does not wrap, and a pday strictly between the two
                // weekday values is active all day. Example: D4 = 1, E4 = 4 makes pday 2 and 3
                // active all day.
                if(WPFData.PrivateData[WriteCount].PSweek[c4].D4 < pday && pday < WPFData.PrivateData[WriteCount].PSweek[c4].E4)
                {
                    // Type 2 searches MSweek, MSmonth, MSyear and MSselect, but not MSday.
                    if (SearchMinusSchedulePM(2, WPFData.PrivateData[WriteCount].PSweek[c4].B1, h, m, pday) != 0)
                    {
                        WriteOn = WriteOn + 1;
                        //文字列代入
                        WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSweek[c4].B1 + "\r\n";
                    }
                }
                else if(WPFData.PrivateData[WriteCount].PSweek[c4].D4 == pday)
                {
                    // On the starting weekday, slots from D5:D6 onward are active.
                    if(((WPFData.PrivateData[WriteCount].PSweek[c4].D5 == h && WPFData.PrivateData[WriteCount].PSweek[c4].D6 <= m) || WPFData.PrivateData[WriteCount].PSweek[c4].D5 < h))
                    {
                        if (SearchMinusSchedulePM(2, WPFData.PrivateData[WriteCount].PSweek[c4].B1, h, m, pday) != 0)
                        {
                            WriteOn = WriteOn + 1;
                            //文字列代入
                            WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSweek[c4].B1 + "\r\n";
                        }
                    }
                }
                else if(WPFData.PrivateData[WriteCount].PSweek[c4].E4 == pday)
                {
                    // On the ending weekday, slots before E5:E6 are active.
                    if(WPFData.PrivateData[WriteCount].PSweek[c4].E5 > h || (WPFData.PrivateData[WriteCount].PSweek[c4].E5 == h && WPFData.PrivateData[WriteCount].PSweek[c4].E6 > m))
                    {
                        if (SearchMinusSchedulePM(2, WPFData.PrivateData[WriteCount].PSweek[c4].B1, h, m, pday) != 0)
                        {
                            WriteOn = WriteOn + 1;
                            //文字列代入
                            WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSweek[c4].B1 + "\r\n";
                        }
                    }
                }
            }
            //a>e
            else if(WPFData.PrivateData[WriteCount].PSweek[c4].D4 > WPFData.PrivateData[WriteCount].PSweek[c4].E4)
            {
                // With D4 > E4 the range wraps past the end of the week. A pday from E4 to D4
                // inclusive lies in the gap, where only the two boundary weekdays can be active,
                // and only within their times; weekdays strictly inside the gap are never active.
                if(WPFData.PrivateData[WriteCount].PSweek[c4].D4 >= pday && pday >= WPFData.PrivateData[WriteCount].PSweek[c4].E4)
                {
                    // The starting weekday counts from D5:D6 onward.
                    if(WPFData.PrivateData[WriteCount].PSweek[c4].D4 == pday)
                    {
                        if((WPFData.PrivateData[WriteCount].PSweek[c4].D5 == h && WPFData.PrivateData[WriteCount].PSweek[c4].D6 <= m) || WPFData.PrivateData[WriteCount].PSweek[c4].D5 < h)
                        {
                            if (SearchMinusSchedulePM(2, WPFData.PrivateData[WriteCount].PSweek[c4].B1, h, m, pday) != 0)
                            {
                                WriteOn = WriteOn + 1;
                                //文字列代入
                                WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSweek[c4].B1 + "\r\n";
                            }
                        }
                    }
                    else if(WPFData.PrivateData[WriteCount].PSweek[c4].E4 == pday)
                    {
                        // The ending weekday counts until E5:E6.
                        if(WPFData.PrivateData[WriteCount].PSweek[c4].E5 > h || (WPFData.PrivateData[WriteCount].PSweek[c4].E5 == h && WPFData.PrivateData[WriteCount].PSweek[c4].E6 > m))
                        {
                            if (SearchMinusSchedulePM(2, WPFData.PrivateData[WriteCount].PSweek[c4].B1, h, m, pday) != 0)
                            {
                                WriteOn = WriteOn + 1;
                                //文字列代入
                                WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSweek[c4].B1 + "\r\n";
                            }
                        }
                    }
                }
                else
                {
                    // Here pday is after D4 or before E4, which is inside the wrapped range, so
                    // the whole day is active. Example: D4 = 5, E4 = 1, pday = 6 fails 5 >= 6 and
                    // lands here.
                    if (SearchMinusSchedulePM(2, WPFData.PrivateData[WriteCount].PSweek[c4].B1, h, m, pday) != 0)
                    {
                        WriteOn = WriteOn + 1;
                        //文字列代入
                        WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSweek[c4].B1 + "\r\n";
                    }
                }
            }
            //a=e
            else
            {
                // Same weekday for start and end, with the start time earlier: the entry is a
                // window on that one weekday only.
                if(WPFData.PrivateData[WriteCount].PSweek[c4].D5 < WPFData.PrivateData[WriteCount].PSweek[c4].E5 || (WPFData.PrivateData[WriteCount].PSweek[c4].D5 == WPFData.PrivateData[WriteCount].PSweek[c4].E5 && WPFData.PrivateData[WriteCount].PSweek[c4].D6 < WPFData.PrivateData[WriteCount].PSweek[c4].E6))
                {
                    // All three tests must hold: pday equals D4, the slot is at or after D5:D6,
                    // and the slot is before E5:E6.
                    if(WPFData.PrivateData[WriteCount].PSweek[c4].D4 == pday && ((WPFData.PrivateData[WriteCount].PSweek[c4].D5 == h && WPFData.PrivateData[WriteCount].PSweek[c4].D6 <= m) || WPFData.PrivateData[WriteCount].PSweek[c4].D5 < h) && ((WPFData.PrivateData[WriteCount].PSweek[c4].E5 > h) || (WPFData.PrivateData[WriteCount].PSweek[c4].E5 == h && WPFData.PrivateData[WriteCount].PSweek[c4].E6 > m)))
                    {
                        if (SearchMinusSchedulePM(2, WPFData.PrivateData[WriteCount].PSweek[c4].B1, h, m, pday) != 0)
                        {
                            WriteOn = WriteOn + 1;
                            //文字列代入
                            WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSweek[c4].B1 + "\r\n";
                        }
                    }
                }
                else if(WPFData.PrivateData[WriteCount].PSweek[c4].D5 > WPFData.PrivateData[WriteCount].PSweek[c4].E5 || (WPFData.PrivateData[WriteCount].PSweek[c4].D5 == WPFData.PrivateData[WriteCount].PSweek[c4].E5 && WPFData.PrivateData[WriteCount].PSweek[c4].D6 > WPFData.PrivateData[WriteCount].PSweek[c4].E6))
                {
                    // Same weekday, but the start time is later than the end, so the entry spans
                    // the whole week and is inactive only in the gap on that weekday. Example: D4
                    // = E4 = 3, 20:00 to 08:00. pday 3 at 12:00 fails every test, pday 3 at 21:00
                    // passes, and any other pday passes. If start equals end exactly, neither
                    // branch runs and the entry is never listed.
                    if(WPFData.PrivateData[WriteCount].PSweek[c4].D4 != pday || (WPFData.PrivateData[WriteCount].PSweek[c4].D5 == h && WPFData.PrivateData[WriteCount].PSweek[c4].D6 <= m) || WPFData.PrivateData[WriteCount].PSweek[c4].D5 < h || WPFData.PrivateData[WriteCount].PSweek[c4].E5 > h || (WPFData.PrivateData[WriteCount].PSweek[c4].E5 == h && WPFData.PrivateData[WriteCount].PSweek[c4].E6 > m))
                    {
                        if (SearchMinusSchedulePM(2, WPFData.PrivateData[WriteCount].PSweek[c4].B1, h, m, pday) != 0)
                        {
                            WriteOn = WriteOn + 1;
                            //文字列代入
                            WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSweek[c4].B1 + "\r\n";
                        }
                    }
                }
            }
        }

        //d日
        for(c5=0; c5<WPFData.PrivateData[WriteCount].PSdayCounter; c5++)
        {
            //該当する時間に入っていたら
            if (WPFData.PrivateData[WriteCount].PSday[c5].D5 == h && WPFData.PrivateData[WriteCount].PSday[c5].D6 <= m || WPFData.PrivateData[WriteCount].PSday[c5].D5 < h)
            {
                // With && binding tighter than ||, the enclosing test reads (D5 == h and D6 <= m)
                // or D5 < h. The slot must meet both that start test and this end test on the same
                // day, so it must lie between the two times inside one day.
                if (WPFData.PrivateData[WriteCount].PSday[c5].E5 > h || (WPFData.PrivateData[WriteCount].PSday[c5].E5 == h && WPFData.PrivateData[WriteCount].PSday[c5].E6 > m))
                {
                    // Daily entries pass type 1, so all five MS lists are searched.
                    if (SearchMinusSchedulePM(1, WPFData.PrivateData[WriteCount].PSday[c5].B1, h, m, pday) != 0)
                    {
                        WriteOn = WriteOn + 1;
                        //文字列代入
                        WPFData.PrivateData[WriteCount].Dialog.DayChart.SearchNumber[ArrayNumber] += WPFData.PrivateData[WriteCount].PSday[c5].B1 + "\r\n";
                    }
                }
            }
        }


        //チャート色変え
        if (WriteOn > 1)
        {
            // More than one surviving entry in the slot gives red; for example, two hits leave
            // WriteOn at 2.
            c8 = ArrayNumber;
            // Brushes is written out in full because both System.Drawing and System.Windows.Media
            // are imported and both define a Brushes class, so the short name would be ambiguous.
            WPFData.PrivateData[WriteCount].Dialog.DayChart.ChartColor[c8] = System.Windows.Media.Brushes.Red;
        }
        else if (WriteOn == 1)
        {
            c8 = ArrayNumber;
            // Exactly one surviving entry gives lime.
            WPFData.PrivateData[WriteCount].Dialog.DayChart.ChartColor[c8] = System.Windows.Media.Brushes.Lime;
        }
        else
        {
            c8 = ArrayNumber;
            // No surviving entry gives white. This branch also resets a cell that an earlier run
            // had coloured, because every run assigns a colour.
            WPFData.PrivateData[WriteCount].Dialog.DayChart.ChartColor[c8] = System.Windows.Media.Brushes.White;
        }
    }

    // Type 1=PSday  2=PSweek   3=PSmonth   4=PSyear   5=PSselect
    public int SearchMinusSchedulePM(int Type, string PSnumber, int Hour, int Minute, int SelectWeek)
    {
        // One loop counter per MS list; nowTime is used only by the MSselect check.
        int c1, c2, c3, c4, c5;
        DateTime nowTime;

        //δ
        switch (Type)
        {
            // Each case ends in goto to the next case, so a call starting at Type checks that list
            // and every later one. Type 1 checks all five lists and Type 5 checks MSselect only. A
            // Type outside 1 to 5 matches no case and falls straight to return 1.
            case 1:
                // MSday entries apply on every day, so only the time window is compared.
                for(c1=0; c1<WPFData.PrivateData[WriteCount].MSdayCounter; c1++)
                {
                    //入ってたら戻る
                    if(string.Compare(PSnumber, WPFData.PrivateData[WriteCount].MSday[c1].B2) == 0)
                    {
                        // string.Compare returning 0 means B2 equals PSnumber under
                        // culture-sensitive comparison. The window uses the same rule as the daily
                        // schedules: start inclusive, end exclusive.
                        if (WPFData.PrivateData[WriteCount].MSday[c1].D5 == Hour && WPFData.PrivateData[WriteCount].MSday[c1].D6 <= Minute || WPFData.PrivateData[WriteCount].MSday[c1].D5 < Hour)
                        {
                            if (WPFData.PrivateData[WriteCount].MSday[c1].E5 > Hour || (WPFData.PrivateData[WriteCount].MSday[c1].E5 == Hour && WPFData.PrivateData[WriteCount].MSday[c1].E6 > Minute))
	                        {
                                // The first covering entry ends the search; later entries and
                                // later lists are not examined.
                                return 0;
	                        }
                        }
                    }
                }
                // C# does not allow falling from one case into the next, so goto case is what
                // chains the lists.
                goto case 2;

            case 2:
                // MSweek entries use the same weekday rules as PSweek, compared against
                // SelectWeek, the pday value that ChartRenewalPM passes in.
                for(c2=0; c2<WPFData.PrivateData[WriteCount].MSweekCounter; c2++)
                {
                    //再スケジュールされているか検索
                    //スケジュールを探す
                    if(string.Compare(PSnumber, WPFData.PrivateData[WriteCount].MSweek[c2].B2) == 0)
                    {
                        //a<e
                        if(WPFData.PrivateData[WriteCount].MSweek[c2].D4 < WPFData.PrivateData[WriteCount].MSweek[c2].E4)
                        {
                            // Without wrap, a weekday strictly between D4 and E4 is covered all
                            // day.
                            if(WPFData.PrivateData[WriteCount].MSweek[c2].D4 < SelectWeek && SelectWeek < WPFData.PrivateData[WriteCount].MSweek[c2].E4)
                            {
                                return 0;
                            }
                            else if(WPFData.PrivateData[WriteCount].MSweek[c2].D4 == SelectWeek)
                            {
                                // The starting weekday is covered from D5:D6 onward.
                                if((WPFData.PrivateData[WriteCount].MSweek[c2].D5 == Hour && WPFData.PrivateData[WriteCount].MSweek[c2].D6 <= Minute || WPFData.PrivateData[WriteCount].MSweek[c2].D5 < Hour))
                                {
                                    return 0;
                                }
                            }
                            else if(WPFData.PrivateData[WriteCount].MSweek[c2].E4 == SelectWeek)
                            {
                                // The ending weekday is covered until E5:E6, with the end
                                // excluded.
                                if(WPFData.PrivateData[WriteCount].MSweek[c2].E5 > Hour || (WPFData.PrivateData[WriteCount].MSweek[c2].E5 == Hour && WPFData.PrivateData[WriteCount].MSweek[c2].E6 > Minute))
                                {
                                    return 0;
                                }
                            }
                        }
                        //a>e
                        else if(WPFData.PrivateData[WriteCount].MSweek[c2].D4 > WPFData.PrivateData[WriteCount].MSweek[c2].E4)
                        {
                            // For a wrapped range, SelectWeek after D4 or before E4 is covered all
                            // day. Example: D4 = 5, E4 = 1 covers SelectWeek 6 and 0, leaving 2 to
                            // 4 uncovered.
                            if(WPFData.PrivateData[WriteCount].MSweek[c2].D4 < SelectWeek || SelectWeek < WPFData.PrivateData[WriteCount].MSweek[c2].E4)
                            {
                                return 0;
                            }
                            else if(WPFData.PrivateData[WriteCount].MSweek[c2].D4 == SelectWeek)
                            {
                                // The starting weekday of a wrapped range is covered from D5:D6
                                // onward.
                                if(WPFData.PrivateData[WriteCount].MSweek[c2].D5 == Hour && WPFData.PrivateData[WriteCount].MSweek[c2].D6 <= Minute || WPFData.PrivateData[WriteCount].MSweek[c2].D5 < Hour)
                                {
                                    return 0;
                                }
                            }
                            else if(WPFData.PrivateData[WriteCount].MSweek[c2].E4 == SelectWeek)
                            {
                                // The ending weekday of a wrapped range is covered before E5:E6.
                                if(WPFData.PrivateData[WriteCount].MSweek[c2].E5 > Hour || (WPFData.PrivateData[WriteCount].MSweek[c2].E5 == Hour && WPFData.PrivateData[WriteCount].MSweek[c2].E6 > Minute))
                                {
                                    return 0;
                                }
                            }
                        }
                        //a=e
                        else
                        {
                            // Same weekday with the start earlier: a single window on that
                            // weekday.
                            if(WPFData.PrivateData[WriteCount].MSweek[c2].D5 < WPFData.PrivateData[WriteCount].MSweek[c2].E5 || (WPFData.PrivateData[WriteCount].MSweek[c2].D5 == WPFData.PrivateData[WriteCount].MSweek[c2].E5 && WPFData.PrivateData[WriteCount].MSweek[c2].D6 < WPFData.PrivateData[WriteCount].MSweek[c2].E6))
                            {
                                // The weekday, the start bound and the end bound must all hold for
                                // the entry to cancel the hit.
                                if(WPFData.PrivateData[WriteCount].MSweek[c2].D4 == SelectWeek && (WPFData.PrivateData[WriteCount].MSweek[c2].D5 == Hour && WPFData.PrivateData[WriteCount].MSweek[c2].D6 <= Minute || WPFData.PrivateData[WriteCount].MSweek[c2].D5 < Hour) && (WPFData.PrivateData[WriteCount].MSweek[c2].E5 > Hour || (WPFData.PrivateData[WriteCount].MSweek[c2].E5 == Hour && WPFData.PrivateData[WriteCount].MSweek[c2].E6 > Minute)))
                                {
                                    return 0;
                                }
                            }
                            else if(WPFData.PrivateData[WriteCount].MSweek[c2].D5 > WPFData.PrivateData[WriteCount].MSweek[c2].E5 || (WPFData.PrivateData[WriteCount].MSweek[c2].D5 == WPFData.PrivateData[WriteCount].MSweek[c2].E5 && WPFData.PrivateData[WriteCount].MSweek[c2].D6 > WPFData.PrivateData[WriteCount].MSweek[c2].E6))
                            {
                                // Same weekday with the start later: every other weekday is
                                // covered, and that weekday is covered after the start or before
                                // the end. An exactly equal start and end covers nothing.
                                if(WPFData.PrivateData[WriteCount].MSweek[c2].D4 != SelectWeek || (WPFData.PrivateData[WriteCount].MSweek[c2].D5 == Hour && WPFData.PrivateData[WriteCount].MSweek[c2].D6 <= Minute) || WPFData.PrivateData[WriteCount].MSweek[c2].D5 < Hour || WPFData.PrivateData[WriteCount].MSweek[c2].E5 > Hour || (WPFData.PrivateData[WriteCount].MSweek[c2].E5 == Hour && WPFData.PrivateData[WriteCount].MSweek[c2].E6 > Minute))
                                {
                                    return 0;
                                }
                            }
                        }
                    }
                }
                goto case 3;

             case 3:
                // MSmonth entries are matched by day of month, with the same wrap rule as PSmonth.
                for(c3=0; c3<WPFData.PrivateData[WriteCount].MSmonthCounter; c3++)
                {
                    //該当する時間に入っていたら
                    if(string.Compare(PSnumber, WPFData.PrivateData[WriteCount].MSmonth[c3].B2) == 0)
                    {
                        // Whole-day cover applies when the selected day is strictly inside D3..E3,
                        // or on the wrapped side when D3 > E3.
                        if((WPFData.PrivateData[WriteCount].MSmonth[c3].D3 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day && WPFData.PrivateData[WriteCount].MSmonth[c3].E3 > WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day) || (WPFData.PrivateData[WriteCount].MSmonth[c3].D3 > WPFData.PrivateData[WriteCount].MSmonth[c3].E3 && (WPFData.PrivateData[WriteCount].MSmonth[c3].D3 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day || WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day < WPFData.PrivateData[WriteCount].MSmonth[c3].E3)))
                        {
                            return 0;
                        }
                        else if(WPFData.PrivateData[WriteCount].MSmonth[c3].D3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day && WPFData.PrivateData[WriteCount].MSmonth[c3].E3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                        {
                            // Start and end on the selected day: the slot must be inside the
                            // same-day window.
                            if(((WPFData.PrivateData[WriteCount].MSmonth[c3].D5 == Hour && WPFData.PrivateData[WriteCount].MSmonth[c3].D6 <= Minute) || WPFData.PrivateData[WriteCount].MSmonth[c3].D5 < Hour) && ((WPFData.PrivateData[WriteCount].MSmonth[c3].E5 > Hour) || (WPFData.PrivateData[WriteCount].MSmonth[c3].E5 == Hour && WPFData.PrivateData[WriteCount].MSmonth[c3].E6 > Minute)))
                            {
                                return 0;
                            }
                        }
                        else if(WPFData.PrivateData[WriteCount].MSmonth[c3].D3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                        {
                            // Only the start on the selected day: covered from D5:D6 onward.
                            if((WPFData.PrivateData[WriteCount].MSmonth[c3].D5 == Hour && WPFData.PrivateData[WriteCount].MSmonth[c3].D6 <= Minute) || WPFData.PrivateData[WriteCount].MSmonth[c3].D5 < Hour)
                            {
                                return 0;
                            }
                        }
                        else if(WPFData.PrivateData[WriteCount].MSmonth[c3].E3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                        {
                            // Only the end on the selected day: covered before E5:E6.
                            if(WPFData.PrivateData[WriteCount].MSmonth[c3].E5 > Hour || (WPFData.PrivateData[WriteCount].MSmonth[c3].E5 == Hour && WPFData.PrivateData[WriteCount].MSmonth[c3].E6 > Minute))
                            {
                                return 0;
                            }
                        }
                    }
                }
                goto case 4;

            case 4:
                // MSyear entries follow the month-then-day layering used for PSyear.
                for(c4=0; c4<WPFData.PrivateData[WriteCount].MSyearCounter; c4++)
                {
                    //該当する時間に入っていたら
                    if(string.Compare(PSnumber, WPFData.PrivateData[WriteCount].MSyear[c4].B2) == 0)
                    {
                        // A month strictly inside D2..E2, or on the wrapped side when D2 > E2, is
                        // covered all day with no time test.
                        if((WPFData.PrivateData[WriteCount].MSyear[c4].D2 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month && WPFData.PrivateData[WriteCount].MSyear[c4].E2 > WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month) || (WPFData.PrivateData[WriteCount].MSyear[c4].D2 > WPFData.PrivateData[WriteCount].MSyear[c4].E2 && (WPFData.PrivateData[WriteCount].MSyear[c4].D2 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month || WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month < WPFData.PrivateData[WriteCount].MSyear[c4].E2)))
                        {
                            return 0;
                        }
                        else if(WPFData.PrivateData[WriteCount].MSyear[c4].D2 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month && WPFData.PrivateData[WriteCount].MSyear[c4].E2 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month)
                        {
                            // Both months equal the selected month: a day strictly between D3 and
                            // E3 is covered all day.
                            if(WPFData.PrivateData[WriteCount].MSyear[c4].D3 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day && WPFData.PrivateData[WriteCount].MSyear[c4].E3 > WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                            {
                                return 0;
                            }
                            else if(WPFData.PrivateData[WriteCount].MSyear[c4].D3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day && WPFData.PrivateData[WriteCount].MSyear[c4].E3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                            {
                                // Both boundary days are the selected day: the slot must be within
                                // the same-day window.
                                if(((WPFData.PrivateData[WriteCount].MSyear[c4].D5 == Hour && WPFData.PrivateData[WriteCount].MSyear[c4].D6 <= Minute) || WPFData.PrivateData[WriteCount].MSyear[c4].D5 < Hour) && ((WPFData.PrivateData[WriteCount].MSyear[c4].E5 > Hour) || (WPFData.PrivateData[WriteCount].MSyear[c4].E5 == Hour && WPFData.PrivateData[WriteCount].MSyear[c4].E6 > Minute)))
                                {
                                   return 0;
                                }
                            }
                            else if(WPFData.PrivateData[WriteCount].MSyear[c4].D3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                            {
                                // Only the start day matches: covered from D5:D6 onward.
                                if((WPFData.PrivateData[WriteCount].MSyear[c4].D5 == Hour && WPFData.PrivateData[WriteCount].MSyear[c4].D6 <= Minute) || WPFData.PrivateData[WriteCount].MSyear[c4].D5 < Hour)
                                {
                                    return 0;
                                }
                            }
                            else if(WPFData.PrivateData[WriteCount].MSyear[c4].E3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                            {
                                // Only the end day matches: covered before E5:E6.
                                if((WPFData.PrivateData[WriteCount].MSyear[c4].E5 > Hour) || (WPFData.PrivateData[WriteCount].MSyear[c4].E5 == Hour && WPFData.PrivateData[WriteCount].MSyear[c4].E6 > Minute))
                                {
                                    return 0;
                                }
                            }
                        }
                        else if(WPFData.PrivateData[WriteCount].MSyear[c4].D2 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month)
                        {
                            // Only the start month matches: days after D3 are covered all day.
                            if(WPFData.PrivateData[WriteCount].MSyear[c4].D3 < WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                            {
                                return 0;
                            }
                            else if(WPFData.PrivateData[WriteCount].MSyear[c4].D3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                            {
                                // The start day in the start month is covered from D5:D6 onward.
                                if ((WPFData.PrivateData[WriteCount].MSyear[c4].D5 == Hour && WPFData.PrivateData[WriteCount].MSyear[c4].D6 <= Minute) || WPFData.PrivateData[WriteCount].MSyear[c4].D5 < Hour)
                                {
                                    return 0;
                                }
                            }
                        }
                        else if(WPFData.PrivateData[WriteCount].MSyear[c4].E2 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month)
                        {
                            // Only the end month matches: days before E3 are covered all day.
                            if(WPFData.PrivateData[WriteCount].MSyear[c4].E3 > WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                            {
                                return 0;
                            }
                            else if(WPFData.PrivateData[WriteCount].MSyear[c4].E3 == WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day)
                            {
                                // The end day in the end month is covered before E5:E6.
                                if((WPFData.PrivateData[WriteCount].MSyear[c4].E5 > Hour) || (WPFData.PrivateData[WriteCount].MSyear[c4].E5 == Hour && WPFData.PrivateData[WriteCount].MSyear[c4].E6 > Minute))
                                {
                                    return 0;
                                }
                            }
                        }
                    }
                }
                goto case 5;

            case 5:
                // MSselect entries are compared by full date and time, the same way ChartRenewalPM
                // treats PSselect.
                for(c5=0; c5<WPFData.PrivateData[WriteCount].MSselectCounter; c5++)
                {
                    // Only entries whose B2 equals PSnumber are considered. Each is built into
                    // DateTime values below, so invalid components throw there, just as they do
                    // for PSselect.
                    if (string.Compare(PSnumber, WPFData.PrivateData[WriteCount].MSselect[c5].B2) == 0)
                    {
                        // The start is built from D1, D2, D3, D5 and D6, with seconds at 0.
                        DateTime fromtime = new DateTime(WPFData.PrivateData[WriteCount].MSselect[c5].D1, WPFData.PrivateData[WriteCount].MSselect[c5].D2, WPFData.PrivateData[WriteCount].MSselect[c5].D3, WPFData.PrivateData[WriteCount].MSselect[c5].D5, WPFData.PrivateData[WriteCount].MSselect[c5].D6, 0);  //スケジュールの開始年月日時間取得
                        nowTime = new DateTime(WPFData.PrivateData[WriteCount].Dialog.SelectDay.Year, WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month, WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day, Hour, Minute, 0);  //現在選択されている日と時間取得
                        // The start is inclusive: a cancelling entry that begins exactly at the
                        // slot's time covers it.
                        if (DateTime.Compare(nowTime, fromtime) >= 0)
                        {
                            DateTime totime = new DateTime(WPFData.PrivateData[WriteCount].Dialog.SelectDay.Year, WPFData.PrivateData[WriteCount].Dialog.SelectDay.Month, WPFData.PrivateData[WriteCount].Dialog.SelectDay.Day, Hour, Minute, 0);  //現在選択されている日と時間取得
                            DateTime exittime = new DateTime(WPFData.PrivateData[WriteCount].MSselect[c5].E1, WPFData.PrivateData[WriteCount].MSselect[c5].E2, WPFData.PrivateData[WriteCount].MSselect[c5].E3, WPFData.PrivateData[WriteCount].MSselect[c5].E5, WPFData.PrivateData[WriteCount].MSselect[c5].E6, 0);  //スケジュールの終了年月日時間取得
                            // The end is exclusive: an entry ending exactly at the slot's time
                            // does not cover that slot.
                            if (DateTime.Compare(exittime, totime) > 0)   //現在の時間がスケジュールの終了時間でなければスケジュールを表示
                            {
                                return 0;
                            }
                        }
                    }
                }
                // break is required after the last case. Leaving the switch means no list covered
                // the moment, so the code after it returns 1 and the caller keeps the hit.
                break;
        }

        //かぶってなかったらreturn 1
        return 1;
    }
}
