/*
 * Sets a Text's content from the value LanguageCore returns for Key, and optionally its font size,
 * whenever the language changes. Subscription, the catch-up check in OnEnable and the unsubscribe
 * in OnDisable follow the same pattern as LanguageImage.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LanguageCoreU
{
    /// <summary>
    /// 控制文字的语言
    /// </summary>
    public class LanguageText : MonoBehaviour
    {
        public string Key = string.Empty;                    //字符串Key
        /// <summary>
        /// Passed to GetValueByKey together with Key; when left empty it is filled in Awake from
        /// the text authored on the component.
        /// </summary>
        public string InitializeValue = string.Empty;        //默认字符串
        private Text target;                                 //用于展示语言文字

        public bool ResetFontSize;                          //是否不同语言表现时调整字体尺寸
        public int CH_FontSize;                             //中文的字体尺寸
        public int EN_FontSize;                             //英文的字体尺寸

        private string language = "Chinese";


        private void Awake()
        {
            target = GetComponent<Text>();
            if (InitializeValue == string.Empty)
            {
                InitializeValue = target.text;
            }
            // Font size defaults: with ResetFontSize on and both sizes at 0, an authored size of
            // 24 makes CH_FontSize 24 and EN_FontSize 24; only nonzero inspector values override
            // this.
            if (ResetFontSize)
            {
                if (CH_FontSize == 0)
                {
                    CH_FontSize = target.fontSize;
                }
                if (EN_FontSize == 0)
                {
                    EN_FontSize = CH_FontSize;
                }
            }
        }

        // Use this for initialization
        void Start()
        {

        }

        private void OnEnable()
        {
            LanguageCore.reqLanguageUpdate += reqLanguageUpdate;
            if (LanguageProperties.hasInstance && language != LanguageCore.Instance.Language.language)
            {
                reqLanguageUpdate();
            }
        }

        /// <summary>
        /// 语言需要更新，从LanguageCore取值（同事完成跟随字体尺度调整逻辑）
        /// </summary>
        private void reqLanguageUpdate()
        {
            // An empty Key makes the whole update a no-op, so the text, font size and stored
            // language all stay unchanged.
            if (Key != string.Empty)
            {
                if (target != null)
                {
                    target.text = LanguageCore.Instance.GetValueByKey(Key, InitializeValue);
                    language = LanguageCore.Instance.Language.language;
                    if (ResetFontSize)
                    {
                        // Any language other than "Chinese" takes the English size; a size of zero
                        // leaves the current font size in place.
                        if (language == "Chinese")
                        {
                            if (CH_FontSize != 0)
                            {
                                target.fontSize = CH_FontSize;
                            }
                        }
                        else
                        {
                            if (EN_FontSize != 0)
                            {
                                target.fontSize = EN_FontSize;
                            }
                        }
                    }
                }
            }
        }

        private void OnDisable()
        {
            LanguageCore.reqLanguageUpdate -= reqLanguageUpdate;
        }
    }
}
