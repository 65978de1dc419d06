/*
 * Holds the inspector-set food sprite list that the food and question scripts read.
 */
using UnityEngine;

public class FoodSprManager : MonoBehaviour {

	public Sprite[] food;
	
}
