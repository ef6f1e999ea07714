/*
 * Animates a UI Text by appending zero up to spotNumber dots to a base string, FPS steps per
 * second, like a loading indicator. Awake saves the Text's current string and font size as the
 * fallback, and when StartLanguage is set it swaps in the Chinese or English string chosen through
 * LanguageCore. setSpot makes the same choice on each step and appends the dots. Update advances
 * the dot counter while IsPlaying is true, and the public controls only change that flag, the
 * counter and an optional callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LanguageCoreU;

public class TextLoadSpotAnimation : MonoBehaviour
{
    /// <summary>
    /// For example, spotNumber 3 at FPS 5 shows the text, then one, two and three dots, one step
    /// every 0.2 seconds.
    /// </summary>
    public int spotNumber = 3; //模式(多少點 ...)， 0 為靜態 (直接顯示字串即可)

    public float FPS = 5; //影格速度

    public bool IsPlaying; //是否為播放中，可運用在程式中
    public bool AutoPlay; //是否自動播放
    public bool Loop; //是否循環
    private Text text; 
    private System.Action animAction;
    private string data; //轉換文字
    private int fontSize; //文字大小
    private float mDelta;
    private int index_spot;

    public bool StartLanguage; //起始預設上證語系化 (只有用在起始文字，起始語音以外)
    public string CH_Language = string.Empty;
    public string EN_Language = string.Empty;
    public int fontSize_ch;
    public int fontSize_en;
     
     
    void Awake()
    {
        text = GetComponent<Text>();
        data = text.text;
        fontSize = text.fontSize;

        // A localized font size of 8 or less, including the unset 0, falls back to the size
        // already on the Text.
        if (fontSize_ch <= 8)
        {
            fontSize_ch = fontSize;
        }
        if (fontSize_en <= 8)
        {
            fontSize_en = fontSize;
        }

        if (StartLanguage)
        {
            // The language is read only once here, but setSpot reads it again on every step, so a
            // language change shows up on the next step.
            if (LanguageCore.Instance.Language.language == "Chinese")
            {
                if (CH_Language.Trim() != string.Empty)
                {
                    text.text = CH_Language; 
                    text.fontSize = fontSize_ch;
                }
                else
                {
                    text.text = data;
                    text.fontSize = fontSize;
                }
            }
            else
            {
                if (EN_Language.Trim() != string.Empty)
                {
                    text.text = EN_Language;
                    text.fontSize = fontSize_en;
                }
                else
                {
                    text.text = data; 
                    text.fontSize = fontSize;
                }
            }
        }
        else
        {
            text.text = data;
            text.fontSize = fontSize;
        }
    }

    void Start()
    {
        // The current animAction is passed through, so a callback set by a Play call before Start
        // is kept.
        if (AutoPlay)  
            Play(animAction);
        else
            IsPlaying = false;
    }

    void Update()
    {
        // The check uses the saved original text, so when it is blank nothing animates even if a
        // localized string is shown.
        if (!IsPlaying || spotNumber == 0 || data == null || data.Trim() == string.Empty)
            return;

        mDelta += Time.deltaTime;

        if (mDelta > 1f / FPS)
        {
            // Resetting to zero rather than subtracting 1/FPS drops any leftover time, so each
            // step lasts at least one full interval.
            mDelta = 0f;
            index_spot += 1;

            // The counter runs 0..spotNumber, and passing spotNumber ends a cycle. When looping,
            // the callback runs once per cycle and the dots restart from none.
            if (index_spot > spotNumber)
            {
                if (Loop) //循環會一直重複
                {
                    index_spot = 0;
                    if (animAction != null)
                        animAction();
                }
                else
                {
                    // Without looping, the method returns before setSpot, so the text keeps its
                    // full row of dots. The callback runs once and is then cleared.
                    index_spot = 0;
                    IsPlaying = false;
                    if (animAction != null)
                        animAction();

                    animAction = null;
                    return;
                }
            }
            else if (index_spot < 0)
            {
                if (Loop)
                {
                    index_spot = spotNumber - 1;
                    if (animAction != null)
                        animAction();
                }
                else
                {
                    index_spot = 0;
                    IsPlaying = false;
                    if (animAction != null)
                        animAction();

                    animAction = null;
                    return;
                }
            }

            setSpot(index_spot);
        }
    }

    /// <summary>
    /// Builds id dots and appends them to the same localized or fallback string that Awake picked,
    /// applying the matching font size.
    /// </summary>
    private void setSpot(int id)
    {
        string tData = string.Empty;
        for (int i = 0; i < id; i++)
        {
            tData = tData + ".";
        }

        if (StartLanguage)
        {
            if (LanguageCore.Instance.Language.language == "Chinese")
            {
                if (CH_Language.Trim() != string.Empty)
                {
                    text.text = CH_Language + tData;
                    text.fontSize = fontSize_ch;
                }
                else
                {
                    text.text = data + tData;
                    text.fontSize = fontSize;
                }
            }
            else
            {
                if (EN_Language.Trim() != string.Empty)
                {
                    text.text = EN_Language + tData;
                    text.fontSize = fontSize_en;
                }
                else
                {
                    text.text = data + tData;
                    text.fontSize = fontSize;
                }
            }
        }
        else
        {
            text.text = data + tData;
            text.fontSize = fontSize;
        }
    }

    //播放
    public void Play(System.Action action = null)
    {
        // Replaces any earlier callback (null clears it) but keeps the counter, so playing resumes
        // from the current dot count.
        animAction = action;
        IsPlaying = true;
    }

    //暫停
    public void Pause()
    {
        // The counter and callback are kept, so Resume continues from the same dot.
        IsPlaying = false;
    }

    //繼續
    public void Resume()
    {
        if (!IsPlaying)
            IsPlaying = true;
    }

    //停止
    public void Stop()
    {
        // Shows the text with no dots and drops the callback, so a later Play with no argument
        // runs without one.
        index_spot = 0;
        setSpot(index_spot);
        animAction = null;
        IsPlaying = false;
    }

    //倒帶
    public void Rewind()
    {
        // Restarts from zero dots and keeps the current callback.
        index_spot = 0;
        setSpot(index_spot);
        Play(animAction);
    }
}
