/*
 * The texts of the user interface by key. The English table (Language/EN.txt, built into the
 * client) holds every key; a language with a table of its own overrides the English texts it has,
 * and every other key falls back to English. SwitchLanguage also sets the UI culture, which picks
 * the language of the texts read from the game data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

public static class Language
{
    const string DefaultLanguage = "EN";

    static LanguageCode _CurrentLanguage = LanguageCode.EN;
    static Dictionary<string, string> _Texts;

    static Dictionary<string, string> Texts
    {
        get
        {
            if (_Texts == null)
            {
                _Texts = ReadTable(DefaultLanguage);
            }
            return _Texts;
        }
    }

    /// <summary>
    /// The text for key; a key the tables lack is returned as it is.
    /// </summary>
    public static string Get(string key)
    {
        string text;
        if (key != null && Texts.TryGetValue(key, out text))
        {
            return text;
        }
        return key;
    }

    public static bool HasKey(string key)
    {
        return key != null && Texts.ContainsKey(key);
    }

    public static LanguageCode CurrentLanguage()
    {
        return _CurrentLanguage;
    }

    /// <summary>
    /// Switches to a language by its code (EN, DE, FR, ES, RU, NO).
    /// </summary>
    public static void SwitchLanguage(string languageCode)
    {
        _CurrentLanguage = (LanguageCode)Enum.Parse(typeof(LanguageCode), languageCode, true);

        Dictionary<string, string> texts = ReadTable(DefaultLanguage);
        if (_CurrentLanguage != LanguageCode.EN)
        {
            foreach (KeyValuePair<string, string> text in ReadTable(languageCode.ToUpperInvariant()))
            {
                texts[text.Key] = text.Value;
            }
        }
        _Texts = texts;

        CultureInfo culture = new CultureInfo(languageCode.ToLowerInvariant());
        CultureInfo.CurrentUICulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
    }

    /// <summary>
    /// Reads the table of a language, empty when the client has none.
    /// </summary>
    static Dictionary<string, string> ReadTable(string languageCode)
    {
        Dictionary<string, string> texts = new Dictionary<string, string>();
        Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Language." + languageCode + ".txt");
        if (stream == null)
        {
            return texts;
        }

        using (StreamReader reader = new StreamReader(stream))
        {
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                int separator = line.IndexOf('=');
                if (line.StartsWith("#") || separator <= 0)
                {
                    continue;
                }
                texts[line.Substring(0, separator)] = line.Substring(separator + 1).Replace("\\n", "\n");
            }
        }
        return texts;
    }
}
