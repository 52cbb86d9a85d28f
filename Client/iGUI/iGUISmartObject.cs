/*
 * Links a generated script component to a UI element. In edit mode it adds the component named by
 * codeTypeName once. In play mode it stores that component, by reflection, in the root's runtime
 * code field whose name equals variableName.
 */
using BindingFlags = System.Reflection.BindingFlags;
using FieldInfo = System.Reflection.FieldInfo;
using UnityEngine;
using System;

namespace iGUI
{
[ExecuteInEditMode]
public class iGUISmartObject : MonoBehaviour
{
	public string variableName = "";
	
	public Type codeType;	
	public Component codeComponent;
	
	[HideInInspector]
	public string codeTypeName;
	
	[HideInInspector]
	public string script;
	
	[HideInInspector]
	public string scriptAbsolutePath;
	
	[HideInInspector]
	public string scriptRelativePath;
	
    
	[HideInInspector]
	[SerializeField]
	private bool componentCreated = false;
	
	
	bool isInjected = false;
	
	void Update ()
	{
		if (!Application.isPlaying)
		{
			if (!componentCreated)
			{
				this.codeType = TypeHelper.findType(this.codeTypeName);
				
				if (this.codeType != null)
				{
					// componentCreated is serialized, so the component is added once and not again
					// on later editor updates.
					this.codeComponent = this.gameObject.AddComponent(this.codeType);
					componentCreated = true;
				}
			}
		}
		else if (!isInjected)
		{
			iGUIElement elem = GetComponent<iGUIElement>();
			
			if (elem != null)
			{
				if (elem.root != null)
				{
					if (elem.root.codeComponentRuntime != null)
					{
						FieldInfo fieldInfo = elem.root.codeTypeRuntime.GetField(variableName);
						if (fieldInfo != null)
						{
							fieldInfo.SetValue(elem.root.codeComponentRuntime, codeComponent);
						}
						
						// This is set once the root's code component exists, even when no matching
						// field was found, so the injection is attempted only once.
						isInjected = true;
					}
				}
			}
		}
	}
}
}
