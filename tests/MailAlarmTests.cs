/*
 * Checks the RAD and RUDD objects that Module1.RemotingStart publishes on the MailAlarm IPC
 * channel. Each object returns one array per ALARMDATA or UseDayData field.
 */
extern alias MailAlarm;
using System;
using Xunit;
using M = MailAlarm;

public class MailAlarmTests
{
    // Served as Main serves them (Module1.RemotingStart), read as another program reads them:
    // every alarm and use day WPFData holds, in order, read at call time.
    [Fact]
    public void RadAndRuddAnswerEveryAlarmAndUseDayOverIpc()
    {
        M::WPFData.AlarmData = new[] {
            new M::ALARMDATA { number = 3, AlarmTime = 638000000000000000UL, name = "朝", memo = "起床" },
            new M::ALARMDATA { number = 7, AlarmTime = 638000000100000000UL, name = "mail" } };
        M::WPFData.UDD = new[] { new M::UseDayData { Year = 2026, Month = 12, Day = 13 }, new M::UseDayData { Year = 2027, Month = 1, Day = 2 } };
        M::Module1.RemotingStart();

        // Activator.GetObject returns a proxy, so each Receive call below travels over the IPC
        // channel.
        var rad = (M::RAD)Activator.GetObject(typeof(M::RAD), "ipc://MailAlarm/MailAlarmRAD");
        var rudd = (M::RUDD)Activator.GetObject(typeof(M::RUDD), "ipc://MailAlarm/MailAlarmRUDD");
        Assert.Equal(new[] { 3, 7 }, rad.ReceiveNumber());
        Assert.Equal(new[] { 638000000000000000UL, 638000000100000000UL }, rad.ReceiveAlarmTime());
        Assert.Equal(new[] { "朝", "mail" }, rad.ReceiveName());
        // The second alarm sets no memo, and its slot comes back as null.
        Assert.Equal(new[] { "起床", null }, rad.ReceiveMemo());
        Assert.Equal(new[] { 2026, 2027 }, rudd.ReceiveYear());
        Assert.Equal(new[] { 12, 1 }, rudd.ReceiveMonth());
        Assert.Equal(new[] { 13, 2 }, rudd.ReceiveDay());

        M::WPFData.AlarmData = new[] { new M::ALARMDATA { number = 9 } };
        // After WPFData.AlarmData is replaced with a one-alarm array, the same proxy returns one
        // number.
        Assert.Equal(new[] { 9 }, rad.ReceiveNumber());
    }
}
