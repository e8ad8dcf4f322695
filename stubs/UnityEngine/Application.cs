// Stand-in for the Unity engine, written for this build: the running program; no web page, links and quitting are logged.
using System;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static string absoluteURL
        {
            get { return ""; }
        }

        public static string persistentDataPath
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable("GAME_DATA");
                return string.IsNullOrEmpty(folder) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".game-data") : folder;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LC_ALL") ?? Environment.GetEnvironmentVariable("LANG") ?? "";
                return lang.StartsWith("ru") ? SystemLanguage.Russian : SystemLanguage.English;
            }
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        public static void LoadLevel(string name)
        {
            SceneManager.LoadScene(name);
        }

        public static void Quit()
        {
            // Logs, sends OnApplicationQuit and saves prefs, but the program keeps running;
            // Unity's Quit ends the player.
            Debug.Log("Quit");
            foreach (Object o in Object.FindObjectsOfType(typeof(MonoBehaviour)))
            {
                Engine.Call((Behaviour)o, "OnApplicationQuit");
            }
            PlayerPrefs.Save();
        }
    }
}
