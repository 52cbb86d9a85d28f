/*
 * Adds a string extension that turns XML entity escapes and literal backslash-n sequences back
 * into plain characters.
 */
using System;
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
}
