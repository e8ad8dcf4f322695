/*
 * Checks saving and loading through GameStat and PlayerPrefs. BuildScene is subscribed to
 * sceneLoaded, so every loaded scene gets a new GameStat, a player at (1, 0, 2) with a
 * CharacterController, and a Connector. The tests expect a save to bring back the scene, quest
 * state, items and player position after Engine.Reset and ResetGame. They also expect a later
 * NewGame to replace the point a load returns to, and only a run started with 1 to write the save
 * slot.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class SaveLoadTests : World
    {
        GameObject player;

        /// <summary>
        /// Runs on each scene load and replaces the player field, so tests must read player again
        /// after every load.
        /// </summary>
        void BuildScene(Scene scene, LoadSceneMode mode)
        {
            new GameObject("GameStat").AddComponent<GameStat>();
            player = Thing("Player", new Vector3(1, 0, 2), "Player");
            player.AddComponent<CharacterController>();
            Make<Connector>("Connector");
        }

        [Fact]
        public void SavedGameComesBackAfterRestart()
        {
            SceneManager.sceneLoaded += BuildScene;
            GameStat.NewGame(1);
            Engine.Frame();
            Assert.Equal("Bunker", SceneManager.GetActiveScene().name);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveSlot"));
            player.transform.position = new Vector3(3, 0, 4);
            GameStat.mainQuest[2] = 5;
            GameStat.Item[7] = 2;
            GameStat.SaveGame();

            Engine.Reset();
            GameStat.ResetGame();
            // The handler is subscribed again after Engine.Reset and ResetGame so the reloaded
            // scene is built the same way as before.
            SceneManager.sceneLoaded += BuildScene;
            GameStat.LoadGame();
            Engine.Frames(2);

            Assert.Equal("Bunker", SceneManager.GetActiveScene().name);
            Assert.Equal(5, GameStat.mainQuest[2]);
            Assert.Equal(2, GameStat.Item[7]);
            // The saved position (3, 0, 4) wins over the (1, 0, 2) that BuildScene gives the new
            // player.
            Assert.Equal(new Vector3(3, 0, 4), player.transform.position);
        }

        [Fact]
        public void ANewRunContinuesWhereItStartedNotWhereAnEarlierRunWasSaved()
        {
            SceneManager.sceneLoaded += BuildScene;
            GameStat.NewGame(1);
            SceneManager.LoadScene("Forest");
            Engine.Frame();
            player.transform.position = new Vector3(-4, 0, 9);
            GameStat.SaveGame();
            // A second NewGame after saving in Forest makes the later load return to Bunker at the
            // spawn point (1, 0, 2). It does not return to the Forest save at (-4, 0, 9), and the
            // Men scene is left too.
            GameStat.NewGame(1);
            Engine.Frame();
            SceneManager.LoadScene("Men");
            Engine.Frame();
            GameStat.LoadGame();
            Engine.Frames(2);
            Assert.Equal("Bunker", SceneManager.GetActiveScene().name);
            Assert.Equal(new Vector3(1, 0, 2), player.transform.position);
        }

        [Fact]
        public void OnlyTheAgentsRunTakesTheSaveSlot()
        {
            // NewGame(0) keeps SaveSlot and the stored slot at 0. NewGame(1) stores 1 for both
            // SaveSlot and PlayerRole.
            GameStat.NewGame(0);
            Assert.Equal(0, GameStat.SaveSlot);
            Assert.Equal(0, PlayerPrefs.GetInt("SaveSlot"));
            GameStat.NewGame(1);
            Assert.Equal(1, PlayerPrefs.GetInt("SaveSlot"));
            Assert.Equal(1, PlayerPrefs.GetInt("PlayerRole"));
        }
    }
}
