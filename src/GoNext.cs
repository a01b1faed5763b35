/*
 * Starts loading the LoadData scene in the background as soon as this component wakes. It also
 * keeps a static instance slot, a resolution flag and screen size fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoNext : MonoBehaviour {
    private static GoNext instance;
    public static GoNext Instance {
        get {
            return instance;
        }
        set {
            instance = value;
        }
    }

    /// <summary>  
    /// 是否翻转分辨率  
    /// </summary>  
    public static bool turnResolution;

    private void Awake() {
        // The operation is not stored or held, so the scene switches by itself once loading ends.
        SceneManager.LoadSceneAsync("LoadData");
        
    }

    //适配相关  
    private int fixScreenWidth = 640;
    /// <summary>
    /// Fixed reference size for portrait layout: 640 by 1136.
    /// </summary>
    private int fixScreenHeigit = 1136;
    private int screenWidth = 640;
    private int screenHeight = 1136;
}
