using System;
using System.Windows.Controls;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.ObjectModel;

class DialogBox6 : Window, IDisposable 
{
	#region " コードの定義 "
	public Canvas WindowCanvas = null;
	/// <summary>
	/// Allowed-sender rows shown in this dialog.
	/// </summary>
	public ObservableCollection<WhiteListClass> ListCollection;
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
	public void PopupOpen(object s, RoutedEventArgs t)
	{
		// MenuItem1 is enabled only while a list entry is selected when the popup opens.
		if (Module1.ListBox_GetSelectedIndex(this.WindowCanvas, "List") >= 0)
		{
			Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem1", true);
		}
	}
	public void PopupClose(object s, RoutedEventArgs t)
	{
		// Disabled on every close so the next open starts disabled unless a row is selected.
		Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem1", false);
	}
	public void DialogShow()
	{
		Closed += CloseEvent;
		// Blocks until the dialog closes.
		ShowDialog();
	}
	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Both branches only drop the canvas reference.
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
