using UnityEngine;

public 	class TouchButtonLogic : MonoBehaviour
{
    void Update () {
        //NOT at Touching screen!      
        if(Input.touches.Length <= 0){
        }
        //At Touching screen!
        else{
            //When Touch screen
            for (var i = 0 ; i < Input.touchCount ; ++i) {
                //Hit targeted Button
                if (guiTexture.HitTest( Input.GetTouch(i).position)) {
                    //Touch Began
                    if (Input.GetTouch(i).phase == TouchPhase.Began) {
                        // Reaches every script on this GameObject; by default Unity logs an error
                        // if none defines OnTouchBegan.
                        SendMessage("OnTouchBegan");
                        Debug.Log("The Touch Is Down on " + gameObject.name);
                    }
                    //Touch Ended
                    if (Input.GetTouch(i).phase == TouchPhase.Ended ) {
                        Debug.Log("The Touch Is Has Ended on " + gameObject.name);
                    }
                }
            }
        }
    }
}
