using System;
using LitJson;

namespace ScriptCoreU
{
    public class JsonSplit
    {
        /// <summary>
        /// True when the text is one whole JSON object or array that LitJson can read, so a caller
        /// can hand it to JsonMapper.ToObject and look up keys. Null, blank, plain values and
        /// broken text give false.
        /// </summary>
        public static bool IsJson(string text)
        {
            if (text == null) {
                return false;
            }
            string s = text.Trim();
            if (!((s.StartsWith("{") && s.EndsWith("}")) || (s.StartsWith("[") && s.EndsWith("]")))) {
                return false;
            }
            try {
                JsonMapper.ToObject(s);
                return true;
            } catch (Exception) {
                return false;
            }
        }
    }
}
