/*
 * Edits a list of attachment paths in a modal window and hands the edited array back through
 * DialogShow. The constructor builds a canvas with a FileList box and a two-item context menu
 * whose items are enabled only while the menu is open. PopupClick1 appends a chosen file and
 * PopupClick2 removes the selected one, each changing both the list box and SendAttachFile so that
 * item positions match array positions. A single "" entry stands for an empty list throughout.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

internal class DialogBox2 : System.Windows.Window, IDisposable
{

	/// <summary>
	/// Starts as the caller's own array, not a copy, so writes in place reach the caller until an
	/// Array.Resize replaces it.
	/// </summary>
	public String[] SendAttachFile;

	public System.Windows.Controls.Canvas WindowCanvas;

	public DialogBox2(Window Owner, String[] AttachFile) : base()
	{
		SendAttachFile = AttachFile;
		this.BeginInit();
		WindowCanvas = new Canvas();
		WindowCanvas.BeginInit();
		// The canvas gets its own name scope so that FindName and the Module1 helpers can look up
		// FileList and the menu items by name.
		NameScope.SetNameScope(WindowCanvas, new NameScope());
		WindowCanvas.Width = 400;
		WindowCanvas.Height = 200;
		WindowCanvas.Background = SystemColors.MenuBarBrush;
		WindowCanvas.EndInit();
		this.Title = "Mail Barrier - 添付ファイル";
		this.Icon = System.Windows.Media.Imaging.BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
		this.Owner = Owner;
		this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
		this.FontFamily = WPFData.WindowData.UIFontFamily;
		this.FontSize = WPFData.WindowData.FontSize;
		this.Content = WindowCanvas;
		this.SizeToContent = SizeToContent.WidthAndHeight;
		this.EndInit();

		// 右クリックで追加と削除
		ListBox fileList = Module1.Init_ListBox(WindowCanvas, "FileList");
		fileList.Width = 380;
		fileList.Height = 180;
		Canvas.SetLeft(fileList, 10);
		Canvas.SetTop(fileList, 10);
		// "" entries are not listed, so the single-"" empty marker gives an empty box.
		foreach (String file in SendAttachFile)
		{
			if (file != "") Module1.Add_ListBoxItem(fileList, file);
		}
		ContextMenu popup = Module1.Init_ContextMenu(WindowCanvas, "PopupMenu1");
		popup.EndInit();
		popup.Opened += PopupOpen;
		popup.Closed += PopupClose;
		fileList.ContextMenu = popup;
		String[] headers = { "追加", "削除" };
		// Item 0, named MenuItem1, adds files and item 1, named MenuItem2, deletes them; both
		// start disabled.
		for (Int32 i = 0; i < 2; i++)
		{
			MenuItem menuItem = Module1.Init_MenuItem(WindowCanvas, "MenuItem" + (i + 1));
			menuItem.Header = headers[i];
			menuItem.IsEnabled = false;
			menuItem.EndInit();
			menuItem.Click += i == 0 ? new RoutedEventHandler(PopupClick1) : new RoutedEventHandler(PopupClick2);
			popup.Items.Add(menuItem);
		}
		fileList.EndInit();
		WindowCanvas.Children.Add(fileList);
	}

	private void ClearReferences()
	{
		this.WindowCanvas = null;
	}

	private void ReleaseManaged()
	{
		ClearReferences();
	}

	public void CloseEvent(Object sender, EventArgs args)
	{
	}

	/// <summary>
	/// Adding is allowed whenever WindowData exists; deleting also needs a selected row.
	/// </summary>
	public void PopupOpen(Object sender, RoutedEventArgs args)
	{

		if (WPFData.WindowData != null)
		{
			Module1.MenuItem_SetEnabled(WindowCanvas, "MenuItem1", true);

			if (Module1.ListBox_GetSelectedIndex(WindowCanvas, "FileList") >= 0)
			{
				Module1.MenuItem_SetEnabled(WindowCanvas, "MenuItem2", true);
			}
		}

	}

	public void PopupClose(Object sender, RoutedEventArgs args)
	{
		Module1.MenuItem_SetEnabled(WindowCanvas, "MenuItem1", false);
		Module1.MenuItem_SetEnabled(WindowCanvas, "MenuItem2", false);
	}

	public void PopupClick1(Object sender, RoutedEventArgs args)
	{

		System.Windows.Forms.OpenFileDialog openDialog = new System.Windows.Forms.OpenFileDialog();
		openDialog.FileName = "";
		openDialog.Filter = "すべてのファイル（*.*）|*.*";
		openDialog.FilterIndex = 1;
		openDialog.Title = "添付ファイルの追加";

		if (openDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
		{
			String[] files = SendAttachFile;
			Int32 count = files.Length;

			// [""] becomes [path], overwriting the empty marker; any other array grows by one,
			// e.g. [a, b] becomes [a, b, path].
			if (count == 1)
			{

				if (String.Compare(files[0], "") == 0)
				{
					SendAttachFile[0] = openDialog.FileName;
				}
				else
				{
					Array.Resize(ref SendAttachFile, SendAttachFile.Length + 1);
					files = SendAttachFile;
					files[files.Length - 1] = openDialog.FileName;
				}

			}
			else
			{
				Array.Resize(ref SendAttachFile, count + 1);
				files = SendAttachFile;
				files[files.Length - 1] = openDialog.FileName;
			}

			Module1.Add_ListBoxItem(WindowCanvas.FindName("FileList") as System.Windows.Controls.ListBox, openDialog.FileName);
		}

	}

	/// <summary>
	/// Removes the selected row, then the same index from the array, which lines up because the
	/// only "" entry is the empty marker.
	/// </summary>
	public void PopupClick2(Object sender, RoutedEventArgs args)
	{
		String[] files;
		Int32 index;
		Int32 selected;
		Int32 lastIndex;
		Int32 next;
		Int32 count;

		System.Windows.Controls.ListBox fileList = WindowCanvas.FindName("FileList") as System.Windows.Controls.ListBox;
		selected = fileList.SelectedIndex;
		fileList.Items.RemoveAt(selected);
		files = SendAttachFile;

		count = files.Length;

		// The last remaining path is replaced by "" instead of leaving a zero-length array.
		if (count == 1)
		{
			files[0] = "";
		}
		else
		{
			lastIndex = count - 1;

			if (selected == lastIndex)
			{
				Array.Resize(ref SendAttachFile, lastIndex);
			}
			else
			{
				index = selected;

				// Shifts later entries left, then drops the last slot: [a, b, c] with 0 selected
				// becomes [b, c, c], then [b, c].
				if (selected < lastIndex)
				{
					do
					{
						next = index + 1;
						files[index] = files[next];
						index = next;
						files = SendAttachFile;
					} while (index < files.Length - 1);
				}

				Array.Resize(ref SendAttachFile, SendAttachFile.Length - 1);
			}

		}

	}

	/// <summary>
	/// ShowDialog blocks until the window closes; the array returned may be a new one if add or
	/// delete resized it.
	/// </summary>
	public String[] DialogShow()
	{

		Closed += CloseEvent;

		ShowDialog();

		return SendAttachFile;
	}

	/// <summary>
	/// Both paths only clear WindowCanvas, so the disposing flag changes nothing here.
	/// </summary>
	protected virtual void Dispose(Boolean disposing)
	{
		if (disposing)
		{
			ReleaseManaged();
		}
		else
		{
			ClearReferences();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
