/*
 * Refills the static ShoppingItems list that Shopping reads, using every asset in the Resources
 * folder Shopping. The list is cleared first so a repeated Start doesn't duplicate entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShoppingCartLoad : MonoBehaviour {
	public static List<Object> ShoppingItems = new List<Object>(); 
	// Use this for initialization
	void Start ()
	{
		Object[] loadedobjects = Resources.LoadAll ("Shopping");

		ShoppingItems.Clear ();
		if (loadedobjects.Length > 0)
		{
			for (int i = 0; i < loadedobjects.Length; i++)
			{
				ShoppingItems.Add(loadedobjects[i] as GameObject);
			}
		}
	}
}
