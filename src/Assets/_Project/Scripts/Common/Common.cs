/*
 * Holds shared static settings (store, rating and support addresses, key strings, a TYPE_BUY
 * selection) and small numeric helpers used across the game. Timer labels come from ConvetToTime
 * and ConvetToHour, GetNumCoin picks how many coin pieces a reward splits into, and RoundUp and
 * RoundDown turn reward amounts into whole numbers before the coin pools divide them.
 */
using UnityEngine;
using System;

public class Common
{
    public static string UrlRateIos = "itms-apps://itunes.apple.com/app/idYOUR_APP_ID";
    public static string UrlRateAndroid = "market://details?id=YOUR_PACKAGE_ID";
    public static string MailSupport = "support@studio.example";
    public static string UrlIos = "https://store.example/ios";
    public static string UrlAndroid = "https://store.example/android";
    public static string UrlStore = "http://store.example/more";
    public static TYPE_BUY m_Buy;

    public static string KeyTutorial = "Tutorial";
    public static string KeyName = "PlayerName";

    /// <summary>
    /// Truncates the seconds, adds one, then formats as at least two-digit minutes and seconds,
    /// e.g. 59.4 becomes 59, then 60, giving "01:00"; minutes are not wrapped into hours.
    /// </summary>
    public static string ConvetToTime(float x)
    {
        int sec = (int)x;
        sec++;
        int minute = sec / 60;
        int second = sec % 60;
        return string.Format("{0:00}:{1:00}", minute, second);
    }

    /// <summary>
    /// Same truncate-then-add-one rule, split into hours, minutes and seconds, e.g. 3725.9 becomes
    /// 3726, which is 1 h and 126 s, giving "01:02:06".
    /// </summary>
    public static string ConvetToHour(float x)
    {
        int sec = (int)x;
        sec++;
        int hour = sec / 3600;
        int secInHour = sec % 3600;
        int minute = secInHour / 60;
        int second = secInHour % 60;
        return string.Format("{0:00}:{1:00}:{2:00}", hour, minute, second);
    }

    /// <summary>
    /// Returns a piece count from the flags: a non-drop gives 10, and a non-mob drop gives 1 below
    /// 5 coins or 5 otherwise; boss is checked before rare, so a boss that is also rare gets 2 or
    /// 5.
    /// </summary>
    public static int GetNumCoin(int idResource, double coin, bool isDrop, bool isMob = false, bool isboss = false,bool israre=false)
    {
        if (isDrop == true)
        {
            if (isMob == true)
            {
                if (isboss == true)
                {
                    if (coin < 5)
                        return 2;
                    return 5;
                }
                else
                {
                    if (israre== true)
                    {
                        if (coin < 5)
                            return 4;
                        return 10;
                    }
                    else
                    {
                        if (coin < 5)
                            return 1;
                        // Integer Random.Range excludes its upper bound, so this yields 3 or 4.
                        return UnityEngine.Random.Range(3, 5);
                    }
                  
                }
            }
            else
            {
                if (coin < 5)
                    return 1;
                return 5;
            }
        }
        else
        {
            return 10;
        }
    }

    /// <summary>
    /// Returns the smaller argument whatever the parameter names say; Max returns the larger.
    /// </summary>
    public static int Min(int min, int max)
    {
        return (min <= max) ? min : max;
    }

    public static int Max(int min, int max)
    {
        return (min >= max) ? min : max;
    }

    public static double RoundUp(double value)
    {
        return Math.Ceiling(value);
    }

    public static double RoundDown(double value)
    {
        return Math.Floor(value);
    }
}
