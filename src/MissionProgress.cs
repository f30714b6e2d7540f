/*
 * Tracks mission progress for three stages, keyed by the stage numbers 3, 4 and 5. Start loads the
 * three counters from PlayerPrefs, and Update copies GameMaster.stageToLoad into stageNumber every
 * frame. MissionComplete raises and saves the counter for the current stage, then calls
 * CurrentMission, which sets the static description, goal and reward that other scripts read.
 */
using UnityEngine;

public class MissionProgress : MonoBehaviour {

	/// <summary>
	/// Each counter indexes activeMission for its stage. PlayerPrefs.GetInt returns 0 for a key
	/// that was never saved, so a new player starts at the first mission.
	/// </summary>
	public static int missionRiver; 
	public static int missionCrypt; 
	public static int missionBeach; 

	public string[] activeMission;

	public static string missionDescription;
	public int stageNumber;
	public static int priceToWin;
	public static int whatsTheGoal;



	// Use this for initialization
	void Start () 
	{
		// load saved states
		missionRiver = PlayerPrefs.GetInt ("mRiver");
		missionCrypt = PlayerPrefs.GetInt ("mCrypt");
		missionBeach = PlayerPrefs.GetInt ("mBeach");

	}
	
	// Update is called once per frame
	void Update () 
	{
		// MissionComplete and CurrentMission read this copy, so they act on the stage seen in the
		// most recent Update.
		stageNumber = GameMaster.stageToLoad;
	}

	// is mission complete? add 1 to the int which handle the mission
	public void MissionComplete ()
	{
		// stage river = 3 crypt = 4 beach = 5
		if (stageNumber == 3) 
		{
			// The counter is raised and saved before CurrentMission runs, so the next mission is
			// picked from the new value. For example, a river counter of 1 becomes 2, which sets
			// goal and reward to 150.
			missionRiver ++;

			//save
			PlayerPrefs.SetInt ("mRiver" , missionRiver);

			//get new mission
			CurrentMission ();
		}
		if (stageNumber == 4) 
		{
			missionCrypt ++;

			//save
			PlayerPrefs.SetInt ("mCrypt" , missionCrypt);

			//get new mission
			CurrentMission ();
		}
		if (stageNumber == 5) 
		{
			missionBeach ++;

			//save
			PlayerPrefs.SetInt ("mBeach" , missionBeach);
			
			//get new mission
			CurrentMission ();
		}

	}
// 	assign new active mission depend of current stage and mission counter (missionRiver) 
	public void CurrentMission ()
	{
		// A counter n from 0 to 3 gives goal and reward 50 * (n + 1). For any other counter or
		// stage, no branch matches and the previous values stay.
		if (stageNumber == 3) 
		{
			if (missionRiver == 0) 
			{
				missionDescription = activeMission [missionRiver];
				whatsTheGoal = 50;
				priceToWin = 50;
			}
			if (missionRiver == 1) 
			{
				missionDescription = activeMission [missionRiver];
				whatsTheGoal = 100;
				priceToWin = 100;
			}
			if (missionRiver == 2) 
			{
				missionDescription = activeMission [missionRiver];
				whatsTheGoal = 150;
				priceToWin = 150;
			}
			if (missionRiver == 3) 
			{
				missionDescription = activeMission [missionRiver];
				whatsTheGoal = 200;
				priceToWin = 200;
			}
		}
		if (stageNumber == 4) 
		{
			//grave yard
			if (missionCrypt == 0) 
			{
				missionDescription = activeMission [missionCrypt];
				whatsTheGoal = 50;
				priceToWin = 50;
			}
			if (missionCrypt == 1) 
			{
				missionDescription = activeMission [missionCrypt];
				whatsTheGoal = 100;
				priceToWin = 100;
			}
			if (missionCrypt == 2) 
			{
				missionDescription = activeMission [missionCrypt];
				whatsTheGoal = 150;
				priceToWin = 150;
			}
			if (missionCrypt == 3) 
			{
				missionDescription = activeMission [missionCrypt];
				whatsTheGoal = 200;
				priceToWin = 200;
			}
		}
		if (stageNumber == 5) 
		{
			if (missionBeach == 0) 
			{
				missionDescription = activeMission [missionBeach];
				whatsTheGoal = 50;
				priceToWin = 50;
			}
			if (missionBeach == 1) 
			{
				missionDescription = activeMission [missionBeach];
				whatsTheGoal = 100;
				priceToWin = 100;
			}
			if (missionBeach == 2) 
			{
				missionDescription = activeMission [missionBeach];
				whatsTheGoal = 150;
				priceToWin = 150;
			}
			if (missionBeach == 3) 
			{
				missionDescription = activeMission [missionBeach];
				whatsTheGoal = 200;
				priceToWin = 200;
			}
		}

	}
}
