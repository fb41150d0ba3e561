/*
 * Holds one shop item's stats and fills in its UI on start. Start reads the icon from the first
 * child, writes the cost to the second child's Text and a line per positive stat to the third's.
 * It also adds this item to each sub-item's tolgoiItem list, so every sub-item lists the items
 * that include it. The click flags mark stats that items applies as timed boosts instead of
 * permanent bonuses.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class item : MonoBehaviour
{

    public string itemName;

    public bool damageClick;
    public int damage;
    public int damageSecond;

    public bool healthCLick;
    public int health;
    public int healthSec;

    public bool armorClick;
    public int armor;
    public int armorSec;

    public bool mSClick;
    public int moveSp;
    public int msSec;

    public int lifeSteal;
    public int attSpeed;
    public int criticalDamage;
    public float stunTime;

    public bool regeClickAble;
    public int regeHealth;
    public int regeSecHealt;

    public bool skillAvialable;
    public bool clickDestroy;

    public bool useToDest;

    public GameObject skill;
    public Sprite icon;
    public int Cost;

    public bool sub;
    public bool tolgoiBool;
    public item[] SubItems;

    public List<item> tolgoiItem = new List<item>();

    void Start()
    {
        // Expects at least three children, with an Image on the first and a Text on the third.
        icon = transform.GetChild(0).GetComponent<Image>().sprite;

        foreach (item ite in SubItems)
        {
            ite.tolgoiItem.Add(this);

        }

        Text tex = transform.GetChild(1).GetComponent<Text>();
        if (tex != null)
        {
            // Concatenating with an empty string turns the integer cost into text, so 450 becomes
            // "450".
            tex.text = Cost + string.Empty;
        }

        Text tex1 = transform.GetChild(2).GetComponent<Text>();
        // Only positive stats are listed, each on its own line. For example, damage 10 and armor 3
        // give "Damage: 10\nArmor: 3\n".
        string s = string.Empty;
        if (damage > 0)
        {
            s += "Damage: " + damage;
            s += "\n";
        }
        if (moveSp > 0)
        {
            s += "MS: " + moveSp;
            s += "\n";
        }
        if (lifeSteal > 0)
        {
            s += "LifeSteal: " + lifeSteal;
            s += "\n";
        }
        if (regeHealth > 0)
        {
            s += "RegeHP: " + regeHealth;
            s += "\n";
        }
        if (health > 0)
        {
            s += "HP: " + health;
            s += "\n";
        }
        if (attSpeed > 0)
        {
            s += "Attack SP: " + attSpeed;
            s += "\n";
        }
        if (armor > 0)
        {
            s += "Armor: " + armor;
            s += "\n";
        }
        if (criticalDamage > 0)
        {
            s += "Critical: " + criticalDamage;
            s += "\n";
        }
        tex1.text = s;
    }

    void Update()
    {

    }

    public void skillEnter(GameObject owner, GameObject selectedObj, Transform target, Transform followTarget)
    {
        // With a selected object, or with either target given, nothing happens. clickRege runs
        // only when all three are null, and its body only checks regeClickAble.
        if (selectedObj != null)
        {
        }
        else if (target == null && followTarget == null)
        {
            clickRege();
        }
    }

    void clickRege()
    {
        if (regeClickAble)
        {
        }
    }
}
