extern alias UnificationCalendar;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using Xunit;
using U = UnificationCalendar;

public class UnificationCalendarTests
{
    static ObservableCollection<U::ListClass2> NewList() { return new ObservableCollection<U::ListClass2>(); }

    [Fact]
    public void ScheduleNumberIsTheUtcTimeToTheMillisecond()
    {
        string number = U::Module1.CreateScheduleNumber();
        DateTime time = DateTime.ParseExact(number, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture);
        Assert.InRange((DateTime.UtcNow - time).TotalSeconds, 0, 5);
    }

    // Shared store: plus schedules are found by number in memory, minus schedules by owner in
    // memory and in every <year>\<month>\ms*.psd file, each number once, first memo line shown;
    // deleting a specified-date minus schedule rewrites each of its day files without it.
    [Fact]
    public void SharedStoreSearchFindsAndDeleteRemovesSchedules()
    {
        U::WPFData.BFormatter = new BinaryFormatter();
        U::WPFData.ListCollectionPSsearch = NewList();
        U::WPFData.ListCollectionMSsearch = NewList();
        U::WPFData.ListCollectionMSselect = NewList();
        U::WPFData.PSselectCounter = U::WPFData.PSdayCounter = U::WPFData.PSweekCounter = U::WPFData.PSmonthCounter = 0;
        U::WPFData.PSyear = new[] { new U::SCHEDULEDATA { number = "P1", type = "年一", memo = "会議\r\n3階" } };
        U::WPFData.PSyearCounter = 1;
        U::WPFData.MSdayCounter = U::WPFData.MSweekCounter = U::WPFData.MSmonthCounter = U::WPFData.MSyearCounter = 0;
        string month = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Timer and Time Alarm", "Unification calendar", "9990", "5");
        Directory.CreateDirectory(month);
        var minus = new U::SCHEDULEDATA { FileVer = 1, number = "M1", owner = "P1", type = "指定", Sstring = "9990年5月3日 9時0分", Estring = "9990年5月4日 9時0分", memo = "休み" };
        foreach (string day in new[] { "ms3.psd", "ms4.psd" })
            using (var stream = File.Create(Path.Combine(month, day)))
                new BinaryFormatter().Serialize(stream, new[] { minus, new U::SCHEDULEDATA { number = "M2", owner = "P9", memo = "" } });
        try
        {
            U::Module1.SearchPSExecution("P1\r\n");
            U::Module1.SearchMSExecution("P1\r\n");
            Assert.Equal("会議", Assert.Single(U::WPFData.ListCollectionPSsearch).ListData3);
            U::Module1.DeleteMSExecution(Assert.Single(U::WPFData.ListCollectionMSsearch));
            using (var stream = File.OpenRead(Path.Combine(month, "ms4.psd")))
            {
                var left = Assert.Single((U::SCHEDULEDATA[])new BinaryFormatter().Deserialize(stream));
                Assert.Equal("M2", left.number);
                Assert.Equal(1, left.FileVer);
            }
        }
        finally { Directory.Delete(Path.GetDirectoryName(month), true); }
    }

    static U::PrivateModeClass NewPrivateStore()
    {
        var store = new U::PrivateModeClass { PMF = Path.Combine(Path.GetTempPath(), "uc" + Guid.NewGuid().ToString("N")) + "/", SelectDay = new U::CalendarSelect() };
        store.PSday = new U::PMSD[1];
        store.ListCollectionPSday = NewList();
        store.ListCollectionPSsearch = NewList();
        store.ListCollectionMSsearch = NewList();
        store.ListCollectionMSselect = NewList();
        U::WPFData.PrivateData = new[] { store };
        return store;
    }

    static U::PMSD[] ReadStore(U::PrivateModeClass store, params string[] path)
    {
        using (var stream = File.OpenRead(Path.Combine(store.PMF + "Unification calendar", Path.Combine(path))))
            return (U::PMSD[])new XmlSerializer(typeof(U::PMSD[])).Deserialize(stream);
    }

    // Private store: a daily plus schedule goes to psday.dsd (record 0 flagged A1 = 1) and its list,
    // the code's own search finds it by number, and its delete removes the last entry with the file.
    [Fact]
    public void SavedDailyPlusScheduleIsFoundAndDeleted()
    {
        var store = NewPrivateStore();
        var plus = new U::PMSD { B1 = U::Module1.CreateScheduleNumber(), B2 = "", B3 = "毎日", B4 = "9時0分", B5 = "10時0分", B6 = "朝会\nメモ", D5 = 9, E5 = 10 };
        U::Module1.AddScheduleExecutionPM(0, "ps", plus);

        U::PMSD[] file = ReadStore(store, "psday.dsd");
        Assert.Equal(1, file[0].A1);
        Assert.Equal(plus.B1, Assert.Single(file).B1);
        Assert.Equal("朝会", Assert.Single(store.ListCollectionPSday).ListData3);
        U::Module1.SearchPSExecutionPM(0, plus.B1);
        U::Module1.DeletePSExecutionPM(0, Assert.Single(store.ListCollectionPSsearch));
        Assert.False(File.Exists(store.PMF + "Unification calendar/psday.dsd"));
        Assert.Empty(store.ListCollectionPSday);
        Directory.Delete(store.PMF, true);
    }

    // A specified-date minus schedule is written into each day file from start to end, after what
    // the file already holds; the minus search over those files lists it once, and its delete takes
    // it out of each day file (a file left empty goes).
    [Fact]
    public void SavedSpecifiedMinusScheduleSpansItsDaysAndIsFoundOnceAndDeleted()
    {
        var store = NewPrivateStore();
        var earlier = new U::PMSD { B1 = "M0", B2 = "P0", B3 = "指定", B6 = "", D1 = 2031, D2 = 1, D3 = 31, E1 = 2031, E2 = 1, E3 = 31 };
        var minus = new U::PMSD { B1 = "M1", B2 = "P1", B3 = "指定", B4 = "2031年1月31日 0時0分", B5 = "2031年2月1日 0時0分", B6 = "休み", D1 = 2031, D2 = 1, D3 = 31, E1 = 2031, E2 = 2, E3 = 1 };
        U::Module1.AddScheduleExecutionPM(0, "ms", earlier);
        U::Module1.AddScheduleExecutionPM(0, "ms", minus);

        U::PMSD[] first = ReadStore(store, "2031", "1", "ms31.psd");
        Assert.Equal(new[] { "M0", "M1" }, new[] { first[0].B1, first[1].B1 });
        Assert.Equal(1, first[0].A1);
        Assert.Equal("M1", Assert.Single(ReadStore(store, "2031", "2", "ms1.psd")).B1);
        U::Module1.SearchMSExecutionPM(0, "P1");
        U::Module1.DeleteMSExecutionPM(0, Assert.Single(store.ListCollectionMSsearch));
        Assert.Equal("M0", Assert.Single(ReadStore(store, "2031", "1", "ms31.psd")).B1);
        Assert.False(File.Exists(store.PMF + "Unification calendar/2031/2/ms1.psd"));
        Directory.Delete(store.PMF, true);
    }

    // A monthly or yearly minus schedule whose range runs past the month's or the year's end
    // cancels the days and months in between, in the shared store and in a private store alike.
    [Fact]
    public void MinusRangesRunningPastTheMonthOrYearEndCoverTheDaysBetween()
    {
        var day = new U::CalendarSelect { Year = 2031, Month = 1, Day = 2 };
        U::WPFData.CompData[0] = new U::CompDataClass { MSmonth = new[] { new U::SCHEDULEDATA { owner = "P1", Sday = 25, Eday = 5 } }, MSyear = new[] { new U::SCHEDULEDATA { owner = "P2", Smonth = 11, Emonth = 2 } }, MSselect = new U::SCHEDULEDATA[0] };
        var shared = new U::ChartCompThreadclass(0, 0, day);
        Assert.Equal(0, shared.SearchMinusSchedule(3, "P1", 9, 0, 0));
        Assert.Equal(0, shared.SearchMinusSchedule(4, "P2", 9, 0, 0));

        var store = NewPrivateStore();
        store.CompData = new[] { new U::CompDataClassPM { MSmonth = new[] { new U::PMSD { B2 = "P1", D3 = 25, E3 = 5 } }, MSyear = new[] { new U::PMSD { B2 = "P2", D2 = 11, E2 = 2 } }, MSselect = new U::PMSD[0] } };
        Assert.Equal(0, new U::ChartCompThreadclassPM(0, 0, 0, day).SearchMinusSchedulePM(3, "P1", 9, 0, 0));
        Assert.Equal(0, new U::ChartCompThreadclassPM(0, 0, 0, day).SearchMinusSchedulePM(4, "P2", 9, 0, 0));
        Assert.Equal(1, new U::ChartCompThreadclassPM(0, 0, 0, new U::CalendarSelect { Year = 2031, Month = 6, Day = 15 }).SearchMinusSchedulePM(3, "P1", 9, 0, 0));
    }
}
