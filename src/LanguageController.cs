/// <summary>
/// 多语言文本. Looks a text key up in the table that FileController.LoadLanguageData loads into
/// LanguagePackage.language.
/// </summary>
public static class LanguageController
{
    /// <summary>
    /// The text for key. A key the table lacks gives the key itself, so a missing text shows up
    /// on screen by its name, and a caller's string.Format or Replace still gets a string.
    /// </summary>
    public static string GetText(string key)
    {
        string text;
        if (LanguagePackage.language.TryGetValue(key, out text))
        {
            return text;
        }
        return key;
    }
}
