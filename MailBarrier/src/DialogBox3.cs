/*
 * A WPF window that lists stored mails and business-card records for one entry of
 * WPFData.PrivateData, chosen by WriteCount, and holds a compose panel for sending new mail.
 * DialogShow reads card.csd and then mail.mhd from the entry's PMF folder with XmlSerializer, and
 * fills ListCollection2 and ListCollection one record at a time. MailCounter and CardCounter
 * record how many array entries are already in the lists, so GetMailRenewList and GetCardRenewList
 * append only newer entries. Opening mails or editing a card note writes the whole array back with
 * element 0's A1 set to 1, which is the marker the loaders require before filling any list. The
 * expander handlers open one panel at a time, and ExpandSizeChang lays out the compose controls
 * for the chosen body format.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Xml.Serialization;

internal partial class DialogBox3 : Window, IDisposable
{
    /// <summary>
    /// Index into WPFData.PrivateData naming the entry whose files, arrays, counters and list
    /// collections every method here reads and writes; it must be set before DialogShow runs.
    /// </summary>
    public int WriteCount;
    /// <summary>
    /// Attachment list passed to Module1.CreateMailData; ClickButton2 resets it to one empty string
    /// and ClickButton3 replaces it with what Module1.ShowDialogBox2 returns.
    /// </summary>
    public string[] SendAttachFile;
    /// <summary>
    /// Three strings passed to CreateMailData only in mode 31; ClickButton2 and ToggleButtonOFF1
    /// blank slots 0 to 2, so the array must hold at least three elements.
    /// </summary>
    public string[] CardData;
    public Canvas WindowCanvas;
    /// <summary>
    /// Sort rules that ClickRadioButton2 extends and ClickRadioButton1 shrinks by an ascending sort
    /// on ListData2.
    /// </summary>
    public SortDescriptionCollection SortDescriptionCollection2;
    public Rectangle Slide1;
    public Label SlideText1;
    public ListView Listview1;
    /// <summary>
    /// ETextbox1 is cut at its first ';' before sending, ETextbox3 and ETextbox4 are the body boxes
    /// that ExpandSizeChang shows or hides, and ETextbox4 is reset to an HTML skeleton.
    /// </summary>
    public TextBox ETextbox1;
    public TextBox ETextbox2;
    public TextBox ETextbox3;
    public TextBox ETextbox4;
    /// <summary>
    /// ClickButton1 disables EButton1, and ClickButton2 and ExpandOpen1 enable it again.
    /// </summary>
    public Button EButton1;
    public Button EButton2;
    public Button EButton3;
    public Label ETextText;
    public Label EHtmlText;

    /// <summary>
    /// Only the canvas reference is released; the disposing flag is not consulted.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        this.WindowCanvas = null;
    }

    public void Dispose()
    {
        this.Dispose(true);
        GC.SuppressFinalize(this);
    }

    public void DialogShow()
    {
        this.Loaded += new RoutedEventHandler(this.InitEvent);
        base.Closed += new EventHandler(this.CloseEvent);
        this.Show();
        this.SizeChanged += new SizeChangedEventHandler(this.SizeChangEvent);
        // Cards are loaded before mails because PMRenewListItem1 looks up each mail's C3 among the
        // first CardCounter cards. In the other order, no mail would get a card note on first
        // display.
        if (File.Exists(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier\\card.csd"))
        {
            int index;
            XmlSerializer serializer = new XmlSerializer(typeof(PMCD[]));
            using (FileStream stream = new FileStream(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier\\card.csd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
            {
                WPFData.PrivateData[this.WriteCount].CardData = serializer.Deserialize(stream) as PMCD[];
            }
            // The list is filled only when the first record carries A1 == 1, the flag every save
            // in this class sets on element 0, so the file must hold at least one record.
            // CardCounter becomes the full length, so a later GetCardRenewList adds nothing until
            // the file grows.
            if (WPFData.PrivateData[this.WriteCount].CardData[0].A1 == 1)
            {
                WPFData.PrivateData[this.WriteCount].CardCounter = WPFData.PrivateData[this.WriteCount].CardData.Length;
                index = 0;
                while (index < WPFData.PrivateData[this.WriteCount].CardData.Length)
                {
                    this.PMRenewListItem2(index);
                    index++;
                }
            }
        }
        else
        {
            // Without a card file the counter is reset and slot 0 of the existing CardData array
            // is replaced with a new PMCD, so the array must already have at least one element.
            WPFData.PrivateData[this.WriteCount].CardCounter = 0;
            WPFData.PrivateData[this.WriteCount].CardData[0] = new PMCD();
        }
        if (File.Exists(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier\\mail.mhd"))
        {
            int index;
            XmlSerializer serializer = new XmlSerializer(typeof(PMMD[]));
            using (FileStream stream = new FileStream(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier\\mail.mhd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
            {
                WPFData.PrivateData[this.WriteCount].MailData = serializer.Deserialize(stream) as PMMD[];
            }
            // This is the same A1 check as for cards. With 12 stored mails, MailCounter becomes 12
            // and items 0 to 11 are appended to ListCollection in file order.
            if (WPFData.PrivateData[this.WriteCount].MailData[0].A1 == 1)
            {
                WPFData.PrivateData[this.WriteCount].MailCounter = WPFData.PrivateData[this.WriteCount].MailData.Length;
                index = 0;
                while (index < WPFData.PrivateData[this.WriteCount].MailData.Length)
                {
                    this.PMRenewListItem1(index);
                    index++;
                }
            }
        }
        else
        {
            // When there is no mail file, the counter is zeroed and slot 0 is replaced, as for
            // cards.
            WPFData.PrivateData[this.WriteCount].MailCounter = 0;
            WPFData.PrivateData[this.WriteCount].MailData[0] = new PMMD();
        }
    }

    /// <summary>
    /// Re-reads mail.mhd and appends only the records at or beyond MailCounter. For example, if
    /// MailCounter is 5 and the file now holds 8 records, indices 5, 6 and 7 are added and
    /// MailCounter becomes 8. If the file holds fewer records than MailCounter, nothing is added
    /// and the counter drops to the new length. A first record without A1 == 1 leaves the list and
    /// counter unchanged, although MailData has already been replaced by then.
    /// </summary>
    public void GetMailRenewList()
    {
        if (File.Exists(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier\\mail.mhd"))
        {
            int index;
            XmlSerializer serializer = new XmlSerializer(typeof(PMMD[]));
            using (FileStream stream = new FileStream(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier\\mail.mhd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
            {
                WPFData.PrivateData[this.WriteCount].MailData = serializer.Deserialize(stream) as PMMD[];
            }
            if (WPFData.PrivateData[this.WriteCount].MailData[0].A1 == 1)
            {
                index = WPFData.PrivateData[this.WriteCount].MailCounter;
                while (index < WPFData.PrivateData[this.WriteCount].MailData.Length)
                {
                    this.PMRenewListItem1(index);
                    index++;
                }
                WPFData.PrivateData[this.WriteCount].MailCounter = WPFData.PrivateData[this.WriteCount].MailData.Length;
            }
        }
    }

    /// <summary>
    /// Card counterpart of GetMailRenewList, with the same rule of appending from CardCounter
    /// onward; items already in ListCollection2 are not rebuilt even if their records changed.
    /// </summary>
    public void GetCardRenewList()
    {
        if (File.Exists(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier\\card.csd"))
        {
            int index;
            XmlSerializer serializer = new XmlSerializer(typeof(PMCD[]));
            using (FileStream stream = new FileStream(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier\\card.csd", System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite))
            {
                WPFData.PrivateData[this.WriteCount].CardData = serializer.Deserialize(stream) as PMCD[];
            }
            if (WPFData.PrivateData[this.WriteCount].CardData[0].A1 == 1)
            {
                index = WPFData.PrivateData[this.WriteCount].CardCounter;
                while (index < WPFData.PrivateData[this.WriteCount].CardData.Length)
                {
                    this.PMRenewListItem2(index);
                    index++;
                }
                WPFData.PrivateData[this.WriteCount].CardCounter = WPFData.PrivateData[this.WriteCount].CardData.Length;
            }
        }
    }

    /// <summary>
    /// Opens each selected mail with Module1.ShowDialogBox1, then gives it the ' 済' mark in the
    /// list and sets B1 in MailData, and finally rewrites mail.mhd.
    /// </summary>
    public void MailOpen()
    {
        int i;
        int index;
        int count = 0;
        ListClass1[] opened = new ListClass1[0];
        IEnumerator enumerator = this.Listview1.SelectedItems.GetEnumerator();
        while (enumerator.MoveNext())
        {
            // The PMFN file is checked once per selected item; when it is missing the item is
            // skipped and stays unmarked.
            if (File.Exists(WPFData.PrivateData[this.WriteCount].PMFN))
            {
                ListClass1 current = enumerator.Current as ListClass1;
                Module1.ShowDialogBox1(this, true, "", this.WriteCount, current.Number);
                count++;
                // The array grows by one for each shown mail, so only the mails actually shown are
                // marked below.
                Array.Resize<ListClass1>(ref opened, count);
                opened[count - 1] = current;
            }
        }
        for (i = 0; i < opened.Length; i++)
        {
            // The mark is set on the object before it is removed and re-added, so the entry moved
            // to the end of ListCollection carries it; it is then selected again through Module1.
            opened[i].ListData4 = " 済";
            WPFData.PrivateData[this.WriteCount].ListCollection.RemoveAt(WPFData.PrivateData[this.WriteCount].ListCollection.IndexOf(opened[i]));
            WPFData.PrivateData[this.WriteCount].ListCollection.Add(opened[i]);
            Module1.ListView_SetSelectedItem(this.WindowCanvas, "List1", opened[i]);
            index = 0;
            // Only the first MailCounter records are scanned, and every record whose C1 equals the
            // item's Number gets B1 = true, so duplicate numbers are all flagged.
            while (index < WPFData.PrivateData[this.WriteCount].MailCounter)
            {
                if (WPFData.PrivateData[this.WriteCount].MailData[index].C1 == opened[i].Number)
                {
                    WPFData.PrivateData[this.WriteCount].MailData[index].B1 = true;
                }
                index++;
            }
        }
        // The file is rewritten even when no item was shown. FileMode.Create truncates any
        // existing mail.mhd, element 0's A1 is set to 1 so that the loaders accept the file, and
        // CreateDirectory does nothing when the folder already exists.
        XmlSerializer serializer = new XmlSerializer(typeof(PMMD[]));
        Directory.CreateDirectory(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier");
        FileStream stream = new FileStream(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier\\mail.mhd", System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
        WPFData.PrivateData[this.WriteCount].MailData[0].A1 = 1;
        serializer.Serialize(stream, WPFData.PrivateData[this.WriteCount].MailData);
        stream.Close();
    }

    /// <summary>
    /// Sizes the compose canvas to the window canvas and arranges the body boxes for the checked
    /// radio button: Expand1_Radio1 shows only ETextbox3, Expand1_Radio2 only ETextbox4, and
    /// Expand1_Radio3 both side by side. For example, on an 800 by 600 canvas under Radio3, each
    /// box is 800 × 0.5 − 20 = 380 wide and 600 − 220 = 380 high, and ETextbox4 starts at x = 400.
    /// If no radio button is checked, the body boxes keep their previous layout.
    /// </summary>
    public void ExpandSizeChang()
    {
        Canvas canvas = this.WindowCanvas.FindName("ExpandCanvas1") as Canvas;
        canvas.Width = this.WindowCanvas.Width;
        canvas.Height = this.WindowCanvas.Height;
        this.ETextbox1.Width = this.WindowCanvas.Width - 80.0;
        this.ETextbox2.Width = this.WindowCanvas.Width - 80.0;
        Canvas.SetLeft(this.EButton3, this.WindowCanvas.Width - 110.0);
        if (Module1.RadioButton_GetChecked(canvas, "Expand1_Radio1"))
        {
            this.ETextText.Visibility = System.Windows.Visibility.Visible;
            this.ETextbox3.Width = this.WindowCanvas.Width - 30.0;
            this.ETextbox3.Height = this.WindowCanvas.Height - 220.0;
            this.ETextbox3.Visibility = System.Windows.Visibility.Visible;
            this.EHtmlText.Visibility = System.Windows.Visibility.Hidden;
            this.ETextbox4.Visibility = System.Windows.Visibility.Hidden;
        }
        else if (Module1.RadioButton_GetChecked(canvas, "Expand1_Radio2"))
        {
            this.ETextText.Visibility = System.Windows.Visibility.Hidden;
            this.ETextbox3.Visibility = System.Windows.Visibility.Hidden;
            Canvas.SetLeft(this.EHtmlText, 10.0);
            this.EHtmlText.Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(this.ETextbox4, 10.0);
            this.ETextbox4.Width = this.WindowCanvas.Width - 30.0;
            this.ETextbox4.Height = this.WindowCanvas.Height - 220.0;
            this.ETextbox4.Visibility = System.Windows.Visibility.Visible;
        }
        else if (Module1.RadioButton_GetChecked(canvas, "Expand1_Radio3"))
        {
            this.ETextText.Visibility = System.Windows.Visibility.Visible;
            this.ETextbox3.Width = (this.WindowCanvas.Width * 0.5) - 20.0;
            this.ETextbox3.Height = this.WindowCanvas.Height - 220.0;
            this.ETextbox3.Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(this.EHtmlText, this.WindowCanvas.Width * 0.5);
            this.EHtmlText.Visibility = System.Windows.Visibility.Visible;
            Canvas.SetLeft(this.ETextbox4, this.WindowCanvas.Width * 0.5);
            this.ETextbox4.Width = (this.WindowCanvas.Width * 0.5) - 20.0;
            this.ETextbox4.Height = this.WindowCanvas.Height - 220.0;
            this.ETextbox4.Visibility = System.Windows.Visibility.Visible;
        }
        // EButton1 and EButton2 sit 63 units above the canvas bottom and 100 apart; with a width
        // of 800 they land at x = 590 and x = 690, which is also the x of EButton3.
        Canvas.SetLeft(this.EButton1, this.WindowCanvas.Width - 210.0);
        Canvas.SetTop(this.EButton1, canvas.Height - 63.0);
        Canvas.SetLeft(this.EButton2, this.WindowCanvas.Width - 110.0);
        Canvas.SetTop(this.EButton2, canvas.Height - 63.0);
    }

    /// <summary>
    /// Appends one ListClass1 for MailData[Number] to ListCollection. C1 becomes the item number,
    /// and B1 decides whether the ' 済' mark is shown.
    /// </summary>
    public void PMRenewListItem1(int Number)
    {
        PMMD mail = WPFData.PrivateData[this.WriteCount].MailData[Number];
        ListClass1 item;
        if ((WPFData.PrivateData[this.WriteCount].CardCounter > 0) && (string.Compare(mail.C3, "") != 0))
        {
            string note = "";
            // Only the first matching card is used, and its non-empty B4 is appended to C2: a C2
            // of 'xyz' with a B4 of 'abc' is shown as 'xyz ： abc'. A match with an empty B4 stops
            // the search and adds no note.
            for (int i = 0; i < WPFData.PrivateData[this.WriteCount].CardCounter; i++)
            {
                if (string.Compare(mail.C3, WPFData.PrivateData[this.WriteCount].CardData[i].B3) == 0)
                {
                    if (string.Compare(WPFData.PrivateData[this.WriteCount].CardData[i].B4, "") != 0)
                    {
                        note = " ： " + WPFData.PrivateData[this.WriteCount].CardData[i].B4;
                    }
                    break;
                }
            }
            if (mail.B1)
            {
                item = new ListClass1(mail.C1, mail.C4, mail.C2 + note, mail.C10, mail.C9, " 済");
            }
            else
            {
                item = new ListClass1(mail.C1, mail.C4, mail.C2 + note, mail.C10, mail.C9, "");
            }
        }
        else if (mail.B1)
        {
            item = new ListClass1(mail.C1, mail.C4, mail.C2, mail.C10, mail.C9, " 済");
        }
        else
        {
            item = new ListClass1(mail.C1, mail.C4, mail.C2, mail.C10, mail.C9, "");
        }
        WPFData.PrivateData[this.WriteCount].ListCollection.Add(item);
    }

    /// <summary>
    /// Appends one ListClass5 for CardData[Number] to ListCollection2; cards whose C1 is false get
    /// the ' ○' mark and the others an empty mark, the same rule PopupClick6 uses when it rebuilds
    /// an edited card.
    /// </summary>
    public void PMRenewListItem2(int Number)
    {
        PMCD card = WPFData.PrivateData[this.WriteCount].CardData[Number];
        ListClass5 item;
        if (card.C1)
        {
            item = new ListClass5(card.B3, "", card.B1, card.B2, card.B4);
        }
        else
        {
            item = new ListClass5(card.B3, " ○", card.B1, card.B2, card.B4);
        }
        WPFData.PrivateData[this.WriteCount].ListCollection2.Add(item);
    }

    /// <summary>
    /// Saves through SaveSDF, detaches this dialog from its entry, then trims trailing PrivateData
    /// entries that have no dialog. For example, with three entries whose Dialog values are set,
    /// null and null, the array shrinks to one. Only entries after the last non-null Dialog are
    /// removed, so earlier indices keep their meaning. The array is not trimmed when it has one
    /// entry, or when every Dialog is null, because the loop resizes only on finding a non-null
    /// one.
    /// </summary>
    public void CloseEvent(object sender, EventArgs args)
    {
        this.SaveSDF();
        WPFData.PrivateData[this.WriteCount].Dialog = null;
        if (WPFData.PrivateData.Length != 1)
        {
            int upperBound;
            for (upperBound = WPFData.PrivateData.Length; upperBound > 0; upperBound--)
            {
                if (WPFData.PrivateData[upperBound - 1].Dialog != null)
                {
                    Array.Resize<PrivateModeClass>(ref WPFData.PrivateData, upperBound);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Highlights an expander while the pointer is over it; MouseLeave5 clears the highlight only
    /// when the expander is collapsed, so an open one stays highlighted.
    /// </summary>
    public void MouseEnter5(object sender, System.Windows.Input.MouseEventArgs e)
    {
        (sender as Expander).Background = SystemColors.MenuBarBrush;
    }

    public void MouseLeave5(object sender, System.Windows.Input.MouseEventArgs e)
    {
        Expander expander = sender as Expander;
        if (!expander.IsExpanded)
        {
            expander.Background = Brushes.Transparent;
        }
    }

    /// <summary>
    /// Expand1, Expand2 and Expand4 work as an accordion: opening one collapses the other two.
    /// </summary>
    public void ExpandOpen1(object sender, RoutedEventArgs args)
    {
        (this.WindowCanvas.FindName("Expand2") as Expander).IsExpanded = false;
        (this.WindowCanvas.FindName("Expand4") as Expander).IsExpanded = false;
        Expander expander = sender as Expander;
        expander.Background = SystemColors.MenuBarBrush;
        Thickness thickness = new Thickness(3.0);
        expander.BorderThickness = thickness;
        // Expand1 fills the whole window canvas, re-enables sending and re-runs the compose
        // layout. ExpandClose1 restores both its width and height, because only this expander
        // changes its height.
        expander.Width = this.WindowCanvas.Width;
        expander.Height = this.WindowCanvas.Height;
        this.EButton1.IsEnabled = true;
        this.ExpandSizeChang();
    }

    public void ExpandOpen2(object sender, RoutedEventArgs args)
    {
        (this.WindowCanvas.FindName("Expand1") as Expander).IsExpanded = false;
        (this.WindowCanvas.FindName("Expand4") as Expander).IsExpanded = false;
        Expander expander = sender as Expander;
        expander.Background = SystemColors.MenuBarBrush;
        Thickness thickness = new Thickness(3.0);
        expander.BorderThickness = thickness;
        // Expand2 and Expand4 only widen, to fixed widths of 338 and 563; their close handlers
        // restore the width of 100.
        expander.Width = 338.0;
    }

    public void ExpandOpen4(object sender, RoutedEventArgs args)
    {
        (this.WindowCanvas.FindName("Expand1") as Expander).IsExpanded = false;
        (this.WindowCanvas.FindName("Expand2") as Expander).IsExpanded = false;
        Expander expander = sender as Expander;
        expander.Background = SystemColors.MenuBarBrush;
        Thickness thickness = new Thickness(3.0);
        expander.BorderThickness = thickness;
        expander.Width = 563.0;
    }

    public void ExpandClose1(object sender, RoutedEventArgs args)
    {
        Expander expander = sender as Expander;
        expander.Background = Brushes.Transparent;
        Thickness thickness = new Thickness(0.0);
        expander.BorderThickness = thickness;
        expander.Width = 100.0;
        expander.Height = 21.0;
    }

    public void ExpandClose2(object sender, RoutedEventArgs args)
    {
        Expander expander = sender as Expander;
        expander.Background = Brushes.Transparent;
        Thickness thickness = new Thickness(0.0);
        expander.BorderThickness = thickness;
        expander.Width = 100.0;
    }

    public void ExpandClose4(object sender, RoutedEventArgs args)
    {
        Expander expander = sender as Expander;
        expander.Background = Brushes.Transparent;
        Thickness thickness = new Thickness(0.0);
        expander.BorderThickness = thickness;
        expander.Width = 100.0;
    }

    /// <summary>
    /// Does nothing unless List1 has a selection; otherwise every selected mail is opened through
    /// MailOpen.
    /// </summary>
    public void ListDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs args)
    {
        if (Module1.ListView_GetSelectedIndex(this.WindowCanvas, "List1") > -1)
        {
            this.MailOpen();
        }
    }

    /// <summary>
    /// PopupClick6 does not use its arguments, so it is called with nulls.
    /// </summary>
    public void ListDoubleClick2(object sender, System.Windows.Input.MouseButtonEventArgs args)
    {
        if (Module1.ListBox_GetSelectedIndex(this.WindowCanvas, "List5") >= 0)
        {
            this.PopupClick6(null, null);
        }
    }

    /// <summary>
    /// The menu items are enabled only when WPFData.WindowData exists and List1 has a selection;
    /// PopupClose1 disables them again, so each opening of the menu starts from the disabled state.
    /// </summary>
    public void PopupOpen1(object sender, RoutedEventArgs args)
    {
        if ((WPFData.WindowData != null) && (Module1.ListBox_GetSelectedIndex(this.WindowCanvas, "List1") >= 0))
        {
            Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem1", true);
            Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem3", true);
        }
    }

    public void PopupClose1(object sender, RoutedEventArgs args)
    {
        Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem1", false);
        Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem3", false);
    }

    /// <summary>
    /// MenuItem7 stays disabled both when the menu opens and when it closes.
    /// </summary>
    public void PopupOpen3(object sender, RoutedEventArgs args)
    {
        if ((WPFData.WindowData != null) && (Module1.ListBox_GetSelectedIndex(this.WindowCanvas, "List5") >= 0))
        {
            Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem6", true);
            Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem7", false);
            Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem8", true);
        }
    }

    public void PopupClose3(object sender, RoutedEventArgs args)
    {
        Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem6", false);
        Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem7", false);
        Module1.MenuItem_SetEnabled(this.WindowCanvas, "MenuItem8", false);
    }

    public void PopupClick1(object sender, RoutedEventArgs args)
    {
        if (Module1.ListView_GetSelectedIndex(this.WindowCanvas, "List1") > -1)
        {
            this.MailOpen();
        }
    }

    public void PopupClick6(object sender, RoutedEventArgs args)
    {
        int index;
        string text = Module1.ShowDialogBox4(this);
        if (string.Compare(text, "/*@@*/") != 0)
        {
            // The index is read before the item is removed, so Insert puts the rebuilt item back
            // in the same position: the third row stays third. If none of the first CardCounter
            // cards matches, nothing is saved or changed.
            int selectedIndex = Module1.ListView_GetSelectedIndex(this.WindowCanvas, "List5");
            ListClass5 selected = Module1.ListView_GetSelectedItem(this.WindowCanvas, "List5") as ListClass5;
            for (index = 0; index < WPFData.PrivateData[this.WriteCount].CardCounter; index++)
            {
                if (string.Compare(WPFData.PrivateData[this.WriteCount].CardData[index].B3, selected.Number) == 0)
                {
                    WPFData.PrivateData[this.WriteCount].CardData[index].B4 = text;
                    XmlSerializer serializer = new XmlSerializer(typeof(PMCD[]));
                    // FileMode.Create truncates the existing card.csd before the whole array is
                    // written.
                    FileStream stream = new FileStream(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier\\card.csd", System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite, System.IO.FileShare.ReadWrite);
                    WPFData.PrivateData[this.WriteCount].CardData[0].A1 = 1;
                    serializer.Serialize(stream, WPFData.PrivateData[this.WriteCount].CardData);
                    stream.Close();
                    WPFData.PrivateData[this.WriteCount].ListCollection2.Remove(selected);
                    if (WPFData.PrivateData[this.WriteCount].CardData[index].C1)
                    {
                        WPFData.PrivateData[this.WriteCount].ListCollection2.Insert(selectedIndex, new ListClass5(WPFData.PrivateData[this.WriteCount].CardData[index].B3, "", WPFData.PrivateData[this.WriteCount].CardData[index].B1, WPFData.PrivateData[this.WriteCount].CardData[index].B2, WPFData.PrivateData[this.WriteCount].CardData[index].B4));
                    }
                    else
                    {
                        WPFData.PrivateData[this.WriteCount].ListCollection2.Insert(selectedIndex, new ListClass5(WPFData.PrivateData[this.WriteCount].CardData[index].B3, " ○", WPFData.PrivateData[this.WriteCount].CardData[index].B1, WPFData.PrivateData[this.WriteCount].CardData[index].B2, WPFData.PrivateData[this.WriteCount].CardData[index].B4));
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Changing the body-format radio buttons re-runs the compose layout.
    /// </summary>
    public void MailTypeChang(object sender, RoutedEventArgs args)
    {
        this.ExpandSizeChang();
    }

    public void ClickButton1(object sender, RoutedEventArgs args)
    {
        // The send button stays disabled until the form is cleared or the compose panel is opened
        // again, which prevents sending the same mail twice by accident.
        this.EButton1.IsEnabled = false;
        Canvas canvas = this.WindowCanvas.FindName("ExpandCanvas1") as Canvas;
        // Everything from the first ';' onward is dropped, so 'aaa;bbb' becomes 'aaa'; text
        // without a ';' is sent unchanged.
        if (this.ETextbox1.Text.Contains(";"))
        {
            this.ETextbox1.Text = this.ETextbox1.Text.Substring(0, this.ETextbox1.Text.IndexOf(";"));
        }
        // With the toggle on, mode 31 is used and the card fields are passed; otherwise mode
        // 21 without them.
        if (Module1.ToggleButton_GetChecked(this.WindowCanvas, "Expand1_ToggleButton1"))
        {
            Module1.CreateMailData(31, WPFData.PrivateData[this.WriteCount].PData.B1, canvas, this.ETextbox1, this.ETextbox2, this.ETextbox3, this.ETextbox4, this.SendAttachFile, WPFData.PrivateData[this.WriteCount].PData, this.CardData);
        }
        else
        {
            Module1.CreateMailData(21, WPFData.PrivateData[this.WriteCount].PData.B1, canvas, this.ETextbox1, this.ETextbox2, this.ETextbox3, this.ETextbox4, this.SendAttachFile, WPFData.PrivateData[this.WriteCount].PData, null);
        }
    }

    /// <summary>
    /// Resets the compose form: the attachments shrink to a single empty entry, the three card
    /// fields and the toggle are cleared, the HTML box gets an empty document skeleton, and sending
    /// is enabled again.
    /// </summary>
    public void ClickButton2(object sender, RoutedEventArgs args)
    {
        Array.Resize<string>(ref this.SendAttachFile, 1);
        this.SendAttachFile[0] = "";
        this.CardData[0] = "";
        this.CardData[1] = "";
        this.CardData[2] = "";
        Module1.ToggleButton_SetChecked(this.WindowCanvas, "Expand1_ToggleButton1", false);
        this.ETextbox1.Text = "";
        this.ETextbox2.Text = "";
        this.ETextbox3.Text = "";
        this.ETextbox4.Text = "<HTML>\r\n<HEAD><STYLE></STYLE></HEAD>\r\n<BODY>\r\n</BODY>\r\n</HTML>";
        this.EButton1.IsEnabled = true;
    }

    public void ClickButton3(object sender, RoutedEventArgs args)
    {
        // The returned array replaces the current attachment list as a whole.
        this.SendAttachFile = Module1.ShowDialogBox2(this, this.SendAttachFile);
    }

    /// <summary>
    /// SortDescription compares by property name and direction, so a new instance removes the
    /// matching entry that ClickRadioButton2 added.
    /// </summary>
    public void ClickRadioButton1(object sender, RoutedEventArgs args)
    {
        SortDescription item = new SortDescription("ListData2", ListSortDirection.Ascending);
        this.SortDescriptionCollection2.Remove(item);
    }

    public void ClickRadioButton2(object sender, RoutedEventArgs args)
    {
        SortDescription item = new SortDescription("ListData2", ListSortDirection.Ascending);
        this.SortDescriptionCollection2.Add(item);
    }

    /// <summary>
    /// Turning the card toggle off clears the three card fields and ETextbox1, so the next send
    /// uses neither; a key press is then synthesized through Module1.keybd_event.
    /// </summary>
    public void ToggleButtonOFF1(object sender, RoutedEventArgs args)
    {
        this.CardData[0] = "";
        this.CardData[1] = "";
        this.CardData[2] = "";
        this.ETextbox1.Text = "";
        Module1.keybd_event((byte) 9, 0, 0u, 0u);
    }
}
