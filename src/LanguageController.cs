/// <summary>
/// 多语言文本. Looks a text key up in the table that FileController.LoadLanguageData loads into
/// LanguagePackage.language.
/// </summary>
public static class LanguageController
{
    /// <summary>
    /// The text for key.
    /// </summary>
    public static string GetText(string key)
    {
        return LanguagePackage.language[key];
    }
}
