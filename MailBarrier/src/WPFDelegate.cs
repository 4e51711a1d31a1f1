/// <summary>
/// Parameterless delegate type returning void; any method without arguments or result fits it.
/// </summary>
delegate void WPFDelegate();
