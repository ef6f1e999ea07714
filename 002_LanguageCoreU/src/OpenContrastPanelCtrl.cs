/*
 * Slides a panel open and shut horizontally from one button. A click toggles it, dragging the
 * button sets the panel width live, and releasing the drag snaps it fully open or fully closed.
 * Only the RectTransform width changes, and each call keeps the current height. The isOpen flag is
 * written by CollapsePanel, ExpandPanel and the end-of-drag handler, and tells the click handler
 * which way to go.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenContrastPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Reference resolution; only its x is used, to turn pointer pixels into the panel's width
    /// units during a drag.
    /// </summary>
    public Vector2 ScreenSize = new Vector2(1080, 1920);

    public GameObject OpenButton;
    /// <summary>
    /// Closed widths, one per main style; CollapsePanel reads only the x of whichever one matches
    /// MainManager's current style.
    /// </summary>
    public Vector3 OpenFromVector3_true = Vector3.zero;
    public Vector3 OpenFromVector3_false = Vector3.zero;
    public Vector3 OpenToVector3 = Vector3.zero;
    public Sprite OpenButtonDefaultStateImage;
    public Sprite OpenButtonPressedStateImage;

    public GridLayoutGroup ContentPanel1;
    public GameObject QuitContrastButton;

    private bool isOpen;

    void Start()
    {
        // In the compact style the whole layout is halved once at startup; integer padding
        // truncates, so 25 becomes 12.
        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_false)
        {
            this.GetComponent<RectTransform>().sizeDelta = new Vector2(this.GetComponent<RectTransform>().sizeDelta.x, this.GetComponent<RectTransform>().sizeDelta.y / 2);
            OpenButton.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenButton.GetComponent<RectTransform>().sizeDelta.x / 2, OpenButton.GetComponent<RectTransform>().sizeDelta.y / 2);
            ContentPanel1.padding.left = (int)(ContentPanel1.padding.left * 1f / 2);
            ContentPanel1.padding.right = (int)(ContentPanel1.padding.right * 1f / 2);
            ContentPanel1.padding.top = (int)(ContentPanel1.padding.top * 1f / 2);
            ContentPanel1.padding.bottom = (int)(ContentPanel1.padding.bottom * 1f / 2);
            ContentPanel1.cellSize = new Vector2(ContentPanel1.cellSize.x / 2, ContentPanel1.cellSize.y / 2);
            ContentPanel1.spacing = new Vector2(ContentPanel1.spacing.x / 2, ContentPanel1.spacing.y / 2);

            QuitContrastButton.transform.localPosition = new Vector3(-480, 0, 0);
            QuitContrastButton.GetComponent<RectTransform>().sizeDelta = new Vector2(QuitContrastButton.GetComponent<RectTransform>().sizeDelta.x / 2, QuitContrastButton.GetComponent<RectTransform>().sizeDelta.y / 2);
        }

        // All three gestures come from the button, not the panel; assigning rather than adding
        // replaces any handler already set on that listener.
        EventTriggerListener.Get(OpenButton.gameObject).reqOnDrag = FoldPanelDragFunc;
        EventTriggerListener.Get(OpenButton.gameObject).reqOnEndDrag = FoldPanelEndDragFunc;
        EventTriggerListener.Get(OpenButton.gameObject).reqOnPointerClick = OpenButtonPointerClickFunc;

    }
    void OpenButtonPointerClickFunc(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (isOpen)
        {
            CollapsePanel();
        }
        else
        {
            ExpandPanel();
        }
    }
    void FoldPanelDragFunc(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Width is the pointer's distance from the right screen edge, scaled to the reference
        // width: on a 540-pixel-wide screen, a pointer at x 405 gives (540-405)*1080/540 = 270.
        this.GetComponent<RectTransform>().sizeDelta = new Vector2((Screen.width - eventData.position.x) * ScreenSize.x * 1.0f / Screen.width, GetComponent<RectTransform>().sizeDelta.y);
    }
    void FoldPanelEndDragFunc(GameObject go, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Snap rule, using only the x of OpenToVector3: with an open width of 900, a release at
        // width 300 or more opens fully, and anything less collapses.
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
            ExpandPanel();
        }
        else
        {
            CollapsePanel();
        }
    }

    public void CollapsePanel()
    {
        float height = GetComponent<RectTransform>().sizeDelta.y;
        if (MainManager.Instance.MainStyle == MainStyleType.Main_style_true)
        { 
            this.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenFromVector3_true.x, height);
        }
        else
        {
            this.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenFromVector3_false.x, height);
        }
        isOpen = false;
        // The sprite is swapped only when both sprites are assigned, so a button with one sprite
        // or none keeps its image.
        if (OpenButtonDefaultStateImage != null && OpenButtonPressedStateImage != null)
        {
            OpenButton.GetComponent<Image>().sprite = OpenButtonDefaultStateImage;
        }
    }
    public void ExpandPanel()
    {
        float height = GetComponent<RectTransform>().sizeDelta.y;

        this.GetComponent<RectTransform>().sizeDelta = new Vector2(OpenToVector3.x, height);

        isOpen = true;

        if (OpenButtonDefaultStateImage != null && OpenButtonPressedStateImage != null)
        {
            OpenButton.GetComponent<Image>().sprite = OpenButtonPressedStateImage;
        }
    }
}
