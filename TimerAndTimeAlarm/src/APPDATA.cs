using System.Runtime.InteropServices;

//
// Module1.SetTimerData / TimeChecker が読むデータ（009 もリンクする）
//
internal class APPDATA
{
	// +0 動作中フラグ、+8 目標ミリ秒、+16 経過ミリ秒、+24 前回の TickCount
	[StructLayout(LayoutKind.Explicit, Size = 32)]
	internal struct TimerData
	{
		[FieldOffset(0)] public int Active;
		[FieldOffset(8)] public long Time;
		[FieldOffset(16)] public long Elapsed;
		[FieldOffset(24)] public long LastTick;
	}
}
