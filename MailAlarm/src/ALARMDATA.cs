/*
 * A plain [Serializable] record of one saved entry's values, with public fields and no methods or
 * checks.
 */
using System;

// 保存データの型定義
[Serializable]
class ALARMDATA
{
    public int FileVer;
    public int number;
    public int alarmMode;
    public bool use;
    public bool alarmOnce;
    public string name;
    public string memo;
    public string address;
    public string psd;
    public string spamMeasure;
    public ulong AlarmTime;
    public string snumber;
    public string schedule;
}
