using UnityEngine;

/// <summary>
/// Shakes its object while shakeDuration is above 0, then puts it back where it rests.
/// </summary>
public class cameraShake : MonoBehaviour
{
    public float shakeDuration;
    float shakeAmount = 0.7f;
    Vector3 originalPos;

    void Awake()
    {
        originalPos = transform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            transform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
            shakeDuration -= Time.deltaTime;
        }
        else
        {
            shakeDuration = 0f;
            transform.localPosition = originalPos;
        }
    }
}
