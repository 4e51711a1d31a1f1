/*
 * Two serializable field-only records: UseDayData holds a file version and a year, month and day,
 * and SPSD holds seven strings, two ints and two flags.
 */
using System;

// スケジュール項目
[Serializable]
class UseDayData
{
    public int FileVer;
    public int Year;
    public int Month;
    public int Day;
}

[Serializable]
public class SPSD
{
    public string A1;
    public string A2;
    public string A3;
    public string A4;
    public string A5;
    public string A6;
    public string A7;
    public int B1;
    public int B2;
    public bool C1;
    public bool C2;
}
