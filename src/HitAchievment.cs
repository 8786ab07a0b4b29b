/*
 * Reports full progress (100) on the achievement in AchievmentId whenever any collider enters this
 * trigger.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.SavedGame;

public class HitAchievment : MonoBehaviour {

	public string AchievmentId;
	
	void OnTriggerEnter(Collider item){
		Social.ReportProgress(AchievmentId,100,(bool success)=>{});
	}
}
