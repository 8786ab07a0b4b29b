/*
 * Reports AchievmentId as 100 percent complete at start and ignores the result.
 */
using UnityEngine;

public class OnStartAchievment : MonoBehaviour {

    public string AchievmentId;

    // Use this for initialization
    void Start()
    {
        Social.ReportProgress(AchievmentId, 100.0, (bool success) => {
        });
    }
}
