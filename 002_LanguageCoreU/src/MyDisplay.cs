/*
 * Debug panel drawn on each OnGUI pass. It shows the screen width, the screen height and the
 * display count, lets the user type a display index, a width and a height, and on a button press
 * activates that display at 60 Hz.
 */
using UnityEngine;

public class MyDisplay : MonoBehaviour
{
    public int displayIndex = 0;
    private int width;
    private int height;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        GUI.Label(new Rect(100, 100, 100, 100), Screen.width + string.Empty);
        GUI.Label(new Rect(300, 100, 100, 100), Screen.height + string.Empty);
        GUI.Label(new Rect(500, 100, 100, 100), Display.displays.Length + string.Empty);

        if (GUI.Button(new Rect(100, 200, 100, 30), "00000"))
        {
            // The button only acts when more than one display exists, and it uses the width and
            // height parsed on earlier passes.
            if (Display.displays.Length > 1 && displayIndex >= 0 && displayIndex < Display.displays.Length) Display.displays[displayIndex].Activate(width, height, 60);
        }
        int parsed;
        if (int.TryParse(GUI.TextField(new Rect(100, 300, 100, 50), displayIndex + string.Empty), out parsed)) displayIndex = parsed;
        if (int.TryParse(GUI.TextField(new Rect(100, 400, 100, 50), width + string.Empty), out parsed)) width = parsed;
        if (int.TryParse(GUI.TextField(new Rect(100, 500, 100, 50), height + string.Empty), out parsed)) height = parsed;
    }
}
