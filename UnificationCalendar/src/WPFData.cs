/*
 * Keeps the program-wide calendar state in static fields. WPFStaticData holds the data that has no
 * WPF types, and WPFData derives from it to add the WPF window, so code that reaches these fields
 * through either class name uses the same storage. PrivateData holds further PrivateModeClass
 * objects with per-instance fields of the same names. Initializers fix the starting sizes of the
 * text, color, memo, schedule and comp arrays, while the collections, random source, formatter and
 * STData start null.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Static members inherited from WPFStaticData can be written as WPFData.X, but that names the same
/// single field, not a copy.
/// </summary>
class WPFData : WPFStaticData
{
    public static WPF WindowData;
}

// WPF の型を持たない状態（WPF の無いところでも読み込める）
class WPFStaticData
{
    // 選択した日（WindowData.SelectDay と同じもの）
    public static CalendarSelect SelectDay = new CalendarSelect();
    /// <summary>
    /// randint, BFormatter and STData have no initializer, so each stays null until some other code
    /// assigns it.
    /// </summary>
    public static System.Random randint;
    public static BinaryFormatter BFormatter;
    public static SD STData;

    /// <summary>
    /// With 32 slots the text array takes indexes 0 to 31, while the color array's 33 slots reach
    /// index 32, so the two arrays differ in length by one.
    /// </summary>
    public static string[] CalendarTextData = new string[32];
    public static string[] CalendarColorData = new string[33];
    public static string[] MemoData = new string[1];
    public static ObservableCollection<ListClass1> ListCollection1;
    public static ObservableCollection<ListClass2> ListCollectionPSyear;
    public static ObservableCollection<ListClass2> ListCollectionPSmonth;
    public static ObservableCollection<ListClass2> ListCollectionPSweek;
    public static ObservableCollection<ListClass2> ListCollectionPSday;
    public static ObservableCollection<ListClass2> ListCollectionPSselect;
    public static ObservableCollection<ListClass2> ListCollectionPSsearch;
    public static ObservableCollection<ListClass2> ListCollectionMSyear;
    public static ObservableCollection<ListClass2> ListCollectionMSmonth;
    public static ObservableCollection<ListClass2> ListCollectionMSweek;
    public static ObservableCollection<ListClass2> ListCollectionMSday;
    public static ObservableCollection<ListClass2> ListCollectionMSselect;
    public static ObservableCollection<ListClass2> ListCollectionMSsearch;

    public static string CopyCalendarColorData;

    public static int PSyearCounter;
    public static int PSmonthCounter;
    public static int PSweekCounter;
    public static int PSdayCounter;
    public static int PSselectCounter;
    public static int MSyearCounter;
    public static int MSmonthCounter;
    public static int MSweekCounter;
    public static int MSdayCounter;
    public static int MSselectCounter;

    /// <summary>
    /// Each schedule array starts with Length 1 instead of null, so its Length can be read before
    /// any schedule data is stored.
    /// </summary>
    public static SCHEDULEDATA[] PSyear = new SCHEDULEDATA[1];
    public static SCHEDULEDATA[] PSmonth = new SCHEDULEDATA[1];
    public static SCHEDULEDATA[] PSweek = new SCHEDULEDATA[1];
    public static SCHEDULEDATA[] PSday = new SCHEDULEDATA[1];
    public static SCHEDULEDATA[] PSselect = new SCHEDULEDATA[1];
    public static SCHEDULEDATA[] MSyear = new SCHEDULEDATA[1];
    public static SCHEDULEDATA[] MSmonth = new SCHEDULEDATA[1];
    public static SCHEDULEDATA[] MSweek = new SCHEDULEDATA[1];
    public static SCHEDULEDATA[] MSday = new SCHEDULEDATA[1];
    public static SCHEDULEDATA[] MSselect = new SCHEDULEDATA[1];
    public static ListClass2 TempScheduleData;

    public static CompDataClass[] CompData = new CompDataClass[31];
    public static COMPMEMBERDATA[] CompMemberData = new COMPMEMBERDATA[1];
    public static int CompMemberCounter;

    /// <summary>
    /// The single slot holds a null reference until a PrivateModeClass object is assigned to
    /// PrivateData[0].
    /// </summary>
    public static PrivateModeClass[] PrivateData = new PrivateModeClass[1];
}
