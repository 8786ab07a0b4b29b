/*
 * Spawns brick rigidbodies at the mudflap while full forward input is held and the wheels read as
 * grounded. A coroutine polls the wheels every 0.1 s to set GroundCheck, and FixedUpdate reads
 * that flag to gate spawning.
 */
using UnityEngine;
using System.Collections;

public class Instantiation : MonoBehaviour {

    public Component[] Script;
    public Rigidbody brickPrefab;
    public Transform mudflap;
    private float nextActionTime = 0.1f;
    private float period = 0.1f;
    bool GroundCheck = true;
    float speed;
    public bool isMainScene;



    void Start()
    {
        // The coroutine runs to its first yield at once, so the first wheel check uses the
        // inspector-assigned Script before the Find below replaces it.
        StartCoroutine(RepeatingFunction());
        if(!isMainScene)
            Script = GameObject.Find("Vehicles").GetComponentsInChildren<Wheel2D>();

    }

    IEnumerator RepeatingFunction()
    {

        // Each wheel overwrites GroundCheck, so the last wheel in the array decides: compression
        // 11 or more counts as grounded, 10 or less as not.
        foreach (Wheel2D wheel in Script)
        {
            if (Script != null)
            {
                if (wheel.suspensionCompressionPercentage >= 11)
                {
                    GroundCheck = true;
                }
                else if (wheel.suspensionCompressionPercentage <= 10)
                {
                    GroundCheck = false;
                }
            }


        }
        yield return new WaitForSeconds(.1f);
        // Restarting itself after the wait turns this into a 0.1 s polling loop.
        StartCoroutine(RepeatingFunction());
    }

    void FixedUpdate()
    {
        // Both arguments are ints, so this is the int overload and speed is a whole number from 80
        // to 199.
        speed = Random.Range(80, 200);
        if (Input.GetAxis("Vertical") == 1 && GroundCheck )
        {
            if (Time.time > nextActionTime)
            {
                // Advancing by period rather than from Time.time means that after a gap in input,
                // clones spawn on each fixed step until nextActionTime catches up.
                nextActionTime += period;
                Rigidbody brickClone = Instantiate(brickPrefab, mudflap.position, mudflap.rotation) as Rigidbody;
                brickClone.AddForceAtPosition(transform.up * speed, transform.position);
            }


        }
        else if (CrossPlatformInput.GetAxis("Vertical") == 1 && GroundCheck )
        {
            if (Time.time > nextActionTime)
            {
                nextActionTime += period;
                Rigidbody brickClone = Instantiate(brickPrefab, mudflap.position, mudflap.rotation) as Rigidbody;
                brickClone.AddForceAtPosition(transform.up * speed, transform.position);
            }

        }


    }
}
