/*
 * Holds one hero entry's icon, health and mana sliders and label text.
 */
using UnityEngine;
using UnityEngine.UI;

public class returnHeroList : MonoBehaviour {

	public Image icon;
	public Slider health;
	public Slider mana;
	public Text text;

	public returnHeroList(Slider he , Slider ma, Text te)
	{
		health = he;
		mana = ma;
		text = te;

	}

}
