/*
 * Switches the commodity detail view between five panels: glasses, transparent glasses, beauty
 * glasses, lens and nursing. Each public method hides the other four panels, removes every
 * listener from the shared back button and hides that button. It then shows its own panel and, if
 * the panel carries its matching detail manager component, calls that manager's request method.
 * Any panel or the button may be left unassigned, since each is null-checked and skipped when
 * absent. Because every method ends by showing exactly one panel, at most one of the five is
 * active after any call.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The five request methods share one order: hide the other panels, reset the back button, then
/// show the target. A new panel can be added by extending every method with its own hide step.
/// </summary>
public class MainDetailManager : MonoBehaviour
{
    /// <summary>
    /// Shared by all five panels, and its click handlers are wiped whenever any panel is requested.
    /// </summary>
    public Button CommodityEntityBackButton;
    public GameObject GlassesMainDetailPanel;
    public GameObject TransparentglassesMainDetailPanel;
    public GameObject BeautyglassesMainDetailPanel;
    public GameObject LensMainDetailPanel;
    public GameObject NursingMainDetailPanel;

    /// <summary>
    /// Empty, because all state is held in the references assigned to the fields.
    /// </summary>
    void Start()
    {

    }
    public void reqGlassesMainDetail()
    {
        if(TransparentglassesMainDetailPanel!=null)
        {
            TransparentglassesMainDetailPanel.SetActive(false);
        }
        if (BeautyglassesMainDetailPanel != null)
        {
            BeautyglassesMainDetailPanel.SetActive(false);
        }
        if (LensMainDetailPanel != null)
        {
            LensMainDetailPanel.SetActive(false);
        }
        if (NursingMainDetailPanel != null)
        {
            NursingMainDetailPanel.SetActive(false);
        }

        // Listener removal runs before the panel's own method is called, so anything that method
        // adds to the button is kept after this call.
        if (CommodityEntityBackButton != null)
            {
            CommodityEntityBackButton.onClick.RemoveAllListeners();
            // The activeSelf check only skips a redundant SetActive call; the button ends up
            // hidden either way.
            if (CommodityEntityBackButton.gameObject.activeSelf)
            {
                CommodityEntityBackButton.gameObject.SetActive(false);
            }
        }

        // The panel is activated before its manager is called, so the manager runs with its panel
        // already active.
        if (GlassesMainDetailPanel != null)
        {
            GlassesMainDetailPanel.SetActive(true);
            // A panel without this component is still shown; only the request call is skipped.
            if (GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>() != null)
            {
                GlassesMainDetailPanel.GetComponent<GlassesMainDetailManager>().reqGlassesMainDetailPanel();
            }
        }
    }
    /// <summary>
    /// Same sequence as reqGlassesMainDetail, targeting the transparent glasses panel and its
    /// manager.
    /// </summary>
    public void reqTransparentglassesMainDetail()
    {
        if (GlassesMainDetailPanel != null)
        {
            GlassesMainDetailPanel.SetActive(false);
        }
        if (BeautyglassesMainDetailPanel != null)
        {
            BeautyglassesMainDetailPanel.SetActive(false);
        }
        if (LensMainDetailPanel != null)
        {
            LensMainDetailPanel.SetActive(false);
        }
        if (NursingMainDetailPanel != null)
        {
            NursingMainDetailPanel.SetActive(false);
        }

        if (CommodityEntityBackButton != null)
        {
            CommodityEntityBackButton.onClick.RemoveAllListeners();
            if (CommodityEntityBackButton.gameObject.activeSelf)
            {
                CommodityEntityBackButton.gameObject.SetActive(false);
            }
        }

        if (TransparentglassesMainDetailPanel != null)
        {
            TransparentglassesMainDetailPanel.SetActive(true);
            if (TransparentglassesMainDetailPanel.GetComponent<TransparentglassesMainDetailManager>() != null)
            {
                TransparentglassesMainDetailPanel.GetComponent<TransparentglassesMainDetailManager>().reqTransparentglassesMainDetailPanel();
            }
        }
    }
    /// <summary>
    /// Same sequence, targeting the beauty glasses panel and its manager.
    /// </summary>
    public void reqBeautyglassesMainDetail()
    {
        if (GlassesMainDetailPanel != null)
        {
            GlassesMainDetailPanel.SetActive(false);
        }
        if (TransparentglassesMainDetailPanel != null)
        {
            TransparentglassesMainDetailPanel.SetActive(false);
        }
        if (LensMainDetailPanel != null)
        {
            LensMainDetailPanel.SetActive(false);
        }
        if (NursingMainDetailPanel != null)
        {
            NursingMainDetailPanel.SetActive(false);
        }

        if (CommodityEntityBackButton != null)
        {
            CommodityEntityBackButton.onClick.RemoveAllListeners();
            if (CommodityEntityBackButton.gameObject.activeSelf)
            {
                CommodityEntityBackButton.gameObject.SetActive(false);
            }
        }

        if (BeautyglassesMainDetailPanel != null)
        {
            BeautyglassesMainDetailPanel.SetActive(true);
            if (BeautyglassesMainDetailPanel.GetComponent<BeautyglassesMainDetailManager>() != null)
            {
                BeautyglassesMainDetailPanel.GetComponent<BeautyglassesMainDetailManager>().reqBeautyglassesMainDetailPanel();
            }
        }
    }
    /// <summary>
    /// Same sequence, targeting the lens panel and its manager.
    /// </summary>
    public void reqLensMainDetail()
    {
        if (GlassesMainDetailPanel != null)
        {
            GlassesMainDetailPanel.SetActive(false);
        }
        if (TransparentglassesMainDetailPanel != null)
        {
            TransparentglassesMainDetailPanel.SetActive(false);
        }
        if (BeautyglassesMainDetailPanel != null)
        {
            BeautyglassesMainDetailPanel.SetActive(false);
        }
        if (NursingMainDetailPanel != null)
        {
            NursingMainDetailPanel.SetActive(false);
        }

        if (CommodityEntityBackButton != null)
        {
            CommodityEntityBackButton.onClick.RemoveAllListeners();
            if (CommodityEntityBackButton.gameObject.activeSelf)
            {
                CommodityEntityBackButton.gameObject.SetActive(false);
            }
        }

        if (LensMainDetailPanel != null)
        {
            LensMainDetailPanel.SetActive(true);
            if (LensMainDetailPanel.GetComponent<LensMainDetailManager>() != null)
            {
                LensMainDetailPanel.GetComponent<LensMainDetailManager>().reqLensMainDetailPanel();
            }
        }
    }
    /// <summary>
    /// Same sequence for the nursing panel, whose manager method is reqNursingMainDetailPanel.
    /// </summary>
    public void reqNursingSuppliesMainDetail()
    {
        if (GlassesMainDetailPanel != null)
        {
            GlassesMainDetailPanel.SetActive(false);
        }
        if (TransparentglassesMainDetailPanel != null)
        {
            TransparentglassesMainDetailPanel.SetActive(false);
        }
        if (BeautyglassesMainDetailPanel != null)
        {
            BeautyglassesMainDetailPanel.SetActive(false);
        }
        if (LensMainDetailPanel != null)
        {
            LensMainDetailPanel.SetActive(false);
        }

        if (CommodityEntityBackButton != null)
        {
            CommodityEntityBackButton.onClick.RemoveAllListeners();
            if (CommodityEntityBackButton.gameObject.activeSelf)
            {
                CommodityEntityBackButton.gameObject.SetActive(false);
            }
        }

        // Shown last, after the four other panels are hidden, in the same way as in the other
        // request methods.
        if (NursingMainDetailPanel != null)
        {
            NursingMainDetailPanel.SetActive(true);
            if (NursingMainDetailPanel.GetComponent<NursingMainDetailManager>() != null)
            {
                NursingMainDetailPanel.GetComponent<NursingMainDetailManager>().reqNursingMainDetailPanel();
            }
        }
    }
}
