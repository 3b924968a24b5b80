/*
 * Serializable record of progress fields; the constructor sets the three tag strings to empty so a
 * new save holds no null tags.
 */
using UnityEngine;

[System.Serializable]
public class SaveGame 
{
	public string mapName;
	public int ID;
	public int chapter;
	public bool deadEnd;
	public bool firstCH1;

	public bool coll1;
	public bool coll2;
	public string tag1;
	public string tag2;
	public string tag3;

	public int roomBG;

	public SaveGame()
	{
		tag1 = string.Empty;
		tag2 = string.Empty;
		tag3 = string.Empty;
	}
}
