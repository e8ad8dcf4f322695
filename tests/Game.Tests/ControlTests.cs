/*
 * Checks player movement and input: keyboard and joystick walking under FPSControl, falls and
 * monster hits, the touch stick and on-screen buttons, and point-and-click walking, taking and
 * attacking. Player builds a camera 1.5 above a CharacterController tagged Player, and Walk holds
 * one key for a given number of frames. Input goes in through Engine key, touch and tap calls or
 * straight into static GameStat fields, and results are read from transforms, GameStat and what is
 * shown on screen.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class ControlTests : World
    {
        static CharacterController Player(Vector3 at)
        {
            Thing("Camera", at + Vector3.up * 1.5f, "MainCamera").AddComponent<Camera>();
            return Thing("Player", at, "Player").AddComponent<CharacterController>();
        }

        static void Walk(KeyCode key, int frames)
        {
            Engine.Hold(key);
            Engine.Frames(frames);
            Engine.Release(key);
        }

        [Fact]
        public void KeysAndJoystickWalkRunCrouchAndJumpThePlayer()
        {
            Make<FPSControl>("Controls");
            // FPSControl exists before there is any player, so its first frames must run without
            // logging an error.
            Assert.DoesNotContain("Error", Logged(() => Engine.Frames(3)));
            CharacterController body = Player(Vector3.zero);
            Walk(KeyCode.W, 60);
            float walked = body.transform.position.z;
            Assert.True(walked > 1.5f, "walked " + walked);
            Engine.Hold(KeyCode.LeftShift);
            Walk(KeyCode.W, 60);
            Engine.Release(KeyCode.LeftShift);
            // With Shift held, the same 60 frames of W must cover more than twice the walking
            // distance.
            Assert.True(body.transform.position.z - walked > 2 * walked, "ran " + body.transform.position.z);
            Walk(KeyCode.A, 10);
            Assert.True(body.transform.position.x < -0.2f);

            // Tapping C crouches the controller to height 1.
            Engine.Tap(KeyCode.C);
            Engine.Frame();
            Assert.Equal(1, body.height);
            // Two frames of Space lift the player above 0.5; 60 more frames bring it back to 0,
            // and such a short fall costs no HP.
            Walk(KeyCode.Space, 2);
            Assert.True(body.transform.position.y > 0.5f);
            Engine.Frames(60);
            Assert.Equal(0, body.transform.position.y);
            Assert.Equal(100, GameStat.PlayerHP);

            float z = body.transform.position.z;
            // A negative JoyInputY walks the player forward, toward higher z.
            GameStat.JoyInputY = -2;
            Engine.Frames(30);
            Assert.True(body.transform.position.z > z + 0.5f);
            // A nonzero ConvState stops movement: the joystick value is still set, yet z stays
            // where it was.
            GameStat.ConvState = 1;
            z = body.transform.position.z;
            Engine.Frames(10);
            Assert.Equal(z, body.transform.position.z);
        }

        [Fact]
        public void LongFallAndHitsHurtAndShowTheHitMask()
        {
            // Starting 10 units up, the player falls for 120 frames, lands at 0 and loses between
            // 15 and 40 HP, with no hit mask shown for the fall.
            CharacterController body = Player(new Vector3(0, 10, 0));
            body.gameObject.AddComponent<FPSControl>().DamageHitMask = new Texture2D(1, 1) { name = "Hit" };
            Make<GameStat>("GameStat");
            Engine.Frames(120);
            Assert.Equal(0, body.transform.position.y);
            Assert.InRange(GameStat.PlayerHP, 60, 85);
            Assert.False(Shows("Hit"));

            float hp = GameStat.PlayerHP;
            // A waypoint tagged AdvansedWaypoint is placed at the player before the monster is
            // made; at speed 6 from z 6, the monster reaches the player within 60 frames and hits
            // exactly once for 10, showing the hit mask.
            Thing("Way", Vector3.zero, "AdvansedWaypoint");
            Make<Monster>("Zombie", m => { m.Speed = 6; m.Damage = 10; m.transform.position = new Vector3(0, 0, 6); });
            Engine.Frames(60);
            Assert.Equal(hp - 10, GameStat.PlayerHP);
            Assert.True(Shows("Hit"));
        }

        [Fact]
        public void TouchesGiveStickStepsAndPressButtonsUntilKeysAreTyped()
        {
            // The left stick draws its base texture, named Stick, and Shows later looks for that
            // name.
            Make<CustomJoystick>("Stick", j => { j.JoyMode = JoyM.LeftJoy; j.JoystickBase = new Texture2D(1, 1) { name = "Stick" }; });
            Make<MTButtons>("Buttons", b => { b.ButtonPlaces[0] = new Vector2(0.8f, 0.5f); b.ButtonPlaces[1] = new Vector2(0.8f, 0.1f); });

            // Touch 0 drags inside the stick area and gives full steps of -2 on Y and 2 on X;
            // touches 1 and 2 are held over the places of buttons 0 and 1.
            Engine.Touch(new Vector2(120, 378), TouchPhase.Moved, 0);
            Engine.Touch(new Vector2(1600, 480), TouchPhase.Stationary, 1);
            Engine.Touch(new Vector2(1600, 900), TouchPhase.Stationary, 2);
            Engine.Frame();
            Assert.Equal(-2, GameStat.JoyInputY);
            Assert.Equal(2, GameStat.JoyInputX);
            Assert.True(GameStat.ButtonPressed[0]);
            Assert.True(GameStat.ButtonPressed[1]);
            Assert.True(Shows("Stick"));

            Engine.Frame();
            Assert.True(GameStat.ButtonPressed[0]);
            Assert.False(GameStat.ButtonPressed[1]);
            Engine.Frames(3);
            Assert.False(GameStat.ButtonPressed[0]);

            // A tap away from the stick sets Y back to 0, and typing a key hides the on-screen
            // stick.
            Tap(270, 270);
            Assert.Equal(0, GameStat.JoyInputY);
            Engine.Tap(KeyCode.W);
            Engine.Frames(2);
            Assert.False(Shows("Stick"));
        }

        [Fact]
        public void PlayerWalksToItsWaypointThenClicksAndAttacksWhatIsAhead()
        {
            CharacterController body = Player(Vector3.zero);
            Animator animator = body.gameObject.AddComponent<Animator>();
            // The camera is parented to the body so it follows the walk, and later taps look out
            // from where the player has moved to.
            Camera.main.transform.parent = body.transform;
            Transform waypoint = Thing("Waypoint", new Vector3(0, 0, 4)).transform;
            PontAndClick walker = body.gameObject.AddComponent<PontAndClick>();
            // At speed 3, the walk to the waypoint 4 units ahead ends within 240 frames, less than
            // 0.5 away, with the animator's Speed back at 0.
            walker.Speed = 3;
            walker.CurrWaypoint = waypoint;
            walker.DamageOnWeapon[0] = 25;
            Engine.Frames(240);
            Assert.True(Vector3.Distance(body.transform.position, new Vector3(0, 0, 4)) < 0.5f);
            Assert.Equal(0, animator.GetFloat("Speed"));

            // ExeptionRect is static; a new array of two zero-sized rectangles replaces whatever
            // an earlier test left there.
            ClickToObject.ExeptionRect = new Rect[2];
            // MoveObject is the same waypoint the walker follows; ClickDistance 20 covers both the
            // box at z 8 and the zombie at z 12, which lie on the centre-screen line.
            Make<ClickToObject>("Taps", c => { c.Mode = Mod.ClickAndMove; c.MoveObject = waypoint; c.ClickDistance = 20; });
            GameObject box = Thing("Box", new Vector3(0, 1.2f, 8), "TakeItem");
            box.AddComponent<BoxCollider>();
            box.AddComponent<TakeItem>().ItemID = 4;
            Engine.Frame();
            // A tap at the screen centre is expected to pick the box; within 240 frames the player
            // reaches it and takes it as item 4, and ClickDetected is cleared.
            Tap(960, 540);
            Engine.Frames(240);
            Assert.Equal(1, GameStat.Item[4]);
            Assert.False(GameStat.ClickDetected);

            GameObject zombie = Thing("Zombie", new Vector3(0, 1.2f, 12), "Monster");
            zombie.AddComponent<BoxCollider>();
            Monster monster = zombie.AddComponent<Monster>();
            Tap(960, 540);
            Engine.Frames(240);
            // The attack uses DamageOnWeapon[0] = 25, taking the zombie from 100 to 75, and
            // AttackDetected is cleared afterwards.
            Assert.Equal(75, monster.HP);
            Assert.False(GameStat.AttackDetected);
        }
    }
}
