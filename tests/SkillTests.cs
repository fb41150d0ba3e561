/*
 * Runs skill bullets and hero skills through fixed 0.02 s engine steps, then checks health, stun,
 * slow, movement and cooldowns. Each bullet is built at a point level with its owner, and each
 * skill component is added to the bullet's object and given a reference to it. Foes start at 900
 * health with no armor or regeneration, so each hit can be read straight off the asserts. The last
 * three tests use the caster hero, whose first two skills are usable and whose cooldown tables are
 * 4 then 3 seconds.
 */
using UnityEngine;
using Xunit;

public class SkillTests : Game
{
    /// <summary>
    /// The bullet starts level with the owner along x, so a target's x is also its distance.
    /// </summary>
    static heroSkillBullet bullet(GameObject owner, GameObject target, int damage)
    {
        heroSkillBullet b = Scene.point("bullet", owner.transform.position.x).AddComponent<heroSkillBullet>();
        b.owner1 = owner;
        b.target = target;
        b.damage = damage;
        // A range of 1 is the default that later tests widen. The second area-bullet pass relies
        // on it still being 1.
        b.range = 1;
        b.speed = 10;
        return b;
    }

    // An area skill's object: its trigger, and a bullet that only carries owner and damage.
    static heroSkillBullet area(GameObject owner, int damage)
    {
        // Has no target, so the skill component added next decides whom it hits. The radius-5
        // trigger reaches every foe these tests place within x 5 of the owner.
        heroSkillBullet b = bullet(owner, null, damage);
        b.dawtBool = true;
        b.gameObject.AddComponent<SphereCollider>().isTrigger = true;
        b.GetComponent<SphereCollider>().radius = 5;
        return b;
    }

    [Fact]
    public void homingBulletHitsWithDamageStunAndSlow()
    {
        GameObject target = foe("Target", 2, 5);
        heroSkillBullet b = bullet(foe("Owner", 1, 0), target, 50);
        b.stunTime = 1;
        b.slow = 1;
        // At speed 10 the bullet covers the 5 units to the target in about 0.5 s.
        run(0.5f);
        // 900 minus the bullet's 50.
        Assert.Equal(850, health(target));
        Assert.True(target.GetComponent<heroControl>().stunned);
        // A slow of 1 leaves the target's agent at speed 3.
        Assert.Equal(3, target.GetComponent<NavMeshAgent>().speed);
        Assert.True(b == null);
    }

    [Fact]
    public void areaBulletsHitEnemyHeroesOnly()
    {
        GameObject owner = foe("Owner", 1, 0);
        GameObject ally = foe("Ally", 1, 2);
        GameObject near = foe("Near", 2, 3);
        GameObject far = foe("Far", 2, 30);
        // With allType and range 10, only Near at distance 3 is hit. The owner and the ally share
        // team 1, and Far at distance 30 is out of range.
        heroSkillBullet b = bullet(owner, null, 50);
        b.allType = true;
        b.range = 10;
        run(0.02f);
        Assert.Equal(new[] { 900, 900, 850, 900 }, new[] { health(owner), health(ally), health(near), health(far) });
        Assert.True(b == null);
        // This bullet is back to range 1, yet the sven flag still reaches Far at 30. Near takes a
        // second 50 and drops from 850 to 800.
        b = bullet(owner, null, 50);
        b.allType = b.sven = true;
        run(0.02f);
        Assert.Equal(new[] { 900, 900, 800, 850 }, new[] { health(owner), health(ally), health(near), health(far) });
    }

    [Fact]
    public void repeatingBulletHitsItsCountThenGoes()
    {
        GameObject owner = foe("Owner", 1, 0);
        GameObject enemy = foe("Enemy", 2, 3);
        heroSkillBullet b = bullet(owner, null, 20);
        b.range = 10;
        b.dawtBool = true;
        b.dawtCount = 3;
        // After 0.7 s, 40 is gone, which is two hits of 20.
        run(0.7f);
        Assert.Equal(860, health(enemy));
        // By 2 s the third and last hit has landed, 60 in all, and the bullet has removed itself.
        run(1.3f);
        Assert.Equal(840, health(enemy));
        Assert.True(b == null);
    }

    [Fact]
    public void dagaChasesAndHitsOnce()
    {
        GameObject enemy = foe("Enemy", 2, 5);
        heroSkillBullet b = bullet(foe("Owner", 1, 0), enemy, 50);
        b.daga = true;
        b.rangeOirtoh = 1;
        // Two seconds is far longer than the flight to the enemy, so the single 50 shows that the
        // chasing bullet does not hit again.
        run(2);
        Assert.Equal(850, health(enemy));
        Assert.True(b == null);
    }

    [Fact]
    public void chaosMeteorTicksHalfDamageOnLiveEnemies()
    {
        GameObject owner = foe("Owner", 1, 0);
        GameObject ally = foe("Ally", 1, 1);
        GameObject enemy = foe("Enemy", 2, 2);
        GameObject dead = foe("Dead", 2, 3);
        // Marked as not controllable. The meteor skips it even though it stands inside the
        // trigger.
        dead.GetComponent<heroControl>().canCont = false;
        heroSkillBullet b = area(owner, 25);
        b.gameObject.AddComponent<invokerChoasMeteor>().hsb = b;
        // In 1.2 s the enemy loses 36, which is three ticks of 12, half of 25 rounded down. The
        // ally and the dead hero keep 900.
        run(1.2f);
        Assert.Equal(new[] { 900, 864, 900 }, new[] { health(ally), health(enemy), health(dead) });
        run(2);
        Assert.True(b == null);
    }

    [Fact]
    public void blastStunsAndHitsEachEnemyOnce()
    {
        GameObject enemy = foe("Enemy", 2, 2);
        heroSkillBullet b = area(foe("Owner", 1, 0), 50);
        b.stunTime = 1;
        b.gameObject.AddComponent<invokerSkillsBlastMereor>().hsb = b;
        // The single 50 within 0.5 s, together with the stun, shows the blast hit on entry. It is
        // gone by 1 s.
        run(0.5f);
        Assert.Equal(850, health(enemy));
        Assert.True(enemy.GetComponent<heroControl>().stunned);
        run(0.5f);
        Assert.True(b == null);
    }

    [Fact]
    public void tinyStunsOnEntryAndTicksAFifth()
    {
        GameObject enemy = foe("Enemy", 2, 2);
        heroSkillBullet b = area(foe("Owner", 1, 0), 50);
        b.stunTime = 0.5f;
        b.gameObject.AddComponent<tiny1>().hsb = b;
        // The stun is already on by 0.1 s, so it comes on entry, before any damage tick.
        run(0.1f);
        Assert.True(enemy.GetComponent<heroControl>().stunned);
        // By 1.2 s the enemy has lost 30, three ticks of 10, a fifth of 50. The 0.5 s stun is over
        // by then.
        run(1.1f);
        Assert.Equal(870, health(enemy));
        Assert.False(enemy.GetComponent<heroControl>().stunned);
        run(1);
        Assert.True(b == null);
    }

    [Fact]
    public void viperHomesThenHitsFiveTimes()
    {
        GameObject enemy = foe("Enemy", 2, 5);
        heroSkillBullet b = area(foe("Owner", 1, 0), 20);
        b.target = enemy;
        viperSixSkill viper = b.gameObject.AddComponent<viperSixSkill>();
        viper.skillBullet = b;
        // The disable object sits under the bullet as a child, the way the viper skill expects.
        viper.disable = new GameObject("disable");
        viper.disable.transform.parent = b.transform;
        run(7);
        // Five hits of 20 take 900 down to 800 within 7 s, and then the bullet is gone.
        Assert.Equal(800, health(enemy));
        Assert.True(b == null);
    }

    [Fact]
    public void juggerWardStaysNearItsOwner()
    {
        GameObject owner = foe("Owner", 1, 20);
        heroSkillBullet b = area(owner, 0);
        // The ward starts 20 units from its owner at x 20.
        b.transform.position = Vector3.zero;
        b.gameObject.AddComponent<juggerHealthSkill>().skb = b;
        run(6);
        // After 6 s the ward sits just inside 5 units of the owner.
        Assert.InRange(Vector3.Distance(b.transform.position, owner.transform.position), 4.9f, 5);
    }

    [Fact]
    public void passiveSkillSwapsItsLevelStats()
    {
        GameObject hero = caster(0);
        skill s = hero.GetComponent<skills>()._skills[0];
        // With the passive flag set, each level's damage and armor replace the previous level's
        // bonus instead of adding to it.
        s.shuud = true;
        s.damage = new[] { 10, 20 };
        s.armor = new[] { 1, 2 };
        Assert.True(s.upLevel());
        // The caster's base damage of 40 plus level 1's 10.
        Assert.Equal(50, hero.GetComponent<attacking>().damage);
        Assert.True(s.upLevel());
        // Level 2's 20 replaces the 10, so damage is 60, not 70. Armor likewise goes from 1 to 2.
        Assert.Equal(60, hero.GetComponent<attacking>().damage);
        Assert.Equal(2, hero.GetComponent<HealthArmor>().armor);
        // The level limit is 2, so a third level is refused and the stats stay as they are.
        Assert.False(s.upLevel());
        Assert.Equal(60, hero.GetComponent<attacking>().damage);
    }

    [Fact]
    public void instantSkillBuffsForItsTimeAndCoolsDown()
    {
        GameObject hero = caster(0);
        skill s = hero.GetComponent<skills>()._skills[1];
        s.shuudClickUse = true;
        s.shuudUseTime = 2;
        s.damage = new[] { 30, 40 };
        s.upLevel();
        s.Click();
        // Level 1's buff of 30 on top of the base 40, held for shuudUseTime of 2 s.
        Assert.Equal(70, hero.GetComponent<attacking>().damage);
        run(2.1f);
        Assert.Equal(40, hero.GetComponent<attacking>().damage);
        // At 2.1 s the 4 s cooldown from the first click is still running, so this click changes
        // nothing.
        s.Click();
        Assert.Equal(40, hero.GetComponent<attacking>().damage);
        run(2);
        // At 4.1 s the cooldown has ended, so the buff applies again.
        s.Click();
        Assert.Equal(70, hero.GetComponent<attacking>().damage);
    }

    [Fact]
    public void targetedSkillWalksInCastsAndFiresItsBullet()
    {
        GameObject hero = caster(0);
        GameObject enemy = foe("Enemy", 2, 20);
        skills sk = hero.GetComponent<skills>();
        skill s = sk._skills[0];
        s.skillBullet = new GameObject("bullet");
        s.skillBullet.AddComponent<heroSkillBullet>();
        s.skillBullet.SetActive(false);
        s.damage = new[] { 50, 80 };
        s.slow = new[] { 1f, 2f };
        s.upLevel();
        // Attacking before the skill has been clicked spawns no skill bullet.
        sk.CmdAttack(0, 0, 0, 0, 999, 1, enemy);
        Assert.True(GameObject.Find("bullet(Clone)") == null);

        s.Click();
        Assert.True(hero.GetComponent<heroControl>().skillCliked);
        sk.setAttackTarget(enemy);
        // The enemy is 20 units away. The caster walks until it is within its skill range of 5,
        // stopping near x 15.
        run(5);
        Assert.InRange(hero.transform.position.x, 15, 15.2f);
        Animator animator = hero.GetComponent<Animator>();
        Assert.True(animator.GetBool("skill"));
        // Playing the skill state and then skill1, one step apart, is what spawns the bullet.
        animator.Play("layer.skill");
        run(0.02f);
        animator.Play("layer.skill1");
        run(0.02f);
        heroSkillBullet shot = GameObject.Find("bullet(Clone)").GetComponent<heroSkillBullet>();
        // The bullet carries the first entry of the level tables, 50 and 1, since the skill is at
        // level 1.
        Assert.Equal((50, 1f), (shot.damage, shot.slow));
        Assert.Equal(enemy, shot.target);
        // Casting clears the attack target and starts the cooldown. The skill is usable again only
        // after the 4 s that follow.
        Assert.True(sk.target == null);
        Assert.False(s.coolDownBool);
        run(4.1f);
        Assert.True(s.coolDownBool);
    }
}
