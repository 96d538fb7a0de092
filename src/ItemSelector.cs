/*
 * Carousel that shows one entry of Items at a time. It starts at the index saved under
 * SelectorKey, steps with the arrows and hides each arrow at its end of the list. Turning an
 * ItemUI on or off also toggles its linked ship.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemSelector : MonoBehaviour {

	public string SelectorKey;
	public List<ItemUI> Items;
	public GameObject LeftArrow;
	public GameObject RightArrow;

	private int index;

	void Awake()
	{
	}
	void Start () {
		index = PlayerPrefs.GetInt(SelectorKey, 0);
		// A stored -1 is treated as the first item.
		if(index == -1)
		{
			index = 0;
		}

		if(index == 0)
		{
			LeftArrow.SetActive(false);
		}
		// With 3 items, a saved index of 2 hides the right arrow.
		if(index == Items.Count - 1)
		{
			RightArrow.SetActive(false);
		}


		for(int i = 0; i < Items.Count; i++){
			if(i == index){
				Items[i].gameObject.SetActive(true);
			}	
			else
			{
				Items[i].gameObject.SetActive(false);
			}
		}
	}

	public void ShowRight()
	{
		if(index < Items.Count - 1)
		{
			Items[index].gameObject.SetActive(false);
			index++;
			Items[index].gameObject.SetActive(true);
			if(index == Items.Count - 1)
			{
				RightArrow.SetActive(false);
			}
			// Moving away from one end always brings back the opposite arrow.
			LeftArrow.SetActive(true);
		}		
	}

	public void ShowLeft()
	{
		if(index > 0)
		{
			Items[index].gameObject.SetActive(false);
			index--;
			Items[index].gameObject.SetActive(true);

			if(index == 0)
			{
				LeftArrow.SetActive(false);
			}
			RightArrow.SetActive(true);
		}
	}
}
