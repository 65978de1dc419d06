using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a whole number with digit sprites on the object's child Images: the last child is the ones
/// digit, children beyond the number show zero.
/// </summary>
public class NumbersCtrl : MyMonoBehaviour {
	public Sprite[] numbers;

	public virtual void setNumber(int number){
		for(int i=CachedTransform().childCount-1;i>=0;i--){
			CachedTransform().GetChild(i).GetComponent<Image>().sprite=numbers[number%10];
			number=number/10;
		}
	}

	// The colour tints every digit.
	public virtual void setNumber(int number, Color color){
		for(int i=0;i<CachedTransform().childCount;i++){
			CachedTransform().GetChild(i).GetComponent<Image>().color=color;
		}
		setNumber(number);
	}
}
