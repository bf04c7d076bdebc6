/*
 * Shows one of four vehicle objects and hides the others, based on the "Car" value in PlayerPrefs,
 * which is 0 when the key is missing.
 */
using UnityEngine;

public class futuristichelicopterarbaz : MonoBehaviour {


    public GameObject car1;
    public GameObject car2;
    public GameObject car3;
    public GameObject car4;

    void Start () {
        int MyCar = PlayerPrefs.GetInt("Car");
        // Both 0 and 1 show car1. Any value outside 0–4 matches no case, so all four keep the
        // active state they were given in the scene.
        switch (MyCar)
        {
            case 0:
                car1.SetActive(true);
                car2.SetActive(false);
                car3.SetActive(false);
                car4.SetActive(false);
                break;
            case 1:
                car1.SetActive(true);
                car2.SetActive(false);
                car3.SetActive(false);
                car4.SetActive(false);
                break;
            case 2:
                car2.SetActive(true);
                car1.SetActive(false);
                car3.SetActive(false);
                car4.SetActive(false);
                break;
            case 3:
                car3.SetActive(true);
                car1.SetActive(false);
                car2.SetActive(false);
                car4.SetActive(false);
                break;
            case 4:
                car4.SetActive(true);
                car1.SetActive(false);
                car2.SetActive(false);
                car3.SetActive(false);
                break;
        }
    }
}
