/*
 * Manages a hero's inventory of up to six items and the stat changes they bring. pushItem and the
 * pop methods move gold through levelKillDead and call itemPutPop, which adds or subtracts an
 * item's permanent stats. Stats flagged as click boosts are skipped there. itemClicked applies
 * those boosts instead, tracks each in its own field and schedules an Invoke that takes it back.
 * usedItem and removeItem drop items from the list and refresh the sell buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class items : MonoBehaviour
{
    public sellItems _sellItems;
    item currentSkillItem;
    
    /// <summary>
    /// The 6 only sets the list's initial capacity; the six-item limit is enforced in pushItem.
    /// </summary>
    public List<item> itemList = new List<item>(6);

    public List<Button> sellButtons = new List<Button>();
    int health;
    int armor;
    int ms;
    int damage;
    int regeHealth;

    void Start()
    {

    }

    void Update()
    {
    }


    public bool pushItem(item single)
    {
        // A count above 5 means six items are already held, so a seventh is refused.
        if (itemList.Count > 5)
        {
            return false;
        }
        int gold = GetComponent<levelKillDead>().gold;
        // A cost equal to the gold is accepted, so gold 300 buys an item costing 300.
        if (single.Cost <= gold)
        {
            // Stats are applied before the item joins the list and before gold is charged.
            itemPutPop(true, single);
            itemList.Add(single);
            GetComponent<levelKillDead>().CmdGold(-1 * single.Cost);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Refunds the full cost, unlike the other pop methods, which refund half.
    /// </summary>
    public void popItemFullCost(item single)
    {
        itemPutPop(false, single);
        GetComponent<levelKillDead>().CmdGold(single.Cost);
        itemList.Remove(single);
    }

    public void popItem()
    {
        itemPutPop(false, itemList[itemList.Count - 1]);
        // Selling refunds half the cost with integer division, so cost 125 returns 62. The last
        // index is read before RemoveAt, so both calls refer to the same item.
        GetComponent<levelKillDead>().CmdGold(itemList[itemList.Count - 1].Cost / 2);
        itemList.RemoveAt(itemList.Count - 1);
    }
    public void popItem(item single)
    {
        itemPutPop(false, single);
        GetComponent<levelKillDead>().CmdGold(single.Cost / 2);
        itemList.Remove(single);
    }
    
    public void popItemIndex(int i)
    {
        item single = itemList[i];
        itemPutPop(false, single);
        GetComponent<levelKillDead>().CmdGold(single.Cost / 2);
        // Remove takes the first matching entry; with two copies of one item, the stat and gold
        // result is the same either way.
        itemList.Remove(single);
    }

    public void clickItem(int t)
    {
        // Only items flagged both skillAvialable and clickDestroy are sold here, at half cost.
        if (itemList[t] != null)
        {
            if (itemList[t].skillAvialable && itemList[t].clickDestroy)
            {
                popItem(itemList[t]);
            }
        }
    }
    void itemPutPop(bool pushPop, item single)
    {
        // P is +1 on push and -1 on pop, so one body both adds and removes an item's stats.
        int P = 1;
        if (!pushPop)
        {
            P = -1;
        }

        HealthArmor ha = GetComponent<HealthArmor>();
        if (!single.healthCLick)
        {
            ha.CmdMaxHealth(P * single.health);
        }
        if (!single.armorClick)
        {
            ha.CmdArmor(P * single.armor);
        }
        // Regeneration is changed directly on HealthArmor, while the other stats go through
        // command calls.
        if (!single.regeClickAble)
        {
            ha.regeHealth = ha.regeHealth + P * single.regeHealth;
        }

        moveSpeedMovement msm = GetComponent<moveSpeedMovement>();

        if (!single.mSClick)
        {
            msm.changeMs(P * single.moveSp);
        }

        attacking at = GetComponent<attacking>();

        if (!single.damageClick)
        {
            at.CmdDamage(P * single.damage);
        }
        // Attack speed, critical, lifesteal and stun have no click flag, so they are always
        // applied as permanent stats.
        at.CmdAttSp(P * single.attSpeed);
        at.CmdCritical(P * single.criticalDamage);
        at.CmdregeChance(P * single.lifeSteal);
        at.CmdStunTime(P * single.stunTime);
    }

    /// <summary>
    /// Each timed stat keeps a single stored amount. A second boost of the same stat before the
    /// first expires adds to it, and each expiry subtracts whatever is stored and then zeroes it.
    /// </summary>
    public void itemClicked(item single)
    {
        if (single.skillAvialable)
        {
            // Portal and blink items only set flags on heroControl, which carries out their
            // effect.
            if (single.itemName == "portal")
            {
                GetComponent<heroControl>().portal = true;
            }
            if (single.itemName == "blink")
            {
                GetComponent<heroControl>().blink = true;
            }
        }

        if (single.healthCLick)
        {
            HealthArmor h = GetComponent<HealthArmor>();
            h.Maxhealth = h.Maxhealth + single.health;
            h.health = h.health + single.health;
            // Two 100-health boosts at 0 and 5 seconds with healthSec 10 store 200. The expiry at
            // 10 seconds removes 200, and the one at 15 seconds removes 0.
            health += single.health;
            Invoke("healthClick", single.healthSec);
        }


        if (single.damageClick)
        {
            attacking a = GetComponent<attacking>();
            a.damage = a.damage + single.damage;
            damage += single.damage;
            Invoke("damageClick", single.damageSecond);
        }

        if (single.regeClickAble)
        {
            HealthArmor h = GetComponent<HealthArmor>();
            h.regeHealth = h.regeHealth + single.regeHealth;
            regeHealth += single.regeHealth;
            Invoke("regeHealthClick", single.regeSecHealt);
        }

        if (single.mSClick)
        {
            moveSpeedMovement m = GetComponent<moveSpeedMovement>();
            m.changeMs(single.moveSp);
            ms += single.moveSp;
            Invoke("msClick", single.msSec);
        }

        if (single.armorClick)
        {
            HealthArmor a = GetComponent<HealthArmor>();
            a.armor = a.armor + single.armor;
            armor += single.armor;
            Invoke("armorClick", single.armorSec);
        }
        // The item leaves the list with no gold refund and no reversal of its permanent stats.
        if (single.clickDestroy)
        {
            removeItem(single);
        }
        // Stored so that usedItem can later remove this item if useToDest is set.
        currentSkillItem = single;
        Debug.Log("daragaw");
    }

    void damageClick()
    {
        attacking a = GetComponent<attacking>();
        a.damage = a.damage - damage;
        damage = 0;
    }

    void healthClick()
    {
        HealthArmor h = GetComponent<HealthArmor>();
        h.Maxhealth = h.Maxhealth - health;
        // Current health drops by the same amount as maximum health, whether or not the boosted
        // health was spent.
        h.health = h.health - health;
        health = 0;
    }

    void regeHealthClick()
    {
        HealthArmor h = GetComponent<HealthArmor>();
        h.regeHealth = h.regeHealth - regeHealth;
        regeHealth = 0;
    }

    void armorClick()
    {
        HealthArmor h = GetComponent<HealthArmor>();
        h.armor = h.armor - armor;
        armor = 0;
    }

    void msClick()
    {
        moveSpeedMovement m = GetComponent<moveSpeedMovement>();
        // Expiry goes through changeMs too, so moveSpeed and the agent's speed drop back exactly.
        m.changeMs(-ms);
        ms = 0;
    }

    public void usedItem()
    {
        if (currentSkillItem != null && currentSkillItem.useToDest)
        {
            removeItem(currentSkillItem);
            currentSkillItem = null;

        }
    }

    void removeItem(item i)
    {
        itemList.Remove(i);
        // Refreshes the sell buttons and skill availability to match the shortened list.
        _sellItems.updateBtns(itemList);
        _sellItems.updateSkillAv();
    }

}
