/*
 * Runs quest components through whole frames and checks the shared static GameStat arrays and the
 * on-screen text that Shows finds. The covered cases are item pickups counted toward a find-item
 * quest, a place quest triggered by distance, a kill quest that counts only one monster name, and
 * a monster drop that the player walks over. Each test builds objects with Make and Thing and then
 * steps Engine so the components start and update. Static fields such as TakeItem.Modifer and
 * DropController.LastDroppedObject are set first because they live beyond a single test.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class QuestTests : World
    {
        /// <summary>
        /// Every can adds Count 2, so with Modifer at 1 one click on a matching can leaves
        /// GameStat.Item at 2.
        /// </summary>
        static TakeItem Can(int id)
        {
            return Make<TakeItem>("Can", t => { t.ItemID = id; t.Count = 2; });
        }

        static Monster Beast(string name)
        {
            return Make<Monster>(name, m => { m.MonsterName[0] = name; m.gameObject.tag = "Monster"; });
        }

        [Fact]
        public void TakenItemsCountUntilTheItemQuestCompletes()
        {
            TakeItem.Modifer = 1;
            Make<QuestFindItem>("Quest", q => { q.ItemID = 5; q.NowManyItemsToCollect = 2; q.ActiveAtStart = true; q.QestID = 3; q.SetQestStateIfComplited = 7; });
            // other carries item 6 and must not advance quest 3. The test expects 1/2 after first
            // and other are clicked, so progress counts the matching pickup once even though the
            // item total went up by 2.
            TakeItem first = Can(5), other = Can(6), second = Can(5);
            Engine.Frame();
            first.SendMessage("Click");
            Engine.Frame();
            Assert.Equal(2, GameStat.Item[5]);
            Assert.False(first.gameObject.activeSelf);
            other.SendMessage("Click");
            Engine.Frame();
            Assert.True(Shows("1/2"));
            second.SendMessage("Click");
            Engine.Frames(2);
            Assert.True(Shows("2/2"));
            // Reaching 2/2 writes SetQestStateIfComplited, 7, into mainQuest at QestID 3.
            Assert.Equal(7, GameStat.mainQuest[3]);
        }

        [Fact]
        public void ReachingThePlaceSetsTheQuestOnce()
        {
            GameObject player = Thing("Player", new Vector3(20, 0, 0), "Player");
            new GameObject("GameStat").AddComponent<GameStat>();
            Make<QuestFindPlace>("Place", q => { q.Distance = 5; q.IDOfQuest = 4; q.SetQuestValue = 2; q.SetConvState = 9; });
            Engine.Frame();
            // At x = 20 the player is beyond Distance 5, so quest 4 stays 0. At x = 4 the player
            // is inside it, and both the quest value and ConvState are set.
            Assert.Equal(0, GameStat.mainQuest[4]);
            player.transform.position = new Vector3(4, 0, 0);
            Engine.Frame();
            Assert.Equal(2, GameStat.mainQuest[4]);
            Assert.Equal(9, GameStat.ConvState);
            // Clearing ConvState and running one more frame checks that the place quest does not
            // set ConvState 9 a second time.
            GameStat.ConvState = 0;
            Engine.Frame();
            Assert.Equal(0, GameStat.ConvState);
        }

        [Fact]
        public void KilledMonstersOfTheNamedKindCompleteTheKillQuest()
        {
            Make<QuestKillMonsters>("Quest", q => { q.MonsterName = "Rat"; q.NowManyMonstersToKill = 2; q.ActiveAtStart = true; q.QestID = 6; q.SetQestStateIfComplited = 3; });
            // bat is killed too but does not match MonsterName, so only rat counts. The quest then
            // reads 1/2 and mainQuest[6] is still 0 until last, the second Rat, dies.
            Monster rat = Beast("Rat"), bat = Beast("Bat"), last = Beast("Rat");
            Engine.Frame();
            Assert.True(Shows("0/2"));
            rat.SendMessage("TakeDamage", 100);
            bat.SendMessage("TakeDamage", 100);
            Engine.Frames(160);
            Assert.True(Shows("1/2"));
            Assert.Equal(0, GameStat.mainQuest[6]);
            last.SendMessage("TakeDamage", 150);
            Engine.Frames(160);
            Assert.Equal(3, GameStat.mainQuest[6]);
        }

        [Fact]
        public void KilledMonsterDropsAnItemThePlayerPicksUp()
        {
            DropController.LastDroppedObject = null;
            // The bag sits under an inactive Prefabs root, so it is inactive in the hierarchy. The
            // test expects the dropped copy to be active in the hierarchy.
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);
            GameObject bag = new GameObject("Bag");
            bag.transform.parent = prefabs.transform;
            Make<DropController>("Drops", d => { d.IDOfDrop[0] = 8; d.Drop[0] = bag; });
            GameObject player = Thing("Player", new Vector3(10, 0, 0), "Player");
            Monster rat = Beast("Rat");
            // With ChanseToDrop at 100 the test expects a drop every time, at (0, 1, 0).
            rat.gameObject.AddComponent<ItemDrop>().ChanseToDrop = 100;
            Engine.Frame();
            rat.SendMessage("TakeDamage", 100);
            Engine.Frames(15);
            GameObject dropped = DropController.GetLastDrop();
            Assert.True(dropped.activeInHierarchy);
            Assert.Equal(new Vector3(0, 1, 0), dropped.transform.position);
            Assert.Equal(0, GameStat.Item[8]);
            // The player starts at x = 10, away from the drop, and Item[8] stays 0. At x = 0.3 the
            // drop is picked up, adding 1 and deactivating it.
            player.transform.position = new Vector3(0.3f, 0, 0);
            Engine.Frame();
            Assert.Equal(1, GameStat.Item[8]);
            Assert.False(dropped.activeSelf);
        }
    }
}
