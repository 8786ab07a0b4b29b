/*
 * Tracks how far this object is from the object named Barrier1 and keeps best-distance records.
 * Start loads the best for the active mode or level and reports mode achievements. A second later,
 * WaitAndPrint measures the distance, saves any new best, updates the label and calls Start again,
 * so the whole cycle repeats each second.
 */
using UnityEngine;
using System.Collections;

public class UIDistance : MonoBehaviour
{
    
    public UILabel lbDistance;
    private float distance;
    public int Distance; 
    public GameObject target;

    private int BestDistance;
    private GameObject _GameManager;

    public bool HaulMode = false;
    public bool WheelieMode = false;
    public bool BajaMode = false;
    public int ThisLevelNumber;

    void Start()
    {
        StartCoroutine(WaitAndPrint());
        target = GameObject.Find("Barrier1");
        _GameManager = GameObject.Find("_GameManager");

        if(HaulMode == true)
        {
            BestDistance = PlayerPrefs.GetInt("HaulDistance", 0);
            // This runs on every one-second cycle, so the achievement is reported again each time;
            // the result callback is ignored.
            if(BestDistance >500)
            {
                // Reported at 100 percent once the saved best is above 500.
                Social.ReportProgress("ACHIEVEMENT_ID_HAUL", 100, (bool success) => { });

            }
        }

        if(WheelieMode == true)
        {
            BestDistance = PlayerPrefs.GetInt("WheelieDistance", 0);
            if (BestDistance > 250)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_WHEELIE", 100, (bool success) => { });

            }
        }
        
        if(BajaMode == true)
        {
            BestDistance = PlayerPrefs.GetInt("BajaDistance", 0);
        }

        else
        {

            // This else pairs only with BajaMode. In haul or wheelie mode, BestDistance is
            // replaced by the level's key, falling back to the mode best just read when that key
            // is unset.
            BestDistance = PlayerPrefs.GetInt(ThisLevelNumber + "Distance", BestDistance);

        }

    }
    IEnumerator WaitAndPrint()
    {
        yield return new WaitForSeconds(1.0f);

       distance = Vector3.Distance(transform.position, target.transform.position);
        // Rounded to a whole number: 123.6 becomes 124.
        Distance = Mathf.RoundToInt(distance);

        if (Distance > BestDistance)
        {
            BestDistance = Distance;


            // The mode best is only replaced by a longer run, since BestDistance may hold the lower
            // per-level best.
            if (HaulMode == true && BestDistance > PlayerPrefs.GetInt("HaulDistance", 0))
            { PlayerPrefs.SetInt("HaulDistance", BestDistance); }

             if (WheelieMode == true && BestDistance > PlayerPrefs.GetInt("WheelieDistance", 0))
            { PlayerPrefs.SetInt("WheelieDistance", BestDistance); }

             if (BajaMode == true)
            { PlayerPrefs.SetInt("BajaDistance", BestDistance); }
             else
             { PlayerPrefs.SetInt(ThisLevelNumber + "Distance", BestDistance); }
           
        }

        lbDistance.text = "Distance: " + Distance.ToString();

        Start();
    }
}
