using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts down a random delay of 0.5 to 3 seconds, then starts a new one.
/// </summary>
public class CloudMoveLogic : MonoBehaviour {

    private List<GameObject> m_lstCloudObj = new List<GameObject>();

    private float m_fTime = 0.0f;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Zero means no countdown is running, so a new delay is picked.
		if(0.0f== m_fTime)
        {
            m_fTime = Random.Range(0.5f, 3.0f);
        }
        m_fTime -= Time.deltaTime;

        // Clamping to exactly zero makes the next frame pick a fresh delay instead of going
        // further negative.
        if(m_fTime <= 0.0f)
        {
            m_fTime = 0.0f;
        }
	}
}
