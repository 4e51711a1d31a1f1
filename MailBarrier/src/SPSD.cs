/*
 * Serializable record of seven strings, two ints and two flags; WPFData.ServerData holds an array
 * of them.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

[Serializable]
public class SPSD
{
	#region " コードの定義 "
	public string A1;
	public string A2;
	public string A3;
	public string A4;
	public string A5;
	public string A6;
	public string A7;
	public int B1;
	public int B2;
	public bool C1;
	public bool C2;
	#endregion
}
