/*
 * Holding the fly input lifts the body with an upward impulse each frame, gravity off, while a
 * fuel slider drains from 300. Releasing it restores gravity and pushes along world forward by the
 * vertical axis. When the slider reaches zero, a sound plays, and a second later a failure object
 * appears and time stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class fly : MonoBehaviour {
    private float force = 150.0f;
    private bool PressFly;
    private bool Draining;
    private bool FuelOut;
    public GameObject Fuel_faild;
    public AudioClip sound;
    public Slider life;

    void Start () {
        // Undoes the zero timeScale that Fuel_finish leaves behind.
        Time.timeScale = 1;
        PressFly = false;
        //Slider
        life.maxValue = 300;
        life.minValue = 0;
        life.value = life.maxValue;
    }

    void Update () {
        if (PressFly)
        {
            // At 3 per drain, 300 reaches exactly 0 after 100 drains. FuelOut makes sure
            // Fuel_finish is started only once.
            if (life.value == 0 && !FuelOut)
            {
                FuelOut = true;
                StartCoroutine(Fuel_finish());
            }
            // An impulse every frame makes the climb speed depend on frame rate.
            GetComponent<Rigidbody>().AddForce(Vector3.up * force, ForceMode.Impulse);
            GetComponent<Rigidbody>().useGravity = false;
            // One Fuel coroutine at a time: it subtracts 3 a second later, so the drain is 3 a second.
            if (!Draining)
            {
                Draining = true;
                StartCoroutine(Fuel());
            }
        }
        else
        {
            GetComponent<Rigidbody>().useGravity = true;
            GetComponent<Rigidbody>().AddForce(Vector3.forward * Input.GetAxis("Vertical") * force, ForceMode.Impulse);
        }
    }

    public void OnPointerDown(UnityEngine.EventSystems.PointerEventData data)
    {
        PressFly = true;
    }

    public void OnPointerUp(UnityEngine.EventSystems.PointerEventData data)
    {
        PressFly = false;
    }

    public void Fly()
    {
        PressFly = true;
    }

    public void Fly2()
    {
        PressFly = false;
    }

    IEnumerator Fuel()
    {
        yield return new WaitForSeconds(1);
        life.value = life.value - 3;
        Draining = false;
    }

    IEnumerator Fuel_finish()
    {

        AudioSource.PlayClipAtPoint(sound, transform.position);

        yield return new WaitForSeconds(1);
        Fuel_faild.SetActive(true);
        // Once time is stopped, pending WaitForSeconds waits never finish, so draining stops too.
        Time.timeScale = 0;
    }
}
