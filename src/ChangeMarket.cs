/*
 * Swaps which market object is shown: each changeMarket call hides market[index] and shows the
 * next one, until index reaches 10.
 */
using UnityEngine;

public class ChangeMarket : MonoBehaviour
{
	private void Awake()
	{
	}

	public void changeMarket()
	{
		if (this.index < 10)
		{
			this.market[this.index].SetActive(false);
			this.index++;
			this.market[this.index].SetActive(true);
		}
	}

	private void Update()
	{
	}

	public GameObject[] market;

	private int index;
}
