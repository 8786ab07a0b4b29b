/*
 * Every frame, reads the saved Score (0 if unset) and shows it as "Score: n".
 */
using UnityEngine;

public class UILabelScore : MonoBehaviour
{
    public UILabel lbScore;
	 private int score;
     private string total;

     void Update()
     {
        score = PlayerPrefs.GetInt("Score", 0);
        lbScore.text = "Score: " + score.ToString();
     }
}
