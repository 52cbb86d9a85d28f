/// <summary>
/// The languages the client offers, by the codes Language.SwitchLanguage takes.
/// </summary>
public enum LanguageCode
{
    RU,
    EN,
    DE,
    ES,
    FR,
    NO
}
