/*
 * Checks TimerAndTimeAlarm's daily use counter in uauc.acd, which holds 31 COUNTDATA entries with
 * the entry for day d at index d-1. It also checks the wrap-safe timer in TimeChecker, the
 * UseConditions file, and the RUCD IPC object.
 */
extern alias TimerAndTimeAlarm;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Xunit;
using Module1 = TimerAndTimeAlarm::Module1;
using WPFData = TimerAndTimeAlarm::WPFData;
using COUNTDATA = TimerAndTimeAlarm::COUNTDATA;
using UseConditions = TimerAndTimeAlarm::UseConditions;
using TimerData = TimerAndTimeAlarm::APPDATA.TimerData;

public class TimerAndTimeAlarmTests
{
    /// <summary>
    /// Runs once before any test, so the folder and the shared BinaryFormatter exist for every
    /// test.
    /// </summary>
    static TimerAndTimeAlarmTests()
    {
        Directory.CreateDirectory(Module1.SAppFolder());
        WPFData.BFormatter = new BinaryFormatter();
    }

    static void WriteCounts(COUNTDATA[] data, DateTime time)
    {
        using (FileStream fs = new FileStream(Module1.SAppFolder() + "uauc.acd", FileMode.Create))
            WPFData.BFormatter.Serialize(fs, data);
        // The file's last write time is what lets ApplicationCounterTRUE tell whether it has
        // already been written today.
        File.SetLastWriteTime(Module1.SAppFolder() + "uauc.acd", time);
    }

    static COUNTDATA[] ReadCounts()
    {
        using (FileStream fs = new FileStream(Module1.SAppFolder() + "uauc.acd", FileMode.Open))
            return (COUNTDATA[])WPFData.BFormatter.Deserialize(fs);
    }

    static COUNTDATA[] Counts(int day)
    {
        COUNTDATA[] data = new COUNTDATA[31];
        // Only the entry for the given day is marked as used.
        for (int i = 0; i < 31; i++) data[i] = new COUNTDATA { use = i == day - 1 };
        return data;
    }

    [Fact]
    public void RunDayIsRecordedOnceAndEarlierDaysStay()
    {
        // The earlier day is always different from today: day 2 when today is the 1st, otherwise
        // day 1.
        int today = DateTime.Now.Day, earlier = today == 1 ? 2 : 1;
        // A file dated yesterday gets today's entry added, and the earlier day's flag is kept.
        WriteCounts(Counts(earlier), DateTime.Now.AddDays(-1));
        Module1.ApplicationCounterTRUE();
        COUNTDATA[] data = ReadCounts();
        Assert.True(data[today - 1].use && data[earlier - 1].use);

        // written today: a second start the same day leaves the file as it is
        WriteCounts(Counts(earlier), DateTime.Now);
        Module1.ApplicationCounterTRUE();
        // When the file is dated today, it is left unchanged, so today's entry stays false.
        Assert.False(ReadCounts()[today - 1].use);
    }

    [Fact]
    public void FirstRunWithoutFileRecordsToday()
    {
        File.Delete(Module1.SAppFolder() + "uauc.acd");
        Module1.ApplicationCounterTRUE();
        Assert.True(ReadCounts()[DateTime.Now.Day - 1].use);
    }

    [Fact]
    public unsafe void TimerFiresOnceAcrossTheTickWrap()
    {
        TimerData t;
        // The timer is set for a 1000 ms interval, and a check made immediately after setting it
        // does not fire.
        Module1.SetTimerData(&t, 1000);
        Assert.Equal(0, Module1.TimeChecker(&t));
        // last reading just before TickCount wrapped: 50 ms later it reads 2^32 lower
        t.LastTick = Environment.TickCount + 4294967296L - 50;
        Assert.Equal(0, Module1.TimeChecker(&t));
        // The upper bound of 999 allows for time passing between statements while staying under
        // the 1000 ms interval.
        Assert.InRange(t.Elapsed, 50, 999);
        t.LastTick -= 1000;
        // Moving LastTick back another 1000 ms pushes the elapsed time past the interval, and the
        // timer fires once.
        Assert.Equal(1, Module1.TimeChecker(&t));
        t.LastTick -= 5000;
        // Even 5000 ms more does not fire it a second time.
        Assert.Equal(0, Module1.TimeChecker(&t));
    }

    [Fact]
    public void UseConditionsRoundTripThroughTheFile()
    {
        WPFData.UCData = new UseConditions();
        Module1.InitUseConditionsFile();
        DateTime last = WPFData.UCData.LastWriteTime.AddSeconds(-5);
        WPFData.UCData.LastWriteTime = last;
        // The seconds between the back-dated LastWriteTime and now are expected to be marked as
        // usable, and LastWriteTime moves forward to at least the present.
        Module1.WriteUseConditions(true, true);

        // Nulling UCData makes LoadUCData rebuild it from the file.
        WPFData.UCData = null;
        Module1.LoadUCData();
        UseConditions u = WPFData.UCData;
        DateTime next = last.AddSeconds(1);
        Assert.True(u.LastWriteTime >= last.AddSeconds(5));
        // Practicable is indexed by week, 0, hour, minute and second. The second right after the
        // old write time is set, but that old second itself is not.
        Assert.True(u.Practicable[u.LastWriteWeek, 0, next.Hour, next.Minute, next.Second]);
        Assert.False(u.Practicable[u.LastWriteWeek, 0, last.Hour, last.Minute, last.Second]);
        Assert.False(u.Effective);
    }

    [Fact]
    public void LongGapFillsAllThirteenWeeks()
    {
        WPFData.UCData = new UseConditions();
        WPFData.UCData.StartWeek = WPFData.UCData.LastWriteWeek = (int)DateTime.Now.DayOfWeek;
        // A gap of 200 days is longer than 13 weeks (91 days), so every week gets filled.
        WPFData.UCData.LastWriteTime = DateTime.Now.AddDays(-200);
        Module1.WriteUseConditions(false, false);
        Assert.True(WPFData.UCData.Effective && WPFData.UCData.AllEffective);
        Assert.Equal(0, WPFData.UCData.LastWritePosition);
    }

    [Fact]
    public void RUCDAnswersOverIpc()
    {
        Module1.RegisterRUCD();
        var r = (TimerAndTimeAlarm::RUCD)Activator.GetObject(typeof(TimerAndTimeAlarm::RUCD), "ipc://TimerAndTimeAlarm/RUCD");
        // The answer is a one-element array holding 0.
        Assert.Equal(new int[1], r.ReceiveUseConditionsInfo());
    }
}
