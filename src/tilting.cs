/*
 * Toggles between tilt flight and an on-screen joystick by enabling the accelerometerwithtilt
 * component on the same object.
 */
using UnityEngine;

public class tilting : MonoBehaviour
{

    public bool done;
    public GameObject joystick;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void switchtilt()
    {
        // Switching to tilt captures the baseline and calls TakeOff again, so each switch back
        // adds another upward launch force.
        if (done)
        {
            gameObject.GetComponent<accelerometerwithtilt>().enabled = true;
            gameObject.GetComponent<accelerometerwithtilt>().AccelerometerControls();
             gameObject.GetComponent<accelerometerwithtilt>().TakeOff();
            joystick.SetActive(false);
            done = false;
        }
        else
        {
            gameObject.GetComponent<accelerometerwithtilt>().enabled = false;
            joystick.SetActive(true);
            done = true;

        }
    }

}
