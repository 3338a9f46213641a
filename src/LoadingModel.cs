/*
 * Picks a random loading-screen tip whose level range holds the leader's current level and returns
 * its text, through one lazily created instance that reuses a single id list on every call.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoadingModel {

	private List<int> textIdList;

	private LoadingModel()
	{
		textIdList = new List<int>();
	}

	private static LoadingModel _instance = null;
	public static LoadingModel GetInstance()
	{
		if (_instance == null)
		{
			_instance = new LoadingModel();
		}
		
		return _instance;
	}

	public string GetLoadingTips()
	{
		// The list is shared between calls, so clearing it keeps ids from an earlier level out of
		// the draw.
		textIdList.Clear();

		int level = Leader.Instance.Level;
		foreach (LoadingTipsItem item in GameData.Instance.LoadingTipsDictionary.Values)
		{
			// Both bounds are inclusive, so a tip with MinLevel 5 and MaxLevel 5 is still picked
			// at level 5.
			if (item.MaxLevel >= level && item.MinLevel <= level)
			{
				textIdList.Add(item.TextId);
			}
		}

		int length = textIdList.Count;
		if (length == 0)
		{
			return string.Empty;
		}

		// The integer Range excludes its maximum, so with three ids this gives 0, 1 or 2.
		int randomIndex = UnityEngine.Random.Range(0, length);
		int textId = textIdList[randomIndex];
		TextLibItem textLibItem = GameData.Instance.TextLibDictionary[textId] as TextLibItem;
		return textLibItem.Text;
	}
}
