// Plain stand-in for Unity's UnityEngine.Object: the destroyed-equals-null rule, Destroy, Instantiate, DontDestroyOnLoad.
using System;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		string objName;
		internal bool destroyed;
		internal Object CloneShallow() => (Object)MemberwiseClone();
		public virtual string name { get => objName; set => objName = value; }

		static bool Dead(Object o) => (object)o == null || o.destroyed;
		/// <summary>
		/// Two distinct destroyed objects compare equal here, unlike Unity, which compares their
		/// instance IDs once neither reference is null.
		/// </summary>
		public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);
		public override bool Equals(object o) => o == null ? destroyed : ReferenceEquals(this, o);
		public override int GetHashCode() => RuntimeHelpers.GetHashCode(this);
		public override string ToString() => name + " (" + GetType().FullName + ")";

		public static void Destroy(Object o) => Destroy(o, 0);
		public static void Destroy(Object o, float delay) { if (!Dead(o)) Engine.destroyQueue.Add((o, Engine.now + delay)); }
		public static void DestroyImmediate(Object o) => Engine.DestroyNow(o);
		public static void DontDestroyOnLoad(Object o)
		{
			var go = o as GameObject ?? (o as Component)?.gameObject;
			if (go == null) return;
			if (go.transform.parent != null) Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects");
			else go.sceneId = Engine.DDOL;
		}

		public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, false, null, null);
		public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, false, null, null);
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Engine.Clone(original, parent, worldPositionStays, null, null);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, null, true, position, rotation);
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Engine.Clone(original, parent, true, position, rotation);
	}
}
