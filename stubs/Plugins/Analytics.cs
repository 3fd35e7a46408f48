// Stand-in of the analytics service: it prints the screen name that it records.
using UnityEngine;

public class Analytics
{
	public static Analytics myInstance;

	public static Analytics Instance
	{
		get
		{
			if (myInstance == null)
			{
				myInstance = new Analytics ();
			}
			return myInstance;
		}
	}

	public void LogScreen (string name) { Debug.Log ("Analytics: " + name); }
}
