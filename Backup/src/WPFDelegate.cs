using System.Security;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Markup;
using System.Windows.Resources;
using System.Windows.Threading;

//参照:UIAutomationTypes
//参照:WindowsBase
//参照:PresentationCore
//参照:PresentationFramework
//参照:System
//参照:System.Core
//参照:System.Xaml

internal delegate void WPFDelegate();
