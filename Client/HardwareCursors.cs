/*
 * The cursors the operating system draws, when GUIManager uses hardware cursors: each cursor id
 * is registered with the cursor file it is loaded from, and one of them is current. A cursor
 * whose file is missing is not registered, and setting it leaves the current cursor unchanged.
 */
using System.Collections.Generic;
using System.IO;

public static class HardwareCursors
{
    static Dictionary<int, string> _CursorFiles = new Dictionary<int, string>();

    /// <summary>
    /// The id of the current cursor, -1 before one is set.
    /// </summary>
    static int _CurrentCursor = -1;

    public static void InitializeCursor(int id, string cursorFile)
    {
        if (File.Exists(cursorFile))
        {
            _CursorFiles[id] = cursorFile;
        }
    }

    public static void SetCurrentCursor(int id)
    {
        if (_CursorFiles.ContainsKey(id))
        {
            _CurrentCursor = id;
        }
    }
}
