/*
 * Shows the player's mission objectives as labels that hide after a delay, and strikes through the
 * ones already triggered. GameManager's player info updates drive OnPlayerInfoUpdated, which syncs
 * the labels with the objective list by description and then by position. UpdateObjective sets
 * each label's text, marks completed labels and schedules hiding. afterDrawItems draws lines over
 * every enabled completed label, and ShowObjectives brings the unfinished ones back on request.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using iGUI;
using RALRENOR.NavalWar.NWComms.Entities;

public class iGUIObjectivesTicker : iGUICustomContainer
{
	private List< iGUILabel > _CompletedObjectives = new List< iGUILabel >();
	public GUIStyle PrimaryObjectiveStyle;
	public GUIStyle SecondaryObjectiveStyle;
	public int NumberOfObjectivesToShow = 4;
	public float TimeToShowObjectives = 10.0f;
	public float DynamicFontSize = 0.62f;

	void Start()
	{
		GameManager.Instance.OnPlayerInfoUpdated += OnPlayerInfoUpdated;
	}

	void OnDestroy()
	{
		if( GameManager.Instance != null )
		{
			GameManager.Instance.OnPlayerInfoUpdated -= OnPlayerInfoUpdated;
		}
	}

	protected override void afterDrawItems()
	{
		//Draw horizontal lines between "completed" objectives
		for( int i  = 0; i < _CompletedObjectives.Count; )
		{
			iGUILabel label = _CompletedObjectives[i];
			if( label != null )
			{
				if( label.enabled )
				{
					Rect rect = label.rect;
					// Example: height 60, top and bottom padding of 5 and lineHeight 20 give 50
					// and 2 lines, drawn 20 and 40 below the top with a thickness of (int)3.6 = 3.
					float containerHeight = rect.height - label.style.padding.top - label.style.padding.bottom;
					int lines = (int)( containerHeight / label.style.lineHeight );
					for( int a = 0; a < lines; a++ )
					{
						float pos = rect.y + rect.height / ( lines + 1 ) + rect.height / ( lines + 1 ) * a;
						Vector2 from = new Vector2( rect.x + label.style.padding.left, pos );
						Vector2 to = new Vector2( rect.xMax - label.style.padding.right, pos );
						GuiHelper.DrawLine( from, to, label.style.normal.textColor, (int)( rect.height * 0.06f ) );
					}
				}
				i++;
			}
			else
			{
				// Destroyed labels compare equal to null and are dropped; the index stays put
				// because the next entry moves into slot i.
				_CompletedObjectives.RemoveAt( i );
			}
		}
	}

	void OnPlayerInfoUpdated( PlayerInfo playerInfo )
	{
		//NOTE: playerinfo.PlayerObjectives list all non triggered false, regardless of desired or not
		if( playerInfo == null || playerInfo.PlayerObjectives == null || playerInfo.PlayerObjectives.Count == 0 )
		{
			Clear();
			return;
		}

		List<PlayerObjective> PlayerObjectives = playerInfo.PlayerObjectives;

		// Labels whose description no longer appears are destroyed, and i is stepped back after
		// each destroy so slot i is read again.
		for( int i = 0; i < allItems.Length; i++ )
		{
			PlayerObjective oldObjective = (PlayerObjective)allItems[i].userData;

			bool match = PlayerObjectives.Any( newObjective => oldObjective.DescriptionPlayer == newObjective.DescriptionPlayer );
			if( !match )
			{
				allItems[i].destroy();
				i--;
			}
		}

		// Missing labels are added from the list position equal to the current label count: 2
		// labels and 4 objectives add objectives 2 and 3.
		while( allItems.Length < PlayerObjectives.Count ) //add missing
		{
			AddObjective( PlayerObjectives[allItems.Length] );
		}

		// After that, labels pair with objectives by index, and only pairs that differ by Equals
		// are rewritten.
		for( int i = 0; i < allItems.Length; i++ ) //update all
		{
			PlayerObjective currentObjective = (PlayerObjective)allItems[i].userData;
			PlayerObjective newObjective = PlayerObjectives[i];
			if( !(currentObjective.Equals(newObjective) ) )
			{
				UpdateObjective( allItems[i] as iGUILabel, newObjective );
			}
		}
	}

	private void AddObjective( PlayerObjective objective )
	{
		// Height is a fraction of the container: showing 4 objectives gives each label a quarter.
		iGUILabel lbl = addElement<iGUILabel>( new Rect( 0, 0, 1, 1.0f / NumberOfObjectivesToShow ) );
		lbl.setDynamicFontSize( DynamicFontSize );
		lbl.autoCollapseHeight = true;
		lbl.style = PrimaryObjectiveStyle;
		if( objective.IsPassiveObjective )
		{
			lbl.style = SecondaryObjectiveStyle;
		}
		UpdateObjective( lbl, objective );
	}

	private void UpdateObjective( iGUILabel objectiveLbl, PlayerObjective objective )
	{
		objectiveLbl.userData = objective;

		string text = objective.DescriptionPlayer;
		if( Language.HasKey( text ) )
		{
			text = Language.Get( text );
		}

		if( String.IsNullOrEmpty(text) )
		{
			text = "MISSING OBJECTIVE DESC"; //shouldnt happen, here in case server is returning incomplete data
		}
		else if( objective.CountDesired > 1 )
		{
			// Counted objectives get a tally, so 2 of 5 appends " (2/5)".
			text += String.Format( " ({0}/{1})", objective.CountCurrent, objective.CountDesired );
		}

		objectiveLbl.label.text = text;
		objectiveLbl.refreshRect();

		// A triggered label joins the strike-through list only once and is made passive.
		// An untriggered objective takes it out of that list again and restores its style.
		if( objective.HasBeenTriggered && !_CompletedObjectives.Contains( objectiveLbl ) )
		{
			_CompletedObjectives.Add( objectiveLbl );
			objectiveLbl.passive = true;
		}
		else if( !objective.HasBeenTriggered && _CompletedObjectives.Remove( objectiveLbl ) )
		{
			objectiveLbl.passive = false;
			objectiveLbl.style = objective.IsPassiveObjective ? SecondaryObjectiveStyle : PrimaryObjectiveStyle;
		}

		objectiveLbl.setEnabled( true );
		// Every update shows the label and then schedules it to hide after TimeToShowObjectives;
		// in a tutorial, untriggered objectives stay shown, and a value of 0 or less keeps all of
		// them shown.
		if( TimeToShowObjectives > 0 )
		{
			if( !GameManager.Instance.CurrentScenario.IsTutorial || objective.HasBeenTriggered )
			{
				objectiveLbl.setEnabled( false, TimeToShowObjectives );
			}
		}
	}

	private void Clear()
	{
		removeAll();
	}

	public void ShowObjectives()
	{
		foreach( var element in allItems )
		{
			PlayerObjective objective = (PlayerObjective)element.userData;
			// Completed objectives stay hidden.
			if( !objective.HasBeenTriggered )
			{
				//remove disable action otherwise it will auto disable
				if( element.GetComponent<iGUIDisableAction>() != null )
				{
					GameObject.Destroy( element.GetComponent<iGUIDisableAction>() );
				}
				element.setEnabled( true );
				//want it to auto disable still, not just stay around forever
				if( TimeToShowObjectives > 0 && !GameManager.Instance.CurrentScenario.IsTutorial )
				{
					element.setEnabled( false, TimeToShowObjectives );
				}
			}
		}
	}
}
