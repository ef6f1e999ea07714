/*
 * Holds the app-wide language choice. On Awake it registers itself as Instance and selects
 * Chinese. Language() toggles between Chinese and English by handing a new LanguageFactor to
 * LanguageCore.
 */
using UnityEngine;
using UnityEngine.UI;
namespace LanguageCoreU
{
    /// <summary>
    /// 演示视图，改变各个元素的语言
    /// </summary>
    public class LanguageBehaviour : MonoBehaviour
    {

        public static LanguageBehaviour Instance;

        [HideInInspector]
        public string language = "Chinese";

        private void Awake()
        {
            Instance = this;
            reqLanguageUpdate("Chinese");
        }

        void Start()
        {

        }

        /// <summary>
        /// 触发语言功能
        /// </summary>
        public void Language()
        {
            // Only an exact "Chinese" switches to English; any other value switches back to
            // Chinese.
            if (language == "Chinese")
            {
                reqLanguageUpdate("English");
            }
            else
            {
                reqLanguageUpdate("Chinese");
            }
        }

        /// <summary>
        /// 语言设定
        /// </summary>
        /// <param name="language"></param>
        private void reqLanguageUpdate(string language)
        {
            LanguageCore.Instance.Language = new LanguageFactor(language);
            // Reads the value back from LanguageCore so this field matches what the core holds.
            this.language = LanguageCore.Instance.Language.language;
        }
    }

}
