/*
 * Keeps the player's saved progress and settings in memory and mirrors each change to storage.
 * Level, score and the rating counter go to PlayerPrefs, while gold, mute and the value exposed as
 * NoVibration go through ObscuredPrefs. Awake loads everything and, while the rating counter is
 * still zero, stores a rating deadline twelve hours ahead. IsNewDay compares today with the last
 * saved play day, and ShowRate decides whether the rating prompt is due. The level, score and
 * IsRate setters accept only increases, while gold, mute and NoVibration skip the write when the
 * value is unchanged.
 */
using System;
using System.Globalization;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class UserDataManager : MonoBehaviour
{
    private int m_Level;

    private int m_Score;
    private string m_time;
    private int isRate;
    private ObscuredInt m_Gold;
    private ObscuredBool m_isMute;
    private ObscuredBool m_NoAds;
    private ObscuredBool m_NewDay;


    private readonly string m_ID_Level = "save - level";

    private readonly string m_ID_Score = "save - score";
    private readonly string m_ID_Gold = "save - gold";
    private readonly string m_ID_Music = "save - music";
    private readonly string m_ID_NoAds = "save - noAds";
    private readonly string m_ID_LastPlayDay = "save - lastDay";
    private readonly string m_ID_IsNewDay = "save - newDay";
    private readonly string m_ID_Time = "save - time";
    private readonly string m_ID_RateTime = "save - Ratetime";

    public int level
    {
        get { return m_Level; }
        set
        {
            // A lower or equal value is ignored, so level only grows; for example, when it holds
            // 5, setting 3 or 5 changes nothing.
            if (m_Level >= value) return;

            m_Level = value;
            PlayerPrefs.SetInt(m_ID_Level, m_Level);
            PlayerPrefs.Save();
        }
    }
    public string RateTime
    {
        get     { return m_time; }
        set
        {

            // There is no comparison here, so every assignment writes and saves, even when the
            // text is the same.
            m_time = value;
            PlayerPrefs.SetString(m_ID_Time, m_time);
            PlayerPrefs.Save();
        }
    }

    public int IsRate
    {
        get { return isRate; }
        set
        {
            if (isRate >= value) return;
            Debug.Log("isRatede zhi "+IsRate);
            isRate = value;
            PlayerPrefs.SetInt(m_ID_RateTime, isRate);
            PlayerPrefs.Save();

        }
    }



    public int score
    {
        get { return m_Score; }
        set
        {
            // Only a strictly higher score is stored and flags IsBest through GameManager; equal
            // or lower scores leave both untouched.
            if (m_Score >= value) return;

            m_Score = value;
            GameManager.ui.m_fail.IsBest = true;
            PlayerPrefs.SetInt(m_ID_Score, m_Score);
            PlayerPrefs.Save();
        }
    }

    public int gold
    {
        get { return m_Gold; }
        set
        {
            // Equal values return early to skip a redundant save; unlike level and score, gold may
            // decrease.
            if (m_Gold == value) return;

            m_Gold = value;
            ObscuredPrefs.SetInt(m_ID_Gold, m_Gold);
            ObscuredPrefs.Save();
        }
    }

    public bool isMute
    {
        get { return m_isMute; }
        set
        {
            if (m_isMute == value) return;

            m_isMute = value;
            ObscuredPrefs.SetBool(m_ID_Music, m_isMute);
            ObscuredPrefs.Save();
        }
    }

    public bool NoVibration
    {
        get { return m_NoAds; }
        set
        {
            if (m_NoAds == value) return;
            m_NoAds = value;
            ObscuredPrefs.SetBool(m_ID_NoAds, m_NoAds);
            ObscuredPrefs.Save();
        }
    }




    private void Awake()
    {
      
        // Keys are read with defaults of 0, empty or false, so a fresh install starts at level 0
        // with no rating history.
        isRate = PlayerPrefs.GetInt(m_ID_RateTime, 0);
        m_time = PlayerPrefs.GetString(m_ID_Time, string.Empty);

        m_Level = PlayerPrefs.GetInt(m_ID_Level, 0);
        m_Score = PlayerPrefs.GetInt(m_ID_Score, 0);
        m_Gold = ObscuredPrefs.GetInt(m_ID_Gold, 0);
        m_isMute = ObscuredPrefs.GetBool(m_ID_Music, false);
        m_NoAds = ObscuredPrefs.GetBool(m_ID_NoAds, false);
        m_NewDay = ObscuredPrefs.GetBool(m_ID_IsNewDay, false);
        // On first run or while never asked, the rating deadline is set to now plus 12 hours as
        // "yyyyMMddHH", e.g. 3 May 2026 14:00 gives "2026050402".
        if (IsRate == 0)
        {
            System.DateTime dt1 = DateTime.Now.AddHours(12);
            RateTime = string.Format(CultureInfo.InvariantCulture, "{0:yyyyMMddHH}", dt1);
            Debug.Log(RateTime);

            PlayerPrefs.SetString(m_ID_Time, RateTime);
            PlayerPrefs.Save();
        }
        
    }
    public bool NewDay
    {
        // Reads storage on each call instead of the m_NewDay field, returning whatever IsNewDay
        // last saved.
        get { return ObscuredPrefs.GetBool(m_ID_IsNewDay, false); }
    }

    public bool IsNewDay()
    {
        string dayString = ObscuredPrefs.GetString(m_ID_LastPlayDay, string.Empty);
        if (dayString != string.Empty)
        {
            Debug.Log("现在：" + DateTime.Now.Date + "----" + "过去：" + dayString);
    
            // The saved string is written and parsed in the invariant culture, so a change of
            // language or region between runs still reads it.
            int offset = (DateTime.Now.Date - Convert.ToDateTime(dayString, CultureInfo.InvariantCulture)).Days;
            // Days counts whole calendar days, so a last play yesterday gives 1 and a last play
            // today gives 0.
            if (offset >= 1)
            {
                m_NewDay = true;
                //更值为现在的日期
                dayString = System.DateTime.Now.ToString("d", CultureInfo.InvariantCulture);
                ObscuredPrefs.SetBool(m_ID_IsNewDay, m_NewDay);
                ObscuredPrefs.SetString(m_ID_LastPlayDay, dayString);
                Debug.Log("新的一天====" + m_NewDay);
               
                return true;
            }

        }

        // This point is reached on a first run, or when the saved day is not earlier than today.
        // The saved day is rewritten to today and the new-day flag is cleared.
        dayString = System.DateTime.Now.ToString("d", CultureInfo.InvariantCulture);
        ObscuredPrefs.SetString(m_ID_LastPlayDay, dayString);

        m_NewDay = false;
        ObscuredPrefs.SetBool(m_ID_IsNewDay, m_NewDay);
       
        Debug.Log("并不是新的一天" + m_NewDay);
        ObscuredPrefs.Save();
        return false;
    }

    public bool ShowRate()
    {

        Debug.Log(IsRate.ToString() + "IsRate");
        // Each call raises the counter by one. Starting from 0, the 100th call still passes the
        // check below and the 101st does not.
        IsRate += 1;
        if (IsRate <= 100)
        {
            System.DateTime dt = DateTime.Now;

            string Timer = string.Format(CultureInfo.InvariantCulture, "{0:yyyyMMddHH}", dt);
            Debug.Log(Timer);
            // "yyyyMMddHH" compares as a number across the turn of the year.
            int dt1 = int.Parse(Timer);
            int time1 = int.Parse(RateTime);
            Debug.Log(dt1.ToString() + "dt1是");
            Debug.Log(time1.ToString() + "time1是");
            SuGameSdk.Agent.sendSimpleEvent("ShowRate");
            Debug.Log("ShowRate被调用");
            // When the current hour is past the stored deadline, the counter jumps by 300, for
            // example from 6 to 306. Since that exceeds 100, every later call returns false at
            // once.
            if (dt1 > time1)
            {
                IsRate += 300;
                UI._instance.ShowRate();

                PlayerPrefs.SetInt(m_ID_RateTime, IsRate);
                PlayerPrefs.Save();
                return true;
            }
            else
            {
                return false;
            }

        }
        else
        {
            return false;
        }
    }



    private void OnApplicationFocus(bool isFocus)
    {
        // Flushes pending PlayerPrefs writes whenever the application gains or loses focus.
        PlayerPrefs.Save();
    }

}
