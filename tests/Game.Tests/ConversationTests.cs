/*
 * Checks dialogue: talking to an NPC, following and leaving replies, acting on a chosen answer,
 * and random replies. Player clears the static camera lock and ray object, then builds the player
 * with a child camera at height 1.6 and a GameStat. Reply makes a ReplyAndAnswers with its
 * first-language text; its StartThisReply id is the ConvState value that shows it, and each test
 * sets the answers. Answer n reads its data from index n - 1, as ButtonName_1 with
 * MoveOlayerToT[0] and ButtonName_2 with MoveToLocation[1] show.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class ConversationTests : World
    {
        GameObject player;
        GameObject eye;

        void Player()
        {
            // CamLocked and RayObj are static, so values left by an earlier test are cleared
            // first.
            ReplyAndAnswers.CamLocked = false;
            CharacterInteractor.RayObj = null;
            player = Thing("Player", Vector3.zero, "Player");
            player.AddComponent<CharacterController>();
            eye = Thing("Eye", new Vector3(0, 1.6f, 0), "MainCamera");
            eye.AddComponent<Camera>();
            // The eye is a child of the player, so its local position, (0, 1.6, 0), shows whether
            // leaving put the camera back.
            eye.transform.parent = player.transform;
            new GameObject("GameStat").AddComponent<GameStat>();
        }

        static ReplyAndAnswers Reply(int id, string text, Action<ReplyAndAnswers> set)
        {
            return Make<ReplyAndAnswers>("Reply " + id, r =>
            {
                r.StartThisReply = id;
                r.ReplyTextLang0 = text;
                set(r);
            });
        }

        [Fact]
        public void TalkOpensTheReplyAnswersLeadOnAndLeave()
        {
            Player();
            new GameObject("Interactor").AddComponent<CharacterInteractor>();
            Make<SignsController>("Signs", s => s.SignObject = new GameObject("Sign"));
            GameObject place = Thing("Close-up", new Vector3(0, 1.6f, 0.6f));
            ReplyAndAnswers hello = Reply(100, "Keeper: Welcome.", r =>
            {
                // Each answer name holds one string per language, the English one at index 0.
                r.ButtonName_1 = new[] { "Who are you?", "Кто вы?" };
                r.ReplyIfPressed_1 = 101;
                r.CamPlace = place;
            });
            // PlayerCanLeave adds the answer shown as 5. Leave, which the test clicks later.
            Reply(101, "Keeper: I keep the lights on.", r => r.PlayerCanLeave = true);
            NPCTalk keeper = Make<NPCTalk>("Keeper", n =>
            {
                n.StartConversation = hello.gameObject;
                n.UseTalkSign = true;
            });
            // The keeper is tagged NPC and given a 1 by 2 by 1 collider at (0, 1, 1), straight in
            // front of the eye.
            keeper.tag = "NPC";
            keeper.transform.position = new Vector3(0, 1, 1);
            keeper.gameObject.AddComponent<BoxCollider>().size = new Vector3(1, 2, 1);

            Engine.Frames(2);
            // Within two frames the talk sign is shown above the keeper, at (0, 3, 1).
            Assert.True(SignsController.SignObjectS.activeSelf);
            Assert.Equal(new Vector3(0, 3, 1), SignsController.SignObjectS.transform.position);
            // E starts the talk: ConvState becomes the reply id 100, and the eye moves forward
            // toward the close-up place at z 0.6.
            Engine.Tap(KeyCode.E);
            Engine.Frames(2);
            Assert.Equal(100, GameStat.ConvState);
            Assert.True(Shows("Keeper: Welcome."));
            Assert.True(eye.transform.position.z > 0);

            // Key 1 picks the first answer, whose ReplyIfPressed_1 leads on to reply 101.
            Engine.Tap(KeyCode.Alpha1);
            Engine.Frame();
            Assert.True(Shows("Keeper: I keep the lights on."));
            // Leaving sets ConvState back to 0 and returns the eye to its local place on the
            // player.
            ClickOn("5. Leave");
            Engine.Frames(2);
            Assert.Equal(0, GameStat.ConvState);
            Assert.Equal(new Vector3(0, 1.6f, 0), eye.transform.localPosition);
        }

        [Fact]
        public void AnswerMovesThePlayerOrLoadsALevelAfterTheKeyCooldown()
        {
            Player();
            Reply(100, "Guard: Where to?", r =>
            {
                r.ButtonName_1 = new[] { "Inside", "Внутрь" };
                r.DoAfter_1 = DoOn.MovePlayerTo;
                r.MoveOlayerToT[0] = Thing("Hall", new Vector3(5, 0, 5)).transform;
                r.ButtonName_2 = new[] { "Forest", "Лес" };
                r.DoAfter_2 = DoOn.LoadLevel;
                r.MoveToLocation[1] = "Forest";
                r.MoveToLocationDoorID[1] = 3;
            });
            // Setting ConvState to 100 opens the reply directly, with no NPC involved.
            GameStat.ConvState = 100;
            Engine.Tap(KeyCode.Alpha1);
            Engine.Frame();
            // Answer 1 moves the player onto the Hall at (5, 0, 5) and ends the conversation.
            Assert.Equal(new Vector3(5, 0, 5), player.transform.position);
            Assert.Equal(0, GameStat.ConvState);

            GameStat.ConvState = 100;
            // Pressing 2 right after 1 is ignored while the key cooldown runs; after 15 frames the
            // same press loads Forest and records door 3.
            Engine.Tap(KeyCode.Alpha2);
            Engine.Frame();
            Assert.Equal(100, GameStat.ConvState);
            Engine.Frames(15);
            Engine.Tap(KeyCode.Alpha2);
            Engine.Frame();
            Assert.Equal("Forest", SceneManager.GetActiveScene().name);
            Assert.Equal(3, GameStat.LastEnteredDoor);
        }

        [Fact]
        public void RandomReplyShowsOneVariantAndAvoidsThePreviousOne()
        {
            Player();
            // RandRepCheck holds the index of the variant shown last; after this run it holds 0,
            // the variant just shown.
            PlayerPrefs.SetInt("RandRepCheck", 1);
            GameObject first = Reply(201, "Hi.", r => { }).gameObject;
            GameObject second = Reply(202, "Hello.", r => { }).gameObject;
            Make<RandomReply>("Greeting", r =>
            {
                r.InputDialogeID = 200;
                // With ExcludePrev set, a draw of the stored variant 1 is not used; variant 0, id
                // 201, is shown and the other is hidden.
                r.ExcludePrev = true;
                r.Variants[0] = first;
                r.Variants[1] = second;
            });
            GameStat.ConvState = 200;
            UnityEngine.Random.InitState(2); // first draw: the previous variant, 1
            Engine.Frames(2);
            Assert.Equal(201, GameStat.ConvState);
            Assert.True(first.activeSelf);
            Assert.False(second.activeSelf);
            Assert.True(Shows("Hi."));
            Assert.Equal(0, PlayerPrefs.GetInt("RandRepCheck"));
        }
    }
}
