// Plain stand-in for Unity's UnityEngine.Component and Behaviour (enabled, OnEnable/OnDisable).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject?.transform;
		public override string name { get => gameObject?.name; set => gameObject.name = value; }
		/// <summary>
		/// Any string is accepted as a tag here, whereas Unity throws when setting a tag not
		/// defined in the project.
		/// </summary>
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public Component GetComponent(Type t) => gameObject.GetComponent(t);
		public T[] GetComponents<T>() => gameObject.GetComponents<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
	}

	public class Behaviour : Component
	{
		internal bool engOn = true;
		public bool enabled
		{
			get => engOn;
			set
			{
				if (engOn == value) return;
				engOn = value;
				if (this is MonoBehaviour mb && mb.engAwoken && gameObject.activeInHierarchy)
				{
					if (value) mb.EngWake(); else mb.EngSleep();
				}
			}
		}
		public bool isActiveAndEnabled => engOn && gameObject != null && gameObject.activeInHierarchy;
	}
}
