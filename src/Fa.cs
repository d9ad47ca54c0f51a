using System.Linq;
using ArabicSupport;

namespace System.Collections
{
    /// <summary>
    /// Persian text for the UI, shaped by ArabicFixer.
    /// </summary>
    public static class Fa
    {
        public static string faConvert(this string text)
        {
            return ArabicFixer.Fix(text);
        }

        /// <summary>
        /// '>' in the text marks a line break; each line is shaped on its own.
        /// </summary>
        public static string FaConvertWithLine(string text)
        {
            return string.Join("\n", text.Split('>').Select(faConvert));
        }
    }
}
