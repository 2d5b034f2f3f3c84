/*
 * Checks the scenes that Play registers by driving the Engine frame by frame. Each test loads a
 * scene, sets Input.held and steps, directly or through Run, then reads positions, HP text,
 * colors, console output or Application.hasQuit. Battle loads the battle scene but takes the enemy
 * out of Engine.objects, so its attacks never start on their own and the tests can clone its
 * fireball and ground fire by hand. All of this is static state, so each test begins with
 * Engine.Load to replace the object list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class GameTests
{
    public GameTests() => Play.RegisterScenes();

    /// <summary>
    /// Starting at 0.01 and adding 0.02 gives one step per 0.02 s with no drift at the end:
    /// Run(0.1) steps at 0.01, 0.03, 0.05, 0.07 and 0.09, which is five frames.
    /// </summary>
    static void Run(double seconds)
    {
        for (double t = 0.01; t < seconds; t += 0.02)
        {
            Engine.Step();
        }
    }

    static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

    static string HpText() => Find("hp").GetComponent<TMP_Text>().text;

    static attacks Battle(string keys = "")
    {
        Engine.Load("battle1");
        var enemy = Find("enemy");
        Engine.objects.Remove(enemy);
        Input.held = keys;
        // This frame runs Start and one round of updates for the remaining behaviours, with the
        // keys held.
        Engine.Step();
        return enemy.GetComponent<attacks>();
    }

    static GameObject PutOnSoul(GameObject prefab)
    {
        var copy = Object.Instantiate(prefab);
        copy.transform.position = Find("soul").transform.position;
        // One step makes the clone's overlap with the soul a new contact, so OnTriggerEnter2D
        // fires.
        Engine.Step();
        return copy;
    }

    [Theory]
    [InlineData("d", 20, 0)]
    [InlineData("wa", -14, 14)]
    public void HeldKeysGiveThePlayerRunSpeedAndLessOnDiagonals(string keys, float x, float y)
    {
        Engine.Load("overworld");
        Input.held = keys;
        Run(0.1);
        Assert.Equal(new Vector2(x, y), Find("player").GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void TouchingTheEnemyLoadsTheBattle()
    {
        Engine.Load("overworld");
        Input.held = "d";
        Run(0.3);
        Assert.NotNull(Find("player"));
        Run(0.3);
        Assert.NotNull(Find("soul"));
    }

    [Theory]
    [InlineData("", -5.5, 1.5)]
    [InlineData("sd", -4.5, 0.5)]
    public void SoulStandsOnTheCellOfTheHeldKeys(string keys, float x, float y)
    {
        Battle(keys);
        Assert.Equal(new Vector3(x, y, 0), Find("soul").transform.position);
    }

    [Fact]
    public void EnemyAttacksAtTheStartAndAgainThreeSecondsAfterEachAttack()
    {
        var log = new StringWriter();
        System.Console.SetOut(log);
        Engine.Load("battle1");
        var spawned = new HashSet<GameObject>();
        double seconds = 0;
        // Two finished lines split on '\n' give three parts, so the loop stops once two messages
        // have been logged.
        for (; log.ToString().Split('\n').Length < 3; seconds += 0.02)
        {
            spawned.UnionWith(Engine.objects.Where(o => o.name.EndsWith("(Clone)")));
            Engine.Step();
        }
        // Reads the first logged character as a digit and uses it to index the expected clone
        // counts and delays.
        int attack = log.ToString()[0] - '0';
        Assert.Equal(Enumerable.Repeat(attack == 4 ? "groundfire(Clone)" : "fireball(Clone)", new[] { 0, 3, 12, 6, 6 }[attack]), spawned.Select(o => o.name));
        Assert.InRange(seconds - new[] { 0, 3, 4.8, 4.2, 2.4 }[attack], 3, 3.1);
    }

    [Fact]
    public void FallingFireballsAndGroundFiresReachTheLeftColumn()
    {
        Engine.Load("battle1");
        Engine.objects.Remove(Find("soul"));
        var spawnedAt = new Dictionary<GameObject, float>();
        // 20000 frames of 0.02 s cover 400 s of game time.
        for (int frame = 0; frame < 20000; frame++)
        {
            // TryAdd keeps the x each object had when it was first seen, which is where it
            // spawned.
            Engine.objects.ForEach(o => spawnedAt.TryAdd(o, o.transform.position.x));
            Engine.Step();
        }
        Assert.Equal(new[] { "fireball(Clone)", "groundfire(Clone)" }, spawnedAt.Where(p => p.Value == -6.5f).Select(p => p.Key.name).Distinct().Order());
    }

    [Fact]
    public void TurnedFireballFallsAndIsGoneAfterFiveSeconds()
    {
        var fireball = Object.Instantiate(Battle().fireball);
        fireball.transform.rotation = Quaternion.Euler(0, 0, 90);
        Run(1);
        Assert.Equal(-6.5, fireball.transform.position.y, 3);
        Run(3.9);
        Assert.Contains(fireball, Engine.objects);
        Run(0.2);
        Assert.DoesNotContain(fireball, Engine.objects);
    }

    [Fact]
    public void GroundFireIsHarmlessForThreeSecondsThenPurpleAndHurtsAndGoneAtFour()
    {
        var fire = PutOnSoul(Battle().groundfire);
        // 2.9 s and then 0.2 s straddle the three-second mark.
        Run(2.9);
        Assert.Equal("10/10", HpText());
        Run(0.2);
        Assert.Equal(new Color32(121, 0, 147, 255), fire.GetComponent<SpriteRenderer>().color);
        Assert.Equal("9/10", HpText());
        Run(1);
        Assert.DoesNotContain(fire, Engine.objects);
    }

    [Fact]
    public void EachHitTakesOneHpAndTheGameQuitsAtZero()
    {
        var fireball = Battle().fireball;
        for (int hp = 9; hp >= 0; hp--)
        {
            Assert.False(Application.hasQuit);
            PutOnSoul(fireball);
            Assert.Equal(hp + "/10", HpText());
        }
        Assert.True(Application.hasQuit);
    }
}
