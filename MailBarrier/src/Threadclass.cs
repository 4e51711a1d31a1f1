/*
 * Static fields only, with no instance state: every access reaches the same shared values, and
 * nothing here synchronizes them.
 */
using System.Windows;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

class Threadclass
{
	#region " コードの定義 "
	public static int CardListFlash;
	public static int E3_R1;
	public static int E3_R2;
	public static int E3_R3;
	public static int E3_R4;
	public static int E3_C1;
	public static CARDDATA NewCard;
	#endregion
}
