/*
 * Holds only a private showMsg method whose body is empty.
 */
using UnityEngine;

public class AnimationM : MonoBehaviour
{
	private void showMsg(string msg, int count)
	{
	}
}
