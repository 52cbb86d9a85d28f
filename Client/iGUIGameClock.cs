/*
 * Label that shows the current game time formatted with ClockFormat, in a culture chosen from the
 * game language, followed by the ClockTimeZone text.
 */
using System.Threading;
using System.Globalization;

using iGUI;

using UnityEngine;

public class iGUIGameClock : iGUILabel
{
    public string ClockFormat = "ddd, dd MMM yyyy HH:mm";
    public string ClockTimeZone = "UTC";

    protected override void afterInit()
    {
        base.afterInit();
        // English and any language not listed below use en-US.
        string cultureName = "en-US";
        switch (Language.CurrentLanguage())
        {
            case LanguageCode.EN:
                break;
            case LanguageCode.DE:
                cultureName = "de-DE";
                break;
            case LanguageCode.ES:
                cultureName = "es-ES";
                break;
            case LanguageCode.FR:
                cultureName = "fr-FR";
                break;
            case LanguageCode.NO:
                cultureName = "nb-NO";
                break;
            case LanguageCode.RU:
                cultureName = "ru-RU";
                break;
            default:
                break;
        }

        // This sets the culture of the whole current thread, so all later culture-sensitive
        // formatting on that thread follows it, not just this label.
        Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureName);
    }

    protected override void beforeDraw()
    {
        base.beforeDraw();
        if (GameManager.Instance != null)
        {
            // The text is rebuilt before every draw; the zone text is only appended and the time
            // is not converted.
            label.text = GameManager.Instance.GameCurrentTime.ToString(ClockFormat) + " " + ClockTimeZone;
        }
    }
}
