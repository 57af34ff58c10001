/*
 * Converts between language display names and LANGUAGE values in both directions.
 */
namespace Fennovel.BP.SmartBattery
{
    public class LANG
    {
        public const string ConfigTitle = "Language";
        const string String_English = "English";
        const string String_SimpleChinese = "简体中文";
        const string String_TraditionChinese = "繁體中文";

        public static LANGUAGE GetLangure_Enum(string language) {

            // Any unrecognised name, including null, falls to the default and yields English.
            switch (language) {

                case String_SimpleChinese: return LANGUAGE.SimpleChinese;
                case String_TraditionChinese: return LANGUAGE.TraditionChinese;
                case String_English:
                default: return LANGUAGE.English;
            }
        }
        public static string GetLangure_String(LANGUAGE langure) {
            // Any value other than the two Chinese members returns the English name, so converting
            // that name back gives English.
            switch (langure) {

                case LANGUAGE.SimpleChinese: return String_SimpleChinese;
                case LANGUAGE.TraditionChinese: return String_TraditionChinese;
                case LANGUAGE.English:
                default: return String_English;
            }
        }
    }
}
