using UnityEngine;

/// <summary>
/// Holds no behaviour; both Unity callbacks are empty.
/// </summary>
public class UI_Stastistics_Grid : MonoBehaviour {

    void Start () {
	
	}

    // Update is called once per frame
    void Update () {
		
	}
}
