using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    // Plays the engine's part for a test: an empty world, empty saved data in a folder of its own,
    // and the game's shared state as at the start of a run.
    public abstract class World
    {
        protected World()
        {
            Environment.SetEnvironmentVariable("GAME_DATA", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId));
            Engine.Reset();
            PlayerPrefs.DeleteAll();
            foreach (FieldInfo f in typeof(GameStat).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.FieldType.IsArray)
                {
                    Array.Clear((Array)f.GetValue(null));
                }
                else if (!f.IsLiteral)
                {
                    f.SetValue(null, f.FieldType == typeof(string) ? "" : f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                }
            }
            GameStat.ResetGame();
            GameStat.TimeStat = 1;
            GameStat.Day = 1;
            GameStat.TimeModifer = 1;
            GameStat.ContrlSensetinity = 1;
            GameStat.PlayerCarHP = 100;
            UMMessageLine.MessageTimer = 0;
            Connector.MonsterKilled = 0;
        }

        // An object whose component gets its fields before Awake, as a scene file gives them.
        protected static T Make<T>(string name, Action<T> set = null) where T : Component
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            T component = go.AddComponent<T>();
            if (set != null)
            {
                set(component);
            }
            go.SetActive(true);
            return component;
        }

        protected static GameObject Thing(string name, Vector3 at, string tag = "Untagged")
        {
            GameObject go = new GameObject(name) { tag = tag };
            go.transform.position = at;
            return go;
        }

        // What the game wrote to the console while act ran.
        protected static string Logged(Action act)
        {
            TextWriter was = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                act();
            }
            finally
            {
                Console.SetOut(was);
            }
            return log.ToString();
        }

        // A finished, motionless touch at (x, y), and the frame that sees it.
        protected static void Tap(float x, float y)
        {
            Engine.Touch(new Vector2(x, y), TouchPhase.Ended, 0);
            Engine.Frame();
        }

        protected static bool Shows(string text)
        {
            return Engine.Drawn.Exists(i => i.Text == text);
        }

        protected static void ClickOn(string text)
        {
            Engine.Item item = Engine.Drawn.FindLast(i => i.Kind == "Button" && i.Text == text);
            Assert.True(item != null, "no button " + text);
            Engine.Click(item.Rect.center.x, item.Rect.center.y);
        }
    }
}
