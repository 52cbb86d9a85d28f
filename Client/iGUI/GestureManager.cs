/*
 * Turns a stream of touches into a swipe id. pushTouch buffers the last few touches, derives a
 * velocity from the oldest and newest of them, and asks each recognitor in turn whether it
 * matches. All state is static, init must run before pushTouch, and gestureId only describes the
 * most recent push.
 */
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
public class GestureManager
{
	public static int SwipeRight = 1;
	public static int SwipeLeft = 2;
	public static int SwipeUp = 3;
	public static int SwipeDown = 4;
	public static int frameBufferCount = 3;

	private static int m_gestureId = 0;
	
	private static int gestureIdPool = 1;
	
	
	static FixedQueue<Touch> m_touchQueue;
	
	
	static Vector2 m_velocityVector;
	
	
	static Vector2 m_totalDeltaPosition;
	
	
	static float m_totalDeltaTime = 0;
	
	public static bool isReady = false;
	
	static List<GestureRecognitor> recognitors = new List<GestureRecognitor>();
	
	
	
	public static int gestureId
	{
		get{return m_gestureId;}
	}
	
	public static FixedQueue<Touch> touchQueue
	{
		get{return m_touchQueue;}
	}
	
	public static Vector2 velocityVector
	{
		get{return m_velocityVector;}
	}

	public static Vector2 totalDeltaPosition
	{
		get{return m_totalDeltaPosition;}
	}

	public static float totalDeltaTime
	{
		get{return m_totalDeltaTime;}
	}


	internal static void init ()
	{
		m_touchQueue = new FixedQueue<Touch>(frameBufferCount);
		
		recognitors.Clear();
		recognitors.Add(new SwipeRight());
		recognitors.Add(new SwipeLeft());
		recognitors.Add(new SwipeUp());
		recognitors.Add(new SwipeDown());
	}
	
	internal static int getUniqueId()
	{
		return gestureIdPool++;
	}
	
	internal static void pushTouch(Touch touch)
	{
		// This is reset on every push, so it stays 0 for a Began touch or when no recognitor
		// matches.
		m_gestureId = 0;
		
		if (touch.phase == TouchPhase.Began)
		{
			// A new touch restarts the buffer, and the velocity fields keep their previous values
			// until the next move.
			m_touchQueue.Clear();
			m_touchQueue.Queue(touch);
		}
		else
		{
			m_touchQueue.Queue(touch);
			
			m_totalDeltaTime = 0;
			LinkedListNode<Touch> node = m_touchQueue.First;
			while(node != null)
			{
				m_totalDeltaTime += node.Value.deltaTime;
				node = node.Next;
			}
						
			if (m_totalDeltaTime > 0.01f)
			{
				Touch t = m_touchQueue.Last.Value;
				// Queue adds at the front, so First is the newest touch and Last the oldest. For
				// example, oldest (300,100) and newest (200,100) over 0.05 s give a delta of
				// (100,0) and a velocity of (2000,0), which SwipeLeft accepts.
				m_totalDeltaPosition = t.position - m_touchQueue.First.Value.position;
				
				m_velocityVector = (m_totalDeltaPosition / m_totalDeltaTime);
				m_velocityVector.y *= -1;
			}
			else
			{
				m_totalDeltaPosition = Vector2.zero;
				m_totalDeltaTime = 0;
				m_velocityVector = Vector2.zero;
			}
			
			int i = 1;
			foreach (GestureRecognitor recognitor in recognitors)
			{
				if (recognitor.validateGesture())
				{
					// Ids follow the list order from init, 1 to 4, which matches the Swipe
					// constants.
					m_gestureId = i;
					break;
				}
				
				++i;
			}
		}
	}
}
}
