/*
 * Decides whether the hat tutorial is due, from a boolean persisted under a fixed file name and a
 * static popup flag that ShowTutorial sets and ResetShowedPopup clears. NeedTutorial holds only
 * while that boolean is unsaved, hats exist and none of them has an owner.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class HatTutorial
{
	private const string FILE_NAME = "htl.svd";
	private static bool _hatPopup = false;
	
	public static bool AlreadyLearn
	{
		get{ return PersistencyAdapter.Current.Load<bool>(FILE_NAME);}
	}
	
	public static bool NeedTutorial 
	{
		get
		{
			bool alreadyLearn = AlreadyLearn;
			
			if(alreadyLearn)
				return false;
			
			List<Hat> allHats = new List<Hat>(HatManager.All);
			if(allHats.Count == 0)
				return false;
			
			for(int i = 0; i < allHats.Count; i++)
			{
				Hat hat = allHats[i];

				// An owned hat counts as learned, so the getter saves that and later reads stop
				// early.
				if(hat.Onwner != Guid.Empty)
				{
					MarkLearn();
					return false;
				}
			}

			return true;
		}
	}

	public static bool NeedTutorialInitialPopup
	{
		get 
		{
			bool alreadyLearn = PersistencyAdapter.Current.Load<bool>(FILE_NAME);
			
			if(alreadyLearn)
				return false;
			
			return !_hatPopup && NeedTutorial;
		}
	}

	public static void ResetShowedPopup()
	{
		_hatPopup = false;
	}
	
	public static void ShowTutorial()
	{
		DialogService.Message("HAT_TIP1", "HAT_TIP1_TITLE", EPopupTitleColor.Purple);
		_hatPopup = true;
	}
	
	public static void MarkLearn()
	{
		PersistencyAdapter.Current.Save(FILE_NAME, true);
	}
}
