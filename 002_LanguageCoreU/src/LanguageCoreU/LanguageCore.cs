/*
 * Holds the current language and its text table. The instance is made on first access, so it
 * already works in the first Awake. It reads LanguageProperties.language (language.xml: the
 * default language and the table file of each language) and the table of the chosen language from
 * the LanguageProperties.languageLocalization folder. Setting Language loads that table and raises
 * reqLanguageUpdate; GetValueByKey returns the table's text, or the caller's fallback when the key
 * is not in the table.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace LanguageCoreU
{
    /// <summary>
    /// 语言核心：当前语言与其文字表
    /// </summary>
    public class LanguageCore
    {
        private static LanguageCore instance;

        public static LanguageCore Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguageCore();
                }
                return instance;
            }
        }

        /// <summary>
        /// 语言切换后通知各语言组件
        /// </summary>
        public static event LanguageUpdate reqLanguageUpdate;

        private readonly Dictionary<string, string> files = new Dictionary<string, string>();    //语言名 -> 文字表文件名
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();   //当前语言的文字表
        private LanguageFactor language;

        private LanguageCore()
        {
            string defaultLanguage = "Chinese";
            if (File.Exists(LanguageProperties.language))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(LanguageProperties.language);
                XmlElement root = doc.DocumentElement;
                if (root.GetAttribute("default") != string.Empty)
                {
                    defaultLanguage = root.GetAttribute("default");
                }
                foreach (XmlElement item in root.SelectNodes("language"))
                {
                    files[item.GetAttribute("name")] = item.GetAttribute("file");
                }
            }
            Load(defaultLanguage);
            LanguageProperties.hasInstance = true;
        }

        /// <summary>
        /// 当前语言，设置时读入该语言的文字表并通知更新
        /// </summary>
        public LanguageFactor Language
        {
            get { return language; }
            set
            {
                Load(value.language);
                if (reqLanguageUpdate != null)
                {
                    reqLanguageUpdate();
                }
            }
        }

        /// <summary>
        /// 按Key取当前语言的文字，表中没有时返回默认字符串
        /// </summary>
        public string GetValueByKey(string key, string value)
        {
            string text;
            if (key != null && values.TryGetValue(key, out text))
            {
                return text;
            }
            return value;
        }

        private void Load(string name)
        {
            language = new LanguageFactor(name);
            values.Clear();
            string file;
            if (files.TryGetValue(name, out file))
            {
                string path = LanguageProperties.languageLocalization + "/" + file;
                if (File.Exists(path))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(path);
                    foreach (XmlElement item in doc.DocumentElement.SelectNodes("item"))
                    {
                        values[item.GetAttribute("key")] = item.InnerText;
                    }
                }
            }
        }
    }
}
