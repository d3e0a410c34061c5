// The example's scenes: a builder for each scene that the scripts load, registered by name as in Unity's
// build settings. Each builds only the objects that the scripts reference, named as the scripts' public
// fields, and wires them through those fields. The screen is the world's x/y plane.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Add("menu", () => Wire(Labels("start", "menu", "menuspa").Append(Obj("B1")).Append(Obj("B2", active: false)).Append(Obj("B3", active: false)),
            Script<Menu>(), Script<MenuLanguageScript>(), Script<BG>(), Script<AudioMenu>(), Script<AdsScript>()));
        Add("gameMenu", () => Wire(Labels("selectgamemode", "Classic", "reflex", "slalom", "memory", "menu"), Script<Menu>(), Script<GameMenuLanguageScript>()));
        Add("config", () => Wire(Labels("configuration", "deletealldata", "deletebut", "mutesounds", "changelang", "backtomenu"), Script<Menu>(), Script<ConfigMenuLanguageScript>()));
        foreach (string name in new[] { "menuNormal", "menuReflex", "menuDodge", "menuMemory", "leaderboardReflex", "leaderboardSlalom", "leaderboardMemory" })
        {
            Add(name, () => Script<Menu>());
        }
        Add("leaderboardClassic", () => Wire(Labels("leaderboardtext", "yourScore"), Script<Menu>(), Script<FetchClassicEasy>()));

        Add("classicInst", () => Wire(Screens(1), Script<ClassicInstScript>()));
        Add("mainGame", ClassicRound);
        Add("gameover", () => GameOver(Script<GameOverScript>(), Script<HighScoreClassic>()));

        Add("reflexInst", () => Wire(Screens(12).Concat(Labels("scoreText")).Append(Obj("esfera5b", active: false)).Append(Obj("esfera5p", active: false)).Append(Obj("v3")),
            Script<ReflexInstScript>()));
        Add("reflexMainGame", () => Wire(Round().Append(Target("esfera5b", 8, 0, 0, false)).Append(Obj("esfera5c", active: false)).Append(Obj("esfera5p", active: false)),
            Script<TimeReflexScript>(), Script<TapDetectionReflexScript>(), Script<MainGameReflexButtons>()));
        Add("gameoverReflex", () => GameOver(Script<GameOverReflexScript>(), Script<HighScoreReflex>()));

        Add("slalomInst", () => Wire(Screens(16).Concat(Labels("scoreText")).Append(Obj("v3")).Append(Obj("lights", active: false))
            .Append(Body("spotCharacter")).Append(Body("TapArea")).Append(Body("DodgeCube")), Script<SlalomInstScript>()));
        Add("dodgeMainGame", DodgeRound);
        Add("gameoverDodge", () => GameOver(Script<GameOverDodgeScript>(), Script<HighScoreSlalom>()));

        Add("memoryInst", () => Wire(Screens(1), Script<MemoryInstScript>()));
        Add("memoryEasy", () => MemoryRound(3, Script<MemoryTimeScriptEasy>(), Script<MemoryTapDetectionEasy>()));
        Add("memoryNormal", () => MemoryRound(2, Script<MemoryTimeScriptNormal>(), Script<MemoryTapDetectionNormal>()));
        Add("memoryHard", () => MemoryRound(1, Script<MemoryTimeScript>(), Script<MemoryTapDetectionScript>()));
        Add("memorygameover", () => GameOver(Script<MemoryGameOverScript>(), Script<HighScoreMemory>()));
    }

    /// <summary>Rings 1 to 4 around the inner circle at (0, 0), which is on layer 16.</summary>
    static void ClassicRound()
    {
        IEnumerable<GameObject> rings = Enumerable.Range(1, 4).SelectMany(n => new[] { Obj("esfera" + n + "b"), Obj("esfera" + n + "c", active: false) });
        Wire(Round().Concat(rings).Append(Obj("planev", active: false)).Append(Target("esfera5b", 16, 0, 0)).Append(Target("esfera5c", 16, 0, 0, false)),
            Script<TimeScript>(), Script<TapDetectionScript>(), Script<MainGameButtons>());
    }

    /// <summary>
    /// Blocks fall in the lanes x = -1.8, 0 and 1.8 past the player at y = -2; the lane areas on layers 9, 10
    /// and 11 lie in the strip below it.
    /// </summary>
    static void DodgeRound()
    {
        GameObject cube = Player.Prefab("Cube");
        cube.AddComponent<DodgeCubeScript>();
        cube.AddComponent<Rigidbody>();
        cube.AddComponent<BoxCollider>();
        GameObject tapArea = Player.Prefab("TapArea");
        tapArea.AddComponent<TapAreaScript>();

        GameObject player = Target("player", 0, 0, -2);
        player.transform.position = new Vector3(0, -2, -2);
        TimeDodgeScript time = Script<TimeDodgeScript>();
        time.dodgecube = cube;
        time.tapAreaObject = tapArea;
        GameObject[] lanes = { Target("left", 9, -1.8f, -4.5f), Target("middle", 10, 0, -4.5f), Target("right", 11, 1.8f, -4.5f) };
        foreach (GameObject lane in lanes)
        {
            lane.GetComponent<BoxCollider>().size = new Vector3(1.8f, 2, 1);
        }
        Wire(Round().Concat(lanes), time, player.AddComponent<SpotMovement>(), Script<TapDetectionDodgeScript>(), Script<MainGameDodgeButtons>());
    }

    /// <summary>Spheres first to 5 in a row; sphere N, both its b and c object, on layer 11 + N.</summary>
    static void MemoryRound(int first, MonoBehaviour time, MonoBehaviour tap)
    {
        IEnumerable<GameObject> spheres = Enumerable.Range(first, 6 - first).SelectMany(n => new[]
        {
            Target("esfera" + n + "b", 11 + n, (n - 3) * 1.5f, 0), Target("esfera" + n + "c", 11 + n, (n - 3) * 1.5f, 0, false)
        });
        Wire(Round().Concat(spheres).Append(Obj("planev", active: false)), time, tap, Script<MemoryGameButtons>());
    }

    /// <summary>What every round shows: the life icons, the plane shown on a lost life, and the score.</summary>
    static IEnumerable<GameObject> Round()
    {
        return new[] { Obj("v1"), Obj("v2"), Obj("v3"), Obj("plane", active: false) }.Concat(Labels("scoretext"));
    }

    static void GameOver(params MonoBehaviour[] scripts)
    {
        GameObject field = Obj("inputFieldObject");
        field.AddComponent<InputField>();
        Wire(Labels("scoretext", "maxscoretext").Append(field).Append(Obj("uploadButton")), scripts);
    }

    static void Add(string name, Action build)
    {
        SceneManager.builders[name] = build;
    }

    /// <summary>Sets each public field of the scripts to the object of the same name, or to its component.</summary>
    static void Wire(IEnumerable<GameObject> objects, params MonoBehaviour[] scripts)
    {
        List<GameObject> list = objects.ToList();
        foreach (MonoBehaviour script in scripts)
        {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                GameObject o = list.FirstOrDefault(x => x.name == field.Name);
                if (o != null)
                {
                    field.SetValue(script, field.FieldType == typeof(GameObject) ? o : (object)o.GetComponent(field.FieldType));
                }
            }
        }
    }

    static T Script<T>() where T : MonoBehaviour, new()
    {
        return new GameObject(typeof(T).Name).AddComponent<T>();
    }

    static GameObject Obj(string name, float x = 0, float y = 0, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        o.SetActive(active);
        return o;
    }

    static IEnumerable<GameObject> Labels(params string[] names)
    {
        return names.Select(name =>
        {
            GameObject o = Obj(name);
            o.AddComponent<Text>();
            return o;
        }).ToList();
    }

    /// <summary>What a tap or a block can hit: an object with a collider, on a layer.</summary>
    static GameObject Target(string name, int layer, float x, float y, bool active = true)
    {
        GameObject o = Obj(name, x, y, active);
        o.layer = layer;
        o.AddComponent<BoxCollider>();
        return o;
    }

    static GameObject Body(string name)
    {
        GameObject o = Obj(name, active: false);
        o.AddComponent<Rigidbody>();
        return o;
    }

    /// <summary>The instruction screens enScreen1.. and esScreen1.., hidden until the script shows one.</summary>
    static IEnumerable<GameObject> Screens(int count)
    {
        return new[] { "enScreen", "esScreen" }.SelectMany(prefix => Enumerable.Range(1, count).Select(n => Obj(prefix + n, active: false))).ToList();
    }
}
