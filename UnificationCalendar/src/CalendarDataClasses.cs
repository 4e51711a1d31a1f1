/*
 * Serializable data holders for the calendar: schedule records, a settings record, a group with
 * parallel name and address arrays, the row classes that list views bind to, and containers that
 * group records by repeat type. The only behaviour is in the two row classes, whose constructors
 * and properties just fill and return backing fields. PMSD records are built field by field in
 * WPF5Button2Event, and SD records are filled from the settings screen and written as XML in
 * SaveSDF. XmlSerializer writes public fields by name, so renaming or retyping a field here
 * changes the stored format.
 */
using System;

[Serializable]
internal class SCHEDULEDATA
{
    public int FileVer;
    public string number;
    public string owner;
    public string type;
    public string Sstring;
    public string Estring;
    public string memo;
    public int Syear;
    public int Smonth;
    public int Sday;
    public int Sweek;
    public int Shour;
    public int Sminute;
    public int Eyear;
    public int Emonth;
    public int Eday;
    public int Eweek;
    public int Ehour;
    public int Eminute;
}

/// <summary>
/// Filled by WPF5Button2Event. B1 is the schedule number and B2 the number it belongs to, which is
/// empty for a new plus schedule. B3 is the chosen repeat-type text and B6 the text of
/// WPF5Textbox11. D1 to D6 and E1 to E6 are two groups of typed values, where D4 and E4 are combo
/// indexes rather than numbers. B4 and B5 are display strings that ScheduleTimeString derives from
/// the D and E groups.
/// </summary>
[Serializable]
public class PMSD
{
    public int A1;
    public string B1;
    public string B2;
    public string B3;
    public string B4;
    public string B5;
    public string B6;
    public int D1;
    public int D2;
    public int D3;
    public int D4;
    public int D5;
    public int D6;
    public int E1;
    public int E2;
    public int E3;
    public int E4;
    public int E5;
    public int E6;
}

/// <summary>
/// C1 to C7 are the red flags for Sunday through Saturday and C8 the holiday flag, in the order of
/// the settings check boxes. W and H are the calendar canvas size. A value of zero or less makes
/// the dialog fall back to 360 by 440.
/// </summary>
[Serializable]
public class SD
{
    public bool C1;
    public bool C2;
    public bool C3;
    public bool C4;
    public bool C5;
    public bool C6;
    public bool C7;
    public bool C8;
    public double W;
    public double H;
}

[Serializable]
public class PM
{
    public string A1;
    public string B1;
    public string B2;
    public string B3;
    public string B4;
    public string B5;
    public string B6;
    public string B7;
    public string B8;
    public string B9;
    public string B10;
    public int C1;
}

[Serializable]
internal class COMPMEMBERDATA
{
    public int FileVer;
    public string GroupName;
    public string[] Name;
    public string[] Address;
}

/// <summary>
/// A one-column row that a "ListData1" binding path reads, as the memo list column does. Its
/// property raises no change notification, so setting it on a row already shown does not refresh
/// the view.
/// </summary>
internal class ListClass1
{
    private string TempData1;

    public string ListData1
    {
        get
        {
            return TempData1;
        }
        set
        {
            TempData1 = value;
        }
    }

    public ListClass1(string D1)
    {
        TempData1 = D1;
    }
}

/// <summary>
/// A row for the day-schedule lists, whose columns bind to Type and ListData1 to ListData3. Number
/// is reused as B1 when the row is edited and as B2 when a minus schedule is added for it. Owner is
/// kept as B2 on edit. The setters raise no change notification, so a shown row only updates when
/// the list is rebuilt.
/// </summary>
internal class ListClass2
{
    private string TempNum1;
    private string TempNum2;
    private string TempName;
    private string TempData1;
    private string TempData2;
    private string TempData3;

    public string Number
    {
        get
        {
            return TempNum1;
        }
        set
        {
            TempNum1 = value;
        }
    }

    public string Owner
    {
        get
        {
            return TempNum2;
        }
        set
        {
            TempNum2 = value;
        }
    }

    public string Type
    {
        get
        {
            return TempName;
        }
        set
        {
            TempName = value;
        }
    }

    public string ListData1
    {
        get
        {
            return TempData1;
        }
        set
        {
            TempData1 = value;
        }
    }

    public string ListData2
    {
        get
        {
            return TempData2;
        }
        set
        {
            TempData2 = value;
        }
    }

    public string ListData3
    {
        get
        {
            return TempData3;
        }
        set
        {
            TempData3 = value;
        }
    }

    public ListClass2(string N, string O, string T, string D1, string D2, string D3)
    {
        TempNum1 = N;
        TempNum2 = O;
        TempName = T;
        TempData1 = D1;
        TempData2 = D2;
        TempData3 = D3;
    }
}

/// <summary>
/// Same ten-slot layout as CompDataClassPM, but holding SCHEDULEDATA records.
/// </summary>
internal class CompDataClass
{
    public SCHEDULEDATA[] PSyear;
    public SCHEDULEDATA[] PSmonth;
    public SCHEDULEDATA[] PSweek;
    public SCHEDULEDATA[] PSday;
    public SCHEDULEDATA[] PSselect;
    public SCHEDULEDATA[] MSyear;
    public SCHEDULEDATA[] MSmonth;
    public SCHEDULEDATA[] MSweek;
    public SCHEDULEDATA[] MSday;
    public SCHEDULEDATA[] MSselect;
}

/// <summary>
/// Holds the ten PMSD arrays for one chart day, plus (PS) and minus (MS), each split by repeat
/// type plus the day's own entries. A slot stays unchanged when its file does not exist.
/// </summary>
internal class CompDataClassPM
{
    public PMSD[] PSyear;
    public PMSD[] PSmonth;
    public PMSD[] PSweek;
    public PMSD[] PSday;
    public PMSD[] PSselect;
    public PMSD[] MSyear;
    public PMSD[] MSmonth;
    public PMSD[] MSweek;
    public PMSD[] MSday;
    public PMSD[] MSselect;
}
