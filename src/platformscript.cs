using UnityEngine;
using System;
using Oculus.Platform;

/// <summary>
/// Writes leaderboard entries for the player on the object named Platform.
/// </summary>
public class platformscript : MonoBehaviour {

	public void wa(string leaderboardName, string value)
	{
		Leaderboards.WriteEntry (leaderboardName, Convert.ToInt32 (value));
	}

	public void dead(int zombies)
	{
		wa ("kills", zombies.ToString ());
	}
}
