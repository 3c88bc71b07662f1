/*
 * Application language choices: Turkish, then English, numbered 0 and 1.
 */
namespace FenvoLin
{
    public enum ApplicationLanguages
    {
        Turkish,
        English
    }
}
