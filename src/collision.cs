/*
 * Logs a message whenever this object's collider is hit by one tagged "Playertest".
 */
using UnityEngine;

public class collision : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnCollisionEnter(Collision col) 
	{
	
		if(col.gameObject.tag == "Playertest")
		{
			Debug.Log("collision working");
		}
	}

	void Update () {
	
	}
}
