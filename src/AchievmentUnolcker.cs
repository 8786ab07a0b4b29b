/*
 * Reports the achievement in AchievmentId as fully complete on start.
 */
using UnityEngine;

public class AchievmentUnolcker : MonoBehaviour {
	
	public string AchievmentId;

	void Start() {
		Social.ReportProgress(AchievmentId, 100, success => {
		});
	}
}
