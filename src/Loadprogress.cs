/*
 * Loads the next scene in the background and fills an image and a percent text until the scene is
 * shown. Start runs the coroutine, which picks the scene and holds its activation. Update then
 * polls that shared operation and raises the shown value by one percent per frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loadprogress : MonoBehaviour {

    private AsyncOperation aync;
    public Image load;
    private int culload = 0;
    public Text loadtext;
    void Start () {
        load.fillAmount = 0;
        StartCoroutine("LoadScence");
	}
	IEnumerator LoadScence()
    {
        // A launch value of 0 goes to CreateRole, and any other value goes to MainGame 1.
        if (GameData.instance.launch == 0)
        {
            aync = SceneManager.LoadSceneAsync("CreateRole");
        }
        else
        {
            aync = SceneManager.LoadSceneAsync("MainGame 1");
        }
        aync.allowSceneActivation = false;//程序运行到这里，暂停
        yield return aync;//与协程配合
    }
	// Update is called once per frame
	void Update () {
        if (aync == null)
        {
            return;
        }
        int load = 0;
        // Unity stops progress at 0.9 while activation is held, so any value from 0.9 up counts as
        // 100.
        if (aync.progress < 0.9f)
        {
            load = (int)(aync.progress * 100);
        }
        else
        {
            load = 100;
        }
        if (culload < load)
        {
            // The shown value climbs one step per frame even if progress jumps: a target of 50
            // takes 50 frames from 0.
            culload += 1;
            this.load.fillAmount = culload / 100.0f;
            loadtext.text = culload + "%";
        }
        // The scene is shown only after the bar has reached 100.
        if (culload == 100)
        {
            aync.allowSceneActivation = true;
        }
    }
}
