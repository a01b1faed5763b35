using UnityEngine;

/// <summary>
/// Placeholder component with empty Start and Update; it adds no behaviour to its object.
/// </summary>
public class InvisibleBox : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
