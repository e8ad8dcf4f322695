/*
 * Drives the player's use ray and screen taps. The interactor's camera looks down +z at colliders
 * placed 1.5 up, so the box ahead becomes the target. A frame later, the prompt for that box's tag
 * can be clicked or answered with E. The tap tests reset ClickToObject's static exception
 * rectangles, put a camera at the origin and place 3D buttons or inspectable objects in front of
 * it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class InteractionTests : World
    {
        /// <summary>
        /// The collider is what the use ray and taps hit.
        /// </summary>
        static GameObject Box(string name, Vector3 at, string tag = "Untagged")
        {
            GameObject box = Thing(name, at, tag);
            box.AddComponent<BoxCollider>();
            return box;
        }

        // A player whose camera casts the use ray.
        static CharacterInteractor Interactor(bool canPush = false)
        {
            // FPSGame and the two static fields are set so a target or item type left by one test
            // does not carry into the next.
            GameStat.FPSGame = true;
            CharacterInteractor.RayObj = null;
            CharacterInteractor.ItemType = 0;
            Thing("Player", Vector3.zero, "Player");
            Thing("Camera", new Vector3(0, 1.5f, 0), "MainCamera").AddComponent<Camera>();
            return Make<CharacterInteractor>("Interactor", c => c.CanPush = canPush);
        }

        [Fact]
        public void UseRayOffersTheActionAndTheButtonOrEActs()
        {
            Interactor();
            GameObject box = Box("Box", new Vector3(0, 1.5f, 2), "TakeItem");
            box.AddComponent<TakeItem>().ItemID = 3;
            Engine.Frame();
            // A "TakeItem" box offers Take. Taking gives one of item 3 and switches the box off,
            // and the prompt is gone within six frames.
            ClickOn("Take");
            Engine.Frame();
            Assert.Equal(1, GameStat.Item[3]);
            Assert.False(box.activeSelf);
            Engine.Frames(6);
            Assert.False(Shows("Take"));

            // With the first box switched off, the ray reaches the bottle behind it, and E takes
            // it the same way.
            Box("Bottle", new Vector3(0, 1.5f, 3), "Item").AddComponent<TakeItem>().ItemID = 5;
            Engine.Frame();
            Engine.Tap(KeyCode.E);
            Engine.Frame();
            Assert.Equal(1, GameStat.Item[5]);

            // Further back, a WarpZone box offers Open/Close, which loads its LevelToLoad.
            Box("Door", new Vector3(0, 1.5f, 3.5f), "WarpZone").AddComponent<WarpZone>().LevelToLoad = "Dungeon";
            Engine.Frame();
            ClickOn("Open/Close");
            Engine.Frame();
            Assert.Equal("Dungeon", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void EActsOnceAFrameAndNotOnceTheRayHasLeftItsTarget()
        {
            // CanPush is on so that the "Push" tag below is handled.
            CharacterInteractor ray = Interactor(true);
            Transform cam = Camera.main.transform;
            GameObject rock = Box("Rock", new Vector3(0, 1.5f, 2), "Comment");
            rock.AddComponent<ClickObject>();
            Engine.Frame();
            Engine.Tap(KeyCode.E);
            Engine.Frame();
            // The layout pass that the engine runs before the repaint reads the same key.
            Event.current.type = EventType.Layout;
            ray.OnGUI();
            // One coin, not two: the second OnGUI call in the same frame does not act on the tap
            // again.
            Assert.Equal(1, GameStat.CoinsTotal[0]);

            string log = Logged(() =>
            {
                foreach (string tag in new[] { "Push", "WarpZone" })
                {
                    rock.tag = tag;
                    cam.rotation = Quaternion.identity;
                    Engine.Frame();
                    // Turning the camera away makes the E tap come after the ray has left the
                    // rock, for each tag in turn, and no error may be logged.
                    cam.rotation = Quaternion.Euler(0, 180, 0);
                    Engine.Tap(KeyCode.E);
                    Engine.Frame();
                }
            });
            Assert.DoesNotContain("Error", log);
        }

        [Fact]
        public void TapOutsideTheSticksClicksA3DButtonThatSendsItsMessage()
        {
            // The exception rectangles are static, so they are reset before this scene's stick
            // takes slot 0.
            ClickToObject.ExeptionRect = new Rect[2];
            Thing("Camera", Vector3.zero, "MainCamera").AddComponent<Camera>();
            CustomJoystick stick = Make<CustomJoystick>("Stick", j => j.JoyMode = JoyM.LeftJoy);
            Make<ClickToObject>("Taps", c => c.ExeptionRectObject[0] = stick.gameObject);
            GameObject[] shown = { new GameObject("First"), new GameObject("Second") };
            Carousel carousel = Make<Carousel>("Carousel", c => { c.DependentItems[0] = shown[0]; c.DependentItems[1] = shown[1]; });
            GameObject wall = Box("Next", new Vector3(0, 0, 2));
            wall.transform.localScale = new Vector3(10, 10, 0.2f);
            Click3DHandler button = wall.AddComponent<Click3DHandler>();
            button.CallObject = carousel.gameObject;
            button.CallFunction = "Change";
            button.AddVal = 1;
            Engine.Frame();
            Assert.True(shown[0].activeSelf);

            // This tap falls in the stick's excluded area, so the wall behind it is not clicked.
            Tap(270, 270);
            Engine.Frame();
            Assert.True(shown[0].activeSelf);
            // A tap in the middle hits the wall, which calls Change on the carousel with 1 and
            // moves it from the first item to the second.
            Tap(960, 540);
            Engine.Frame();
            Assert.False(shown[0].activeSelf);
            Assert.True(shown[1].activeSelf);
        }

        [Fact]
        public void InspectedObjectComesToTheCameraWithItsButtonsAndGoesBack()
        {
            ClickToObject.ExeptionRect = new Rect[2];
            Thing("Camera", Vector3.zero, "MainCamera").AddComponent<Camera>();
            Make<ClickToObject>("Taps");
            GameObject key = new GameObject("Key");
            key.AddComponent<TakeItem>().ItemID = 9;
            GameObject letter = Box("Letter", new Vector3(0, 0, 3));
            letter.transform.localScale = Vector3.one * 0.2f;
            letter.AddComponent<MeshFilter>();
            ShowToCam look = letter.AddComponent<ShowToCam>();
            look.SendMessageAtButton[0] = new ShowToCam.GeneratedObjecctA { SendMessageTo = key, Message = "Click", ButtonName = "Take key" };
            Engine.Frame();

            // Tapping the letter brings it to 0.5 in front of the camera, offset by 0.1, and draws
            // its button.
            Tap(960, 540);
            Assert.Equal(new Vector3(0.1f, -0.1f, 0.5f), letter.transform.position);
            // The button sends Click to the key, whose TakeItem gives item 9.
            ClickOn("Take key");
            Engine.Frame();
            Assert.Equal(1, GameStat.Item[9]);

            Engine.Frames(10);
            // Ten frames later, a second tap puts the letter back where it was, unparented, and
            // removes its button.
            Tap(1000, 500);
            Assert.Equal(new Vector3(0, 0, 3), letter.transform.position);
            Assert.Null(letter.transform.parent);
            Assert.False(Shows("Take key"));
        }
    }
}
