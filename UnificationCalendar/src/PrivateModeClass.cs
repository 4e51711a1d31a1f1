/// <summary>
/// Holds one set of calendar, memo, schedule-list and counter state as instance fields that carry
/// the same names as WPFStaticData's static fields, so several such sets can exist side by side, as
/// in WPFStaticData.PrivateData. The schedule arrays here use PMSD and CompData uses
/// CompDataClassPM, where the static side uses SCHEDULEDATA and CompDataClass. No field has an
/// initializer, so each reference field starts null and each counter starts at zero until other
/// code fills them.
/// </summary>
class PrivateModeClass
{
    public string PMFN, PMF;
    public string CopyCalendarColorData;
    public SD STData;
    public PM PData;

    /// <summary>
    /// The PS and MS lists each cover six ranges (year, month, week, day, select and search), but
    /// the PMSD arrays and counters below have only five, with no search entry.
    /// </summary>
    public System.Collections.ObjectModel.ObservableCollection<ListClass1> ListCollection1;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionPSyear;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionPSmonth;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionPSweek;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionPSday;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionPSselect;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionPSsearch;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionMSyear;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionMSmonth;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionMSweek;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionMSday;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionMSselect;
    public System.Collections.ObjectModel.ObservableCollection<ListClass2> ListCollectionMSsearch;

    public string[] CalendarTextData;
    public string[] CalendarColorData;
    public string[] MemoData;

    public int PSyearCounter;
    public int PSmonthCounter;
    public int PSweekCounter;
    public int PSdayCounter;
    public int PSselectCounter;
    public int MSyearCounter;
    public int MSmonthCounter;
    public int MSweekCounter;
    public int MSdayCounter;
    public int MSselectCounter;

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
    public ListClass2 TempScheduleData;

    public CompDataClassPM[] CompData;

    // 開いているカレンダーの選択した日（Dialog.SelectDay と同じもの）
    public CalendarSelect SelectDay;

    // The dialog is kept in an object field, so PrivateModeClass also loads where WPF is missing
    // (Mono, the tests); a field of type DialogBox1 would make the whole class fail to load.
    object DialogObject;
    /// <summary>
    /// Reading Dialog before anything is assigned returns null, because casting a null object
    /// reference to DialogBox1 yields null instead of throwing.
    /// </summary>
    public DialogBox1 Dialog { get { return (DialogBox1)DialogObject; } set { DialogObject = value; } }
}
