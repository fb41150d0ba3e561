using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class sellItems : MonoBehaviour
{
    public Button[] buttons;
    List<item> held = new List<item>();

    // One button a held item, showing its icon; the rest are hidden.
    public void updateBtns(List<item> list)
    {
        held = list;
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].gameObject.SetActive(i < list.Count);
            if (i < list.Count)
            {
                buttons[i].GetComponent<Image>().sprite = list[i].icon;
            }
        }
    }

    public void updateSkillAv()
    {
        for (int i = 0; i < held.Count && i < buttons.Length; i++)
        {
            buttons[i].interactable = held[i].skillAvialable;
        }
    }
}
