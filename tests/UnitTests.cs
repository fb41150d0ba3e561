/*
 * Exercises lane minions, bot heroes, movement, attacks and health by building objects with the
 * Scene helpers and foe, calling run with a time span, then asserting positions, targets and
 * health. Foe, run and health come from the Game base class. Each test creates its objects first
 * and then alternates run with assertions, so every check follows enough run time for the
 * components to react.
 */
using UnityEngine;
using Xunit;

public class UnitTests : Game
{
    [Fact]
    public void minionMarchesAndFightsAnEnemyHero()
    {
        GameObject minion = Scene.minion(1, 0, Scene.point("lane", 40).transform);
        // The lane point sits at x 40, so after run(2) the minion is still on its way, near x 7.
        run(2);
        Assert.InRange(minion.transform.position.x, 6.9f, 7.1f);
        GameObject hero = foe("Enemy", 2, 20);
        run(4);
        Assert.Equal(hero, minion.GetComponent<creepsControl>().target);
        // A foe starts at 900 health, so this range allows between 20 and 100 damage over the four
        // runs.
        Assert.InRange(health(hero), 800, 880);
    }

    [Fact]
    public void minionDropsFarOrDeadTargetsAndFollowsItsFlags()
    {
        Transform lane = Scene.point("lane", 0).transform;
        GameObject minion = Scene.minion(1, 0, lane);
        creepsControl creep = minion.GetComponent<creepsControl>();
        GameObject hero = foe("Enemy", 2, 1);
        run(0.1f);
        Assert.Equal(hero, creep.target);
        // Moving the hero to x -150 must clear the target within one short run, and the minion's
        // movement must fall back to its lane point.
        hero.transform.position = new Vector3(-150, 0, 0);
        run(0.02f);
        Assert.True(creep.target == null);
        Assert.Equal(lane, minion.GetComponent<moveSpeedMovement>().target);

        GameObject dead = foe("Dead", 2, 1);
        run(1.5f);
        // With canCont false, the minion must stop hitting this foe, so its health stays at the
        // value read next.
        dead.GetComponent<heroControl>().canCont = false;
        int left = health(dead);
        run(2);
        Assert.Equal(left, health(dead));
        Assert.True(creep.target == null);
        Assert.Equal(lane, minion.GetComponent<moveSpeedMovement>().target);

        creep.nextFlag(Scene.point("next", -10).transform);
        run(1);
        // After nextFlag toward x -10, one run is expected to carry the minion about 3.5 units,
        // the same pace as the other walking tests.
        Assert.InRange(minion.transform.position.x, -3.6f, -3.4f);
    }

    [Fact]
    public void minionTargetsByKindAndTeam()
    {
        GameObject minion = Scene.minion(1, 0, Scene.point("lane", 0).transform);
        creepsControl creep = minion.GetComponent<creepsControl>();
        Scene.hero("Ally", 1, 3);
        // The allied hero at x 3 is closer than the tower at x 5 but shares the minion's team, so
        // the tower is chosen.
        GameObject tower = Scene.tower(2, 5);
        run(0.02f);
        Assert.Equal(tower, creep.target);
        GameObject enemy = Scene.minion(2, 1.5f, Scene.point("laneD", 1.5f).transform);
        run(0.02f);
        Assert.Equal(enemy, creep.target);
        // A tower at x 4 is closer than the one at x 5, but the enemy minion stays the target.
        Scene.tower(2, 4);
        run(0.02f);
        Assert.Equal(enemy, creep.target);
    }

    [Fact]
    public void botWaitsThenMarchesToItsWarPoint()
    {
        Scene.point("WellD", 0);
        GameObject war = Scene.point("WarD", 50);
        GameObject bot = Scene.hero("DireBot", 2, 0);
        run(4.9f);
        // Through the first 4.9 run the bot stays at x 0 with a collider radius of 10, and only
        // the next run sends it toward WarD.
        Assert.Equal(10, bot.GetComponent<SphereCollider>().radius);
        Assert.Equal(0, bot.transform.position.x);
        run(1);
        Assert.Equal(war.transform, bot.GetComponent<moveSpeedMovement>().target);
        Assert.True(bot.transform.position.x > 0);
    }

    [Fact]
    public void botRetreatsWhenHurtAndReturnsWhenHealed()
    {
        GameObject well = Scene.point("WellD", -50);
        GameObject war = Scene.point("WarD", 0);
        GameObject bot = Scene.hero("DireBot", 2, 0);
        GameObject enemy = foe("Enemy", 1, 3);
        run(6);
        Assert.Equal(enemy, bot.GetComponent<dotaEnemy>().target);
        // Dropping health to 290 must switch the move target to WellD and stop the attacks, so the
        // enemy's health holds.
        bot.GetComponent<HealthArmor>().health = 290;
        run(0.02f);
        Assert.Equal(well.transform, bot.GetComponent<moveSpeedMovement>().target);
        int left = health(enemy);
        run(1);
        Assert.Equal(left, health(enemy));
        // Raising health to 850 sends the bot back to WarD.
        bot.GetComponent<HealthArmor>().health = 850;
        run(0.02f);
        Assert.Equal(war.transform, bot.GetComponent<moveSpeedMovement>().target);
    }

    [Fact]
    public void botHoldsWhenStunnedAndGrowsEachMinute()
    {
        Scene.point("WellD", 0);
        Scene.point("WarD", 0);
        GameObject bot = Scene.hero("DireBot", 2, 0);
        foe("Enemy", 1, 5);
        run(6);
        Assert.NotEmpty(bot.GetComponent<dotaEnemy>().enteredHeros);
        // The stun must empty enteredHeros and set the bot's move target to its own transform.
        bot.GetComponent<heroControl>().stunStart(1);
        run(0.02f);
        Assert.Empty(bot.GetComponent<dotaEnemy>().enteredHeros);
        Assert.Equal(bot.transform, bot.GetComponent<moveSpeedMovement>().target);
        // About 60 of run time in total is expected to raise Maxhealth to 1000.
        run(54.5f);
        Assert.Equal(1000, bot.GetComponent<HealthArmor>().Maxhealth);
    }

    [Fact]
    public void heroWalksToItsTargetAndStops()
    {
        GameObject hero = Scene.unit("walker", 0, 100, 0);
        hero.GetComponent<moveSpeedMovement>().setMoveTarget(Scene.point("dest", 10).transform);
        run(1);
        Assert.InRange(hero.transform.position.x, 3.4f, 3.6f);
        run(5);
        Assert.Equal(10, hero.transform.position.x, 3);
    }

    [Fact]
    public void slowAndMoveSpeedChangeTheAgentSpeed()
    {
        moveSpeedMovement ms = Scene.unit("walker", 0, 100, 0).GetComponent<moveSpeedMovement>();
        ms.slowStart(1);
        // slowStart(1) lowers agent speed to 3, and after about one run unit it returns to 3.5;
        // changeMs(50) then sets both moveSpeed and agent speed to 4.
        Assert.Equal(3, ms.agent.speed);
        run(1.1f);
        Assert.Equal(3.5f, ms.agent.speed);
        ms.changeMs(50);
        Assert.Equal(4, ms.moveSpeed);
        Assert.Equal(4, ms.agent.speed);
    }

    [Fact]
    public void attackerWalksUpAndHitsThroughArmor()
    {
        GameObject attacker = Scene.unit("attacker", 0, 100, 30);
        GameObject target = foe("Target", 2, 10);
        target.GetComponent<HealthArmor>().armor = 5;
        attacker.GetComponent<attacking>().setAttackTarget(target);
        run(4);
        Assert.InRange(attacker.transform.position.x, 7.9f, 8.1f);
        Assert.True(health(target) < 900);
        // With armor 5, each hit is expected to remove a multiple of 25 from 900.
        Assert.Equal(0, (900 - health(target)) % 25);
    }

    [Fact]
    public void healthRunsOutAndRegenerates()
    {
        GameObject hero = foe("Hero", 1, 0);
        GameObject minion = Scene.minion(2, 50, Scene.point("lane", 50).transform);
        hero.GetComponent<HealthArmor>().armor = 100;
        // Armor 100 absorbs all 60 damage here.
        hero.GetComponent<HealthArmor>().DeductHealth(60, minion, false);
        Assert.Equal(900, health(hero));
        hero.GetComponent<HealthArmor>().DeductHealth(1200, minion, false);
        // A 1200 hit clamps health at 0 rather than going negative, and canCont turns false.
        Assert.Equal(0, health(hero));
        Assert.False(hero.GetComponent<heroControl>().canCont);
        minion.GetComponent<HealthArmor>().DeductHealth(300, hero, false);
        // Unity's overloaded == reports a destroyed object as null, so this checks that the minion
        // was removed when its health ran out.
        Assert.True(minion == null);

        HealthArmor ha = Scene.unit("unit", 0, 100, 0).GetComponent<HealthArmor>();
        ha.health = 90;
        ha.regeHealth = 4;
        run(1.1f);
        // Regen adds 4 per step: 90 becomes 94 after 1.1, then it stops at the maximum of 100.
        Assert.Equal(94, ha.health);
        run(3);
        Assert.Equal(100, ha.health);
    }

    [Fact]
    public void lifeStealCriticalAndStunApplyOnEachHit()
    {
        GameObject attacker = Scene.unit("attacker", 0, 100, 20);
        attacking a = attacker.GetComponent<attacking>();
        a.CmdCritical(100);
        a.CmdregeChance(50);
        a.CmdStunTime(1);
        attacker.GetComponent<HealthArmor>().health = 50;
        GameObject target = foe("Target", 2, 1);
        a.setAttackTarget(target);
        run(0.02f);
        // With 100 critical and 50 regeChance, the test expects 40 damage to the target (900 to
        // 860) and 20 health back to the attacker (50 to 70), half the damage dealt, and the stun
        // applied on the same hit.
        Assert.Equal(860, health(target));
        Assert.Equal(70, health(attacker));
        Assert.True(target.GetComponent<heroControl>().stunned);
    }
}
