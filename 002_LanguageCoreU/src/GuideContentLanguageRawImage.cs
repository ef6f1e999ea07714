/*
 * Switches a RawImage to a texture chosen by the current language and the main system type. It
 * then sizes an optional LayoutElement to that texture's aspect ratio at a width of 880. Awake
 * caches the components and the image's original texture, which serves as the fallback. OnEnable
 * subscribes to LanguageCore.reqLanguageUpdate and refreshes at once if the language changed while
 * disabled, and OnDisable removes the subscription.
 */
using UnityEngine;
using UnityEngine.UI;
using LanguageCoreU;

public class GuideContentLanguageRawImage : MonoBehaviour {

    RawImage target;
    /// <summary>
    /// Captured in Awake and used whenever the texture slot for the current language and system is
    /// unassigned.
    /// </summary>
    Texture sourceTexture;

    public Texture MTX_CH_Image;
    public Texture MTX_EN_Image;

    public Texture TARSIER_CH_Image;
    public Texture TARSIER_EN_Image;

    LayoutElement targetLayoutElement;
    public bool EnableMin;
    public bool EnablePreferred;
    public bool EnableFlexible;

    /// <summary>
    /// Starts unset, so the first OnEnable always refreshes; later enables refresh only when the
    /// current language differs.
    /// </summary>
    private string language = null;

    // Use this for initialization
    void Awake()
    {
        target = GetComponent<RawImage>();
        sourceTexture = target.texture;
        targetLayoutElement = GetComponent<LayoutElement>();
        // Without a LayoutElement all three flags are cleared, so setLayoutElementValue changes
        // nothing.
        if (targetLayoutElement == null)
        {
            EnableMin = false;
            EnablePreferred = false;
            EnableFlexible = false;
        }
    }

    void Start ()
    {
    }

    void OnEnable()
    {
        // The handler is added on every enable and removed in OnDisable. Removing with a new
        // delegate works because C# delegate equality compares target and method.
        LanguageCore.reqLanguageUpdate += new LanguageUpdate(reqLanguageUpdate);
        // An immediate refresh happens only when LanguageProperties.hasInstance is true and the
        // language differs from the last one applied. Otherwise the component waits for the event.
        if (LanguageProperties.hasInstance && language != LanguageCore.Instance.Language.language)
        {
            reqLanguageUpdate();
        }
    }

    void reqLanguageUpdate()
    {
        language = LanguageCore.Instance.Language.language;

        // Only an exact "Chinese" match picks the CH textures. Any other value takes the EN
        // branch.
        if (language == "Chinese")
        {
            // MTX and ONE_MACHINE share the MTX textures. Every other system type uses the TARSIER
            // ones.
            if (MainManager.Instance.MainSystem == SystemTypeManager.MTX || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
            {
                if (MTX_CH_Image != null)
                {
                    target.texture = MTX_CH_Image;
                    setLayoutElementValue(MTX_CH_Image.width, MTX_CH_Image.height);
                }
                else
                {
                    // The original texture's own size is used for the layout, so switching back
                    // also restores its aspect ratio.
                    target.texture = sourceTexture;
                    setLayoutElementValue(sourceTexture.width, sourceTexture.height);
                }
            }
            else
            {
                if (TARSIER_CH_Image != null)
                {
                    target.texture = TARSIER_CH_Image;
                    setLayoutElementValue(TARSIER_CH_Image.width, TARSIER_CH_Image.height);
                }
                else
                {
                    target.texture = sourceTexture;
                    setLayoutElementValue(sourceTexture.width, sourceTexture.height);
                }
            }
        }
        else
        {
            if (MainManager.Instance.MainSystem == SystemTypeManager.MTX || MainManager.Instance.MainSystem == SystemTypeManager.ONE_MACHINE)
            {
                if (MTX_EN_Image != null)
                {
                    target.texture = MTX_EN_Image;
                    setLayoutElementValue(MTX_EN_Image.width, MTX_EN_Image.height);
                }
                else
                {
                    target.texture = sourceTexture;
                    setLayoutElementValue(sourceTexture.width, sourceTexture.height);
                }
            }
            else
            {
                if (TARSIER_EN_Image != null)
                {
                    target.texture = TARSIER_EN_Image;
                    setLayoutElementValue(TARSIER_EN_Image.width, TARSIER_EN_Image.height);
                }
                else
                {
                    target.texture = sourceTexture;
                    setLayoutElementValue(sourceTexture.width, sourceTexture.height);
                }
            }
        }
    }

    void OnDisable()
    {
        LanguageCore.reqLanguageUpdate -= new LanguageUpdate(reqLanguageUpdate);
    }

    void setLayoutElementValue(int width, int height)
    {
        // Only the first true flag, checked in the order Min, Preferred, Flexible, is applied.
        // Height is 880 × height / width in float math. For example, a 1760×990 texture gives
        // 880×495.
        if (targetLayoutElement != null)
        {
            if (EnableMin)
            {
                targetLayoutElement.minWidth = 880;
                targetLayoutElement.minHeight = 880f * height / (width * 1f);
            }
            else if (EnablePreferred)
            {
                targetLayoutElement.preferredWidth = 880;
                targetLayoutElement.preferredHeight = 880f * height / (width * 1f);
            }
            else if (EnableFlexible)
            {
                // The flexible branch writes the same 880 and scaled height into the flexible
                // weights.
                targetLayoutElement.flexibleWidth = 880;
                targetLayoutElement.flexibleHeight = 880f * height / (width * 1f);
            }
        }
    }
}
