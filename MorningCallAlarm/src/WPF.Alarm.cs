/*
 * Sets, clears and rings the alarm. ClickButton1 turns the time picked in the combo boxes into the
 * next such moment and saves it through Module1.SetAlarm. ShowAlarm then displays AlarmData[0],
 * arms the wake timer, and starts a DispatcherTimer for the remaining time; its tick plays the
 * sound until the dialog closes.
 */
using System;
using System.Windows;
using System.Windows.Threading;

//
// アラームのセット、削除、アラームを鳴らす
//
internal partial class WPF
{
	DispatcherTimer AlarmTimer;

	// アラームセット
	public void ClickButton1( Object sender, RoutedEventArgs args )
	{
		DateTime now = DateTime.Now ;
		// The combo indices are the hour, minute and second. A time not after now moves to
		// tomorrow, so choosing 07:00 at 23:30 rings at 07:00 the next day.
		DateTime D = new DateTime( now.Year, now.Month, now.Day, Module1.ComboBox_GetSelectedIndex( WindowCanvas, "Combo1" ), Module1.ComboBox_GetSelectedIndex( WindowCanvas, "Combo2" ), Module1.ComboBox_GetSelectedIndex( WindowCanvas, "Combo3" ), DateTimeKind.Local ) ;
		if ( DateTime.Compare( now, D ) >= 0 ) D=D.AddDays(1) ;
		// The window title becomes the alarm name, and Combo5's index gives the extra minutes of
		// lead for waking.
		Module1.SetAlarm( Title, Module1.TextBox_GetText( WindowCanvas, "Textbox2" ), D, Module1.ComboBox_GetSelectedIndex( WindowCanvas, "Combo5" ) ) ;
		ShowAlarm() ;
	}

	// 削除
	public void ClickButton2( Object sender, RoutedEventArgs args )
	{
		Module1.DeleteAlarm() ;
		if ( AlarmTimer != null ) AlarmTimer.Stop() ;
		Module1.Label_SetContent( WindowCanvas, "NameText", "" ) ;
		Module1.Label_SetContent( WindowCanvas, "LabelText8", "" ) ;
		Module1.Label_SetContent( WindowCanvas, "LabelText10", "" ) ;
		Module1.Button_SetEnabled( WindowCanvas, "Button2", false ) ;
	}

	// AlarmData[0] を表示して、まだ先なら電源とアラームの時刻をセットする
	public void ShowAlarm()
	{
		DateTime A = DateTime.FromFileTime( (long)WPFData.AlarmData[0].AlarmTime ) ;
		Module1.Label_SetContent( WindowCanvas, "NameText", WPFData.AlarmData[0].name ) ;
		Module1.TextBox_SetText( WindowCanvas, "Textbox2", WPFData.AlarmData[0].memo ) ;
		Module1.Label_SetContent( WindowCanvas, "LabelText8", DateTime.FromFileTime( (long)WPFData.AlarmData[0].ReturnTime ).ToString( "yyyy/MM/dd HH:mm:ss" ) ) ;
		Module1.Label_SetContent( WindowCanvas, "LabelText10", A.ToString( "yyyy/MM/dd HH:mm:ss" ) ) ;
		Module1.Button_SetEnabled( WindowCanvas, "Button2", true ) ;
		// Any earlier countdown is stopped first, so a re-set alarm does not ring twice.
		if ( AlarmTimer != null ) AlarmTimer.Stop() ;
		// A past alarm is only displayed, with no wake timer or countdown.
		if ( A <= DateTime.Now ) return ;
		Module1.SetWakeTimer( WPFData.AlarmData[0].ReturnTime ) ;
		// The interval is the time left, so the tick comes at the alarm time, and RingAlarm stops
		// the timer on its first tick.
		AlarmTimer = new DispatcherTimer { Interval = A - DateTime.Now } ;
		AlarmTimer.Tick += RingAlarm ;
		AlarmTimer.Start() ;
	}

	// アラーム時刻に一度だけ Wave alarm を鳴らし、ロゴのダイアログの ＯＫ で止める
	void RingAlarm( Object sender, EventArgs args )
	{
		AlarmTimer.Stop() ;
		WindowState = WindowState.Normal ;
		Sound player = new Sound() ;
		player.Play() ;
		// DialogBox2Return is cleared before the dialog opens, and the sound is stopped once
		// DialogShow returns.
		Module1.DialogBox2Return = 0 ;
		new DialogBox2( Title, WPFData.AlarmData[0].name + "\n" + WPFData.AlarmData[0].memo, "OK" ).DialogShow() ;
		player.Stop() ;
		player.Close() ;
	}
}
