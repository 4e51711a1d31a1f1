internal partial class Sound : System.Windows.Media.MediaPlayer {
    /// <summary>
    /// Volume 1 is the MediaPlayer maximum. Hooking MediaEnded makes the sound loop once Play is
    /// called.
    /// </summary>
    public Sound() {
        Open(new System.Uri("WaveAlarm.wav", System.UriKind.Relative));
        Volume = 1d;
        MediaEnded += new System.EventHandler(RepeatSound);
    }
    // 終わったら最初から繰り返す
    public void RepeatSound(object sender, System.EventArgs args) {
        Position = System.TimeSpan.Zero;
        Play();
    }
}
