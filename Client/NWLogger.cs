/*
 * Logger that keeps the base logging and also echoes each message to the Unity console by level.
 */
using UnityEngine;
using RALRENOR.NavalWar.NWComms;

public class NWLogger : Logger
{
	public NWLogger()
	{
	}
	
	protected override void Log(LogLevel logLevel, string message)
	{
		base.Log(logLevel, message);

		switch(logLevel)
		{
		case LogLevel.Info:
			// Info reaches the console only in the editor or in debug builds; warnings and errors
			// always do.
			if (Application.isEditor || Debug.isDebugBuild)			// to avoid unwanted info  / warning tips
				Debug.Log(message);
			break;
		case LogLevel.Warn:
			Debug.LogWarning(message);
			break;
		case LogLevel.Error:
			Debug.LogError(message);
			break;
		}
	}
}
