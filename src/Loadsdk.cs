/*
 * Attaches a persistent SDKManager to this object, then loads the UI scene asynchronously.
 */
using System;
using UnityEngine;

public class loadsdk : MonoBehaviour
{
	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject.AddComponent<SDKManager>().gameObject);
	}

	private void Start()
	{
		Application.LoadLevelAsync("UIScene");
	}

	private void Update()
	{
	}
}
