/*
 * Adds a string extension that turns XML entity escapes and literal backslash-n sequences back
 * into plain characters, and one that spaces out the words of a name written in camel case.
 */
using System;
using System.Text;
using System.Xml.Schema;

public static class StringExtensions
{
    public static string UnescapeXML(this string s)
    { 
        // Null and empty input are returned unchanged.
        if (string.IsNullOrEmpty(s))
            return s;
            
        string returnString = s;
        returnString = returnString.Replace("&apos;","'");
        returnString = returnString.Replace("&quot;","\"");
        returnString = returnString.Replace("&gt;",">");
        returnString = returnString.Replace("&lt;","<");
        // &amp; is replaced last, so "&amp;lt;" becomes "&lt;" rather than "<".
        returnString = returnString.Replace("&amp;","&");
        returnString = returnString.Replace("\\n",Environment.NewLine);
        return returnString;
    } 

    /// <summary>
    /// "SurfaceShip" becomes "Surface Ship"; a capital after a capital or at the start gets no
    /// space.
    /// </summary>
    public static string InsertSpaceBeforeCapitalLetters(this string s)
    {
        if (string.IsNullOrEmpty(s))
            return s;

        StringBuilder result = new StringBuilder(s.Length * 2);
        for (int i = 0; i < s.Length; i++)
        {
            if (i > 0 && char.IsUpper(s[i]) && !char.IsUpper(s[i - 1]) && s[i - 1] != ' ')
                result.Append(' ');
            result.Append(s[i]);
        }
        return result.ToString();
    }
}
