/*
 * Binds skill components to the three-slot ability bar: icons, cooldown overlays, level counters,
 * upgrade buttons and next-level text. setSkills gives each skill its overlay and refreshes the
 * bar. clickAddSkill levels a skill up and hides the upgrade controls on success. clickSkillButton
 * passes clicks on to skills that are ready and useable. The loops expect three entries in skills
 * and in each UI array.
 */
using UnityEngine;
using UnityEngine.UI;

public class skillUi : MonoBehaviour {

	public Image[] icons;
	public TiledImage[] tiledImages;
	public skill[] skills;
	public GameObject addSkillBtns;
	public GameObject addCounts;
	public GameObject[] skillBtns;
	public GameObject[] addGreenBtns;
	public GameObject[] avialableText;

	public Text[] skillCount;

    public void setSkills( skill[] _skills)
    {
        int i = 0;
        // _skills must not be longer than the skills, icons and tiledImages arrays.
        foreach (skill s in _skills)
        {
            skills[i] = s;
            icons[i].sprite = s.icon;
            s.tiledImage = tiledImages[i];
			if(!s.useable)
			{
                // Skills that cannot be clicked have their overlay marked through dontUseTHis.
                tiledImages[i].dontUseTHis();

            }
            i++;
        }
        updateCount();
    }
	public void updateCount()
	{
		Enable();
		updateSkill();
		addSkillBtns.SetActive(true);
		addCounts.SetActive(true);
	}
	public void updateSkill()
	{
		for(int i =0;i<3;i++)
		{
            // Shows level+1, so an unlearned -1 shows 0 and level 0 shows 1.
            skillCount[i].text = ""+(skills[i].getLevel() > -1 ? skills[i].getLevel()+1 : 0);
            addGreenBtns[i].SetActive(skills[i].getLevel() < skills[i].levelLimit-1);
            avialableText[i].GetComponent<Text>().text = skills[i].avialableAddItems();
            // The text's rotation follows the saved "pos" preference. Any other value leaves the
            // rotation unchanged.
            switch (PlayerPrefs.GetInt("pos"))
            {
                case 0: avialableText[i].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 32.305f));
                    break;
                case 1:
                    avialableText[i].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                    break;
                case 2:
                    avialableText[i].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -46.848f));
                    break;
            }
        }
	}
	void Enable()
	{
		for(int i =0;i<3;i++)
		{
				skillBtns[i].SetActive(true);
		}
	}
	public void skillEnable()
	{
		for(int i =0;i<3;i++)
		{
			// Only buttons of learned skills stay active.
			if(skills[i].getLevel()>-1)
			{
				skillBtns[i].SetActive(true);
			}
			else{
				skillBtns[i].SetActive(false);
			}
		}
	}
	void Start () {
	}
	void Update () {
	}
	public void clickSkillButton(int index)
	{
		if(skills[index].coolDownBool && skills[index].useable)
		{
			skills[index].Click();
		}
	}
	public void clickAddSkill(int inde)
	{
		var end = skills[inde].upLevel();
		if(end)
		{
			// One successful level-up hides the upgrade controls until updateCount shows them
			// again.
			addSkillBtns.SetActive(false);
			addCounts.SetActive(false);
		}
	}
}
