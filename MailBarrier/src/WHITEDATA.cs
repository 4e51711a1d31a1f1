/*
 * One serializable whitelist entry, created by DialogBox6 and stored in WPFData.WhietData.
 */
using System;
using System.Windows;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

[Serializable]
class WHITEDATA
{
	#region " コードの定義 "
	public int FileVer;
	public bool Full;
	public string Address;
	#endregion
}
