/*
 * Turns this object every frame so its forward axis faces target.
 */
using UnityEngine;

public class ArrowCheck : MonoBehaviour
{
	public Transform target;
	public static ArrowCheck instance;

	private void Awake()
	{
		// Each later Awake overwrites this, so the last-awakened instance is kept.
		instance = this;
	}

	private void Start()
	{
	}

	private void Update()
	{
		transform.LookAt(target);
	}
}
