/*
 * Fills one lobby slot's widgets from a LobbyPlayer, or resets the slot to an empty placeholder
 * with allNull.
 */
using UnityEngine;
using UnityEngine.UI;
using Prototype.NetworkLobby;
public class playerInfo : MonoBehaviour {

	public Image bg;
	public Image icon;
	public Image color;
	public Text score;
	public Text name;
	public GameObject removebtn;
	public Sprite blue;
	public Sprite green;
	public Sprite black;
	public Sprite noHero;
	void Start () {
	}
	void Update () {
	}
	public void allNull()
	{
		name.text = "Empty";
		score.text = "Score:0";
		bg.sprite = blue;
		icon.sprite = noHero;
		removebtn.SetActive(false);
	}
	public void input(LobbyPlayer player)
	{
		name.text = player.playerName;
		icon.sprite = player.getHeroIcon();
		
		score.text = "Score:" + player.score;
		// Black marks the local player, skipping the two bot names, and green then overrides it
		// for ready players. If neither applies, bg keeps its previous sprite.
		if (player.getLocalBool() && player.playerName != "DireBot" && player.playerName != "RadiantBot")
		{
			bg.sprite = black;
		}
		
		if (player.getReady())
		{
			bg.sprite = green;
		}
		// The slot's remove button mirrors the interactable state of the player's own remove
		// button.
		removebtn.SetActive(player.removePlayerButton.interactable);
	}
}
