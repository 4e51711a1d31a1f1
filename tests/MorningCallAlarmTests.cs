/*
 * Checks MorningCallAlarm's single alarm: that Module1.SetAlarm stores it so LoadAlarm can restore
 * it, that DeleteAlarm removes it, and that ServeAlarm publishes it over IPC through the RAD and
 * RUDD proxies.
 */
extern alias MorningCallAlarm;
using System;
using Microsoft.Win32;
using Xunit;
using Module1 = MorningCallAlarm::Module1;
using WPFData = MorningCallAlarm::WPFData;
using RAD = MorningCallAlarm::RAD;
using RUDD = MorningCallAlarm::RUDD;

public class MorningCallAlarmTests
{
    /// <summary>
    /// A fixed local time lets exact FILETIME values be compared.
    /// </summary>
    static readonly DateTime At = new DateTime(2030, 3, 5, 6, 30, 0, DateTimeKind.Local);

    [Fact]
    public void AlarmIsSavedAndLoadedBack()
    {
        Module1.SetAlarm("Morning call Alarm", "Memo1", At, 4);
        // Nulling the in-memory entries means LoadAlarm must refill them from storage.
        WPFData.AlarmData[0] = null;
        WPFData.UDD[0] = null;
        Assert.True(Module1.LoadAlarm());
        Assert.Equal("Memo1", WPFData.AlarmData[0].memo);
        Assert.Equal(At, DateTime.FromFileTime((long)WPFData.AlarmData[0].AlarmTime));
        // With 4 passed to SetAlarm, ReturnTime reads five minutes before the alarm time.
        Assert.Equal(At.AddMinutes(-5), DateTime.FromFileTime((long)WPFData.AlarmData[0].ReturnTime));
        Assert.Equal(5, WPFData.UDD[0].Day);
        // The 4 passed to SetAlarm is stored as MinuteMinus under the program's key in
        // HKEY_CURRENT_USER.
        Assert.Equal(4, Registry.CurrentUser.OpenSubKey("Software\\Timer and Time Alarm\\Morning call Alarm").GetValue("MinuteMinus"));
        Module1.DeleteAlarm();
        Assert.False(Module1.LoadAlarm());
    }

    [Fact]
    public void AlarmIsReadThroughIpc()
    {
        Module1.SetAlarm("Morning call Alarm", "Memo2", At, 0);
        Module1.ServeAlarm();
        RAD rad = (RAD)Activator.GetObject(typeof(RAD), "ipc://MorningCallAlarm/MorningCallAlarmRAD");
        RUDD rudd = (RUDD)Activator.GetObject(typeof(RUDD), "ipc://MorningCallAlarm/MorningCallAlarmRUDD");
        // This shows the object is a remoting proxy and not a local instance.
        Assert.True(System.Runtime.Remoting.RemotingServices.IsTransparentProxy(rad));
        Assert.Equal("Memo2", rad.ReceiveMemo()[0]);
        Assert.Equal((ulong)At.ToFileTime(), rad.ReceiveAlarmTime()[0]);
        Assert.Equal(new[] { 2030, 3, 5 }, new[] { rudd.ReceiveYear()[0], rudd.ReceiveMonth()[0], rudd.ReceiveDay()[0] });
        Module1.DeleteAlarm();
    }
}
