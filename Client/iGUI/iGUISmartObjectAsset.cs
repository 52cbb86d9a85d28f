/*
 * ScriptableObject holding a JSON description, icon bytes and preview textures, plus a
 * separate-code-file flag.
 */
using UnityEngine;

namespace iGUI
{
public class iGUISmartObjectAsset : ScriptableObject
{
	[HideInInspector]
	public string json = null;

	[HideInInspector]
	public byte[] icon;

	public bool generateSeparateCodeFile = true;
	
	[HideInInspector]

	public Texture2D preview = null;
	
	[HideInInspector]
	public Texture2D toolboxIcon = null;
}

}
