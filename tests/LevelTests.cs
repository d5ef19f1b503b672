/*
 * Checks the War level's scripts one scene at a time: the soldier's EnemyAI against the
 * character's distance, the two light scripts over small time steps, lifeObje against the saved
 * level number, the tank's timed and touch-triggered fire, and startSoundDontAwake. Soldier and
 * Tank build their scene and call Engine.Play before returning, so the tests only move the
 * character or step frames. The enemy stays at the origin and the character moves along the x
 * axis.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    static EnemyAI Soldier(out aienemy state)
    {
        // Placed 300 away before Play, the distance at which the test later expects neither
        // waiting nor shooting.
        new GameObject("character") { tag = "character" }.transform.position = new Vector3(300, 0, 0);
        EnemyAI enemy = Add<EnemyAI>("enemy");
        enemy.isSoldier = true;
        enemy.solderGameObject = new GameObject("soldier");
        state = Add<aienemy>(enemy.solderGameObject);
        enemy.gun = new GameObject("gun");
        Add<WeaponLauncher>(enemy.gun);
        Engine.Play();
        return enemy;
    }

    static void MoveCharacterTo(float x)
    {
        GameObject.FindWithTag("character").transform.position = new Vector3(x, 0, 0);
        Engine.Frame(0.5f);
    }

    [Fact]
    public void SoldierWaitsInSightShootsInRangeAndClearsBothOnLeaving()
    {
        EnemyAI enemy = Soldier(out aienemy state);
        MoveCharacterTo(300);
        Assert.False(state.isWaiting || state.isShoting);
        // At 100 the soldier waits but does not shoot, at 50 it shoots; one 0.5 s frame is enough
        // for either.
        MoveCharacterTo(100);
        Assert.True(state.isWaiting);
        Assert.False(state.isShoting);
        // The character lies on +x, a quarter turn about Y from the default +Z forward, hence 90
        // degrees.
        Assert.Equal(90, Yaw(enemy.solderGameObject.transform), 3);
        Assert.Equal(0, Projectiles(enemy.gun));
        MoveCharacterTo(50);
        Assert.False(state.isWaiting);
        Assert.True(state.isShoting);
        Assert.Equal(1, Projectiles(enemy.gun));
        MoveCharacterTo(300);
        Assert.False(state.isWaiting || state.isShoting);
    }

    [Fact]
    public void DyingSoldierIsLeftAsItIs()
    {
        EnemyAI enemy = Soldier(out aienemy state);
        // Set after Play, so the soldier's Start has already run while it was not dying.
        state.isDying = true;
        MoveCharacterTo(50);
        Assert.False(state.isWaiting || state.isShoting);
        Assert.Equal(0, Projectiles(enemy.gun));
    }

    [Fact]
    public void EnemyThatIsNoSoldierTurnsToTheCharacterAndShoots()
    {
        new GameObject("character") { tag = "character" }.transform.position = new Vector3(50, 0, 0);
        EnemyAI enemy = Add<EnemyAI>("enemy");
        enemy.gun = new GameObject("gun");
        Add<WeaponLauncher>(enemy.gun);
        Engine.Play();
        Engine.Frame(0.5f);
        Assert.Equal(90, Yaw(enemy.transform), 3);
        Assert.Equal(1, Projectiles(enemy.gun));
    }

    [Fact]
    public void WinkingLightIsLitForFlashLightSecondsEveryTimeDelay()
    {
        Light light = Add<Light>("light");
        Add<flashLightWink>(light.gameObject);
        Engine.Play();
        Assert.False(light.enabled);
        Wait(3, 0.25f);
        Assert.False(light.enabled);
        // The light goes on for a single quarter-second frame and is off again by the next.
        Engine.Frame(0.25f);
        Assert.True(light.enabled);
        Engine.Frame(0.25f);
        Assert.False(light.enabled);
    }

    [Fact]
    public void FlashingLightTogglesEveryTimeDelay()
    {
        Light light = Add<Light>("light");
        Add<lightFlashing>(light.gameObject);
        Engine.Play();
        Wait(5);
        Assert.True(light.enabled);
        Engine.Frame(0.5f);
        Assert.False(light.enabled);
        Wait(5);
        Engine.Frame(0.5f);
        Assert.True(light.enabled);
    }

    [Fact]
    public void ObjectsStayOnlyOnTheWarLevelsTheyList()
    {
        // Level 1 is saved, so only the object whose list holds 1 stays; an empty list keeps
        // nothing.
        PlayerPrefs.SetInt("WarBolumSayisi", 1);
        Add<lifeObje>("listed").isLifeLevel = new[] { 0, 1 };
        Add<lifeObje>("other").isLifeLevel = new[] { 2 };
        Add<lifeObje>("empty").isLifeLevel = new int[0];
        Engine.Play();
        Assert.Equal(new[] { "listed" }, Names(typeof(lifeObje)));
    }

    static mermiAtanTank Tank()
    {
        mermiAtanTank tank = Add<mermiAtanTank>("tank");
        tank.weapon = Enumerable.Range(0, 3).Select(slot => Add<WeaponLauncher>("weapon " + slot).gameObject).ToArray();
        for (int slot = 0; slot < 3; slot++)
            tank.weapon[slot].transform.position = new Vector3(slot, 0, 0);
        tank.isRocket = true;
        Engine.Play();
        return tank;
    }

    static int[] Fired(mermiAtanTank tank) => tank.weapon.Select(Projectiles).ToArray();

    [Fact]
    public void TankFiresItsEnabledWeaponsEveryShootTimePlusDeltaShootTime()
    {
        mermiAtanTank tank = Tank();
        List<int> shotFrames = new List<int>();
        for (int frame = 1; frame <= 40; frame++)
        {
            int fired = Fired(tank)[0];
            Engine.Frame(1);
            if (Fired(tank)[0] > fired)
                shotFrames.Add(frame);
        }
        // 5 s, then 10 s between shots, each counter's reset taking a frame of its own.
        Assert.Equal(new[] { 6, 23, 40 }, shotFrames);
        // Only isRocket is set, and the third weapon fires nothing over the 40 frames.
        Assert.Equal(new[] { 3, 3, 0 }, Fired(tank));
    }

    [Fact]
    public void TankFiresAtOnceWhenTheCharacterTouchesItButNotForAnotherTag()
    {
        mermiAtanTank tank = Tank();
        // An untagged rock touching the tank fires nothing.
        Engine.Send(tank.gameObject, "OnCollisionEnter", new Collision { gameObject = new GameObject("rock") });
        Engine.Frame(1);
        Assert.Equal(new[] { 0, 0, 0 }, Fired(tank));
        Engine.Send(tank.gameObject, "OnCollisionEnter", new Collision { gameObject = new GameObject("player") { tag = "character" } });
        Engine.Frame(1);
        // A touch by an object tagged character fires the first two weapons once each by the end
        // of the next frame.
        Assert.Equal(new[] { 1, 1, 0 }, Fired(tank));
    }

    [Fact]
    public void StartSoundBringsItsAudioSourceAndPlaysWhenItStarts()
    {
        startSoundDontAwake sound = Add<startSoundDontAwake>("music");
        // Nothing plays before Play, and the source plays once Start has run.
        Assert.False(sound.audio.isPlaying);
        Engine.Play();
        Assert.True(sound.audio.isPlaying);
    }
}
