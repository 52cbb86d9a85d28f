/*
 * Delegate signatures through which iGUI reaches editor services: undo registration, cursor
 * changes, focus, context menus, smart-object conversion, selection, renaming variables in code
 * files, and queries about the code path, a touch build target and editor availability.
 */
using UnityEngine;

namespace iGUI
{
	// delegates
	
public delegate void RegisterUndo( iGUIElement[] elems, string description );

public delegate void SetCursor( iGUIMouseCursor cursor );

public delegate void Focus();

public delegate void OpenContext( Rect rect, iGUIElement elem );

public delegate void ConvertToSmartObject( iGUIElement targetElement );

public delegate void SetActiveGameObject( GameObject obj );
public delegate void AddToSelection( GameObject obj );

public delegate bool ChangeVariableName( string codeFileName, string oldName, string newName );

public delegate string GetCodeFilePath();

public delegate bool IsBuildTargetTouch();
public delegate bool IsEditorAvailable();

}
