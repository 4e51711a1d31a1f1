/// <summary>
/// Holds one row of list data: a number, a group name and four text fields. The constructor sets
/// them in argument order, and matching properties read or replace them. It is the element type of
/// WPFStaticData.ListCollection, an ObservableCollection, which raises notifications when items are
/// added or removed but not when a property of a row changes.
/// </summary>
class ListData
{
    private int _Number;
    private string _GroupName;
    private string _ListData1;
    private string _ListData2;
    private string _ListData3;
    private string _ListData4;
    public  int Number
    {
        get { return _Number; }
        set { _Number = value; }
    }
    public string GroupName
    {
        get { return _GroupName; }
        set { _GroupName = value; }
    }
    public string ListData1
    {
        get { return _ListData1; }
        set { _ListData1 = value; }
    }
    public string ListData2
    {
        get { return _ListData2; }
        set { _ListData2 = value; }
    }
    public string ListData3
    {
        get { return _ListData3; }
        set { _ListData3 = value; }
    }
    public string ListData4
    {
        get { return _ListData4; }
        set { _ListData4 = value; }
    }
    public ListData(int N,string GN,string D1,string D2,string D3,string D4)
    {
        _Number = N;
        _GroupName = GN;
        _ListData1 = D1;
        _ListData2 = D2;
        _ListData3 = D3;
        _ListData4 = D4;
    }
}
