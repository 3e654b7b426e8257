/*
 * Time helpers tied to the server clock. ServerTime records how far the local clock runs ahead of
 * the server, and most other methods subtract that offset before giving Unix seconds, milliseconds
 * or the current time of day. Until ServerTime is called the offset is zero and they use plain
 * local time. Other methods format second counts as text, some with units from Helper.GetLanguage.
 * GetLimitTime and GetTime parse bracketed schedule strings into weekday and time lists, which
 * GetNearTime, GetNearTimeSpan, IsCurTime and GetLeftTime test against the server-adjusted clock.
 */
using Game;
using Util;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace Util
{
    public static class TimeHelper
    {
        /*
            * 毫秒数
            */
        public static void ServerTime(long time)
        {
            // time is the server's Unix time in milliseconds. Local ticks minus the constant,
            // divided by 10000 ticks per millisecond, give local milliseconds, so the difference
            // is how far local is ahead. Example: local 1,000,500 and server 1,000,000 give offset
            // 500 ms, which truncates to 0 whole seconds.
            s_serverTimeOffsetL = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000L - time;
            s_serverTimeOffer = (int)(s_serverTimeOffsetL / 1000L);
        }

        public static long UnixTimeToTime(int time)
        {
            // The L suffix makes the multiply 64-bit, so large int inputs don't overflow; time = 1
            // gives 10,000,000 ticks past the constant, and the result is a tick count, not a
            // DateTime.
            long secTen7 = time * 10000000L; //秒变成10的7次方
            long res = secTen7 + 621355968000000000;
            return res;
        }

        public static int UnixTime()
        {
            long res = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000000L;
            // Subtracts the offset truncated to whole seconds, so this can differ by one from
            // UnixTimeMSec() / 1000.
            return (int)res - s_serverTimeOffer;
        }

        public static long UnixTimeMSec()
        {
            long res = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000L;
            return res - s_serverTimeOffsetL;
        }

        public static string SecondToDay(long remain) // 把秒转化成时间表达方式
        {
            // Convert.ToInt32 throws OverflowException above int.MaxValue; leftover seconds are
            // dropped, e.g. 90061 seconds → 1 day, 1 hour, 1 minute.
            TimeSpan span = new TimeSpan(0, 0, System.Convert.ToInt32(remain));
            string str = string.Empty;
            // Each number is followed by the text Helper.GetLanguage returns for a fixed ID; under
            // one minute this gives "0" plus the minute text.
            if (span.Days > 0)
            {
                str = string.Format("{0}{1}{2}{3}{4}{5}", span.Days, Helper.GetLanguage(50020005), span.Hours, Helper.GetLanguage(50020006), span.Minutes, Helper.GetLanguage(50020007));
            }
            else if (span.Hours > 0)
            {
                str = string.Format("{0}{1}{2}{3}", span.Hours, Helper.GetLanguage(50020006), span.Minutes, Helper.GetLanguage(50020007));
            }
            else
            {
                str = string.Format("{0}{1}", span.Minutes, Helper.GetLanguage(50020007));
            }
            return str;
        }

        public static string SecondToDay(Text text, int remain) // 把秒转化成时间表达方式
        {
            string str = string.Empty;
            // Zero or negative remain empties the Text and returns an empty string, leaving its
            // colour as it was.
            if (remain <= 0)
            {
                text.text = string.Empty;
                return str;
            }
            TimeSpan span = new TimeSpan(0, 0, System.Convert.ToInt32(remain));

            if (span.Days > 0)
            {
                str = string.Format("{0} {1}{2}{3}{4}{5}{6}", Helper.GetLanguage(50010044), span.Days, Helper.GetLanguage(50020005), span.Hours, Helper.GetLanguage(50020006), span.Minutes, Helper.GetLanguage(50020007));
            }
            else if (span.Hours > 0)
            {
                str = string.Format("{0} {1}{2}{3}{4}", Helper.GetLanguage(50010044), span.Hours, Helper.GetLanguage(50020006), span.Minutes, Helper.GetLanguage(50020007));
            }
            else if (span.Minutes > 0)
            {
                str = string.Format("{0} {1}{2} {3}", Helper.GetLanguage(50010044), span.Minutes, Helper.GetLanguage(50020007), Helper.GetLanguage(50010045));
                // Under an hour the Text turns red, and nothing here sets it back, so a Text
                // reused later for a longer time stays red.
                text.color = Color.red;
            }
            else if (span.Seconds > 0)
            {
                str = string.Format("{0} {1}{2} ", Helper.GetLanguage(50010044), span.Seconds, Helper.GetLanguage(50020008));
                text.color = Color.red;
            }
            else if (span.Seconds <= 0)
            {
                str = Helper.GetLanguage(50010046);
                text.color = Color.red;
            }
            text.text = str;
            return str;
        }

        public static string SecondToMinString(long second)
        {
            // Minutes are not capped at 60 and both parts are padded to two digits: 605 → "10:05",
            // 3725 → "62:05".
            long minutes = second / 60;

            string strMinutes;
            if (minutes >= 10)
            {
                strMinutes = minutes.ToString();
            }
            else
            {
                strMinutes = string.Format("0{0}", minutes);
            }

            long senconds = second % 60;
            string strSeconds;
            if (senconds >= 10)
            {
                strSeconds = senconds.ToString();
            }
            else
            {
                strSeconds = string.Format("0{0}", senconds);
            }

            return string.Format("{0}:{1}", strMinutes, strSeconds);

        }

        public static string SecondToHour(double time) // 把秒转化成时间表达方式
        {
            string str = string.Empty;
            int hour = 0;
            int min = 0;
            int second = 0;

            // Convert.ToInt32 on a double rounds to nearest with ties to even, so 59.5 becomes 60
            // → "1:0"; fields aren't padded, so 3661 → "1:1:1".
            second = System.Convert.ToInt32(time);
            if (second >= 60)
            {
                min = second / 60;
                second = second % 60;
            }

            if (min >= 60)
            {
                hour = min / 60;
                min = min % 60;
            }

            if (hour > 0)
            {
                return hour + ":" + min + ":" + second;
            }
            return min + ":" + second;
        }

        public static string SecondToHour2(double time) // 把秒转化成时间表达方式
        {
            string str = string.Empty;
            int hour = 0;
            int min = 0;
            int second = 0;

            second = System.Convert.ToInt32(time);
            if (second >= 60)
            {
                min = second / 60;
                second = second % 60;
            }

            if (min >= 60)
            {
                hour = min / 60;
                min = min % 60;
            }

            // D2 pads each field to two digits: 3661 → "01:01:01"; hours above 99 keep all their
            // digits.
            return string.Format("{0:D2}", hour) + ":" + string.Format("{0:D2}", min) + ":" + string.Format("{0:D2}", second);
        }

        public static string SecondToMin(double time) // 把秒转化成时间表达方式
        {
            string str = string.Empty;
            int hour = 0;
            int min = 0;

            // Input is taken as minutes: 125 → "2:5"; 3700 gives hour 61, which the next step
            // wraps to 1, → "1:40".
            min = System.Convert.ToInt32(time);
            if (min >= 60)
            {
                hour = min / 60;
                min = min % 60;
            }

            if (hour > 60)
            {
                hour = hour % 60;
            }
            return hour + ":" + min;
        }

        public static DateTime GetUTCTime(long time)
        {
            DateTime dateTimeStart = new DateTime(1970, 1, 1, 0, 0, 0);
            long lTime = dateTimeStart.Ticks;
            // time is milliseconds since the epoch, at 10000 ticks each; the base DateTime has
            // Kind Unspecified, so ToLocalTime converts it as if it were UTC.
            long t = lTime + time * 10000;
            DateTime dt = new DateTime(t);
            dt = dt.ToLocalTime();

            return dt;
        }

        public static int GetServerTime()
        {
            // The millisecond offset is scaled to seconds through a float product, which turns
            // local now into server now with float precision.
            DateTime d = DateTime.Now.AddSeconds(-s_serverTimeOffsetL * 0.001f);

            // The epoch is converted to local time so that subtracting it from local
            // server-adjusted now yields milliseconds since the epoch.
            DateTime d2 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            long t = (long)(d - d2).TotalMilliseconds;//得到总毫秒数
            int ti = (int)(t / 1000L);
            return ti;
        }

        public static long GetServerUnixTime()
        {
            DateTime d = DateTime.Now.AddSeconds(-s_serverTimeOffsetL * 0.001f);

            DateTime d2 = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return (long)(d - d2).TotalSeconds;
        }

        public static DateTime UnixTimeToTime(string timeStamp)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies the seconds by ten million as text, e.g. "5" →
            // 50,000,000 ticks = 5 s; non-digit input makes long.Parse throw FormatException.
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);

            return dtStart.Add(toNow);
        }

        /// <summary>
        /// <param name="weekstr">最近的开始星期,如果 weekstr="" 则一直开启</param>
        /// <param name="time">最近的开始时间,如果为 time==0 则 一直开启</param>
        /// </summary>
        public static bool GetNearTime(List<int> weeks, List<TimeSpan> times, out string weekstr, out TimeSpan time)
        {
            // Indexed by weekday number, so every value in weeks has to be a valid index into this
            // array.
            string[] weeksString = SingleInstance.SingleInstance<StringMananger>.instance.WeeksString;

            // Current time on the server clock; all weekday and hour tests below use it.
            DateTime dt = DateTime.Now.AddSeconds(-s_serverTimeOffsetL * 0.001f);
            TimeSpan tempTime = default(TimeSpan);
            string weekster = string.Empty;
            time = tempTime;
            bool isOup = false;
            bool isExise = false;
            if (weeks != null)
            {
                foreach (var item in weeks)
                {
                    // DayOfWeek formatted with "d" is its number, Sunday 0 through Saturday 6, so
                    // weeks must use that numbering; GetTime maps 7 to 0 for this.
                    if (item - Convert.ToInt32(dt.DayOfWeek.ToString("d")) == 0)
                    {
                        isOup = true;
                        break;
                    }
                }
                // Ends true only when times is non-empty and no slot's hour is later than the
                // current hour. Only hours are compared, so at 14:10 a 14:30 slot already counts
                // as reached.
                isExise = times.Count > 0;
                foreach (var item in times)
                {
                    if (item.Hours - dt.Hour > 0)
                    {
                        isExise = false;
                        break;
                    }
                }

                // Today is not listed: the label is the first listed weekday not before today in
                // list order, else weeks[0], and time is times[0], which throws if times is empty.
                // An empty weeks list picks nothing and falls through to return false.
                if (!isOup) // 当天未开放
                {
                    if (weeks != null)
                    {
                        foreach (var item in weeks)
                        {
                            if (item - Convert.ToInt32(dt.DayOfWeek.ToString("d")) >= 0)
                            {
                                weekstr = weeksString[item];
                                time = times[0];
                                return true;
                            }
                        }
                        if (weeks.Count > 0)
                        {
                            weekstr = weeksString[weeks[0]];
                            time = times[0];
                            return true;
                        }
                    }
                }
                else
                {
                    // All of today's slots are reached: the label is the first listed weekday
                    // after today, else weeks[0]; e.g. weeks {1,3,5} on day 5 → weeks[0] = 1. time
                    // is the first slot, or zero when times is empty.
                    if (isExise) //今天已经开放过了
                    {
                        if (times.Count > 0)
                        {
                            tempTime = times[0];
                        }
                        if (weeks != null)
                        {
                            foreach (var item in weeks)
                            {
                                if (item - Convert.ToInt32(dt.DayOfWeek.ToString("d")) > 0)
                                {
                                    weekster = weeksString[item];
                                    break;
                                }
                                else
                                {
                                    weekster = weeksString[weeks[0]];
                                }
                            }
                        }
                        time = tempTime;
                        weekstr = weekster;
                        return true;
                    }
                    else  // 今天还没开放
                    {
                        // A slot is still ahead today: time is the first slot whose hour is later
                        // than now, and the label is the first listed weekday not before today,
                        // which is today itself when weeks is ascending.
                        foreach (var item in times)
                        {
                            if (item.Hours - dt.Hour > 0)
                            {
                                tempTime = item;
                                break;
                            }
                        }
                        if (weeks != null)
                        {
                            foreach (var item in weeks)
                            {
                                if (item - Convert.ToInt32(dt.DayOfWeek.ToString("d")) >= 0)
                                {
                                    weekster = weeksString[item];
                                    break;
                                }
                            }
                        }
                        time = tempTime;
                        weekstr = weekster;
                        return true;
                    }
                }
            }
            else
            {
                // No weekday filter: take the first slot whose hour is later than now, else wrap
                // to times[0]; weekstr stays empty, and the method returns true even when times is
                // empty, with time zero.
                foreach (var item in times)
                {
                    if (item.Hours - dt.Hour > 0)
                    {
                        tempTime = item;
                        isExise = true;
                        break;
                    }
                }
                if (!isExise && times.Count > 0)
                {
                    tempTime = times[0];
                }
                time = tempTime;
                weekstr = weekster;
                return true;
            }
            // Reached only when weeks is an empty, non-null list.
            weekstr = string.Empty;
            return false;
        }
        public static TimeSpan GetNearTimeSpan(List<TimeSpan> times)
        {
            DateTime dt = DateTime.Now.AddSeconds(-s_serverTimeOffsetL * 0.001f);
            TimeSpan tempTime = default(TimeSpan);
            string weekster = string.Empty;
            bool isOup = false;

            // Seconds since midnight on the server clock, e.g. 21:00:00 → 75600.
            int currentTime = dt.Hour * 60 * 60 + dt.Minute * 60 + dt.Second;
            foreach (var item in times)
            {
                // First slot not earlier than now in list order, else times[0]; at 21:00 with
                // slots 10:00 and 20:00 the result is 10:00, and an empty list gives zero.
                if (item.TotalMilliseconds * 0.001f >= currentTime)
                {
                    tempTime = item;
                    isOup = true;
                    break;
                }
            }
            if (!isOup && times.Count > 0)
            {
                tempTime = times[0];
            }
            return tempTime;
        }

        public static bool IsCurTime(TimeSpan startTime, TimeSpan endTime)
        {
            DateTime dt = DateTime.Now.AddSeconds(-s_serverTimeOffsetL * 0.001f);

            int currentTime = dt.Hour * 60 * 60 + dt.Minute * 60 + dt.Second;
            // Both bounds are strict: with start 10:00 and end 12:00, exactly 10:00:00 and
            // 12:00:00 both return false.
            if (currentTime > startTime.TotalMilliseconds * 0.001f && currentTime < endTime.TotalMilliseconds * 0.001f)
            {

                return true;
            }
            return false;
        }

        public static int GetLeftTime(TimeSpan startTime, TimeSpan endTime)
        {
            DateTime dt = DateTime.Now.AddSeconds(-s_serverTimeOffsetL * 0.001f);
            int currentTime = dt.Hour * 60 * 60 + dt.Minute * 60 + dt.Second;

            int time = 0;
            // Before the window: whole hours until it opens, truncated, so at 08:30 with start
            // 10:00 this is 5400 / 3600 = 1.
            if (currentTime < startTime.TotalMilliseconds * 0.001f)
            {
                time = (int)(startTime.TotalMilliseconds * 0.001f - currentTime) / 3600;
                return time;
            }
            else if (currentTime > endTime.TotalMilliseconds * 0.001f)
            {
                // After the window: hours until the next day's start, e.g. start 10:00 at 23:00
                // gives (86400 − 82800 + 36000) / 3600 = 11; inside the window the result stays 0.
                time = (int)(86400 - currentTime + startTime.TotalMilliseconds * 0.001f) / 3600;
            }
            return time;
        }

        public static string GetFormatTime(int second)
        {
            // second is Unix seconds, shown in local time as month-day hour:minute.
            string strTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)).AddSeconds(second).ToString("MM-dd HH:mm");
            return strTime;
        }

        public static string ShowWithOutSeconds(TimeSpan span)
        {
            string str;
            // Days in the span are ignored and hours and minutes are padded: 1 day 2 h 5 min →
            // "02:05".
            string strM = span.Minutes >= 10 ? span.Minutes.ToString() : "0" + span.Minutes;
            if (span.Hours < 10)
            {
                str = "0" + span.Hours + ":" + strM;
            }
            else
            {
                str = span.Hours + ":" + strM;
            }
            return str;
        }

        /// <summary>
        /// Lazy match of each [...] group. GetLimitTime and GetTime read matches[3] for weekdays
        /// and matches[4] for times, so their input needs at least five bracketed groups, or
        /// indexing throws ArgumentOutOfRangeException.
        /// </summary>
        static public readonly Regex regex = new Regex(@"\[.*?\]", RegexOptions.Singleline);

        /// <summary>
        /// Twelve labels, indexed 0..11 by DateTimeToChineseTime.
        /// </summary>
        public static string[] CHINESE_TIME = { "子时", "丑时", "寅时", "卯时", "辰时", "巳时", "午时", "未时", "申时", "酉时", "戌时", "亥时" };

        /// <summary>
        /// Local-minus-server offset in whole seconds, truncated from s_serverTimeOffsetL by
        /// ServerTime; positive when the local clock is ahead.
        /// </summary>
        public static int s_serverTimeOffer = 0;

        /// <summary>
        /// Same offset in milliseconds, which the DateTime-based methods subtract from
        /// DateTime.Now.
        /// </summary>
        public static long s_serverTimeOffsetL = 0L;

        /// <summary>
        /// One daily window as seconds since midnight; GetLimitTime leaves either end zero when its
        /// text does not parse.
        /// </summary>
        public struct LimitTime
        {
            public TimeSpan startTime;

            public TimeSpan endTime;
        }

        /// <summary>
        /// Result of GetLimitTime: weeks stays null when the weekday group is empty, which
        /// GetNearTime treats as no weekday filter.
        /// </summary>
        public class LimitTimeData
        {
            /// <summary>
            /// 开放的星期
            /// </summary>
            public List<int> weeks;
            /// <summary>
            /// 开放的时间段
            /// </summary>
            public List<LimitTime> limitTimes;
        }

        public static LimitTimeData GetLimitTime(string m_limit_time)
        {
            MatchCollection matches = regex.Matches(m_limit_time);
            // An empty time group makes the whole result null, even if weekdays are given.
            string data = matches[4].Value.Replace("[", string.Empty).Replace("]", string.Empty);
            if (!string.IsNullOrEmpty(data))
            {
                LimitTimeData temp = new LimitTimeData();
                string weekData = matches[3].Value.Replace("[", string.Empty).Replace("]", string.Empty);
                if (!string.IsNullOrEmpty(weekData))
                {
                    temp.weeks = new List<int>();
                    string[] weekDatas = weekData.Split(',');
                    // A comma list is parsed leniently, skipping bad entries. Contains(",") is
                    // needed because Split always returns at least one element. Without a comma,
                    // "1-5" expands inclusively to 1,2,3,4,5 through int.Parse, which throws on
                    // non-numbers. A single number is added if it parses; unlike GetTime, 7 is
                    // kept as 7 here.
                    if (weekDatas.Length > 0 && weekData.Contains(","))
                    {
                        foreach (var item in weekDatas)
                        {
                            int week;
                            if (int.TryParse(item, out week))
                            {
                                temp.weeks.Add(week);
                            }
                        }
                    }
                    else
                    {
                        weekDatas = weekData.Split('-');
                        if (weekDatas.Length == 2)
                        {
                            int min = int.Parse(weekDatas[0]);
                            int max = int.Parse(weekDatas[1]);
                            for (int i = min; i <= max; i++)
                            {
                                temp.weeks.Add(i);
                            }
                        }
                        else if (weekDatas.Length == 1)
                        {
                            int week;
                            if (int.TryParse(weekDatas[0], out week))
                            {
                                temp.weeks.Add(week);
                            }
                        }
                    }
                }
                string[] datas = data.Split(',');

                temp.limitTimes = new List<LimitTime>();
                foreach (var item in datas)
                {
                    // Each entry is "start-end" in seconds since midnight, e.g. "36000-43200" →
                    // 10:00 to 12:00; entries without exactly one dash are skipped.
                    string[] times = item.Split('-');
                    if (times.Length == 2)
                    {
                        LimitTime limitTime = new LimitTime();
                        int start;
                        if (int.TryParse(times[0], out start))
                        {
                            limitTime.startTime = new TimeSpan(0, 0, start);
                        }
                        int endTime;
                        if (int.TryParse(times[1], out endTime))
                        {
                            limitTime.endTime = new TimeSpan(0, 0, endTime);
                            // An end of 86400 seconds yields Days == 1 and is replaced by a zero
                            // span.
                            if(limitTime.endTime.Days == 1)
                            {
                                limitTime.endTime = new TimeSpan(0,0,0);//表示23:59:59
                            }
                        }
                        temp.limitTimes.Add(limitTime);
                    }
                }
                return temp;
            }

            return null;
        }
        public static string DateTimeToChineseTime(DateTime dt)
        {
            //偏移一个时辰（time ＝ + 1） 12小时一个对应字符串
            int time = (dt.Hour + 1) % 24 / 2;

            // (Hour + 1) % 24 / 2 maps two-hour blocks to 0..11: hours 23 and 0 → 0, 1 and 2 → 1,
            // 12 → 6.
            return CHINESE_TIME[time];
        }

        /// <summary>
        /// Result of GetTime: weeks uses DayOfWeek numbering after mapping 7 to 0, and times holds
        /// points in the day rather than windows.
        /// </summary>
        public class TimeData
        {
            /// <summary>
            /// 开放的星期
            /// </summary>
            public List<int> weeks;
            /// <summary>
            /// 开放的时间点
            /// </summary>
            public List<TimeSpan> times;
        }

        public static TimeData GetTime(string m_time)
        {
            MatchCollection matches = regex.Matches(m_time);
            // Parsed the same way as GetLimitTime; an empty time group returns null.
            string data = matches[4].Value.Replace("[", string.Empty).Replace("]", string.Empty);
            if (!string.IsNullOrEmpty(data))
            {
                TimeData temp = new TimeData();
                string weekData = matches[3].Value.Replace("[", string.Empty).Replace("]", string.Empty);
                if (!string.IsNullOrEmpty(weekData))
                {
                    temp.weeks = new List<int>();
                    string[] weekDatas = weekData.Split(',');
                    if (weekDatas.Length > 0 && weekData.Contains(","))
                    {
                        foreach (var item in weekDatas)
                        {
                            int week;
                            if (int.TryParse(item, out week))
                            {
                                // A 7 becomes 0 so it lines up with the DayOfWeek number that
                                // GetNearTime compares against.
                                if (week == 7)
                                {
                                    week = 0;
                                }
                                temp.weeks.Add(week);
                            }
                        }
                    }
                    else
                    {
                        weekDatas = weekData.Split('-');
                        int min;
                        int max;
                        // Both ends must parse; "5-7" yields 5, 6, 0, and malformed text adds no
                        // weekdays instead of throwing.
                        if (weekDatas.Length == 2 && int.TryParse(weekDatas[0], out min) && int.TryParse(weekDatas[1], out max))
                        {
                            for (int i = min; i <= max; i++)
                            {
                                temp.weeks.Add(i == 7 ? 0 : i);
                            }
                        }
                        else if (weekDatas.Length == 1 && int.TryParse(weekDatas[0], out min))
                        {
                            temp.weeks.Add(min == 7 ? 0 : min);
                        }
                    }
                }
                string[] datas = data.Split(',');

                temp.times = new List<TimeSpan>();
                foreach (var item in datas)
                {
                    int time;
                    // Each value is seconds since midnight, e.g. 72000 → 20:00; unparsable entries
                    // are skipped.
                    if (int.TryParse(item, out time))
                    {
                        TimeSpan span = new TimeSpan(0, 0, time);
                        temp.times.Add(span);
                    }
                }
                return temp;
            }

            return null;
        }
    }
}
