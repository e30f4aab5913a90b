/*
 * Sets up the train's Rigidbody and collision layers when it starts: it raises the angular
 * velocity cap to 200, applies a drag and angular drag of 1, and looks up TrainSpeedControl by
 * object name.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrainMoveScript : MonoBehaviour
{
    GameObject trainSpeedControlObject;
    float forceValue;
    bool Flag = true;
    float maxForceValue;
    TrainSpeedControl trainSpeedControl;
    // Use this for initialization
    void Start()
    {
        GetComponent<Rigidbody>().maxAngularVelocity = 200;
        // Layer 0 objects pass through layer 8 objects, but layer 8 objects still collide with one
        // another.
        Physics.IgnoreLayerCollision(0, 8, true);
        Physics.IgnoreLayerCollision(8, 8, false);
        trainSpeedControlObject = GameObject.Find("TrainSpeedControl");
        trainSpeedControl = trainSpeedControlObject.GetComponent<TrainSpeedControl>();

        GetComponent<Rigidbody>().drag = 1; 
        GetComponent<Rigidbody>().angularDrag = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (Flag)
        {
        }
    }
}
