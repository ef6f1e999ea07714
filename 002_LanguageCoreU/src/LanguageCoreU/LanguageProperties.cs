/*
 * Holds static paths under StreamingAssets for the language XML file and the Localization folder,
 * plus hasInstance, which components check before reading LanguageCore.Instance.
 */
using UnityEngine;

namespace LanguageCoreU
{
    /// <summary>
    /// 获取语言属性
    /// </summary>
    public class LanguageProperties
    {
        /// <summary>
        /// 语言配置文件路径
        /// </summary>
        public readonly static string language = Application.streamingAssetsPath + @"/Language/language.xml";

        public readonly static string languageLocalization = Application.streamingAssetsPath + @"/Language/Localization";

        public static bool hasInstance = false;
    }
}
