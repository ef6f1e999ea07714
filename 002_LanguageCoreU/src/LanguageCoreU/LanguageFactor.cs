/*
 * Wraps a language name; two instances are equal when their language strings match exactly, so
 * "English" equals "English" but not "english".
 */
using System;
namespace LanguageCoreU
{
    /// <summary>
    /// 获取语言类型
    /// </summary>
    public class LanguageFactor : IEquatable<LanguageFactor>
    {
        public string language;

        public LanguageFactor(string language)
        {
            this.language = language;
        }

        public bool Equals(LanguageFactor other)
        {
            return other.language == language;
        }
    }
}
