/*
 * Stand-in for the On-Screen Keyboard plug-in component. On Awake it builds its keys as child
 * Buttons, one row object each ("Row0".."Row4"), every key named after its label ("/" is named
 * "Slash") with a "Text" child showing the label; letters show and type upper case while Shift or
 * CapsLock is on, and Shift goes back to Off after one typed letter. A click stores the key, and
 * GetKeyPressed returns it once ("" when no key was pressed since the last call). screenRect is
 * where the keyboard sits on screen, in pixels from the top-left: the bottom 40% of the screen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OnScreenKeyboard : MonoBehaviour
{
    private static readonly string[][] Rows = new string[][]
    {
        new string[] { "`", "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "-", "=", "Backspace" },
        new string[] { "Tab", "q", "w", "e", "r", "t", "y", "u", "i", "o", "p", "[", "]", "\\" },
        new string[] { "Caps", "a", "s", "d", "f", "g", "h", "j", "k", "l", ";", "'", "Enter" },
        new string[] { "Shift", "z", "x", "c", "v", "b", "n", "m", ",", ".", "/" },
        new string[] { "Ctrl", "Alt", "Space", "Done", "关闭键盘" }
    };

    private ShiftState shiftState = ShiftState.Off;
    private string pressed = string.Empty;
    private readonly List<Text> letterTexts = new List<Text>();

    public Rect screenRect
    {
        get { return new Rect(0, Screen.height * 0.6f, Screen.width, Screen.height * 0.4f); }
    }

    void Awake()
    {
        for (int r = 0; r < Rows.Length; r++)
        {
            GameObject row = new GameObject("Row" + r, typeof(RectTransform));
            row.transform.SetParent(transform, false);
            foreach (string label in Rows[r])
            {
                GameObject key = new GameObject(label == "/" ? "Slash" : label, typeof(RectTransform));
                key.transform.SetParent(row.transform, false);
                key.AddComponent<Image>();
                GameObject textObject = new GameObject("Text", typeof(RectTransform));
                textObject.transform.SetParent(key.transform, false);
                Text text = textObject.AddComponent<Text>();
                text.text = label;
                if (IsLetter(label))
                {
                    letterTexts.Add(text);
                }
                string keyLabel = label;
                key.AddComponent<Button>().onClick.AddListener(() => Press(keyLabel));
            }
        }
    }

    private static bool IsLetter(string label)
    {
        return label.Length == 1 && char.IsLetter(label[0]);
    }

    private void Press(string label)
    {
        if (IsLetter(label) && shiftState != ShiftState.Off)
        {
            pressed = label.ToUpper();
            if (shiftState == ShiftState.Shift)
            {
                SetShiftState(ShiftState.Off);
            }
        }
        else
        {
            pressed = label;
        }
    }

    /// <summary>
    /// The key clicked since the last call, or "".
    /// </summary>
    public string GetKeyPressed()
    {
        string key = pressed;
        pressed = string.Empty;
        return key;
    }

    public ShiftState GetShiftState()
    {
        return shiftState;
    }

    public void SetShiftState(ShiftState state)
    {
        shiftState = state;
        foreach (Text text in letterTexts)
        {
            text.text = state == ShiftState.Off ? text.text.ToLower() : text.text.ToUpper();
        }
    }
}
