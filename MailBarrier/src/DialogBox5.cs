/*
 * Lets the user pick a card from one of two lists and hands its number back in Text.
 * ComboSelectChange wraps the chosen source in a new ListCollectionView: either the private-mode
 * list at PrivateData[WriteCount] or WPFData.ListCollection5. It keeps that view's
 * SortDescriptions so the radio-button handlers can turn the ListData2 sort on and off. Button1 or
 * a double-click writes the result and closes the dialog; Button2 closes it without one.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

partial class DialogBox5 : Window, IDisposable 
{
	#region " コードの定義 "
	public Canvas WindowCanvas = null;
	public SortDescriptionCollection SortDescriptionCollection2;
	/// <summary>
	/// Read by the caller after ShowDialog returns. It stays empty when the dialog closes without a
	/// pick; otherwise card number "12" from the second combo entry gives "112".
	/// </summary>
	public string Text = "";
	public int WriteCount;
	public ListView Listview;
	public Button Button1;
	public Button Button2;
	#endregion
	void ReleaseCanvas()
	{
		this.WindowCanvas = null;
	}
	void DisposeManaged()
	{
		ReleaseCanvas();
	}
	public void CloseEvent(object sender, EventArgs args)
	{
	}
	public void DialogShow()
	{
		Closed += CloseEvent;
		SizeChanged += SizeChangEvent;
		this.ShowDialog();
	}
	public void ComboSelectChange(object sender, SelectionChangedEventArgs args)
	{
		ListCollectionView view = null;
		ComboBox combo = sender as ComboBox;
		if (combo.SelectedIndex == 0)
		{
			view = new ListCollectionView(WPFData.PrivateData[WriteCount].ListCollection2);
		}
		else if (combo.SelectedIndex == 1)
		{
			view = new ListCollectionView(WPFData.ListCollection5);
		}
		this.Listview.ItemsSource = view;
		SortDescriptionCollection2 = view.SortDescriptions;
		// A new view starts unsorted, so the ListData2 sort is applied again here when the second
		// radio button is already checked.
		if (Module1.RadioButton_GetChecked(this.WindowCanvas, "Expand4_Radio2") == true)
		{
			SortDescription sort = new SortDescription("ListData2", ListSortDirection.Ascending);
			SortDescriptionCollection2.Add(sort);
		}
	}
	public void ListDoubleClick(object sender, MouseButtonEventArgs args)
	{
		ClickButton1(null, null);
	}
	public void ClickButton1(object sender, RoutedEventArgs args)
	{
		// -1 means no row is selected, and then the dialog stays open.
		if (Module1.ListView_GetSelectedIndex(this.WindowCanvas, "List1") > -1)
		{
			ListClass5 card = Module1.ListView_GetSelectedItem(this.WindowCanvas, "List1") as ListClass5;
			// The prefix records the source list: 0 for the private-mode list, 1 for
			// ListCollection5.
			if (Module1.ComboBox_GetSelectedIndex(this.WindowCanvas, "Combo1") == 0)
			{
				Text = "0" + card.Number;
			}
			else
			{
				Text = "1" + card.Number;
			}
			Close();
		}
	}
	public void ClickButton2(object sender, RoutedEventArgs args)
	{
		Close();
	}
	public void ClickRadioButton1(object sender, RoutedEventArgs args)
	{
		// SortDescription compares by property name and direction, so this fresh value removes the
		// one added earlier; if none is present, the collection is left unchanged.
		SortDescription sort = new SortDescription("ListData2", ListSortDirection.Ascending);
		SortDescriptionCollection2.Remove(sort);
	}
	public void ClickRadioButton2(object sender, RoutedEventArgs args)
	{
		SortDescription sort = new SortDescription("ListData2", ListSortDirection.Ascending);
		// Attached to Checked, so this runs only when the button becomes checked, and the one
		// description that ClickRadioButton1 removes is added once.
		SortDescriptionCollection2.Add(sort);
	}
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both branches end in ReleaseCanvas, which only drops the WindowCanvas reference; the
		// window is not closed here.
		if (disposing)
			DisposeManaged();
		else
		{
			ReleaseCanvas();
		}
	}
	public new void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
