// Builds the scenes as the editor would and plays them from typed keys.
using System;
using System.Linq;
using TMPro;
using UnityEngine;

/// <summary>
/// Keeps the player at the origin and puts the enemy ten units to the right, with y zero for both,
/// so Engine.Step counts them as touching once their x values differ by less than 1.
/// </summary>
public static class Play
{
    public static void RegisterScenes()
    {
        Engine.scenes["overworld"] = () =>
        {
            var enemy = new GameObject("enemy", typeof(BoxCollider2D), typeof(StartBattle));
            // Setting x in place works because Transform.position is a field, not a property that
            // returns a copy.
            enemy.transform.position.x = 10;
            return new[] { new GameObject("player", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Movement)), enemy };
        };
        Engine.scenes["battle1"] = () =>
        {
            var hp = new GameObject("hp", typeof(TMP_Text)).GetComponent<TMP_Text>();
            hp.text = "10/10";
            var soul = new GameObject("soul", typeof(BoxCollider2D), typeof(Battlemovement), typeof(HP_manager));
            soul.GetComponent<HP_manager>().hpcount = hp;
            var attack = new GameObject("enemy", typeof(attacks)).GetComponent<attacks>();
            attack.fireball = new GameObject("fireball", typeof(BoxCollider2D), typeof(movefireball));
            attack.groundfire = new GameObject("groundfire", typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(groundfireactivator));
            // Engine.Step skips disabled colliders, so copies of this ground fire touch nothing
            // until their collider is enabled.
            attack.groundfire.GetComponent<BoxCollider2D>().enabled = false;
            attack.spawner = new GameObject("spawner");
            // The fireball and ground fire are not in the returned list, so Step never runs them;
            // they serve only as originals for Instantiate.
            return new[] { soul, hp.gameObject, attack.gameObject, attack.spawner };
        };
    }

    public static void Main()
    {
        RegisterScenes();
        Engine.Load("overworld");
        for (int line = 1; !Application.hasQuit && Console.ReadLine() is string keys; line++)
        {
            Input.held = keys;
            while (Time.time < line * 0.25f - 0.001f)
            {
                Engine.Step();
            }
            Console.WriteLine(string.Join("  ", Engine.objects.Select(o => o.name + " " + o.transform.position + " " + o.GetComponent<TMP_Text>()?.text)));
        }
    }
}
