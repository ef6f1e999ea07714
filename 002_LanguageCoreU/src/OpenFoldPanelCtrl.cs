/*
 * Folds a panel open and shut horizontally from one button, together with a set of objects shown
 * only while it is open. A tap toggles only when it comes within half a second of the previous
 * tap, so in practice a double tap is needed. Dragging sets the width live, and releasing snaps it
 * to the open or closed width. Each open path sets the pressed sprite and activates the objects;
 * each closed path sets the default sprite and deactivates them.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenFoldPanelCtrl : MonoBehaviour
{
    public Vector2 ScreenSize = new Vector2(1080, 1920);

    public GameObject OpenButton;
    public Vector3 OpenFromVector3 = Vector3.zero;
    public Vector3 OpenToVector3 = Vector3.zero;
    public Sprite OpenButtonDefaultStateImage;
    public Sprite OpenButtonPressedStateImage;
    /// <summary>
    /// Despite the name, these objects are activated when the panel opens and deactivated when it
    /// closes; a null array is skipped.
    /// </summary>
    public GameObject[] OpenStatetoHideObjectArray;

    /// <summary>
    /// Times of the previous and current tap, in seconds since startup; t1 starts at 0, so a first
    /// tap more than 0.5 s into the run never toggles.
    /// </summary>
    private double t1;
    private double t2;
    private bool isOpen;

    void Start()
    {


        EventTriggerListener.Get(OpenButton.gameObject).reqOnDrag = FoldPanelDragFunc;
        EventTriggerListener.Get(OpenButton.gameObject).reqOnEndDrag = FoldPanelEndDragFunc;
        EventTriggerListener.Get(OpenButton.gameObject).reqOnPointerClick = OpenButtonPointerClickFunc;
    }
    void OpenButtonPointerClickFunc(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        t2 = Time.realtimeSinceStartup;
        // Example: taps at 10.0 s and 10.3 s differ by 0.3, so the second one toggles; a tap at
        // 11.0 s after that does not.
        if (t2 - t1 < 0.5f)
        {
            if (isOpen)
            {
                float height = GetComponent<RectTransform>().sizeDelta.y;
                this.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenFromVector3.x, height);
                isOpen = false;

                if (OpenButtonDefaultStateImage != null && OpenButtonPressedStateImage != null)
                {
                    OpenButton.GetComponent<Image>().sprite = OpenButtonDefaultStateImage;
                }

                if (OpenStatetoHideObjectArray != null)
                {
                    for (int i = 0; i < OpenStatetoHideObjectArray.Length; i++)
                    {
                        OpenStatetoHideObjectArray[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                float height = GetComponent<RectTransform>().sizeDelta.y;

                this.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenToVector3.x, height);

                isOpen = true;

                if (OpenButtonDefaultStateImage != null && OpenButtonPressedStateImage != null)
                {
                    OpenButton.GetComponent<Image>().sprite = OpenButtonPressedStateImage;
                }

                if (OpenStatetoHideObjectArray != null)
                {
                    for (int i = 0; i < OpenStatetoHideObjectArray.Length; i++)
                    {
                        OpenStatetoHideObjectArray[i].gameObject.SetActive(true);
                    }
                }
            }
        }
        // Recorded whether or not the tap toggled, so each tap is measured against the one just
        // before it; a third quick tap toggles again.
        t1 = t2;
    }
    void FoldPanelDragFunc(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {

        // Width is the pointer's distance from the right screen edge in reference units: on a
        // 720-pixel screen with ScreenSize.x 1080, x 600 gives 120*1.5 = 180.
        this.GetComponent<RectTransform>().sizeDelta = new Vector2((Screen.width - eventData.position.x) * ScreenSize.x * 1.0f / Screen.width, GetComponent<RectTransform>().sizeDelta.y);

    }
    void FoldPanelEndDragFunc(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {

        // Releasing at a third of the open width or more snaps open; a drag leaves the tap timer
        // untouched.
        if (this.GetComponent<RectTransform>().sizeDelta.x >= OpenToVector3.x / 3)
        {
            isOpen = true;
        }
        else
        {

            isOpen = false;
        }

        if (isOpen)
        {
            float height = GetComponent<RectTransform>().sizeDelta.y;

            this.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenToVector3.x, height);

            if (OpenButtonDefaultStateImage != null && OpenButtonPressedStateImage != null)
            {
                OpenButton.GetComponent<Image>().sprite = OpenButtonPressedStateImage;
            }

            if (OpenStatetoHideObjectArray != null)
            {
                for (int i = 0; i < OpenStatetoHideObjectArray.Length; i++)
                {
                    OpenStatetoHideObjectArray[i].gameObject.SetActive(true);
                }
            }
        }
        else
        {
            float height = GetComponent<RectTransform>().sizeDelta.y;
            this.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenFromVector3.x, height);

            if (OpenButtonDefaultStateImage != null && OpenButtonPressedStateImage != null)
            {
                OpenButton.GetComponent<Image>().sprite = OpenButtonDefaultStateImage;
            }

            if (OpenStatetoHideObjectArray != null)
            {
                for (int i = 0; i < OpenStatetoHideObjectArray.Length; i++)
                {
                    OpenStatetoHideObjectArray[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
