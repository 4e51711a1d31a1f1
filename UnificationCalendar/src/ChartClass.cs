class ChartClass{
    // this includes a structure for TEXT Chart
    public System.Windows.Controls.Label[] Body;
    public System.Windows.Controls.Border[] Line;
    public System.Windows.Controls.TextBlock[] Text;
    /// <summary>
    /// Parallel arrays, one element per chart item; nothing here keeps their lengths equal.
    /// </summary>
    public System.Threading.Thread[] ChartThread;
    public System.Windows.Media.Brush[] ChartColor;
    public string[] SearchNumber;
}
