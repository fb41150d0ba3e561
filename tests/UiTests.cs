/*
 * Checks the hero-facing screens: the skill bar, skill sounds, the shop and inventory, timed item
 * boosts, error and selection flashes, the victory screen, the lobby player panel, and a key that
 * moves a hero between teams. Each test builds only the components its screen reads, usually
 * through the ui helper, wires them into public fields, and then steps the engine with run. Shop
 * items put their icon, cost text and stats text as children in that order, and both the item and
 * the sell buttons are read by child or slot index. The inventory helper sets gold on the hero and
 * adds six sell buttons, each with an image.
 */
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Prototype.NetworkLobby;
using Xunit;

public class UiTests : Game
{
    /// <summary>
    /// Each call creates a new object, so a test that wants one shared object must keep the
    /// returned component.
    /// </summary>
    static T ui<T>(string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

    [Fact]
    public void localHeroFillsTheSkillBar()
    {
        skill[] sk = caster(0).GetComponent<skills>()._skills;
        skillUi bar = GameObject.Find("skillUi").GetComponent<skillUi>();
        // The bar holds the hero's own skill array, not a copy of it.
        Assert.Equal(sk, bar.skills);
        Assert.Equal(sk[1].icon, bar.icons[1].sprite);
        // The count text starts at "0", and the add buttons show while there is a point to spend.
        Assert.Equal("0", bar.skillCount[0].text);
        Assert.True(bar.addSkillBtns.activeSelf);
        // Skill 2 is the caster's unusable one and is greyed out. The usable skill 0 is not.
        Assert.Equal(Color.gray, bar.tiledImages[2].image.color);
        Assert.NotEqual(Color.gray, bar.tiledImages[0].image.color);
        // Spending the one point reads back as 0 from getLevel and hides the add buttons. The next
        // test shows the count text as "1" after the same click.
        bar.clickAddSkill(0);
        Assert.Equal(0, sk[0].getLevel());
        Assert.False(bar.addSkillBtns.activeSelf);
    }

    [Fact]
    public void skillBarTextsAndButtons()
    {
        GameObject hero = caster(0);
        skillUi bar = GameObject.Find("skillUi").GetComponent<skillUi>();
        bar.clickAddSkill(0);
        // The saved pos setting of 2 shows up in the rotation of the text checked two asserts
        // below.
        PlayerPrefs.SetInt("pos", 2);
        bar.updateSkill();
        Assert.Equal("1", bar.skillCount[0].text);
        Assert.Equal("Click to use\nCooldown : 3\n", bar.avialableText[0].GetComponent<Text>().text);
        Assert.Equal(313.152f, bar.avialableText[0].transform.localRotation.eulerAngles.z, 2);
        // Skill 1 gets a one-entry cooldown table, so its text shows 4.
        bar.skills[1].coolDown = new float[] { 4 };
        bar.skills[1].upLevel();
        bar.updateSkill();
        Assert.Equal("Click to use\nCooldown : 4\n", bar.avialableText[1].GetComponent<Text>().text);
        // Skill 2 is not usable, so clicking it arms nothing.
        bar.clickSkillButton(2);
        Assert.False(hero.GetComponent<heroControl>().skillCliked);
        bar.skills[0].coolDownBool = false;
        // A skill still cooling down also arms nothing.
        bar.clickSkillButton(0);
        Assert.False(hero.GetComponent<heroControl>().skillCliked);
        bar.skills[0].coolDownBool = true;
        bar.clickSkillButton(0);
        Assert.True(hero.GetComponent<heroControl>().skillCliked);
        // Arming a skill tints its overlay yellow.
        Assert.Equal(Color.yellow, bar.tiledImages[0].image.color);
    }

    [Fact]
    public void skillSoundsPlayAtTheSavedVolume()
    {
        GameObject g = new GameObject("hero");
        AudioSource source = g.AddComponent<AudioSource>();
        heroSkillSound sound = g.AddComponent<heroSkillSound>();
        // A one-second clip in slot 0 and no clip in slot 1.
        sound.clips = new[] { new AudioClip { length = 1 }, null };
        run(0.02f);
        sound.playAu(0);
        // With no effects volume saved yet, the source plays at full volume 1.
        Assert.Equal((sound.clips[0], 1f, true), (source.clip, source.volume, source.isPlaying));
        PlayerPrefs.SetFloat("effects", 0.3f);
        sound.playAu(0);
        // The saved effects volume of 0.3 is read on each play.
        Assert.Equal(0.3f, source.volume);
        run(1.1f);
        // By now the first clip has ended. Asking for the empty slot leaves the source silent.
        sound.playAu(1);
        Assert.False(source.isPlaying);
    }

    // A shop entry with its icon, cost and stats children.
    static item shopItem(string name, int cost)
    {
        item it = ui<item>(name);
        it.Cost = cost;
        ui<Image>("icon").transform.parent = it.transform;
        // Children are added in the order icon, cost, stats, which is the child order the asserts
        // read back.
        ui<Text>("cost").transform.parent = it.transform;
        ui<Text>("stats").transform.parent = it.transform;
        it.transform.GetChild(0).GetComponent<Image>().sprite = new Sprite();
        return it;
    }

    [Fact]
    public void shopEntryShowsCostAndPositiveStats()
    {
        item sub = shopItem("sub", 50);
        item big = shopItem("big", 300);
        big.damage = 10;
        big.armor = 2;
        // A negative move speed is left out of the stats text, which lists only positive values.
        big.moveSp = -5;
        big.SubItems = new[] { sub };
        run(0.02f);
        Assert.Equal("300", big.transform.GetChild(1).GetComponent<Text>().text);
        Assert.Equal("Damage: 10\nArmor: 2\n", big.transform.GetChild(2).GetComponent<Text>().text);
        // The sub item learns which items it is part of from the big item's SubItems list.
        Assert.Equal(new[] { big }, sub.tolgoiItem);
    }

    static items inventory(GameObject hero, int gold)
    {
        // Gold lives on levelKillDead, and buying and selling move it there.
        hero.GetComponent<levelKillDead>().gold = gold;
        items inv = hero.AddComponent<items>();
        inv._sellItems = ui<sellItems>("sell");
        inv._sellItems.buttons = new Button[6];
        for (int i = 0; i < 6; i++)
        {
            inv._sellItems.buttons[i] = ui<Button>("sell" + i);
            inv._sellItems.buttons[i].gameObject.AddComponent<Image>();
        }
        return inv;
    }

    [Fact]
    public void buyingAndSellingMoveGoldAndStats()
    {
        GameObject hero = foe("Buyer", 1, 0);
        items inv = inventory(hero, 500);
        item sword = shopItem("sword", 75);
        sword.damage = 10;
        sword.armor = 1;
        sword.health = 100;
        sword.moveSp = 50;
        sword.attSpeed = 20;
        run(0.02f);
        Assert.True(inv.pushItem(sword));
        var stats = (hero.GetComponent<levelKillDead>(), hero.GetComponent<attacking>(), hero.GetComponent<HealthArmor>(), hero.GetComponent<NavMeshAgent>());
        // 500 minus 75 gives 425 gold. Damage goes 40 to 50, health 900 to 1000, and a move speed
        // of 50 takes the agent from 3.5 to 4.
        Assert.Equal((425, 50, 20, 1, 1000, 4f), (stats.Item1.gold, stats.Item2.damage, stats.Item2.attackSpeed, stats.Item3.armor, stats.Item3.Maxhealth, stats.Item4.speed));
        inv.popItem(sword);
        // Selling refunds 37, half of 75 rounded down, so gold is 462. Every stat goes back to the
        // hero's base.
        Assert.Equal((462, 40, 0, 0, 900, 3.5f), (stats.Item1.gold, stats.Item2.damage, stats.Item2.attackSpeed, stats.Item3.armor, stats.Item3.Maxhealth, stats.Item4.speed));
        inv.pushItem(sword);
        // Buying again costs 75 (down to 387), and the full-cost sale refunds all 75, landing back
        // on 462.
        inv.popItemFullCost(sword);
        Assert.Equal((462, 40), (stats.Item1.gold, stats.Item2.damage));
    }

    [Fact]
    public void inventoryRefusesTooDearOrASeventhItem()
    {
        items inv = inventory(foe("Buyer", 1, 0), 100);
        // A cost of 101 is refused against 100 gold, and nothing is spent.
        Assert.False(inv.pushItem(shopItem("dear", 101)));
        for (int i = 0; i < 6; i++)
            Assert.True(inv.pushItem(shopItem("cheap", 10)));
        // After six buys of 10, 40 gold is left, which is enough, yet a seventh is refused because
        // all six slots are full.
        Assert.False(inv.pushItem(shopItem("cheap", 10)));
        Assert.Equal(40, inv.GetComponent<levelKillDead>().gold);
    }

    [Fact]
    public void timedBoostsAreUndoneWhenTheirTimeIsUp()
    {
        GameObject hero = foe("Buyer", 1, 0);
        items inv = inventory(hero, 0);
        item boost = shopItem("boost", 0);
        boost.healthCLick = boost.damageClick = boost.regeClickAble = boost.mSClick = boost.armorClick = true;
        (boost.health, boost.damage, boost.regeHealth, boost.moveSp, boost.armor) = (100, 10, 3, 50, 4);
        (boost.healthSec, boost.damageSecond, boost.regeSecHealt, boost.msSec, boost.armorSec) = (2, 2, 2, 2, 2);
        run(0.02f);
        inv.itemClicked(boost);
        HealthArmor ha = hero.GetComponent<HealthArmor>();
        moveSpeedMovement ms = hero.GetComponent<moveSpeedMovement>();
        // Each clickable stat is added for 2 s. Health rises together with max health, to 1000.
        Assert.Equal((1000, 1000, 50, 3, 4f, 4f, 4), (ha.Maxhealth, ha.health, hero.GetComponent<attacking>().damage, ha.regeHealth, ms.moveSpeed, ms.agent.speed, ha.armor));
        run(2.1f);
        // After 2.1 s every boost is undone, back to the base values.
        Assert.Equal((900, 900, 40, 0, 3.5f, 3.5f, 0), (ha.Maxhealth, ha.health, hero.GetComponent<attacking>().damage, ha.regeHealth, ms.moveSpeed, ms.agent.speed, ha.armor));
        inv.itemClicked(boost);
        run(1);
        // Two clicks 1 s apart overlap, yet once both have run out the hero is back on exactly the
        // base values.
        inv.itemClicked(boost);
        run(3.1f);
        Assert.Equal((900, 900, 40, 0, 3.5f, 3.5f, 0), (ha.Maxhealth, ha.health, hero.GetComponent<attacking>().damage, ha.regeHealth, ms.moveSpeed, ms.agent.speed, ha.armor));
    }

    [Fact]
    public void usedItemsSetFlagsAndLeaveTheSellButtons()
    {
        GameObject hero = foe("Buyer", 1, 0);
        items inv = inventory(hero, 0);
        item portal = shopItem("portal", 0);
        item blink = shopItem("blink", 0);
        item keep = shopItem("keep", 0);
        (portal.itemName, portal.skillAvialable, portal.clickDestroy) = ("portal", true, true);
        (blink.itemName, blink.skillAvialable, blink.useToDest) = ("blink", true, true);
        run(0.02f);
        inv.pushItem(portal);
        inv.pushItem(blink);
        inv.pushItem(keep);
        // The portal item is destroyed when clicked, so it leaves the list at once and sets the
        // hero's portal flag.
        inv.itemClicked(portal);
        Button[] buttons = inv._sellItems.buttons;
        Assert.True(hero.GetComponent<heroControl>().portal);
        Assert.Equal(new[] { blink, keep }, inv.itemList);
        // The remaining items move up into sell slots 0 and 1, and slot 2 is hidden.
        Assert.Equal((true, true, false), (buttons[0].gameObject.activeSelf, buttons[1].gameObject.activeSelf, buttons[2].gameObject.activeSelf));
        // Only an item with a skill keeps its sell button interactable.
        Assert.Equal((blink.icon, true, false), (buttons[0].GetComponent<Image>().sprite, buttons[0].interactable, buttons[1].interactable));
        inv.itemClicked(blink);
        // The blink item stays in the list until usedItem is called. Then keep moves up into slot
        // 0 and slot 1 is hidden.
        inv.usedItem();
        Assert.True(hero.GetComponent<heroControl>().blink);
        Assert.Equal(new[] { keep }, inv.itemList);
        Assert.Equal((keep.icon, false), (buttons[0].GetComponent<Image>().sprite, buttons[1].gameObject.activeSelf));
    }

    [Fact]
    public void errorMessageShowsRedAndFades()
    {
        errorMess error = ui<errorMess>("error");
        error.errMess = ui<Text>("text");
        error.red = Color.red;
        error.onlyUseHero();
        Assert.Contains("only on the hero", error.errMess.text);
        Assert.Equal(Color.red, error.errMess.color);
        run(1);
        // The alpha is halfway down at 1 s and reaches 0 by 2.1 s.
        Assert.Equal(0.5f, error.errMess.color.a, 2);
        run(1.1f);
        Assert.True(error.errMess.color.a <= 0);
        error.onlyUseHero();
        // Showing the message again resets the alpha to full.
        Assert.Equal(1, error.errMess.color.a);
    }

    [Fact]
    public void selectionFlashesAndTimeEnableSwitches()
    {
        selected sel = ui<selected>("hero");
        sel.selImage = new GameObject("flash");
        sel.selectedThis();
        run(0.3f);
        // The flash is still on at 0.3 s and off by 0.5 s.
        Assert.True(sel.selImage.activeSelf);
        run(0.2f);
        Assert.False(sel.selImage.activeSelf);

        timeEnable te = ui<timeEnable>("panel");
        te.gameObject.SetActive(false);
        (te.obj, te.value, te.time) = (new GameObject("target"), false, 1);
        // Turns its own object on, then after 1 s sets obj to the stored value, false here.
        te.ssss();
        Assert.True(te.gameObject.activeSelf);
        run(1.1f);
        Assert.False(te.obj.activeSelf);
    }

    static victoryScript victory()
    {
        // Builds every part the victory screen writes to, with the fader starting clear and the
        // victory panel hidden.
        victoryScript v = ui<victoryScript>("victory");
        v.ti = ui<timeEnable>("timeEnable");
        (v.ti.obj, v.ti.value, v.ti.time) = (new GameObject("hint"), false, 3);
        (v.direWIn, v.radWIn) = (new GameObject("direWin"), new GameObject("radWin"));
        (v.scoreAna, v.scoreTxt) = (ui<Slider>("slider"), ui<Text>("score"));
        v.fade = ui<Fader>("fader");
        (v.fade.image, v.fade.victoryPanel) = (v.fade.gameObject.AddComponent<Image>(), new GameObject("victoryPanel"));
        v.fade.image.color = new Color(0, 0, 0, 0);
        v.fade.victoryPanel.SetActive(false);
        (v.analyse, v.fb, v.ads) = (ui<setAct>("analyse"), ui<faceBook>("fb"), ui<UnityAdsOnLoad>("ads"));
        v.menuAnimator = ui<changeMenuAnimator>("menu");
        v.menuAnimator.gameObject.AddComponent<Animator>();
        return v;
    }

    [Fact]
    public void victoryShowsTheWinnerAndCountsTheScore()
    {
        victoryScript v = victory();
        // Team 1 shows the radiant win, hides the ads banner, and switches the menu animator to
        // the shiljN state.
        v.star(1, 70);
        Assert.Equal((true, false, false), (v.radWIn.activeSelf, v.direWIn.activeSelf, v.ads.gameObject.activeSelf));
        Assert.Equal(Animator.StringToHash("shiljN"), v.menuAnimator.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).nameHash);
        run(1.4f);
        // At 1.4 s the panel has faded in and the score text still reads 0.
        Assert.Equal("score 0", v.scoreTxt.text);
        Assert.True(v.fade.victoryPanel.activeSelf);
        run(2.5f);
        // A score of 70 counts up only as far as 50, the maximum shown.
        Assert.Equal((50f, "score 50/50"), (v.scoreAna.value, v.scoreTxt.text));
    }

    [Fact]
    public void victoryExitEndsTheMatchAndSubmitsTheScore()
    {
        victoryScript v = victory();
        v.star(2, 30);
        Assert.Equal((false, true), (v.radWIn.activeSelf, v.direWIn.activeSelf));
        run(3);
        // A score below the maximum counts up to itself, here 30.
        Assert.Equal((30f, "score 30/50"), (v.scoreAna.value, v.scoreTxt.text));
        v.exitAndSubmit();
        Assert.Equal(30, v.fb.score);
        // Exiting posts the score and stops the host.
        Assert.False(NetworkServer.active);
        run(1.9f);
        Assert.True(v.analyse.gameObject.activeSelf);
        run(0.2f);
        // The analyse panel is shown at 1.9 s and hidden again by 2.1 s.
        Assert.False(v.analyse.gameObject.activeSelf);
    }

    [Fact]
    public void lobbyPanelShowsAPlayerOrAnEmptySlot()
    {
        playerInfo panel = ui<playerInfo>("panel");
        (panel.bg, panel.icon, panel.score, panel.name) = (ui<Image>("bg"), ui<Image>("icon"), ui<Text>("score"), ui<Text>("name"));
        (panel.removebtn, panel.blue, panel.green, panel.black, panel.noHero) = (new GameObject("remove"), new Sprite(), new Sprite(), new Sprite(), new Sprite());
        LobbyPlayer player = ui<LobbyPlayer>("player");
        (player.playerName, player.heroIcon, player.score, player.isLocal) = ("Bat", new Sprite(), 7, true);
        player.removePlayerButton = ui<Button>("button");
        panel.input(player);
        // A local player who is not ready gets the black background and a visible remove button.
        Assert.Equal(("Bat", player.heroIcon, "Score:7", panel.black, true), (panel.name.text, panel.icon.sprite, panel.score.text, panel.bg.sprite, panel.removebtn.activeSelf));
        // Being ready switches the background to green.
        player.readyToBegin = true;
        panel.input(player);
        Assert.Equal(panel.green, panel.bg.sprite);
        (player.playerName, player.readyToBegin, player.removePlayerButton.interactable) = ("DireBot", false, false);
        panel.bg.sprite = panel.blue;
        // When the player is not ready and the remove button is not interactable, the background
        // set just before is kept and the remove button is hidden.
        panel.input(player);
        Assert.Equal((panel.blue, false), (panel.bg.sprite, panel.removebtn.activeSelf));
        // Resets the panel to an empty slot: a placeholder name, score 0, the blue background and
        // the no-hero icon.
        panel.allNull();
        Assert.Equal(("Empty", "Score:0", panel.blue, panel.noHero), (panel.name.text, panel.score.text, panel.bg.sprite, panel.icon.sprite));
    }

    [Fact]
    public void holdingAMovesLangToTheLocalPlayersTeam()
    {
        GameObject lang = foe("Lang", 1, 0);
        lang.AddComponent<change>();
        GameObject player = foe("Player", 2, 10);
        player.AddComponent<test>();
        // A second test hero on team 3 is not the local player, so its team is not the one chosen.
        foe("Other", 3, 20).AddComponent<test>();
        run(0.02f);
        NetworkBehaviour.localPlayer = player;
        // While A is held, the hero with the change component takes the local player's team, 2.
        Input.held.Add(KeyCode.A);
        run(0.02f);
        Assert.Equal(2, lang.GetComponent<heroControl>().Team);
    }
}
