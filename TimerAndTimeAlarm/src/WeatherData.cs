/// <summary>
/// Holds weather display values in static arrays and pushes them to fixed-named labels and images
/// through Module1.
/// </summary>
internal class WeatherData
{
    public static string[] ID_STATIC;
    public static string[] ID_TEXT;
    public static string[] ID_IMAGE;
    public static string[] ID_IMAGEURI;

    static WeatherData()
    {
        ID_STATIC = new string[24] { "Tab6_LabelText1", "Tab6_LabelText2", "Tab6_LabelText3", "Tab6_LabelText9", "Tab6_LabelText10", "Tab6_LabelText11", "Tab6_LabelText12", "Tab6_LabelText13", "Tab6_LabelText14", "Tab6_LabelText15", "Tab6_LabelText21", "Tab6_LabelText22", "Tab6_LabelText23", "Tab6_LabelText24", "Tab6_LabelText25", "Tab6_LabelText26", "Tab6_LabelText27", "Tab6_LabelText28", "Tab6_LabelText29", "Tab6_LabelText30", "Tab6_LabelText31", "Tab6_LabelText32", "Tab6_LabelText33", "Tab6_LabelText34" };
        // Parallel to ID_STATIC: each entry is the text for the label named at the same index, and
        // stays null until set.
        ID_TEXT = new string[24];

        ID_IMAGE = new string[7] { "Tab6_Pic1", "Tab6_Pic2", "Tab6_Pic3", "Tab6_Pic4", "Tab6_Pic5", "Tab6_Pic6", "Tab6_Pic7" };
        // Pairs by index with ID_IMAGE, one picture source per image control.
        ID_IMAGEURI = new string[7];

    }

    public static void DrawText()
    {
        int Id ;

        // The loop bounds are fixed at 24 and 7, so the arrays must keep those sizes.
        for (Id = 0; Id < 24; Id++)
        {
            Module1.Label_SetContent(null, ID_STATIC[Id], ID_TEXT[Id]);
        }
        for (Id = 0; Id < 7; Id++)
        {
            Module1.Image_ChangePicture(null, ID_IMAGE[Id], ID_IMAGEURI[Id], null, null);
        }
    }
}
