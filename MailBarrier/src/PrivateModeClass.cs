/*
 * Groups private-mode state: mail and card arrays, counters, two row collections and a dialog.
 * WPFData.PrivateData holds an array of these, and DialogBox5 reads ListCollection2 of the entry
 * at WriteCount.
 */
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;

class PrivateModeClass
{
	#region " コードの定義 "
	public string PMFN;
	public string PMF;
	public SD STData;
	public PM PData;
	public ObservableCollection<ListClass1> ListCollection;
	public ObservableCollection<ListClass5> ListCollection2;
	public int MailCounter;
	public int CardCounter;
	public PMMD[] MailData;
    public PMCD[] CardData;
	public DialogBox3 Dialog;
	#endregion
}
