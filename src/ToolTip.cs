using UnityEngine;

public class ToolTip : MonoBehaviour{

	public bool m_disableOnStart = true;
	// Use this for initialization
	void Start () {
		// Active at start only when m_disableOnStart is false.
		gameObject.SetActive (!m_disableOnStart);
	}
}
