/*
 * Stores the selected language in the singleton field LanguageWord, one of three enum values.
 */
namespace NorberoEngine
{
    public class LanguageManager : Singleton<LanguageManager>
    {
        /// <summary>
        /// 0-中文 1-英文 2-欧版文
        /// </summary>
        public enum Language
        {
            Chinese,
            English,
            Foreign
        }

        public Language LanguageWord;
    }
}
