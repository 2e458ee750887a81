/*
 * Converts between timestamps in whole seconds and DateTime. On both sides, the 1970 epoch is
 * shifted into the machine's local time zone.
 */
using UnityEngine;

public class TimeTool
{
    //时间戳转换为时间格式DateTime
    public static System.DateTime TimestampToDateTime(string timeStamp)
    {
        // 时间戳为10位时需要+8，时间戳为13位时需要先除1000，+8小时
        System.DateTime dtStart = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // Appending seven zeros turns seconds into 100-nanosecond ticks: "1" becomes 10000000
        // ticks, which is one second. The input must be digits only for long.Parse.
        long lTime = long.Parse(timeStamp + "0000000");
        System.TimeSpan toNow = new System.TimeSpan(lTime); //得出时间差
        return dtStart.Add(toNow);//时间戳转换为时间格式DateTime
    }

    //时间格式转化为时间戳
    public static long DateTimeToTimestamp(System.DateTime time)
    {
        System.DateTime dt = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        // The cast drops any fractional seconds.
        return (long)(time - dt).TotalSeconds;
    }
}
