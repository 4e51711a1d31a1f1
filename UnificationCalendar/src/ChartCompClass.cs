/// <summary>
/// Bundles a title label with parallel arrays of labels, borders, text blocks, threads and brushes;
/// it holds no logic.
/// </summary>
internal class ChartCompClass {
    
    public System.Windows.Controls.Label Title;

    public System.Windows.Controls.Label[] Body;

    public System.Windows.Controls.Border[] Line;

    public System.Windows.Controls.TextBlock[] Text;

    public System.Threading.Thread[] ChartThread;

    public System.Windows.Media.Brush[] ChartColor;

}
