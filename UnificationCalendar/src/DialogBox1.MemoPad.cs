/*
 * Handles memos for the selected day. The new and double-click handlers put the pane into edit
 * mode, the save handler writes the text box into the day's MemoData string array and its
 * ListCollection1 rows, and WPF4Button4Event2 puts the pane back into browse mode. NewMemo and
 * EditMemo are set when edit mode starts and tell the save handler whether to append or which
 * index to overwrite. The up and down handlers swap neighbouring memos in both the array and the
 * list, so the two stay in the same order. Every change rewrites the whole array as XML to the
 * day's .mtd file. Edit mode is marked by swapping WPF4Button4's click handler and tooltip, and
 * the double-click handler reads that tooltip.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Xml.Serialization;
using System.IO;

internal partial class DialogBox1: Window,IDisposable
{
    #region　新規
    /// <summary>
    /// Starts editing a new memo. NewMemo set to true makes the save handler append instead of
    /// overwrite, and WPF4Button4Event2 undoes every control change made here.
    /// </summary>
    public void WPF4Button2Event(object e,RoutedEventArgs t)
    {
        NewMemo = true;

        WPF4GridViewColumn1.Header="メモ帳　-　新規作成";
        WPF4Textbox1.Text="";
        WPF4Textbox1.Visibility=Visibility.Visible;

        WPF4Button2.IsEnabled=false;
        WPF4Button2.Content=WPF4Pic2;
        WPF4Button3.IsEnabled=true;
        WPF4Button3.Content=WPF4Pic3;

        // Up and down are disabled and greyed out while editing, because moving a memo would leave
        // EditMemo pointing at a different entry.
        WPF4Button5.IsEnabled=false;
        System.Windows.Media.Color WPF4Button5_Color=System.Windows.Media.Color.FromArgb(255,191,196,200);
        WPF4Button5.Foreground=new SolidColorBrush(WPF4Button5_Color);
        WPF4Button6.IsEnabled=false;
        System.Windows.Media.Color WPF4Button6_Color=System.Windows.Media.Color.FromArgb(255,191,196,200);
        WPF4Button6.Foreground=new SolidColorBrush(WPF4Button6_Color);
        
        // Swaps WPF4Button4 over to the discard handler. This must stay balanced with the reverse
        // swap in WPF4Button4Event2, or a click would run both handlers or the same one twice. The
        // tooltip set next marks edit mode for WPF4ListDoubleClick.
        WPF4Button4.Click-=new RoutedEventHandler(WPF4Button4Event);
        WPF4Button4.Click+=new RoutedEventHandler(WPF4Button4Event2);
        WPF4Button4.ToolTip="保存しないで戻る";

    }



    #endregion

    #region　保存
    public void WPF4Button3Event(object e,RoutedEventArgs t)
    {


    	if(NewMemo){

            // MemoCounter is kept equal to the MemoData length, so the new memo goes at index
            // MemoCounter-1. For example, with 2 memos MemoCounter becomes 3 and the text is
            // stored at index 2.
            MemoCounter=MemoCounter+1;
            Array.Resize(ref WPFData.PrivateData[WriteCount].MemoData,MemoCounter);

            WPFData.PrivateData[WriteCount].MemoData[MemoCounter-1]=WPF4Textbox1.Text;
            // The whole array is serialized, not just the new memo. FileMode.Create truncates the
            // old file, so it always holds the current array.
            XmlSerializer  SerializerMemoData = new XmlSerializer(typeof(String[]));

            string S ="\\";

            // The path is PMF + "Unification calendar\" + year\month\day.mtd, with year and month
            // from CalendarDay but the day from SelectDay. The up and down handlers build the same
            // expression, and all of them must match.
            using (FileStream Fs= new FileStream(WPFData.PrivateData[WriteCount].PMF+"Unification calendar"+ "\\"+ CalendarDay.Year+S+ CalendarDay.Month + S +SelectDay.Day +".mtd",
                                      FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                SerializerMemoData.Serialize(Fs,WPFData.PrivateData[WriteCount].MemoData);
            }

            // A list row shows only the memo's first line: the text is cut at the first "\r\n" if
            // there is one, otherwise at the first "\n", otherwise it is used whole. For example,
            // "Shop\r\nmilk" gives the row "Shop".
            if((WPFData.PrivateData[WriteCount].MemoData[MemoCounter-1]).IndexOf("\r\n")==-1){

                if((WPFData.PrivateData[WriteCount].MemoData[MemoCounter-1]).IndexOf("\n")==-1){

                    WPFData.PrivateData[WriteCount].ListCollection1.Add(new ListClass1(Convert.ToString(WPFData.PrivateData[WriteCount].MemoData[MemoCounter-1])));

                }else{

                    WPFData.PrivateData[WriteCount].ListCollection1.Add(new ListClass1(Convert.ToString(WPFData.PrivateData[WriteCount].MemoData[MemoCounter-1]).Substring(0,(WPFData.PrivateData[WriteCount].MemoData[MemoCounter-1]).IndexOf("\n"))));

                }


            }else{

                WPFData.PrivateData[WriteCount].ListCollection1.Add(new ListClass1(Convert.ToString(WPFData.PrivateData[WriteCount].MemoData[MemoCounter-1]).Substring(0,(WPFData.PrivateData[WriteCount].MemoData[MemoCounter-1]).IndexOf("\r\n"))));

            }


            // Selects the appended row, then returns to browse mode through the discard handler,
            // which clears the text box and restores the buttons.
            WPF4Listview1.SelectedIndex=MemoCounter-1;
            WPF4Button4Event2(null,null);

        }else{

            // The memo opened by the double-click is overwritten, even if the selection has
            // changed since.
            int ListClick=EditMemo;
            // Only the array slot is replaced here; the list row is replaced further down by
            // inserting the new row and then removing the old one.
            WPFData.PrivateData[WriteCount].MemoData[ListClick]=WPF4Textbox1.Text;
            XmlSerializer  SerializerMemoData = new XmlSerializer(typeof(String[]));

            string S ="\\";
            
            using (FileStream Fs= new FileStream(WPFData.PrivateData[WriteCount].PMF+"Unification calendar"+"\\"+ CalendarDay.Year+S+ CalendarDay.Month + S +SelectDay.Day +".mtd",
            FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                SerializerMemoData.Serialize(Fs,WPFData.PrivateData[WriteCount].MemoData);
            }

            if((WPFData.PrivateData[WriteCount].MemoData[ListClick]).IndexOf("\r\n")==-1){

                if((WPFData.PrivateData[WriteCount].MemoData[ListClick]).IndexOf("\n")==-1){

                    // Inserting at ListClick pushes the old row to ListClick+1, which is removed
                    // after the selection moves. For example, rows [A,B,C] while editing index 1:
                    // the insert gives [A,B',B,C] and the removal gives [A,B',C].
                    WPFData.PrivateData[WriteCount].ListCollection1.Insert(ListClick,new ListClass1(Convert.ToString(WPFData.PrivateData[WriteCount].MemoData[ListClick])));

                }else{

                    WPFData.PrivateData[WriteCount].ListCollection1.Insert(ListClick,new ListClass1(Convert.ToString(WPFData.PrivateData[WriteCount].MemoData[ListClick]).Substring(0,(WPFData.PrivateData[WriteCount].MemoData[ListClick]).IndexOf("\n"))));

                }


            }else{

                WPFData.PrivateData[WriteCount].ListCollection1.Insert(ListClick,new ListClass1(Convert.ToString(WPFData.PrivateData[WriteCount].MemoData[ListClick]).Substring(0,(WPFData.PrivateData[WriteCount].MemoData[ListClick]).IndexOf("\r\n"))));

            }


            WPF4Listview1.SelectedIndex=ListClick;//リストの位置も保存した時の位置に動かします
            WPFData.PrivateData[WriteCount].ListCollection1.RemoveAt(ListClick+1);
            WPF4Button4Event2(null,null);

        }
    }


    #endregion

    #region　編集内容破棄した時の表示
    /// <summary>
    /// Returns the pane to browse mode: hides and clears the text box, enables new, up and down,
    /// and disables save. The save handler calls this directly with null arguments, so it must not
    /// use its parameters.
    /// </summary>
    public void WPF4Button4Event2(object e,RoutedEventArgs t)
    {
        WPF4GridViewColumn1.Header="メモ帳";
        WPF4Textbox1.Text="";

        WPF4Textbox1.Visibility=Visibility.Hidden;

        WPF4Button2.IsEnabled=true;
        WPF4Button2.Content=WPF4Pic1;
        WPF4Button3.IsEnabled=false;
        WPF4Button3.Content=WPF4Pic4;

        WPF4Button5.IsEnabled=true;
        System.Windows.Media.Color WPF4Button5_Color=System.Windows.Media.Color.FromArgb(255,103,184,250);
        WPF4Button5.Foreground=new SolidColorBrush(WPF4Button5_Color);       
        WPF4Button6.IsEnabled=true;
        System.Windows.Media.Color WPF4Button6_Color=System.Windows.Media.Color.FromArgb(255,103,184,250);
        WPF4Button6.Foreground=new SolidColorBrush(WPF4Button6_Color);
        
        // Reverses the handler swap made on entering edit mode. Resetting the tooltip away from
        // the edit-mode text lets double-click editing work again.
        WPF4Button4.Click+=new RoutedEventHandler(WPF4Button4Event);
        WPF4Button4.Click-=new RoutedEventHandler(WPF4Button4Event2);
        WPF4Button4.ToolTip="削除";

    }


    #endregion


    #region 上下を押した時
    /// <summary>
    /// Moves the selected memo up one place. Nothing happens when there is no selection (-1) or the
    /// first row is selected.
    /// </summary>
    public void WPF4Button5Event(object e,RoutedEventArgs t)
    {
        if(WPF4Listview1.SelectedIndex>-1){

            if(WPF4Listview1.SelectedIndex!=0){

                int WPF4Listview_Click_Saved=WPF4Listview1.SelectedIndex;
                
                string MemoCopy=WPFData.PrivateData[WriteCount].MemoData[WPF4Listview_Click_Saved];
                int MemoCopy2=WPF4Listview_Click_Saved-1;
                
                WPFData.PrivateData[WriteCount].MemoData[WPF4Listview_Click_Saved]=WPFData.PrivateData[WriteCount].MemoData[MemoCopy2];
                WPFData.PrivateData[WriteCount].MemoData[MemoCopy2]=MemoCopy;


                

                // The list is updated by removing row i and inserting the moved memo's first line
                // at i-1, which leaves the displaced row at i. For example, rows [A,B,C] with C
                // selected: the array becomes [A,C,B], the removal gives [A,B], and inserting C at
                // 1 gives [A,C,B].
                WPFData.PrivateData[WriteCount].ListCollection1.RemoveAt(WPF4Listview_Click_Saved);
                if(MemoCopy.IndexOf("\r\n")==-1){

                    if(MemoCopy.IndexOf("\n")==-1){
                        WPFData.PrivateData[WriteCount].ListCollection1.Insert(MemoCopy2,new ListClass1(Convert.ToString(MemoCopy)));
                    }else{
                        WPFData.PrivateData[WriteCount].ListCollection1.Insert(MemoCopy2,new ListClass1(Convert.ToString(MemoCopy).Substring(0,MemoCopy.IndexOf("\n"))));
                    }

                }else{

                    WPFData.PrivateData[WriteCount].ListCollection1.Insert(MemoCopy2,new ListClass1(Convert.ToString(MemoCopy).Substring(0,MemoCopy.IndexOf("\r\n"))));

                }
                WPF4Listview1.SelectedIndex=MemoCopy2;


                // Saves the new order by rewriting the whole array to the day's file.
                XmlSerializer  SerializerMemoData = new XmlSerializer(typeof(String[]));

                string S ="\\";
                using (FileStream Fs= new FileStream(WPFData.PrivateData[WriteCount].PMF+"Unification calendar"+ "\\"+ CalendarDay.Year+S+ CalendarDay.Month + S +SelectDay.Day +".mtd",
                FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    SerializerMemoData.Serialize(Fs,WPFData.PrivateData[WriteCount].MemoData);
                }

            }
        }

    }

    #endregion

    #region 上下を押した時
    /// <summary>
    /// Moves the selected memo down one place. The last-row check uses MemoCounter-1, so
    /// MemoCounter must match the number of rows.
    /// </summary>
    public void WPF4Button6Event(object e,RoutedEventArgs t)
    {
        if(WPF4Listview1.SelectedIndex>-1){

            if(WPF4Listview1.SelectedIndex!=MemoCounter-1){

                int WPF4Listview_Click_Saved=WPF4Listview1.SelectedIndex;

                string MemoCopy=WPFData.PrivateData[WriteCount].MemoData[WPF4Listview_Click_Saved];
                int MemoCopy2=WPF4Listview_Click_Saved+1;
                
                WPFData.PrivateData[WriteCount].MemoData[WPF4Listview_Click_Saved]=WPFData.PrivateData[WriteCount].MemoData[MemoCopy2];
                WPFData.PrivateData[WriteCount].MemoData[MemoCopy2]=MemoCopy;


                // For example, rows [A,B,C] with A selected: the array becomes [B,A,C], removing
                // row 0 gives [B,C], and inserting A at 1 gives [B,A,C].
                WPFData.PrivateData[WriteCount].ListCollection1.RemoveAt(WPF4Listview_Click_Saved);

                if(MemoCopy.IndexOf("\r\n")==-1){

                    if(MemoCopy.IndexOf("\n")==-1){
                        WPFData.PrivateData[WriteCount].ListCollection1.Insert(MemoCopy2,new ListClass1(Convert.ToString(MemoCopy)));
                    }else{
                        WPFData.PrivateData[WriteCount].ListCollection1.Insert(MemoCopy2,new ListClass1(Convert.ToString(MemoCopy).Substring(0,MemoCopy.IndexOf("\n"))));
                    }

                }else{

                    WPFData.PrivateData[WriteCount].ListCollection1.Insert(MemoCopy2,new ListClass1(Convert.ToString(MemoCopy).Substring(0,MemoCopy.IndexOf("\r\n"))));

                }
                WPF4Listview1.SelectedIndex=MemoCopy2;


                XmlSerializer  SerializerMemoData = new XmlSerializer(typeof(String[]));

                string S ="\\";
                using (FileStream Fs= new FileStream(WPFData.PrivateData[WriteCount].PMF+"Unification calendar"+ "\\"+ CalendarDay.Year+S+ CalendarDay.Month + S +SelectDay.Day +".mtd",
                FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
                {
                    SerializerMemoData.Serialize(Fs,WPFData.PrivateData[WriteCount].MemoData);
                }

            }
        }

    }

    #endregion

    #region
    public void WPF4ListDoubleClick(object e,System.Windows.Input.MouseButtonEventArgs t)
    {
        // The tooltip has the edit-mode text only while editing, so a double-click during an edit
        // is ignored. This keeps the handler swap balanced and EditMemo unchanged.
        if(System.Convert.ToString(WPF4Listview1.SelectedIndex)!="-1" && string.Compare(WPF4Button4.ToolTip.ToString(),"保存しないで戻る")!=0){

            NewMemo=false;
            // Fixes the index that the save handler will overwrite, whatever is selected later.
            EditMemo=WPF4Listview1.SelectedIndex;

            // The header gets the memo's first line, cut by the same rule as the list rows.
            if(System.Convert.ToString(WPFData.PrivateData[WriteCount].MemoData[WPF4Listview1.SelectedIndex]).IndexOf("\r\n")==-1){

                if(System.Convert.ToString(WPFData.PrivateData[WriteCount].MemoData[WPF4Listview1.SelectedIndex]).IndexOf("\n")==-1){
                    WPF4GridViewColumn1.Header="メモ帳　-　"+WPFData.PrivateData[WriteCount].MemoData[WPF4Listview1.SelectedIndex];
                }else{
                    WPF4GridViewColumn1.Header="メモ帳　-　"+Convert.ToString(WPFData.PrivateData[WriteCount].MemoData[WPF4Listview1.SelectedIndex]).Substring(0,(WPFData.PrivateData[WriteCount].MemoData[WPF4Listview1.SelectedIndex]).IndexOf("\n"));
                }

            }else{

                WPF4GridViewColumn1.Header="メモ帳　-　"+Convert.ToString(WPFData.PrivateData[WriteCount].MemoData[WPF4Listview1.SelectedIndex]).Substring(0,(WPFData.PrivateData[WriteCount].MemoData[WPF4Listview1.SelectedIndex]).IndexOf("\r\n"));

            }

            // Unlike the header, the text box gets the full memo with all its lines.
            WPF4Textbox1.Text=WPFData.PrivateData[WriteCount].MemoData[WPF4Listview1.SelectedIndex];


            WPF4Textbox1.Visibility=Visibility.Visible;

            WPF4Button2.IsEnabled=false;
            WPF4Button2.Content=WPF4Pic2;
            WPF4Button3.IsEnabled=true;
            WPF4Button3.Content=WPF4Pic3;

            WPF4Button5.IsEnabled=false;
            System.Windows.Media.Color WPF4Button5_Color=System.Windows.Media.Color.FromArgb(255,191,196,200);
            WPF4Button5.Foreground=new SolidColorBrush(WPF4Button5_Color);
            WPF4Button6.IsEnabled=false;
            System.Windows.Media.Color WPF4Button6_Color=System.Windows.Media.Color.FromArgb(255,191,196,200);
            WPF4Button6.Foreground=new SolidColorBrush(WPF4Button6_Color);
            
            WPF4Button4.Click-=new RoutedEventHandler(WPF4Button4Event);
            WPF4Button4.Click+=new RoutedEventHandler(WPF4Button4Event2);
            WPF4Button4.ToolTip="保存しないで戻る";

        }
    }

    #endregion


}
