/*
 * Serializable record of four double values; PrivateModeClass keeps one of these in STData.
 */
using System;
using System.Windows;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

[Serializable]
public class SD
{
	#region " コードの定義 "
	public double W;
	public double H;
	public double MW;
	public double MH;
	#endregion
}
