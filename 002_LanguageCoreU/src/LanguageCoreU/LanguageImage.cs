/*
 * Swaps the sprite of an Image, and optionally the highlighted, pressed and disabled sprites of a
 * SpriteSwap Button, to match the current language. Awake caches the editor-assigned sprites as
 * fallbacks. OnEnable subscribes to LanguageCore.reqLanguageUpdate and catches up if the language
 * changed while the object was inactive, and OnDisable unsubscribes. Any language other than
 * "Chinese" uses the English sprites, and an empty language slot falls back to the cached
 * original.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LanguageCoreU
{
    /// <summary>
    /// 控制图片的语言
    /// </summary>
    public class LanguageImage : MonoBehaviour
    {

        private Image target;                   //用于展示语言图片
        /// <summary>
        /// Captured once in Awake, before any swap, so it holds the editor-assigned sprite rather
        /// than a language sprite.
        /// </summary>
        private Sprite sourceImage;                //用于恢复默认图片

        public Sprite CH_Image;                 //中文图片
        public Sprite EN_Image;                 //英文图片

        /// <summary>
        /// Set in the inspector, but Awake clears it when no Button is found or the Button does not
        /// use SpriteSwap, so later code never writes spriteState in those cases.
        /// </summary>
        public bool Apply_Button;              //是否Button组件

        private Button targetButton;
        private Sprite source_highlighted_Image;
        private Sprite source_pressed_Image;
        private Sprite source_disabled_Image;

        public Sprite CH_Highlighted_Image;     //中文图片
        public Sprite CH_Pressed_Image;         //中文图片
        public Sprite CH_Disabled_Image;        //中文图片

        public Sprite EN_Highlighted_Image;                 //英文图片
        public Sprite EN_Pressed_Image;                 //英文图片
        public Sprite EN_Disabled_Image;                 //英文图片
        /// <summary>
        /// Last language applied; it starts as "Chinese", so an object first enabled while Chinese
        /// is current keeps its authored sprites until a switch event arrives.
        /// </summary>
        private string language = "Chinese";


        private void Awake()
        {

            target = GetComponent<Image>();

            // Unity runs Awake before OnEnable, so the originals are stored before the first
            // language update can replace them.
            sourceImage = target.sprite;

            if (Apply_Button)
            {
                targetButton = target.GetComponent<Button>();
                if (targetButton != null && targetButton.transition == Selectable.Transition.SpriteSwap)
                {
                    source_highlighted_Image = targetButton.spriteState.highlightedSprite;
                    source_pressed_Image = targetButton.spriteState.pressedSprite;
                    source_disabled_Image = targetButton.spriteState.disabledSprite;

                }
                else
                {
                    Apply_Button = false;
                }
            }
           
         }

        void Start()
        {

        }

        private void OnEnable()
        {
            LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
            // hasInstance is checked before LanguageCore.Instance is touched; the refresh runs
            // only when the core language differs from the one last applied here, e.g. after a
            // switch to English while this object was disabled.
            if (LanguageProperties.hasInstance && language != LanguageCore.Instance.Language.language)
            {
                reqLanguageUpdate();
            }
        }

        private void reqLanguageUpdate()
        {
            language = LanguageCore.Instance.Language.language;
            if (language == "Chinese")
            {
                if (target != null)
                {
                    if (CH_Image != null)
                    {
                        target.sprite = CH_Image;
                    }
                    else
                    {
                        target.sprite = sourceImage;
                    }
                }

                if (Apply_Button)
                {
                    if (targetButton != null)
                    {
                        // spriteState is a struct property, so the three states are set on a new
                        // value and assigned back to the Button in one step.
                        SpriteState state = new SpriteState();
                        if (CH_Highlighted_Image != null)
                        {
                            state.highlightedSprite = CH_Highlighted_Image;
                        }
                        else
                        {
                            state.highlightedSprite = source_highlighted_Image;
                        }
                        if (CH_Pressed_Image != null)
                        {
                            state.pressedSprite = CH_Pressed_Image;
                        }
                        else
                        {
                            state.pressedSprite = source_pressed_Image;
                        }
                        if (CH_Disabled_Image != null)
                        {
                            state.disabledSprite = CH_Disabled_Image;
                        }
                        else
                        {
                            state.disabledSprite = source_disabled_Image;
                        }
                        targetButton.spriteState = state;
                    }
                }

           }
            else
            {
                // Same steps as the Chinese branch using the EN sprites; unset EN slots fall back
                // to the originals, not to the Chinese sprites.
                if (target != null)
                {
                    if (EN_Image != null)
                    {
                        target.sprite = EN_Image;
                    }
                    else
                    {
                        target.sprite = sourceImage;
                    }
                }

                if (Apply_Button)
                {
                    if (targetButton != null)
                    {
                        SpriteState state = new SpriteState();
                        if (EN_Highlighted_Image != null)
                        {
                            state.highlightedSprite = EN_Highlighted_Image;
                        }
                        else
                        {
                            state.highlightedSprite = source_highlighted_Image;
                        }
                        if (EN_Pressed_Image != null)
                        {
                            state.pressedSprite = EN_Pressed_Image;
                        }
                        else
                        {
                            state.pressedSprite = source_pressed_Image;
                        }
                        if (EN_Disabled_Image != null)
                        {
                            state.disabledSprite = EN_Disabled_Image;
                        }
                        else
                        {
                            state.disabledSprite = source_disabled_Image;
                        }
                        targetButton.spriteState = state;
                    }
                }

            }



        }

        private void OnDisable()
        {
            // Unsubscribing stops disabled objects from receiving updates; the comparison in
            // OnEnable brings them up to date when they are re-enabled.
            LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
        }
    }
}
