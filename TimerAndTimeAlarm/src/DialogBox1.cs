internal partial class DialogBox1 : System.Windows.Window, System.IDisposable {
    public System.Windows.Controls.Canvas WindowCanvas;
    public int ButtonClick;
    private void ReleaseCanvas() {
        WindowCanvas = null;
    }
    private void ReleaseResources() {
        ReleaseCanvas();
    }
    /// <summary>
    /// Enables Radio3 through Radio6 in that order. If Radio6 is already checked, it also enables
    /// the check boxes through CheckTRUE, passing null arguments, which that method never reads.
    /// </summary>
    public void RadioTRUE(object e, System.Windows.RoutedEventArgs t) {
        string[] radioName = new string[4] { "Radio3", "Radio4", "Radio5", "Radio6" };
        int num = 0;
        do {
            Module1.RadioButton_SetEnabled(WindowCanvas, radioName[num], true);
            num++;
        }
        while (num < 4);
        if (Module1.RadioButton_GetChecked(WindowCanvas, radioName[3])) {
            CheckTRUE(null, null);
        }
    }
    /// <summary>
    /// Mirror of RadioTRUE. It disables the same four radio buttons and, when Radio6 is checked,
    /// also disables the check boxes, so they follow their radio group.
    /// </summary>
    public void RadioFALSE(object e, System.Windows.RoutedEventArgs t) {
        string[] radioName = new string[4] { "Radio3", "Radio4", "Radio5", "Radio6" };
        int num = 0;
        do {
            Module1.RadioButton_SetEnabled(WindowCanvas, radioName[num], false);
            num++;
        }
        while (num < 4);
        if (Module1.RadioButton_GetChecked(WindowCanvas, radioName[3])) {
            CheckFALSE(null, null);
        }
    }
    /// <summary>
    /// Switches the eleven boxes Check2 through Check12. Check1 is never touched here, so it stays
    /// usable whatever the radio state.
    /// </summary>
    public void CheckTRUE(object e, System.Windows.RoutedEventArgs t) {
        string[] checkName = new string[11] { "Check2", "Check3", "Check4", "Check5", "Check6", "Check7", "Check8", "Check9", "Check10", "Check11", "Check12" };
        int num = 0;
        do {
            Module1.CheckBox_SetEnabled(WindowCanvas, checkName[num], true);
            num++;
        }
        while (num < 11);
    }
    public void CheckFALSE(object e, System.Windows.RoutedEventArgs t) {
        string[] checkName = new string[11] { "Check2", "Check3", "Check4", "Check5", "Check6", "Check7", "Check8", "Check9", "Check10", "Check11", "Check12" };
        int num = 0;
        do {
            Module1.CheckBox_SetEnabled(WindowCanvas, checkName[num], false);
            num++;
        }
        while (num < 11);
    }
    /// <summary>
    /// The Closed handler is attached before ShowDialog, which blocks until the window closes. Each
    /// call adds one more subscription.
    /// </summary>
    public void DialogShow() {
        Closed += new System.EventHandler(CloseEvent);
        ShowDialog();
    }
    /// <summary>
    /// Reads the character two places before number and the one after it (indexes number-2 and
    /// number-1), so number must be at least 2. Only when the two differ, 'a' through 'k' disables
    /// the matching radio button, Radio7 through Radio17. For example, with number 5 and "xyzab" at
    /// the pointer, 'a' differs from 'b' and Radio7 is disabled. Any other character, or two equal
    /// characters, changes nothing.
    /// </summary>
    public unsafe void DisabledRadioButton(char* ItemTemp, int number) {
        number += -2;
        char value = ItemTemp[number];
        if (value != ItemTemp[number + 1]) {
            if (value == 'a') {
                Module1.RadioButton_SetEnabled(WindowCanvas, "Radio7", false);
            }
            else if (value == 'b') {
                Module1.RadioButton_SetEnabled(WindowCanvas, "Radio8", false);
            }
            else if (value == 'c') {
                Module1.RadioButton_SetEnabled(WindowCanvas, "Radio9", false);
            }
            else if (value == 'd') {
                Module1.RadioButton_SetEnabled(WindowCanvas, "Radio10", false);
            }
            else if (value == 'e') {
                Module1.RadioButton_SetEnabled(WindowCanvas, "Radio11", false);
            }
            else if (value == 'f') {
                Module1.RadioButton_SetEnabled(WindowCanvas, "Radio12", false);
            }
            else if (value == 'g') {
                Module1.RadioButton_SetEnabled(WindowCanvas, "Radio13", false);
            }
            else if (value == 'h') {
                Module1.RadioButton_SetEnabled(WindowCanvas, "Radio14", false);
            }
            else if (value == 'i') {
                Module1.RadioButton_SetEnabled(WindowCanvas, "Radio15", false);
            }
            else if (value == 'j') {
                Module1.RadioButton_SetEnabled(WindowCanvas, "Radio16", false);
            }
            else if (value == 'k') {
                Module1.RadioButton_SetEnabled(WindowCanvas, "Radio17", false);
            }
        }
    }
    /// <summary>
    /// Both branches end by clearing WindowCanvas. The disposing path reaches it through
    /// ReleaseResources.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
        if (disposing) {
            ReleaseResources();
        }
        else {
            ReleaseCanvas();
        }
    }
    /// <summary>
    /// Disposal only drops the canvas reference. It does not close the window.
    /// </summary>
    public void Dispose() {
        Dispose(true);
        System.GC.SuppressFinalize(this);
    }
}
