/*
 * Holds the state shared by the windows and worker threads in static fields, plus ListClass1, the
 * row type of the delete list. WindowData must be set before any dialog or worker runs, since they
 * take icon, fonts, controls and dispatcher from it. ListCollection1 and DeleteFileDialog are
 * assigned by CopyEnd just before DialogBox1 is shown.
 */
using System;
using System.Collections.ObjectModel;
using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using Microsoft.Win32;
using System.Runtime.ExceptionServices;

//参照:UIAutomationTypes
//参照:WindowsBase
//参照:PresentationCore
//参照:PresentationFramework
//参照:System
//参照:System.Core
//参照:System.Xaml
//参照:System.Drawing
//参照:System.Windows.Forms

internal class WPFData
{
    public static WPF WindowData;
    public static Random randint;
    public static DialogBox1 DeleteFileDialog;
    public static ObservableCollection<ListClass1> ListCollection1;
}

/// <summary>
/// One file to delete: ListData1 is its name and ListData2 its folder, as FindFiles fills them.
/// DeleteFiles joins the two back into a path.
/// </summary>
internal class ListClass1
{
    private string _ListData1;
    private string _ListData2;

    public string ListData1
    {
        get
        {
            return this._ListData1;
        }
        set
        {
            this._ListData1 = value;
        }
    }

    public string ListData2
    {
        get
        {
            return this._ListData2;
        }
        set
        {
            this._ListData2 = value;
        }
    }

    public ListClass1(string D1, string D2)
    {
        this._ListData1 = D1;
        this._ListData2 = D2;
    }
}
