/*
 * Lazily created singleton that keeps a server clock offset and a simple stopwatch. Init stores a
 * server time and its offset from the local DateTime.Now. ReviseStandardTime shifts a local time
 * onto the server clock by adding that offset. IsMarketRevieTime and RemainingTime compare against
 * the server time stored at Init, which does not advance afterwards. BeginStopwatch records a
 * start time, EndStopwatch stores the elapsed span, and GetElapsedTimeSpan reads that span.
 */
using System;
using UnityEngine;


public class TimeData
{
    private static TimeData _instance;
    public static TimeData Instance
    {
        get
        {
            if(_instance==null)
            {
                _instance =  new TimeData();
            }
            return _instance;
        }
    }


    DateTime m_dtmServerTime;
    TimeSpan m_tmsDifferenceTime;
    bool m_bInit;


    DateTime m_beginTime;
    bool m_isBeginStopWatch;
    TimeSpan m_elapsedSpan = new TimeSpan(0);


    public void Init(DateTime _dtmServerTime)
    {
        m_bInit = true;
        m_dtmServerTime = _dtmServerTime;

        // With a server time of 12:00 and a local time of 11:55, the offset is +5 minutes.
        m_tmsDifferenceTime = _dtmServerTime - DateTime.Now;

        Debug.Log("ServerTime - : " + _dtmServerTime + " LocalTime - : " + DateTime.Now + " DifferenceTime - : " + m_tmsDifferenceTime);
    }

    public bool IsMarketRevieTime(int _nCycleTime, DateTime _dtmPrevReviewTime)
    {
		if(!m_bInit)
        {
            Debug.LogError("ERROR: ServerTime is Null");
        }

        DateTime dtmRevision;
        // The previous review time is taken as local and moved onto the server clock; with cycle
        // 24 and a revised time 25 hours before the Init server time, the result is true.
        ReviseStandardTime(_dtmPrevReviewTime, out dtmRevision);
        if((m_dtmServerTime - dtmRevision).TotalHours >= _nCycleTime)
        {
            return true;
        }
        return false;
    }

    void ReviseStandardTime(out DateTime _dtmOut)
    {
        _dtmOut = System.DateTime.Now.Add(m_tmsDifferenceTime);

        Debug.Log("RevisionTime - : " + _dtmOut + "LocalTime - : " + DateTime.Now + " DifferenceTime - : " + m_tmsDifferenceTime);
	}

    void ReviseStandardTime(DateTime _dtmLocalTime, out DateTime _dtmOut)
    {
        _dtmOut = _dtmLocalTime.Add(m_tmsDifferenceTime);

        Debug.Log("RevisionTime - : " + _dtmOut + "LocalTime - : " + _dtmLocalTime + " DifferenceTime - : " + m_tmsDifferenceTime);
	}


    public int RemainingTime(DateTime _dateTimeAtServer)
    {
        TimeSpan timeSpan = _dateTimeAtServer - m_dtmServerTime;
        // Whole hours from the Init server time; a target in the past returns 0.
        int hour =(int)timeSpan.TotalHours;
        if (hour < 0)
            return 0;
        // Days are hour/24, plus one when the 12-hour count is odd: 10h gives 0, 30h gives 1, 40h
        // gives 2.
        int halfDays = hour / 12;
        int days = (hour / 12) / 2;
        return halfDays % 2 == 0 ? days : days + 1;
    }

    /// <summary>
    /// break time 
    /// </summary>
    public void BeginStopwatch()
    {
        // A second Begin while running is ignored, so the first start time is kept.
        if (m_isBeginStopWatch)
            return;

        m_isBeginStopWatch = true;

        m_beginTime = DateTime.Now;
    }

    /// <summary>
    /// resume time 
    /// </summary>
    public void EndStopwatch()
    {
        if (m_isBeginStopWatch == false)
            return;

        m_isBeginStopWatch = false;

        // Each End replaces the stored span rather than adding to it.
        long elapsedTicks = (DateTime.Now.Ticks - m_beginTime.Ticks);
        m_elapsedSpan = new TimeSpan(elapsedTicks);
    }

    public TimeSpan GetElapsedTimeSpan()
    {
        // While the stopwatch is running, a zero span is returned instead of the previous result.
        if (m_isBeginStopWatch == true)
            return new TimeSpan(0);

        return m_elapsedSpan;
    }
}
