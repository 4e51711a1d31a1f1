/// <summary>
/// Holds year, month, day and week as unchecked integers defaulting to zero.
/// </summary>
class CalendarSelect {
    public int Year;
    public int Month;
    public int Day;
    public int Week;
}
