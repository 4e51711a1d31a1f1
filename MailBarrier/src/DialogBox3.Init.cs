/*
 * Builds the private-mode mailbox window for the WPFData.PrivateData entry chosen by WriteCount,
 * and handles edits to that entry. The constructor lays out a mail list bound to the entry's
 * ListCollection, a user expander, a card expander with a sortable view over ListCollection2, and
 * a compose expander whose form comes from Module1.Init_MailForm. InitExpander and InitPopup do
 * the repeated expander and context menu setup. Deleting mails or cards changes both the bound
 * collection and the backing array, then rewrites the matching file under PMF. A card picked from
 * the list or through DialogBox5 fills CardData and the To box.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

//
// プライベートモードのメールボックス：ウィンドウの初期化と大きさの保存、メールと名刺の削除、名刺から宛先を選ぶ処理
//
internal partial class DialogBox3
{
    /// <summary>
    /// WriteCount is kept because every handler below uses it to reach the same PrivateData entry.
    /// </summary>
    public DialogBox3(int WriteCount) : base()
    {
        PrivateModeClass data = WPFData.PrivateData[WriteCount];

        this.WriteCount = WriteCount;
        this.SendAttachFile = new string[] { "" };
        // An empty first slot means no card has been chosen; ToggleButtonON1 checks for this.
        this.CardData = new string[] { "", "", "" };

        this.BeginInit();
        this.WindowCanvas = new Canvas();
        this.WindowCanvas.BeginInit();
        NameScope.SetNameScope(this.WindowCanvas, new NameScope());
        // This window uses W and H, while DialogBox1 uses MW and MH of the same SD type, so the
        // two windows keep separate sizes. Zero gives 680 x 450.
        this.WindowCanvas.Width = data.STData.W > 0 ? data.STData.W : 680;
        this.WindowCanvas.Height = data.STData.H > 0 ? data.STData.H : 450;
        this.WindowCanvas.Background = SystemColors.MenuBarBrush;
        this.WindowCanvas.EndInit();
        this.Title = "Mail Barrier - " + data.PData.A1;
        this.Icon = BitmapFrame.Create(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("icon1.ico"));
        this.FontFamily = WPFData.WindowData.UIFontFamily;
        this.FontSize = WPFData.WindowData.FontSize;
        this.Content = this.WindowCanvas;
        this.SizeToContent = SizeToContent.WidthAndHeight;
        this.EndInit();

        //
        // メール一覧
        //
        this.Listview1 = Module1.Init_ListView(this.WindowCanvas, "List1");
        // The list is bound directly to the ObservableCollection, so removals in PopupClick3 show
        // up at once.
        this.Listview1.ItemsSource = data.ListCollection;
        GridView gridView = Module1.Init_GridView(null, false);
        gridView.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List1Column1", "GroupName", "差出人", 100));
        gridView.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List1Column2", "ListData1", "件名", 200));
        gridView.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List1Column3", "ListData2", "アドレス", 120));
        gridView.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List1Column4", "ListData3", "日時", 100));
        gridView.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List1Column5", "ListData4", "既読", 40));
        this.Listview1.View = gridView;
        Canvas.SetLeft(this.Listview1, 10);
        Canvas.SetTop(this.Listview1, 30);
        this.Listview1.EndInit();
        this.Listview1.MouseDoubleClick += ListDoubleClick;
        // The name and header strings come in pairs, one pair for each handler, so MenuItem1 calls
        // PopupClick1 and MenuItem3 calls PopupClick3.
        this.Listview1.ContextMenu = InitPopup("PopupMenu1", new string[] { "MenuItem1", "開く", "MenuItem3", "削除" }, new RoutedEventHandler[] { PopupClick1, PopupClick3 }, PopupOpen1, PopupClose1);
        this.WindowCanvas.Children.Add(this.Listview1);

        //
        // ユーザー（Expand2）
        //
        Expander expand2 = InitExpander("Expand2", "ユーザー", 200, ExpandOpen2, ExpandClose2);
        Label user = Module1.Init_Label(this.WindowCanvas, "Expand2_Text1");
        user.Content = data.PData.A1 + "\n" + data.PData.B1 + "\n" + data.PMFN;
        user.EndInit();
        expand2.Content = user;

        //
        // 名刺（Expand4）
        //
        Expander expand4 = InitExpander("Expand4", "名刺", 100, ExpandOpen4, ExpandClose4);
        Canvas cardCanvas = Module1.Init_Canvas(this.WindowCanvas, "ExpandCanvas4");
        cardCanvas.Width = 555;
        cardCanvas.Height = 260;
        expand4.Content = cardCanvas;
        string[] sorts = { "登録順", "名前順" };
        for (int i = 0; i < 2; i++)
        {
            RadioButton radio = Module1.Init_RadioButton(this.WindowCanvas, "Expand4_Radio" + (i + 1));
            radio.Content = sorts[i];
            // IsChecked is set before the Checked handler is attached, so the initial choice of
            // 登録順 does not raise ClickRadioButton1.
            radio.IsChecked = i == 0;
            Canvas.SetLeft(radio, 10 + 80 * i);
            Canvas.SetTop(radio, 5);
            radio.EndInit();
            radio.Checked += i == 0 ? new RoutedEventHandler(ClickRadioButton1) : new RoutedEventHandler(ClickRadioButton2);
            cardCanvas.Children.Add(radio);
        }
        ListView cardList = Module1.Init_ListView(this.WindowCanvas, "List5");
        // Sort descriptions added to the kept SortDescriptions collection reorder this view
        // without changing the order of ListCollection2.
        ListCollectionView cardView = new ListCollectionView(data.ListCollection2);
        this.SortDescriptionCollection2 = cardView.SortDescriptions;
        cardList.ItemsSource = cardView;
        GridView cardGrid = Module1.Init_GridView(null, false);
        cardGrid.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List5Column1", "ListData1", "", 30));
        cardGrid.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List5Column2", "ListData2", "名前", 150));
        cardGrid.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List5Column3", "ListData3", "アドレス", 180));
        cardGrid.Columns.Add(Module1.Init_GridViewColumn(this.WindowCanvas, "List5Column4", "ListData4", "補足", 170));
        cardList.View = cardGrid;
        // Single selection matches PopupClick7 and PopupClick8, which act on one selected card
        // only.
        cardList.SelectionMode = SelectionMode.Single;
        cardList.Width = 545;
        cardList.Height = 225;
        Canvas.SetLeft(cardList, 5);
        Canvas.SetTop(cardList, 30);
        cardList.EndInit();
        cardList.MouseDoubleClick += ListDoubleClick2;
        cardList.ContextMenu = InitPopup("PopupMenu3", new string[] { "MenuItem6", "補足", "MenuItem7", "この名刺にメール", "MenuItem8", "削除" }, new RoutedEventHandler[] { PopupClick6, PopupClick7, PopupClick8 }, PopupOpen3, PopupClose3);
        cardCanvas.Children.Add(cardList);

        //
        // メール作成（Expand1）
        //
        Expander expand1 = InitExpander("Expand1", "メール作成", 0, ExpandOpen1, ExpandClose1);
        // At a height of 21 only the header shows; SizeChangEvent stretches the expander only
        // while it is open.
        expand1.Height = 21;
        Canvas expandCanvas = Module1.Init_Canvas(this.WindowCanvas, "ExpandCanvas1");
        expand1.Content = expandCanvas;
        Module1.Init_MailForm(this.WindowCanvas, expandCanvas, MailTypeChang);
        ToggleButton toggle = Module1.Init_ToggleButton(this.WindowCanvas, "Expand1_ToggleButton1");
        toggle.Content = "名刺から宛先を選ぶ";
        Canvas.SetLeft(toggle, 70);
        Canvas.SetTop(toggle, 7);
        toggle.EndInit();
        toggle.Checked += ToggleButtonON1;
        toggle.Unchecked += ToggleButtonOFF1;
        expandCanvas.Children.Add(toggle);
        // These lookups work because the canvas was given a NameScope and Init_MailForm registered
        // the fields on it.
        this.ETextbox1 = this.WindowCanvas.FindName("ETextbox1") as TextBox;
        this.ETextbox2 = this.WindowCanvas.FindName("ETextbox2") as TextBox;
        this.ETextbox3 = this.WindowCanvas.FindName("ETextbox3") as TextBox;
        this.ETextbox4 = this.WindowCanvas.FindName("ETextbox4") as TextBox;
        this.EButton1 = this.WindowCanvas.FindName("EButton1") as Button;
        this.EButton2 = this.WindowCanvas.FindName("EButton2") as Button;
        this.EButton3 = this.WindowCanvas.FindName("EButton3") as Button;
        this.ETextText = this.WindowCanvas.FindName("ETextText") as Label;
        this.EHtmlText = this.WindowCanvas.FindName("EHtmlText") as Label;
        this.EButton1.Click += ClickButton1;
        this.EButton2.Click += ClickButton2;
        this.EButton3.Click += ClickButton3;
    }

    /// <summary>
    /// Every expander is given the same width of 100 and the same MouseEnter5 and MouseLeave5
    /// handlers, and is added to the canvas before being returned.
    /// </summary>
    private Expander InitExpander(string Name, string Header, double Left, RoutedEventHandler Open, RoutedEventHandler Close)
    {
        Expander expander = Module1.Init_Expander(this.WindowCanvas, Name);
        expander.Header = Header;
        expander.BorderBrush = SystemColors.ActiveCaptionBrush;
        expander.BorderThickness = new Thickness(0);
        expander.Width = 100;
        Canvas.SetLeft(expander, Left);
        expander.EndInit();
        expander.Expanded += Open;
        expander.Collapsed += Close;
        expander.MouseEnter += MouseEnter5;
        expander.MouseLeave += MouseLeave5;
        this.WindowCanvas.Children.Add(expander);
        return expander;
    }

    /// <summary>
    /// Items holds name and header pairs and needs 2 * Clicks.Length entries. With six items and
    /// three handlers, MenuItem6 "補足" calls PopupClick6. Every item starts disabled.
    /// </summary>
    private ContextMenu InitPopup(string Name, string[] Items, RoutedEventHandler[] Clicks, RoutedEventHandler Open, RoutedEventHandler Close)
    {
        ContextMenu popup = Module1.Init_ContextMenu(this.WindowCanvas, Name);
        popup.EndInit();
        popup.Opened += Open;
        popup.Closed += Close;
        for (int i = 0; i < Clicks.Length; i++)
        {
            MenuItem menuItem = Module1.Init_MenuItem(this.WindowCanvas, Items[2 * i]);
            menuItem.Header = Items[2 * i + 1];
            menuItem.IsEnabled = false;
            menuItem.EndInit();
            menuItem.Click += Clicks[i];
            popup.Items.Add(menuItem);
        }
        return popup;
    }

    /// <summary>
    /// The args are ignored, which lets SizeChangEvent call this with nulls. A 680 x 450 canvas
    /// gives a 660 x 410 list at the margins 10 and 30.
    /// </summary>
    public void InitEvent(object sender, RoutedEventArgs args)
    {
        this.Listview1.Width = this.WindowCanvas.Width - 20;
        this.Listview1.Height = this.WindowCanvas.Height - 40;
    }

    //
    // ウィンドウの大きさを SD の W、H に残す
    //
    public void SizeChangEvent(object sender, SizeChangedEventArgs args)
    {
        Expander expand1 = this.WindowCanvas.FindName("Expand1") as Expander;

        // A previous width of 0 marks the first layout, which is not a resize.
        if (args.PreviousSize.Width == 0) return;
        this.WindowCanvas.Width = this.WindowCanvas.Width + args.NewSize.Width - args.PreviousSize.Width;
        this.WindowCanvas.Height = this.WindowCanvas.Height + args.NewSize.Height - args.PreviousSize.Height;
        // The new size is stored on the entry's STData, and SaveSDF writes it to disk.
        WPFData.PrivateData[this.WriteCount].STData.W = this.WindowCanvas.Width;
        WPFData.PrivateData[this.WriteCount].STData.H = this.WindowCanvas.Height;
        InitEvent(null, null);

        if (expand1.IsExpanded)
        {
            expand1.Width = this.WindowCanvas.Width;
            expand1.Height = this.WindowCanvas.Height;
            this.ExpandSizeChang();
        }
    }

    /// <summary>
    /// FileMode.Create replaces any earlier std.sdf in the entry's Mail Barrier folder, which is
    /// created first when missing.
    /// </summary>
    public void SaveSDF()
    {
        Directory.CreateDirectory(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier");
        FileStream stream = new FileStream(WPFData.PrivateData[this.WriteCount].PMF + "Mail Barrier\\std.sdf", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
        new XmlSerializer(typeof(SD)).Serialize(stream, WPFData.PrivateData[this.WriteCount].STData);
        stream.Close();
    }

    //
    // 選んだメールを削除する
    //
    public void PopupClick3(object sender, RoutedEventArgs args)
    {
        PrivateModeClass data = WPFData.PrivateData[this.WriteCount];
        // The selection is copied first, because removing items from ListCollection changes
        // SelectedItems, and enumerating a collection while it changes throws.
        foreach (ListClass1 item in new ArrayList(this.Listview1.SelectedItems))
        {
            data.ListCollection.Remove(item);
            // Each removed row drops every mail whose C1 equals its Number.
            data.MailData = Array.FindAll(data.MailData, m => m.C1 != item.Number);
        }
        // The counter is taken before the placeholder is added. Deleting the only mail gives
        // MailCounter 0 while MailData holds one default PMMD.
        data.MailCounter = data.MailData.Length;
        if (data.MailData.Length == 0)
        {
            // The array never becomes empty: an emptied array gets one default element, and a
            // non-empty one has A1 set to 1 on its first element.
            data.MailData = new PMMD[] { new PMMD() };
        }
        else
        {
            data.MailData[0].A1 = 1;
        }
        // The whole mail.mhd file is rewritten from MailData after every delete.
        FileStream stream = new FileStream(data.PMF + "Mail Barrier\\mail.mhd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
        new XmlSerializer(typeof(PMMD[])).Serialize(stream, data.MailData);
        stream.Close();
    }

    //
    // 選んだ名刺を宛先にしてメール作成を開く
    //
    public void PopupClick7(object sender, RoutedEventArgs args)
    {
        // SetCard runs first, so CardData[0] is already filled; if checking the toggle raises
        // ToggleButtonON1, the dialog is skipped.
        this.SetCard(Module1.ListView_GetSelectedItem(this.WindowCanvas, "List5") as ListClass5);
        Module1.ToggleButton_SetChecked(this.WindowCanvas, "Expand1_ToggleButton1", true);
        Module1.Expander_SetExpand(this.WindowCanvas, "Expand1", true);
    }

    //
    // 選んだ名刺を削除する
    //
    public void PopupClick8(object sender, RoutedEventArgs args)
    {
        PrivateModeClass data = WPFData.PrivateData[this.WriteCount];
        ListClass5 item = Module1.ListView_GetSelectedItem(this.WindowCanvas, "List5") as ListClass5;
        data.ListCollection2.Remove(item);
        // The card delete follows the mail delete above: it matches on B3, sets the counter before
        // the placeholder is added, and rewrites card.csd.
        data.CardData = Array.FindAll(data.CardData, c => c.B3 != item.Number);
        data.CardCounter = data.CardData.Length;
        if (data.CardData.Length == 0)
        {
            data.CardData = new PMCD[] { new PMCD() };
        }
        else
        {
            data.CardData[0].A1 = 1;
        }
        FileStream stream = new FileStream(data.PMF + "Mail Barrier\\card.csd", FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
        new XmlSerializer(typeof(PMCD[])).Serialize(stream, data.CardData);
        stream.Close();
    }

    //
    // 名刺を選んで宛先にする（DialogBox5）
    //
    public void ToggleButtonON1(object sender, RoutedEventArgs args)
    {
        // The picker opens only when no card is chosen yet; otherwise the current card stays.
        if (this.CardData[0] == "")
        {
            DialogBox5 dialog = new DialogBox5(this, this.WriteCount);
            dialog.DialogShow();
            // An empty Text means nothing was picked, so the toggle is unchecked again.
            if (dialog.Text == "")
            {
                Module1.ToggleButton_SetChecked(this.WindowCanvas, "Expand1_ToggleButton1", false);
                return;
            }
            // The first character selects the source and the rest is the card number: "012" looks
            // for number "12" in this user's ListCollection2, and any other first character uses
            // WPFData.ListCollection5.
            ObservableCollection<ListClass5> cards = dialog.Text.StartsWith("0") ? WPFData.PrivateData[this.WriteCount].ListCollection2 : WPFData.ListCollection5;
            foreach (ListClass5 card in cards)
            {
                // The loop does not stop at a match, so the last match wins. If nothing matches,
                // CardData stays empty while the toggle stays checked.
                if (card.Number == dialog.Text.Substring(1)) this.SetCard(card);
            }
        }
    }

    /// <summary>
    /// The card's name (ListData2) and address (ListData3), the values of the 名前 and アドレス columns,
    /// are stored with its number, and the address goes into the To box.
    /// </summary>
    private void SetCard(ListClass5 Card)
    {
        this.CardData[0] = Card.Number;
        this.CardData[1] = Card.ListData2;
        this.CardData[2] = Card.ListData3;
        this.ETextbox1.Text = Card.ListData3;
    }
}
