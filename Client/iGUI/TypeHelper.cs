/*
 * Looks up a type by name in every loaded assembly. It tries the name as given, then with the
 * UnityEngine., UnityEditor., iGUI. and iGUIEditor. prefixes, and returns the first match or null.
 */
using System;
using System.Reflection;

namespace iGUI
{
public class TypeHelper
{
	public static Type findType(string typeName)
	{
		Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
		
		foreach (Assembly assembly in assemblies)
		{
			// An exception from one assembly is swallowed, so the search moves on to the next
			// assembly.
			try
			{
				Type t = assembly.GetType(typeName);
				
				if (t == null)
				{
					t = assembly.GetType("UnityEngine." + typeName);
				}
				
				if (t == null)
				{
					t = assembly.GetType("UnityEditor." + typeName);
				}
				
				if (t == null)
				{
					t = assembly.GetType("iGUI." + typeName);
				}
				
				if (t == null)
				{
					t = assembly.GetType("iGUIEditor." + typeName);
				}
				
				if (t != null)
				{
					return t;	
				}
			}
			catch
			{
				// do nothing
			}
		}
		
		return null;
	}

}
}
