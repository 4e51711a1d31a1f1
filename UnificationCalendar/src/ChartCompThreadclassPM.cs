/*
 * Colours one ten-minute cell of a day chart by counting the schedule entries that cover the
 * cell's start time on the displayed day. The constructor fixes the data set (WriteCount), the
 * chart (ChartNumber), the cell (ArrayNumber) and the day (SelectDay). ChartRenewalPM turns the
 * cell index into an hour and minute. It then walks the PSselect, PSyear, PSmonth, PSweek and
 * PSday lists of WPFData.PrivateData[WriteCount].CompData[ChartNumber] and hands each covering
 * entry to SearchMinusSchedulePM, where a linked minus entry that also covers the cell cancels the
 * hit. The remaining count becomes a white, lime or red brush in the dialog's
 * CompChart[ChartNumber].ChartColor[ArrayNumber].
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Forms;

using System.Windows.Interop;

/// <summary>
/// チャート予定表示スレッド（数値データ版）
/// </summary>
class ChartCompThreadclassPM
{
    //フィールド変数
    private int WriteCount;
    /// <summary>
    /// The same value indexes CompData, where the schedule and minus lists are read, and
    /// Dialog.CompChart, where the colour is written, so both collections must share one numbering.
    /// </summary>
    private int ChartNumber;
    /// <summary>
    /// Cell index with six cells per hour: 0 is 00:00 and 143 is 23:50. It selects both the tested
    /// time and the ChartColor slot that receives the result. A value outside 0 to 143 matches no
    /// switch case, so the time stays 00:00 while the index is still used for the colour write.
    /// </summary>
    private int ArrayNumber;
    /// <summary>
    /// Year, Month and Day build the cell's DateTime for date-range entries. Month and Day drive
    /// the yearly and monthly tests, and Week drives the weekly tests. Both methods read this
    /// field.
    /// </summary>
    private CalendarSelect SelectDay;

    //------------------------------------------------------------------------------
    //チャートスレッドクラスコンストラクタ
    //------------------------------------------------------------------------------
    public ChartCompThreadclassPM(int writecount, int chartnumber, int arraynumber, CalendarSelect selectday)
    {
        //WPF画面データの書き込みコンストラクタ
        WriteCount = writecount;
        //チャートの添え字データの書き込みコンストラクタ
        ChartNumber = chartnumber;
        //チャートセルの添え字データの書き込みコンストラクタ
        ArrayNumber = arraynumber;
        //表示中先頭日付データの書き込みコンストラクタ
        SelectDay = selectday;
    }





    //------------------------------------------------------------------------------
    //チャートの表示内容更新スレッド
    //------------------------------------------------------------------------------
    public void ChartRenewalPM()
    {
        //表示セル区間時間（時）の変数定義
        int SectionHour = 0;
        //表示セル区間時間（分）の変数定義
        int SectionMinute = 0;

        //表示セル区間時間（時）の直列変数クラス
        switch (ArrayNumber)
        {
            // This switch amounts to SectionHour = ArrayNumber / 6. For example, index 75 lies in
            // the block 72 to 77 and gives hour 12. An index with no case leaves SectionHour at
            // its initial 0.
            case 0://00:00 - 00:10
                SectionHour = 0;
                break;
            case 1://00:10 - 00:20
                SectionHour = 0;
                break;
            case 2://00:20 - 00:30
                SectionHour = 0;
                break;
            case 3://00:30 - 00:40
                SectionHour = 0;
                break;
            case 4://00:40 - 00:50
                SectionHour = 0;
                break;
            case 5://00:50 - 01:00
                SectionHour = 0;
                break;

            // Indexes 6 to 11 form the second hour, and every later block of six cases repeats
            // this with the hour raised by one.
            case 6://01:00 - 01:10
                SectionHour = 1;
                break;
            case 7://01:10 - 01:20
                SectionHour = 1;
                break;
            case 8://01:20 - 01:30
                SectionHour = 1;
                break;
            case 9://01:30 - 01:40
                SectionHour = 1;
                break;
            case 10://01:40 - 01:50
                SectionHour = 1;
                break;
            case 11://01:50 - 02:00
                SectionHour = 1;
                break;

            case 12://02:00 - 02:10
                SectionHour = 2;
                break;
            case 13://02:10 - 02:20
                SectionHour = 2;
                break;
            case 14://02:20 - 02:30
                SectionHour = 2;
                break;
            case 15://02:30 - 02:40
                SectionHour = 2;
                break;
            case 16://02:40 - 02:50
                SectionHour = 2;
                break;
            case 17://02:50 - 03:00
                SectionHour = 2;
                break;

            case 18://03:00 - 03:10
                SectionHour = 3;
                break;
            case 19://03:10 - 03:20
                SectionHour = 3;
                break;
            case 20://03:20 - 03:30
                SectionHour = 3;
                break;
            case 21://03:30 - 03:40
                SectionHour = 3;
                break;
            case 22://03:40 - 03:50
                SectionHour = 3;
                break;
            case 23://03:50 - 04:00
                SectionHour = 3;
                break;

            case 24://04:00 - 04:10
                SectionHour = 4;
                break;
            case 25://04:10 - 04:20
                SectionHour = 4;
                break;
            case 26://04:20 - 04:30
                SectionHour = 4;
                break;
            case 27://04:30 - 04:40
                SectionHour = 4;
                break;
            case 28://04:40 - 04:50
                SectionHour = 4;
                break;
            case 29://04:50 - 05:00
                SectionHour = 4;
                break;

            case 30://05:00 - 05:10
                SectionHour = 5;
                break;
            case 31://05:10 - 05:20
                SectionHour = 5;
                break;
            case 32://05:20 - 05:30
                SectionHour = 5;
                break;
            case 33://05:30 - 05:40
                SectionHour = 5;
                break;
            case 34://05:40 - 05:50
                SectionHour = 5;
                break;
            case 35://05:50 - 06:00
                SectionHour = 5;
                break;

            case 36://06:00 - 06:10
                SectionHour = 6;
                break;
            case 37://06:10 - 06:20
                SectionHour = 6;
                break;
            case 38://06:20 - 06:30
                SectionHour = 6;
                break;
            case 39://06:30 - 06:40
                SectionHour = 6;
                break;
            case 40://06:40 - 06:50
                SectionHour = 6;
                break;
            case 41://06:50 - 07:00
                SectionHour = 6;
                break;

            case 42://07:00 - 07:10
                SectionHour = 7;
                break;
            case 43://07:10 - 07:20
                SectionHour = 7;
                break;
            case 44://07:20 - 07:30
                SectionHour = 7;
                break;
            case 45://07:30 - 07:40
                SectionHour = 7;
                break;
            case 46://07:40 - 07:50
                SectionHour = 7;
                break;
            case 47://07:50 - 08:00
                SectionHour = 7;
                break;

            case 48://08:00 - 08:10
                SectionHour = 8;
                break;
            case 49://08:10 - 08:20
                SectionHour = 8;
                break;
            case 50://08:20 - 08:30
                SectionHour = 8;
                break;
            case 51://08:30 - 08:40
                SectionHour = 8;
                break;
            case 52://08:40 - 08:50
                SectionHour = 8;
                break;
            case 53://08:50 - 09:00
                SectionHour = 8;
                break;

            case 54://09:00 - 09:10
                SectionHour = 9;
                break;
            case 55://09:10 - 09:20
                SectionHour = 9;
                break;
            case 56://09:20 - 09:30
                SectionHour = 9;
                break;
            case 57://09:30 - 09:40
                SectionHour = 9;
                break;
            case 58://09:40 - 09:50
                SectionHour = 9;
                break;
            case 59://09:50 - 10:00
                SectionHour = 9;
                break;

            case 60://10:00 - 10:10
                SectionHour = 10;
                break;
            case 61://10:10 - 10:20
                SectionHour = 10;
                break;
            case 62://10:20 - 10:30
                SectionHour = 10;
                break;
            case 63://10:30 - 10:40
                SectionHour = 10;
                break;
            case 64://10:40 - 10:50
                SectionHour = 10;
                break;
            case 65://10:50 - 11:00
                SectionHour = 10;
                break;

            case 66://11:00 - 11:10
                SectionHour = 11;
                break;
            case 67://11:10 - 11:20
                SectionHour = 11;
                break;
            case 68://11:20 - 11:30
                SectionHour = 11;
                break;
            case 69://11:30 - 11:40
                SectionHour = 11;
                break;
            case 70://11:40 - 11:50
                SectionHour = 11;
                break;
            case 71://11:50 - 12:00
                SectionHour = 11;
                break;

            case 72://12:00 - 12:10
                SectionHour = 12;
                break;
            case 73://12:10 - 12:20
                SectionHour = 12;
                break;
            case 74://12:20 - 12:30
                SectionHour = 12;
                break;
            case 75://12:30 - 12:40
                SectionHour = 12;
                break;
            case 76://12:40 - 12:50
                SectionHour = 12;
                break;
            case 77://12:50 - 13:00
                SectionHour = 12;
                break;

            case 78://13:00 - 13:10
                SectionHour = 13;
                break;
            case 79://13:10 - 13:20
                SectionHour = 13;
                break;
            case 80://13:20 - 13:30
                SectionHour = 13;
                break;
            case 81://13:30 - 13:40
                SectionHour = 13;
                break;
            case 82://13:40 - 13:50
                SectionHour = 13;
                break;
            case 83://13:50 - 14:00
                SectionHour = 13;
                break;

            case 84://14:00 - 14:10
                SectionHour = 14;
                break;
            case 85://14:10 - 14:20
                SectionHour = 14;
                break;
            case 86://14:20 - 14:30
                SectionHour = 14;
                break;
            case 87://14:30 - 14:40
                SectionHour = 14;
                break;
            case 88://14:40 - 14:50
                SectionHour = 14;
                break;
            case 89://14:50 - 15:00
                SectionHour = 14;
                break;

            case 90://15:00 - 15:10
                SectionHour = 15;
                break;
            case 91://15:10 - 15:20
                SectionHour = 15;
                break;
            case 92://15:20 - 15:30
                SectionHour = 15;
                break;
            case 93://15:30 - 15:40
                SectionHour = 15;
                break;
            case 94://15:40 - 15:50
                SectionHour = 15;
                break;
            case 95://15:50 - 16:00
                SectionHour = 15;
                break;

            case 96://16:00 - 16:10
                SectionHour = 16;
                break;
            case 97://16:10 - 16:20
                SectionHour = 16;
                break;
            case 98://16:20 - 16:30
                SectionHour = 16;
                break;
            case 99://16:30 - 16:40
                SectionHour = 16;
                break;
            case 100://16:40 - 16:50
                SectionHour = 16;
                break;
            case 101://16:50 - 17:00
                SectionHour = 16;
                break;

            case 102://17:00 - 17:10
                SectionHour = 17;
                break;
            case 103://17:10 - 17:20
                SectionHour = 17;
                break;
            case 104://17:20 - 17:30
                SectionHour = 17;
                break;
            case 105://17:30 - 17:40
                SectionHour = 17;
                break;
            case 106://17:40 - 17:50
                SectionHour = 17;
                break;
            case 107://17:50 - 18:00
                SectionHour = 17;
                break;

            case 108://18:00 - 18:10
                SectionHour = 18;
                break;
            case 109://18:10 - 18:20
                SectionHour = 18;
                break;
            case 110://18:20 - 18:30
                SectionHour = 18;
                break;
            case 111://18:30 - 18:40
                SectionHour = 18;
                break;
            case 112://18:40 - 18:50
                SectionHour = 18;
                break;
            case 113://18:50 - 19:00
                SectionHour = 18;
                break;

            case 114://19:00 - 19:10
                SectionHour = 19;
                break;
            case 115://19:10 - 19:20
                SectionHour = 19;
                break;
            case 116://19:20 - 19:30
                SectionHour = 19;
                break;
            case 117://19:30 - 19:40
                SectionHour = 19;
                break;
            case 118://19:40 - 19:50
                SectionHour = 19;
                break;
            case 119://19:50 - 20:00
                SectionHour = 19;
                break;

            case 120://20:00 - 20:10
                SectionHour = 20;
                break;
            case 121://20:10 - 20:20
                SectionHour = 20;
                break;
            case 122://20:20 - 20:30
                SectionHour = 20;
                break;
            case 123://20:30 - 20:40
                SectionHour = 20;
                break;
            case 124://20:40 - 20:50
                SectionHour = 20;
                break;
            case 125://20:50 - 21:00
                SectionHour = 20;
                break;

            case 126://21:00 - 21:10
                SectionHour = 21;
                break;
            case 127://21:10 - 21:20
                SectionHour = 21;
                break;
            case 128://21:20 - 21:30
                SectionHour = 21;
                break;
            case 129://21:30 - 21:40
                SectionHour = 21;
                break;
            case 130://21:40 - 21:50
                SectionHour = 21;
                break;
            case 131://21:50 - 22:00
                SectionHour = 21;
                break;

            case 132://22:00 - 22:10
                SectionHour = 22;
                break;
            case 133://22:10 - 22:20
                SectionHour = 22;
                break;
            case 134://22:20 - 22:30
                SectionHour = 22;
                break;
            case 135://22:30 - 22:40
                SectionHour = 22;
                break;
            case 136://22:40 - 22:50
                SectionHour = 22;
                break;
            case 137://22:50 - 23:00
                SectionHour = 22;
                break;

            case 138://23:00 - 23:10
                SectionHour = 23;
                break;
            case 139://23:10 - 23:20
                SectionHour = 23;
                break;
            case 140://23:20 - 23:30
                SectionHour = 23;
                break;
            case 141://23:30 - 23:40
                SectionHour = 23;
                break;
            case 142://23:40 - 23:50
                SectionHour = 23;
                break;
            // This is the last cell of the day, covering 23:50 to midnight. No index above 143 has
            // a case.
            case 143://23:50 - 24:00
                SectionHour = 23;
                break;
        }



        //表示セル区間時間（分）の直列変数クラス
        switch (ArrayNumber)
        {
            // This switch amounts to SectionMinute = (ArrayNumber % 6) * 10. Index 75 gives 75 % 6
            // = 3, so minute 30, and with hour 12 from above the cell starts at 12:30. Only this
            // start instant is tested against the schedules below, not the whole ten-minute slot.
            case 0://00:00 - 00:10
                SectionMinute = 0;
                break;
            case 1://00:10 - 00:20
                SectionMinute = 10;
                break;
            case 2://00:20 - 00:30
                SectionMinute = 20;
                break;
            case 3://00:30 - 00:40
                SectionMinute = 30;
                break;
            case 4://00:40 - 00:50
                SectionMinute = 40;
                break;
            case 5://00:50 - 01:00
                SectionMinute = 50;
                break;

            case 6://01:00 - 01:10
                SectionMinute = 0;
                break;
            case 7://01:10 - 01:20
                SectionMinute = 10;
                break;
            case 8://01:20 - 01:30
                SectionMinute = 20;
                break;
            case 9://01:30 - 01:40
                SectionMinute = 30;
                break;
            case 10://01:40 - 01:50
                SectionMinute = 40;
                break;
            case 11://01:50 - 02:00
                SectionMinute = 50;
                break;

            case 12://02:00 - 02:10
                SectionMinute = 0;
                break;
            case 13://02:10 - 02:20
                SectionMinute = 10;
                break;
            case 14://02:20 - 02:30
                SectionMinute = 20;
                break;
            case 15://02:30 - 02:40
                SectionMinute = 30;
                break;
            case 16://02:40 - 02:50
                SectionMinute = 40;
                break;
            case 17://02:50 - 03:00
                SectionMinute = 50;
                break;

            case 18://03:00 - 03:10
                SectionMinute = 0;
                break;
            case 19://03:10 - 03:20
                SectionMinute = 10;
                break;
            case 20://03:20 - 03:30
                SectionMinute = 20;
                break;
            case 21://03:30 - 03:40
                SectionMinute = 30;
                break;
            case 22://03:40 - 03:50
                SectionMinute = 40;
                break;
            case 23://03:50 - 04:00
                SectionMinute = 50;
                break;

            case 24://04:00 - 04:10
                SectionMinute = 0;
                break;
            case 25://04:10 - 04:20
                SectionMinute = 10;
                break;
            case 26://04:20 - 04:30
                SectionMinute = 20;
                break;
            case 27://04:30 - 04:40
                SectionMinute = 30;
                break;
            case 28://04:40 - 04:50
                SectionMinute = 40;
                break;
            case 29://04:50 - 05:00
                SectionMinute = 50;
                break;

            case 30://05:00 - 05:10
                SectionMinute = 0;
                break;
            case 31://05:10 - 05:20
                SectionMinute = 10;
                break;
            case 32://05:20 - 05:30
                SectionMinute = 20;
                break;
            case 33://05:30 - 05:40
                SectionMinute = 30;
                break;
            case 34://05:40 - 05:50
                SectionMinute = 40;
                break;
            case 35://05:50 - 06:00
                SectionMinute = 50;
                break;

            case 36://06:00 - 06:10
                SectionMinute = 0;
                break;
            case 37://06:10 - 06:20
                SectionMinute = 10;
                break;
            case 38://06:20 - 06:30
                SectionMinute = 20;
                break;
            case 39://06:30 - 06:40
                SectionMinute = 30;
                break;
            case 40://06:40 - 06:50
                SectionMinute = 40;
                break;
            case 41://06:50 - 07:00
                SectionMinute = 50;
                break;

            case 42://07:00 - 07:10
                SectionMinute = 0;
                break;
            case 43://07:10 - 07:20
                SectionMinute = 10;
                break;
            case 44://07:20 - 07:30
                SectionMinute = 20;
                break;
            case 45://07:30 - 07:40
                SectionMinute = 30;
                break;
            case 46://07:40 - 07:50
                SectionMinute = 40;
                break;
            case 47://07:50 - 08:00
                SectionMinute = 50;
                break;

            case 48://08:00 - 08:10
                SectionMinute = 0;
                break;
            case 49://08:10 - 08:20
                SectionMinute = 10;
                break;
            case 50://08:20 - 08:30
                SectionMinute = 20;
                break;
            case 51://08:30 - 08:40
                SectionMinute = 30;
                break;
            case 52://08:40 - 08:50
                SectionMinute = 40;
                break;
            case 53://08:50 - 09:00
                SectionMinute = 50;
                break;

            case 54://09:00 - 09:10
                SectionMinute = 0;
                break;
            case 55://09:10 - 09:20
                SectionMinute = 10;
                break;
            case 56://09:20 - 09:30
                SectionMinute = 20;
                break;
            case 57://09:30 - 09:40
                SectionMinute = 30;
                break;
            case 58://09:40 - 09:50
                SectionMinute = 40;
                break;
            case 59://09:50 - 10:00
                SectionMinute = 50;
                break;

            case 60://10:00 - 10:10
                SectionMinute = 0;
                break;
            case 61://10:10 - 10:20
                SectionMinute = 10;
                break;
            case 62://10:20 - 10:30
                SectionMinute = 20;
                break;
            case 63://10:30 - 10:40
                SectionMinute = 30;
                break;
            case 64://10:40 - 10:50
                SectionMinute = 40;
                break;
            case 65://10:50 - 11:00
                SectionMinute = 50;
                break;

            case 66://11:00 - 11:10
                SectionMinute = 0;
                break;
            case 67://11:10 - 11:20
                SectionMinute = 10;
                break;
            case 68://11:20 - 11:30
                SectionMinute = 20;
                break;
            case 69://11:30 - 11:40
                SectionMinute = 30;
                break;
            case 70://11:40 - 11:50
                SectionMinute = 40;
                break;
            case 71://11:50 - 12:00
                SectionMinute = 50;
                break;

            case 72://12:00 - 12:10
                SectionMinute = 0;
                break;
            case 73://12:10 - 12:20
                SectionMinute = 10;
                break;
            case 74://12:20 - 12:30
                SectionMinute = 20;
                break;
            case 75://12:30 - 12:40
                SectionMinute = 30;
                break;
            case 76://12:40 - 12:50
                SectionMinute = 40;
                break;
            case 77://12:50 - 13:00
                SectionMinute = 50;
                break;

            case 78://13:00 - 13:10
                SectionMinute = 0;
                break;
            case 79://13:10 - 13:20
                SectionMinute = 10;
                break;
            case 80://13:20 - 13:30
                SectionMinute = 20;
                break;
            case 81://13:30 - 13:40
                SectionMinute = 30;
                break;
            case 82://13:40 - 13:50
                SectionMinute = 40;
                break;
            case 83://13:50 - 14:00
                SectionMinute = 50;
                break;

            case 84://14:00 - 14:10
                SectionMinute = 0;
                break;
            case 85://14:10 - 14:20
                SectionMinute = 10;
                break;
            case 86://14:20 - 14:30
                SectionMinute = 20;
                break;
            case 87://14:30 - 14:40
                SectionMinute = 30;
                break;
            case 88://14:40 - 14:50
                SectionMinute = 40;
                break;
            case 89://14:50 - 15:00
                SectionMinute = 50;
                break;

            case 90://15:00 - 15:10
                SectionMinute = 0;
                break;
            case 91://15:10 - 15:20
                SectionMinute = 10;
                break;
            case 92://15:20 - 15:30
                SectionMinute = 20;
                break;
            case 93://15:30 - 15:40
                SectionMinute = 30;
                break;
            case 94://15:40 - 15:50
                SectionMinute = 40;
                break;
            case 95://15:50 - 16:00
                SectionMinute = 50;
                break;

            case 96://16:00 - 16:10
                SectionMinute = 0;
                break;
            case 97://16:10 - 16:20
                SectionMinute = 10;
                break;
            case 98://16:20 - 16:30
                SectionMinute = 20;
                break;
            case 99://16:30 - 16:40
                SectionMinute = 30;
                break;
            case 100://16:40 - 16:50
                SectionMinute = 40;
                break;
            case 101://16:50 - 17:00
                SectionMinute = 50;
                break;

            case 102://17:00 - 17:10
                SectionMinute = 0;
                break;
            case 103://17:10 - 17:20
                SectionMinute = 10;
                break;
            case 104://17:20 - 17:30
                SectionMinute = 20;
                break;
            case 105://17:30 - 17:40
                SectionMinute = 30;
                break;
            case 106://17:40 - 17:50
                SectionMinute = 40;
                break;
            case 107://17:50 - 18:00
                SectionMinute = 50;
                break;

            case 108://18:00 - 18:10
                SectionMinute = 0;
                break;
            case 109://18:10 - 18:20
                SectionMinute = 10;
                break;
            case 110://18:20 - 18:30
                SectionMinute = 20;
                break;
            case 111://18:30 - 18:40
                SectionMinute = 30;
                break;
            case 112://18:40 - 18:50
                SectionMinute = 40;
                break;
            case 113://18:50 - 19:00
                SectionMinute = 50;
                break;

            case 114://19:00 - 19:10
                SectionMinute = 0;
                break;
            case 115://19:10 - 19:20
                SectionMinute = 10;
                break;
            case 116://19:20 - 19:30
                SectionMinute = 20;
                break;
            case 117://19:30 - 19:40
                SectionMinute = 30;
                break;
            case 118://19:40 - 19:50
                SectionMinute = 40;
                break;
            case 119://19:50 - 20:00
                SectionMinute = 50;
                break;

            case 120://20:00 - 20:10
                SectionMinute = 0;
                break;
            case 121://20:10 - 20:20
                SectionMinute = 10;
                break;
            case 122://20:20 - 20:30
                SectionMinute = 20;
                break;
            case 123://20:30 - 20:40
                SectionMinute = 30;
                break;
            case 124://20:40 - 20:50
                SectionMinute = 40;
                break;
            case 125://20:50 - 21:00
                SectionMinute = 50;
                break;

            case 126://21:00 - 21:10
                SectionMinute = 0;
                break;
            case 127://21:10 - 21:20
                SectionMinute = 10;
                break;
            case 128://21:20 - 21:30
                SectionMinute = 20;
                break;
            case 129://21:30 - 21:40
                SectionMinute = 30;
                break;
            case 130://21:40 - 21:50
                SectionMinute = 40;
                break;
            case 131://21:50 - 22:00
                SectionMinute = 50;
                break;

            case 132://22:00 - 22:10
                SectionMinute = 0;
                break;
            case 133://22:10 - 22:20
                SectionMinute = 10;
                break;
            case 134://22:20 - 22:30
                SectionMinute = 20;
                break;
            case 135://22:30 - 22:40
                SectionMinute = 30;
                break;
            case 136://22:40 - 22:50
                SectionMinute = 40;
                break;
            case 137://22:50 - 23:00
                SectionMinute = 50;
                break;

            case 138://23:00 - 23:10
                SectionMinute = 0;
                break;
            case 139://23:10 - 23:20
                SectionMinute = 10;
                break;
            case 140://23:20 - 23:30
                SectionMinute = 20;
                break;
            case 141://23:30 - 23:40
                SectionMinute = 30;
                break;
            case 142://23:40 - 23:50
                SectionMinute = 40;
                break;
            case 143://23:50 - 24:00
                // Index 143 yields 50, so 23:50 is the latest instant ever tested. An entry that
                // starts at 23:55 therefore lights no cell of its day, because no cell start
                // reaches it.
                SectionMinute = 50;
                break;
        }



        //検索一致ヒット数の変数定義
        int SearchHitCount = 0;

        //表示中の曜日データ
        int SelectWeek = SelectDay.Week;

        //月日選択方式
        for (int SerchNumber = 0; SerchNumber < WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect.Length; SerchNumber++)
        {
            //スケジュール開始月日時間の呼び出しデータ
            DateTime PSselectStartDateTimeData = new DateTime(
                WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect[SerchNumber].D1,
                 WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect[SerchNumber].D2,
                  WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect[SerchNumber].D3,
                   WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect[SerchNumber].D5,
                    WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect[SerchNumber].D6,
                0);

            //表示セル月日時間のデータ
            DateTime CellDateTimeData = new DateTime(SelectDay.Year, SelectDay.Month, SelectDay.Day, SectionHour, SectionMinute, 0);

            // The entry start above is built from D1 year, D2 month, D3 day, D5 hour and D6
            // minute, with D4 unused, and these must form a valid date or DateTime's constructor
            // throws. The cell start must be at or after the entry start; the end DateTime is only
            // built once this holds.
            if (DateTime.Compare(CellDateTimeData, PSselectStartDateTimeData) >= 0)
            {
                //スケジュール終了月日時間の呼び出しデータ
                DateTime PSselectEndDateTimeData = new DateTime(
                    WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect[SerchNumber].E1,
                     WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect[SerchNumber].E2,
                      WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect[SerchNumber].E3,
                       WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect[SerchNumber].E5,
                        WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect[SerchNumber].E6,
                    0);

                // The end is exclusive. An entry ending at 10:00 covers the 09:50 cell but not the
                // 10:00 cell, since equal times compare as 0, not above 0. The E fields mirror the
                // D fields: E1 year, E2 month, E3 day, E5 hour, E6 minute.
                if (DateTime.Compare(PSselectEndDateTimeData, CellDateTimeData) > 0)
                {
                    //マイナス予定の検索
                    if (SearchMinusSchedulePM(5, WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSselect[SerchNumber].B1, SectionHour, SectionMinute, SelectWeek) != 0)
                    {
                        // Type 5 makes SearchMinusSchedulePM look only at MSselect. A result other
                        // than 0 means no minus entry whose B2 equals this B1 covers the cell, so
                        // the entry counts. Each overlapping entry adds one, which is what later
                        // turns the cell red.
                        SearchHitCount++;
                    }
                }
            }
        }



        //毎年選択方式
        for (int SerchNumber = 0; SerchNumber < WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSyear.Length; SerchNumber++)
        {
            //スケジュールの呼び出しデータ
            PMSD PSyearData = WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSyear[SerchNumber];

            //開始時間が表示セル時間以前か
            bool StartCheck = (PSyearData.D5 == SectionHour && PSyearData.D6 <= SectionMinute) || PSyearData.D5 < SectionHour;
            //終了時間が表示セル時間より後か
            bool EndCheck = PSyearData.E5 > SectionHour || (PSyearData.E5 == SectionHour && PSyearData.E6 > SectionMinute);
            //表示セルとの一致フラグ
            bool HitFlag = false;

            // StartCheck holds when the entry's start time D5:D6 is at or before the cell start;
            // EndCheck holds when its end time E5:E6 is after it. For example, 09:05 to 09:15
            // passes both only for the 09:10 cell. Years are ignored. The first clause catches
            // months strictly between D2 and E2. The second catches ranges wrapping past December,
            // such as D2 12, E2 2 with selected month 1.
            if ((PSyearData.D2 < SelectDay.Month && PSyearData.E2 > SelectDay.Month) || (PSyearData.D2 > PSyearData.E2 && (PSyearData.D2 < SelectDay.Month || SelectDay.Month < PSyearData.E2)))
            {
                // The whole selected month lies inside the range, so every cell of the day is a
                // hit whatever its time.
                HitFlag = true;
            }
            else if (PSyearData.D2 == SelectDay.Month && PSyearData.E2 == SelectDay.Month)
            {
                // Start and end both fall in the selected month, so days strictly between D3 and
                // E3 are fully covered and the two end days are decided by time.
                if (PSyearData.D3 < SelectDay.Day && PSyearData.E3 > SelectDay.Day)
                {
                    // A day inside the range is a hit for all 144 cells, so the times play no part
                    // here.
                    HitFlag = true;
                }
                else if (PSyearData.D3 == SelectDay.Day && PSyearData.E3 == SelectDay.Day)
                {
                    // For a one-day entry the cell start must lie in the half-open span from the
                    // start time to the end time. If the end time is not after the start time, no
                    // cell of that day is lit.
                    HitFlag = StartCheck && EndCheck;
                }
                else if (PSyearData.D3 == SelectDay.Day)
                {
                    // On the first day of a multi-day range, cells from the start time onward are
                    // lit and the end time does not apply.
                    HitFlag = StartCheck;
                }
                else if (PSyearData.E3 == SelectDay.Day)
                {
                    // On the last day of the range, only cells before the end time are lit.
                    HitFlag = EndCheck;
                }
            }
            else if (PSyearData.D2 == SelectDay.Month)
            {
                // The range starts in the selected month and ends in another month, so the days
                // after D3 up to the month's end lie inside it whatever E2 is. Example: D2 12, D3
                // 20, E2 1, with selected date December 25.
                if (PSyearData.D3 < SelectDay.Day)
                {
                    // The selected day is after the start day, so the whole day is covered.
                    HitFlag = true;
                }
                else if (PSyearData.D3 == SelectDay.Day)
                {
                    // On the start day itself, cells are lit from the start time on.
                    HitFlag = StartCheck;
                }
            }
            else if (PSyearData.E2 == SelectDay.Month)
            {
                // The range ends in the selected month but started in an earlier one. Days before
                // E3 are covered, and a selected day after E3 leaves HitFlag false. Example: Dec
                // 20 to Jan 10 with selected date Jan 5 reaches the next line, because 10 > 5.
                if (PSyearData.E3 > SelectDay.Day)
                {
                    // The selected day is before the end day, so the whole day is covered.
                    HitFlag = true;
                }
                else if (PSyearData.E3 == SelectDay.Day)
                {
                    // On the end day, only cells before the end time are lit.
                    HitFlag = EndCheck;
                }
            }

            //マイナス予定の検索
            if (HitFlag && SearchMinusSchedulePM(1, PSyearData.B1, SectionHour, SectionMinute, SelectWeek) != 0)
            {
                // Yearly entries pass Type 1, so all five minus lists are searched for a B2 equal
                // to this B1. The && in the condition skips the search entirely when HitFlag is
                // false.
                SearchHitCount++;
            }
        }



        //毎月選択方式
        for (int SerchNumber = 0; SerchNumber < WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSmonth.Length; SerchNumber++)
        {
            //スケジュールの呼び出しデータ
            PMSD PSmonthData = WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSmonth[SerchNumber];

            //開始時間が表示セル時間以前か
            bool StartCheck = (PSmonthData.D5 == SectionHour && PSmonthData.D6 <= SectionMinute) || PSmonthData.D5 < SectionHour;
            //終了時間が表示セル時間より後か
            bool EndCheck = PSmonthData.E5 > SectionHour || (PSmonthData.E5 == SectionHour && PSmonthData.E6 > SectionMinute);
            //表示セルとの一致フラグ
            bool HitFlag = false;

            // This is the yearly scheme one level down: only day numbers are compared, so the
            // entry repeats every month. With D3 25 and E3 5 the range wraps past the month end.
            // Day 28 (25 < 28) and day 3 (3 < 5) are then full days, while days 25 and 5 fall to
            // the boundary branches below.
            if ((PSmonthData.D3 < SelectDay.Day && PSmonthData.E3 > SelectDay.Day) || (PSmonthData.D3 > PSmonthData.E3 && (PSmonthData.D3 < SelectDay.Day || SelectDay.Day < PSmonthData.E3)))
            {
                // The selected day lies strictly inside the monthly range, so every cell is a hit.
                HitFlag = true;
            }
            else if (PSmonthData.D3 == SelectDay.Day && PSmonthData.E3 == SelectDay.Day)
            {
                // When start and end are on the selected day, the cell is lit only between the two
                // times. An end time not after the start time lights nothing.
                HitFlag = StartCheck && EndCheck;
            }
            else if (PSmonthData.D3 == SelectDay.Day)
            {
                // On the start day, cells from the start time onward are lit.
                HitFlag = StartCheck;
            }
            else if (PSmonthData.E3 == SelectDay.Day)
            {
                // On the end day, cells before the end time are lit.
                HitFlag = EndCheck;
            }

            //マイナス予定の検索
            if (HitFlag && SearchMinusSchedulePM(3, PSmonthData.B1, SectionHour, SectionMinute, SelectWeek) != 0)
            {
                // Monthly entries pass Type 3, so MSday and MSweek are skipped and only MSmonth,
                // MSyear and MSselect can cancel this hit.
                SearchHitCount++;
            }
        }



        //毎週選択方式
        for (int SerchNumber = 0; SerchNumber < WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSweek.Length; SerchNumber++)
        {
            //スケジュールの呼び出しデータ
            PMSD PSweekData = WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSweek[SerchNumber];

            //開始時間が表示セル時間以前か
            bool StartCheck = (PSweekData.D5 == SectionHour && PSweekData.D6 <= SectionMinute) || PSweekData.D5 < SectionHour;
            //終了時間が表示セル時間より後か
            bool EndCheck = PSweekData.E5 > SectionHour || (PSweekData.E5 == SectionHour && PSweekData.E6 > SectionMinute);
            //表示セルとの一致フラグ
            bool HitFlag = false;

            // D4 and E4 are weekday numbers compared directly with SelectDay.Week, so they must
            // use the same numbering as Week. When D4 < E4 the range stays inside one week. For D4
            // 1 and E4 3, day 2 is fully covered, day 1 from the start time, and day 3 until the
            // end time.
            if (PSweekData.D4 < PSweekData.E4)
            {
                //週内の区間
                if (PSweekData.D4 < SelectWeek && SelectWeek < PSweekData.E4)
                {
                    // The weekday lies strictly between the start and end weekdays, so the whole
                    // day is covered.
                    HitFlag = true;
                }
                else if (PSweekData.D4 == SelectWeek)
                {
                    // On the start weekday, cells from the start time onward are lit.
                    HitFlag = StartCheck;
                }
                else if (PSweekData.E4 == SelectWeek)
                {
                    // On the end weekday, cells before the end time are lit.
                    HitFlag = EndCheck;
                }
            }
            else if (PSweekData.D4 > PSweekData.E4)
            {
                //週をまたぐ区間
                if (PSweekData.D4 < SelectWeek || SelectWeek < PSweekData.E4)
                {
                    // The range wraps past the end of the week. With D4 5 and E4 1, weekdays 6 (5
                    // < 6) and 0 (0 < 1) are fully covered, while weekday 4 fails both tests and
                    // falls through to no hit.
                    HitFlag = true;
                }
                else if (PSweekData.D4 == SelectWeek)
                {
                    // On the start weekday of the wrapping range, the start time decides.
                    HitFlag = StartCheck;
                }
                else if (PSweekData.E4 == SelectWeek)
                {
                    // On the end weekday of the wrapping range, the end time decides.
                    HitFlag = EndCheck;
                }
            }
            else
            {
                //開始と終了が同じ曜日
                if (PSweekData.D5 < PSweekData.E5 || (PSweekData.D5 == PSweekData.E5 && PSweekData.D6 < PSweekData.E6))
                {
                    // Start and end are on the same weekday and the end time is later, so the span
                    // sits inside one day. It is lit only on weekday D4 and only between the two
                    // times.
                    if (PSweekData.D4 == SelectWeek)
                    {
                        // Both checks must hold, which confines the hit to cells from the start
                        // time up to, but not including, the end time.
                        HitFlag = StartCheck && EndCheck;
                    }
                }
                else if (PSweekData.D5 > PSweekData.E5 || (PSweekData.D5 == PSweekData.E5 && PSweekData.D6 > PSweekData.E6))
                {
                    // The end time is earlier than the start on the same weekday, so the entry
                    // runs round the whole week. An example is weekday 3 from 22:00 back to
                    // weekday 3 at 06:00. Every other weekday is fully covered.
                    if (PSweekData.D4 != SelectWeek)
                    {
                        // Any weekday other than D4 lies inside the week-long span, so all its
                        // cells are hits.
                        HitFlag = true;
                    }
                    else
                    {
                        // On weekday D4 itself a cell is lit after the start (23:00 in the
                        // example) or before the end (05:00), but not in the gap (12:00). Equal
                        // start and end times on the same weekday match neither branch above and
                        // light nothing.
                        HitFlag = StartCheck || EndCheck;
                    }
                }
            }

            //マイナス予定の検索
            if (HitFlag && SearchMinusSchedulePM(2, PSweekData.B1, SectionHour, SectionMinute, SelectWeek) != 0)
            {
                // Weekly entries pass Type 2, so MSday is skipped and MSweek, MSmonth, MSyear and
                // MSselect are searched.
                SearchHitCount++;
            }
        }



        //毎日選択方式
        for (int SerchNumber = 0; SerchNumber < WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSday.Length; SerchNumber++)
        {
            //スケジュールの呼び出しデータ
            PMSD PSdayData = WPFData.PrivateData[WriteCount].CompData[ChartNumber].PSday[SerchNumber];

            //開始時間が表示セル時間以前か
            bool StartCheck = (PSdayData.D5 == SectionHour && PSdayData.D6 <= SectionMinute) || PSdayData.D5 < SectionHour;
            //終了時間が表示セル時間より後か
            bool EndCheck = PSdayData.E5 > SectionHour || (PSdayData.E5 == SectionHour && PSdayData.E6 > SectionMinute);

            //マイナス予定の検索
            if (StartCheck && EndCheck && SearchMinusSchedulePM(1, PSdayData.B1, SectionHour, SectionMinute, SelectWeek) != 0)
            {
                // Daily entries repeat every day and compare only times, so a range whose end time
                // is not after its start, such as 22:00 to 06:00, lights no cell. They pass Type
                // 1, which searches all five minus lists. After this loop the count sets the
                // colour: above 1 red, exactly 1 lime, 0 white. System.Windows.Media.Brushes is
                // spelled out because System.Drawing, also imported, has its own Brushes.
                SearchHitCount++;
            }
        }



        //チャートセルの色設定
        if (SearchHitCount > 1)
        {
            //予定重複
            WPFData.PrivateData[WriteCount].Dialog.CompChart[ChartNumber].ChartColor[ArrayNumber] = System.Windows.Media.Brushes.Red;
        }
        else if (SearchHitCount == 1)
        {
            //予定あり
            WPFData.PrivateData[WriteCount].Dialog.CompChart[ChartNumber].ChartColor[ArrayNumber] = System.Windows.Media.Brushes.Lime;
        }
        else
        {
            //予定なし
            WPFData.PrivateData[WriteCount].Dialog.CompChart[ChartNumber].ChartColor[ArrayNumber] = System.Windows.Media.Brushes.White;
        }
    }





    //------------------------------------------------------------------------------
    //マイナス予定の検索（一致あり：0、一致なし：1）
    //------------------------------------------------------------------------------
    public int SearchMinusSchedulePM(int Type, string PSnumber, int Hour, int Minute, int SelectWeek)
    {
        //検索方式の範囲外
        if (Type < 1 || Type > 5)
        {
            // The method returns 0 when a minus entry linked to the caller's entry covers the
            // cell, and 1 otherwise, so callers count a hit only on a nonzero result. A Type
            // outside 1 to 5 counts as no match. Type sets where the search starts, and the blocks
            // fall through. Type 1 searches MSday, MSweek, MSmonth, MSyear and MSselect; 2 starts
            // at MSweek, 3 at MSmonth, 4 at MSyear, and 5 uses only MSselect.
            return 1;
        }

        //毎日選択方式
        if (Type <= 1)
        {
            // Daily minus entries are reached only for Type 1 and compare times alone, using the
            // same half-open rule as the schedule tests.
            for (int SerchNumber = 0; SerchNumber < WPFData.PrivateData[WriteCount].CompData[ChartNumber].MSday.Length; SerchNumber++)
            {
                // Hour and Minute are the caller's cell start, while the date parts used in later
                // blocks come from the SelectDay field of this instance.
                PMSD MSdayData = WPFData.PrivateData[WriteCount].CompData[ChartNumber].MSday[SerchNumber];

                // A minus entry applies only when its B2 equals PSnumber, the B1 of the entry
                // under test. string.Compare returns 0 for equal strings. The first linked entry
                // that covers the cell returns at once, so later lists are not searched.
                if (string.Compare(PSnumber, MSdayData.B2) == 0)
                {
                    bool StartCheck = (MSdayData.D5 == Hour && MSdayData.D6 <= Minute) || MSdayData.D5 < Hour;
                    // Example: a minus from 12:00 to 13:00 cancels the cells 12:00 through 12:50.
                    // The 13:00 cell fails EndCheck because 13:00 is not after 13:00.
                    bool EndCheck = MSdayData.E5 > Hour || (MSdayData.E5 == Hour && MSdayData.E6 > Minute);

                    if (StartCheck && EndCheck)
                    {
                        return 0;
                    }
                }
            }
        }

        //毎週選択方式
        if (Type <= 2)
        {
            // Weekly minus entries are reached for Type 1 and 2. The branches mirror the weekly
            // schedule test in ChartRenewalPM but return 0 as soon as one holds.
            for (int SerchNumber = 0; SerchNumber < WPFData.PrivateData[WriteCount].CompData[ChartNumber].MSweek.Length; SerchNumber++)
            {
                PMSD MSweekData = WPFData.PrivateData[WriteCount].CompData[ChartNumber].MSweek[SerchNumber];

                if (string.Compare(PSnumber, MSweekData.B2) == 0)
                {
                    // These checks use the cell's Hour and Minute passed in by the caller, which
                    // were derived from ArrayNumber in ChartRenewalPM.
                    bool StartCheck = (MSweekData.D5 == Hour && MSweekData.D6 <= Minute) || MSweekData.D5 < Hour;
                    bool EndCheck = MSweekData.E5 > Hour || (MSweekData.E5 == Hour && MSweekData.E6 > Minute);

                    // D4 before E4 means the minus range lies within one week.
                    if (MSweekData.D4 < MSweekData.E4)
                    {
                        //週内の区間
                        if (MSweekData.D4 < SelectWeek && SelectWeek < MSweekData.E4)
                        {
                            // A weekday strictly between the start and end weekdays is cancelled
                            // for every cell.
                            return 0;
                        }
                        // On the start weekday only StartCheck decides. E4 differs from D4 in this
                        // branch, so the else-if below cannot be skipped wrongly.
                        if (MSweekData.D4 == SelectWeek)
                        {
                            if (StartCheck)
                            {
                                return 0;
                            }
                        }
                        else if (MSweekData.E4 == SelectWeek && EndCheck)
                        {
                            // On the end weekday, only cells before the end time are cancelled.
                            return 0;
                        }
                    }
                    else if (MSweekData.D4 > MSweekData.E4)
                    {
                        //週をまたぐ区間
                        if (MSweekData.D4 < SelectWeek || SelectWeek < MSweekData.E4)
                        {
                            // The minus range wraps past the week's end. With D4 5 and E4 1,
                            // weekdays after 5 or before 1 are cancelled whole.
                            return 0;
                        }
                        if (MSweekData.D4 == SelectWeek)
                        {
                            if (StartCheck)
                            {
                                // On the start weekday of a wrapping minus range, cells from the
                                // start time on are cancelled.
                                return 0;
                            }
                        }
                        else if (MSweekData.E4 == SelectWeek && EndCheck)
                        {
                            // On the end weekday of a wrapping minus range, cells before the end
                            // time are cancelled.
                            return 0;
                        }
                    }
                    else
                    {
                        //開始と終了が同じ曜日
                        if (MSweekData.D5 < MSweekData.E5 || (MSweekData.D5 == MSweekData.E5 && MSweekData.D6 < MSweekData.E6))
                        {
                            // Same weekday with the end after the start: the cell is cancelled
                            // only on that weekday and only between the two times.
                            if (MSweekData.D4 == SelectWeek && StartCheck && EndCheck)
                            {
                                return 0;
                            }
                        }
                        else if (MSweekData.D5 > MSweekData.E5 || (MSweekData.D5 == MSweekData.E5 && MSweekData.D6 > MSweekData.E6))
                        {
                            // Same weekday with the end before the start: the minus range runs the
                            // full week round. Any other weekday is cancelled, and on weekday D4
                            // cells after the start or before the end are cancelled. Equal start
                            // and end times reach neither branch.
                            if (MSweekData.D4 != SelectWeek || StartCheck || EndCheck)
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
        }

        //毎月選択方式
        if (Type <= 3)
        {
            // Monthly minus entries are searched for Type 1 to 3. Day numbers alone decide, and D3
            // greater than E3 means a range that wraps into the next month.
            for (int SerchNumber = 0; SerchNumber < WPFData.PrivateData[WriteCount].CompData[ChartNumber].MSmonth.Length; SerchNumber++)
            {
                PMSD MSmonthData = WPFData.PrivateData[WriteCount].CompData[ChartNumber].MSmonth[SerchNumber];

                if (string.Compare(PSnumber, MSmonthData.B2) == 0)
                {
                    // Same half-open time rule as every other block: start time at or before the
                    // cell, end time after it.
                    bool StartCheck = (MSmonthData.D5 == Hour && MSmonthData.D6 <= Minute) || MSmonthData.D5 < Hour;
                    bool EndCheck = MSmonthData.E5 > Hour || (MSmonthData.E5 == Hour && MSmonthData.E6 > Minute);

                    if ((MSmonthData.D3 < SelectDay.Day && MSmonthData.E3 > SelectDay.Day) || (MSmonthData.D3 > MSmonthData.E3 && (MSmonthData.D3 < SelectDay.Day || SelectDay.Day < MSmonthData.E3)))
                    {
                        // A day strictly inside the range, or inside a wrapping range such as 25
                        // to 5 (for example day 28 or day 2), is cancelled for every cell.
                        return 0;
                    }
                    else if (MSmonthData.D3 == SelectDay.Day && MSmonthData.E3 == SelectDay.Day)
                    {
                        if (StartCheck && EndCheck)
                        {
                            // When start and end are on the selected day, the cell is cancelled
                            // only between the two times.
                            return 0;
                        }
                    }
                    else if (MSmonthData.D3 == SelectDay.Day)
                    {
                        if (StartCheck)
                        {
                            // On the start day, cells from the start time onward are cancelled.
                            return 0;
                        }
                    }
                    else if (MSmonthData.E3 == SelectDay.Day && EndCheck)
                    {
                        // On the end day, only cells before the end time are cancelled.
                        return 0;
                    }
                }
            }
        }

        //毎年選択方式
        if (Type <= 4)
        {
            // Yearly minus entries are searched for Type 1 to 4. Month and day decide and years
            // are ignored, as in the yearly schedule test.
            for (int SerchNumber = 0; SerchNumber < WPFData.PrivateData[WriteCount].CompData[ChartNumber].MSyear.Length; SerchNumber++)
            {
                PMSD MSyearData = WPFData.PrivateData[WriteCount].CompData[ChartNumber].MSyear[SerchNumber];

                if (string.Compare(PSnumber, MSyearData.B2) == 0)
                {
                    bool StartCheck = (MSyearData.D5 == Hour && MSyearData.D6 <= Minute) || MSyearData.D5 < Hour;
                    bool EndCheck = MSyearData.E5 > Hour || (MSyearData.E5 == Hour && MSyearData.E6 > Minute);

                    if ((MSyearData.D2 < SelectDay.Month && MSyearData.E2 > SelectDay.Month) || (MSyearData.D2 > MSyearData.E2 && (MSyearData.D2 < SelectDay.Month || SelectDay.Month < MSyearData.E2)))
                    {
                        // The selected month lies strictly between D2 and E2, or inside a range
                        // wrapping past December, so the whole day is cancelled.
                        return 0;
                    }
                    else if (MSyearData.D2 == SelectDay.Month && MSyearData.E2 == SelectDay.Month)
                    {
                        // Start and end are in the selected month. Days between D3 and E3 are
                        // cancelled whole, and the two end days are decided by time.
                        if (MSyearData.D3 < SelectDay.Day && MSyearData.E3 > SelectDay.Day)
                        {
                            return 0;
                        }
                        else if (MSyearData.D3 == SelectDay.Day && MSyearData.E3 == SelectDay.Day)
                        {
                            // When start and end fall on the selected day, the cell is cancelled
                            // only inside the time span.
                            if (StartCheck && EndCheck)
                            {
                                return 0;
                            }
                        }
                        else if (MSyearData.D3 == SelectDay.Day)
                        {
                            // On the start day, cells from the start time on are cancelled.
                            if (StartCheck)
                            {
                                return 0;
                            }
                        }
                        else if (MSyearData.E3 == SelectDay.Day && EndCheck)
                        {
                            // On the end day, cells before the end time are cancelled.
                            return 0;
                        }
                    }
                    else if (MSyearData.D2 == SelectDay.Month)
                    {
                        // The range starts in this month and ends in another, so every day after
                        // D3 is cancelled whole.
                        if (MSyearData.D3 < SelectDay.Day)
                        {
                            return 0;
                        }
                        // D3 itself is cancelled only from the start time onward.
                        if (MSyearData.D3 == SelectDay.Day && StartCheck)
                        {
                            return 0;
                        }
                    }
                    else if (MSyearData.E2 == SelectDay.Month)
                    {
                        // The range ends in this month after starting in an earlier one, so days
                        // before E3 are cancelled whole.
                        if (MSyearData.E3 > SelectDay.Day)
                        {
                            return 0;
                        }
                        // E3 itself is cancelled only before the end time.
                        if (MSyearData.E3 == SelectDay.Day && EndCheck)
                        {
                            return 0;
                        }
                    }
                }
            }
        }

        //月日選択方式
        for (int SerchNumber = 0; SerchNumber < WPFData.PrivateData[WriteCount].CompData[ChartNumber].MSselect.Length; SerchNumber++)
        {
            // MSselect is searched for every Type from 1 to 5, so a date-range minus entry can
            // cancel any kind of schedule entry.
            PMSD MSselectData = WPFData.PrivateData[WriteCount].CompData[ChartNumber].MSselect[SerchNumber];

            // As in the other blocks, only a minus entry whose B2 equals PSnumber is considered.
            if (string.Compare(PSnumber, MSselectData.B2) == 0)
            {
                //マイナス予定開始月日時間のデータ
                DateTime MSselectStartDateTimeData = new DateTime(MSselectData.D1, MSselectData.D2, MSselectData.D3, MSselectData.D5, MSselectData.D6, 0);
                //表示セル月日時間のデータ
                DateTime CellDateTimeData = new DateTime(SelectDay.Year, SelectDay.Month, SelectDay.Day, Hour, Minute, 0);

                // The dates are compared in full. The cell start (SelectDay plus Hour and Minute)
                // must be at or after the minus start built from D1 year, D2 month, D3 day, D5
                // hour and D6 minute. Parts that do not form a valid date make DateTime's
                // constructor throw.
                if (DateTime.Compare(CellDateTimeData, MSselectStartDateTimeData) >= 0)
                {
                    //マイナス予定終了月日時間のデータ
                    DateTime MSselectEndDateTimeData = new DateTime(MSselectData.E1, MSselectData.E2, MSselectData.E3, MSselectData.E5, MSselectData.E6, 0);

                    // The end is exclusive, as in the schedule test: a minus entry ending at 14:00
                    // cancels the 13:50 cell but not the 14:00 cell.
                    if (DateTime.Compare(MSselectEndDateTimeData, CellDateTimeData) > 0)
                    {
                        // The cell lies inside the linked date-range minus entry, so the caller's
                        // hit is cancelled.
                        return 0;
                    }
                }
            }
        }

        // No linked minus entry covers the cell, so the caller counts its entry as a hit.
        return 1;
    }
}
