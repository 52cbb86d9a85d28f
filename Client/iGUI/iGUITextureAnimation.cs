/*
 * Flips a texture on the sibling iGUIElement through a list of images at a fixed frame rate,
 * either cycling forward or bouncing back and forth. The target is named by a dotted path string
 * that Update resolves by reflection on first use, caching the field, the style-state property and
 * the texture it replaces; stop() and the targetField setter put that original texture back. play,
 * pause, stop and playFromStart only change state and timing, while Update advances the clock,
 * picks the frame, detects completed cycles for the loop type and fires the matching callbacks.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

namespace iGUI
{
public class iGUITextureAnimation : MonoBehaviour
{

	

	

	[HideInInspector]

	[SerializeField]

	private string m_target = "";

	public string name = "animation1";

	public List<Texture> images = new List<Texture>();

	public float framesPerSecond = 25.0f;

	public bool autoPlay = true;

	public bool pingPong = false;

	public iGUITextureAnimationLoopType loopType = iGUITextureAnimationLoopType.Loop;

	private iGUITextureAnimationState m_state = iGUITextureAnimationState.Stopped;
	

	[System.NonSerialized]

	[HideInInspector]

	public iGUIAnimationEventCallback playCallback = null;

	[System.NonSerialized]

	[HideInInspector]

	public iGUIAnimationEventCallback playFromStartCallback = null;

	[System.NonSerialized]

	[HideInInspector]

	public iGUIAnimationEventCallback pauseCallback = null;

	[System.NonSerialized]

	[HideInInspector]

	public iGUIAnimationEventCallback stopCallback = null;

	[System.NonSerialized]

	[HideInInspector]

	public iGUIAnimationEventCallback cycleCompleteCallback = null;

	[System.NonSerialized]

	[HideInInspector]

	public iGUIAnimationEventCallback textureChangeCallback = null;
	

	



	/// <summary>
	/// Reflection results and the replaced texture are cached when Update applies its first frame;
	/// while both are null, the next applied frame resolves them again.
	/// </summary>
	private FieldInfo targetFieldInfo;

	private PropertyInfo targetProperty;

	private Texture originalTexture;

	private iGUIElement targetElement;

	private GUIStyleState targetStyleState;
	

	private float totalTimePassed = 0.0f;
	 

	
	/// <summary>
	/// -10 marks that no frame has been shown yet, so the first computed frame (0 or more) always
	/// differs and is applied.
	/// </summary>
	private int lastFrame = -10;
	

	private int imagesCount = 0;

	private int currentFrame = -10;

	/// <summary>
	/// Set when a ping-pong reverse leg reaches frame 0 (1 then 0); the next step from 0 to 1 then
	/// counts as one full cycle.
	/// </summary>
	private bool isPongCompleted = false;
	
	

	public string targetField
	{

		get 
		{
			return m_target;	
		}

		// Puts the original texture back on the old target and drops the cached reflection, so the
		// next Update resolves the new path.
		set
		{
			m_target = value;

			if (targetProperty != null)
			{
				targetProperty.SetValue(targetStyleState, originalTexture, null);
			}
			else if (targetFieldInfo != null)
			{
				targetFieldInfo.SetValue(targetElement, originalTexture);
			}

			targetFieldInfo = null;
			targetProperty = null;
		}
	}
	
	public iGUITextureAnimationState state
	{
		get
		{
			return m_state;
		}
	}
	
	// Use this for initialization
	private void Start () {
		if (autoPlay)
		{
			playFromStart();
		}
	}

	/// <summary>
	/// Resumes from the current clock without resetting it, so after pause() playback continues
	/// where it left off.
	/// </summary>
	public void play()
	{
		m_state = iGUITextureAnimationState.Playing;

		if (pingPong && totalTimePassed == 0.0f)
		{
			// tried multiple ways to fix a bug in ping pong mode
			// here is an easier fix
			totalTimePassed = -1.0f/(2*framesPerSecond) + 0.001f; 
		}

		executeCallback(playCallback);
	}

	private void executeCallback(iGUIAnimationEventCallback callback)
	{
		if (callback != null)
		{
			callback(this);
		}
	}

	public void playFromStart()
	{
		lastFrame = -10;
		totalTimePassed = 0.0f;
		isPongCompleted = false;

		play();

		executeCallback(playFromStartCallback);
	} 

	/// <summary>
	/// Restores the original texture and rewinds the clock, so the next play starts from frame 0;
	/// the element is looked up first because stop can run before any Update.
	/// </summary>
	public void stop()
	{
		if (targetElement == null)
		{
			targetElement = GetComponent<iGUIElement>();
		}
		
		
		if (targetProperty != null)
		{
			targetProperty.SetValue(targetStyleState, originalTexture, null);
		}
		else if (targetFieldInfo != null)
		{
			targetFieldInfo.SetValue(targetElement, originalTexture);
		}


		totalTimePassed = 0.0f;
		lastFrame = -10;

		isPongCompleted = false;

		m_state = iGUITextureAnimationState.Stopped;
		executeCallback(stopCallback);
	}

	public void pause()
	{
		m_state = iGUITextureAnimationState.Paused;

		executeCallback(pauseCallback);
	}
	
	// Update is called once per frame
	private void Update () 
	{
		if (m_state == iGUITextureAnimationState.Playing)
		{
			imagesCount = images.Count;

			// The clock runs while Playing, even on the frame that only looks up the element; no
			// texture changes until there are at least two images and a target path is set.
			totalTimePassed += iGUIRoot.instance.deltaTime;


			if (targetElement == null)
			{
				targetElement = GetComponent<iGUIElement>();
			}
			else if (imagesCount > 1 && m_target.Length > 0)
			{
				if (pingPong)
				{
					// Time bounces between 0 and (n-1)/fps and is shifted by half a frame before
					// rounding; e.g. 4 images at 25 fps, time 0.05 s gives (0.05+0.02)*25 = 1.75,
					// frame 2, and 0.17 s folds back to 0.07, giving 2.25, frame 2 again.
					currentFrame = (Mathf.RoundToInt((Mathf.PingPong(totalTimePassed,(imagesCount-1)/framesPerSecond )+1.0f/(2*framesPerSecond)) * framesPerSecond)) % imagesCount;
				}
				else
				{
					// E.g. 4 images at 25 fps after 0.13 s: 3.25 rounds to frame 3, and after 0.17
					// s, 4.25 rounds to 4, which wraps to frame 0.
					currentFrame = Mathf.RoundToInt(totalTimePassed * framesPerSecond) % imagesCount;
				}

				// Work happens only when the frame index changes, so textures and callbacks fire
				// once per new frame, not once per Update.
				if (lastFrame != currentFrame)
				{
					if (pingPong && currentFrame == 0 && lastFrame == 1)
					{ 
						isPongCompleted = true;
					}
					else if (pingPong && currentFrame == 1 && lastFrame == 0 && isPongCompleted)
					{
						// one full cycle completed
						// check loop type as well
						
						isPongCompleted = false;
						
						// Both pause types return before any texture is set, leaving frame 0
						// showing, and clear the clock so a later play starts over.
						if (loopType == iGUITextureAnimationLoopType.Pause ||
						    loopType == iGUITextureAnimationLoopType.RewindAndPause)
						{
							pause();
							lastFrame = -10;
							totalTimePassed = 0.0f;

							executeCallback(cycleCompleteCallback);
							return;
						}
						else if (loopType == iGUITextureAnimationLoopType.Stop)
						{
							// stop() restores the original texture before the cycle callback runs.
							stop();
							executeCallback(cycleCompleteCallback);
							return;
						}
						
						
						executeCallback(cycleCompleteCallback);
						

						// this is where we check for one round trip
						// (passing through all images and going in reverse back)



					}
					// A forward wrap from the last image to frame 0 ends a cycle.
					if (!pingPong && currentFrame == 0 && lastFrame == imagesCount-1)
					{
						// one full cycle completed
						
						
						if (loopType == iGUITextureAnimationLoopType.Pause)
						{
							// Returns without showing frame 0, so the last image stays visible.
							pause();
							lastFrame = -10;
							totalTimePassed = 0.0f;
							executeCallback(cycleCompleteCallback);
							return;
						}
						else if (loopType == iGUITextureAnimationLoopType.RewindAndPause)
						{
							// Falls through, so frame 0 is still applied below and the cycle
							// callback fires.
							pause();
							totalTimePassed = 0.0f;
							lastFrame = -10;
						}
						else if (loopType == iGUITextureAnimationLoopType.Stop)
						{
							stop();
							executeCallback(cycleCompleteCallback);
							return;
						}
						
						
						executeCallback(cycleCompleteCallback);
					}




					// Style-state targets are written through the cached property and a cached
					// plain field in the last branch; with neither cached, the path is resolved
					// first.
					if (targetProperty != null)
					{
						targetProperty.SetValue(targetStyleState, images[currentFrame] , null);
						executeCallback(textureChangeCallback);
					}
					else if (targetFieldInfo == null)
					{
						string [] s;


						s = m_target.Split('.');

						// s[0] names a public field on the element's runtime type.
						targetFieldInfo = targetElement.GetType().GetField(s[0]); 



						if (s.Length > 1)
						{
							// s[1], passed through getCamelCase, names a property on that field's
							// type whose own type has a background property; that property and the
							// state object read from the element's style are cached.
							targetProperty = targetFieldInfo.FieldType.GetProperty(iGUIElement.getCamelCase(s[1])).PropertyType.GetProperty("background");

							GUIStyle mystyle = targetFieldInfo.GetValue(targetElement) as GUIStyle;
							targetStyleState = targetFieldInfo.FieldType.GetProperty(iGUIElement.getCamelCase(s[1])).GetValue(mystyle, null) as GUIStyleState;

							originalTexture = targetProperty.GetValue(targetStyleState,null) as Texture;

						}
						else
						{
							// A single-part path targets the field itself, which is expected to
							// hold a Texture.
							originalTexture = targetFieldInfo.GetValue(targetElement) as Texture;
						}

						
						
						if (targetProperty != null)
						{
							targetProperty.SetValue(targetStyleState, images[currentFrame], null);
							executeCallback(textureChangeCallback);
						}
						else if (targetFieldInfo != null)
						{
							targetFieldInfo.SetValue(targetElement, images[currentFrame]);
							executeCallback(textureChangeCallback);
						}
					}
					else
					{
						targetFieldInfo.SetValue(targetElement, images[currentFrame]);
						executeCallback(textureChangeCallback);
					}
					
					// Recorded only after a frame is applied; the early returns above leave it at
					// -10, so the next applied frame is always treated as new.
					lastFrame = currentFrame;

				}
			}


		}
	}
}

}
