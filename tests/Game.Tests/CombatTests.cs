/*
 * Checks shooting, melee, weapon switching, equipping, spawning and damage, building each scene by
 * hand from small helpers and stepping frames. Shooter makes the player, an FPS-mode camera at
 * height 1.5 carrying the CharacterInteractor, and one particle object used for every effect, and
 * it clears static state left by earlier tests. Target places a collider at the same height
 * straight ahead on z, so the camera's forward line runs through it and the nearest active target
 * is expected to be hit. Weapons and Arm fill the WeaponCotrol slots from inside Make's setup
 * callback, and GameStat.ButtonPressed drives input: 0 fires, 1 switches.
 */
using System;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class CombatTests : World
    {
        static CharacterInteractor Shooter()
        {
            GameObject player = Thing("Player", Vector3.zero, "Player");
            player.AddComponent<CharacterController>();
            GameStat.FindPlayer();
            GameStat.FPSGame = true;
            // RayObj is static and may still point at an object from an earlier test, so it is
            // cleared.
            CharacterInteractor.RayObj = null;
            GameObject fx = new GameObject("Fx");
            fx.AddComponent<ParticleSystem>();
            fx.AddComponent<FireballFly>();
            // One object serves as fire ball, explosion, dust and blood, so every effect the tests
            // inspect is a ParticleSystem with a FireballFly.
            Make<Fireballs>("Effects", f => f.FireBall = f.Explosion = f.Dust = f.Blood = fx);
            // CurrentEffect is a static array; clearing it zeroes every entry left by earlier
            // tests.
            Array.Clear(Fireballs.CurrentEffect);
            // The camera is at height 1.5, the same as every Target, so a target placed only along
            // z lies on the camera's forward line.
            GameObject cam = Thing("Camera", new Vector3(0, 1.5f, 0), "MainCamera");
            cam.AddComponent<Camera>();
            return cam.AddComponent<CharacterInteractor>();
        }

        static T Target<T>(string name, float z, string tag = "Untagged") where T : Component
        {
            GameObject go = Thing(name, new Vector3(0, 1.5f, z), tag);
            go.AddComponent<BoxCollider>();
            return go.AddComponent<T>();
        }

        static WeaponCotrol Weapons(CharacterInteractor shooter, Action<WeaponCotrol.AllWeapons[]> set)
        {
            GameObject flash = new GameObject("Flash");
            flash.AddComponent<ParticleSystem>();
            // The flash gets a ParticleSystem for firing to play; the switched-weapon test leaves
            // MuzzleFlash unset to show that firing works without one.
            return Make<WeaponCotrol>("Weapons", w => { w.PlayerInteractor = shooter.gameObject; w.MuzzleFlash = flash; set(w.Weapons); });
        }

        /// <summary>
        /// ItemID is the GameStat.Item index that marks the weapon as owned, and it is the value
        /// WeaponInUse reports once the slot is taken up.
        /// </summary>
        static void Arm(WeaponCotrol.AllWeapons w, int id, int damage, float reload)
        {
            w.SceneObject = new GameObject("Model " + id);
            w.Hands = new GameObject("Hands " + id);
            w.Hands.AddComponent<Animator>();
            w.ItemID = id;
            w.HitDamage = damage;
            w.ReloadTime = reload;
        }

        [Fact]
        public void OwnedWeaponIsTakenUpAndFiresItsClipThenReloadsFromAmmo()
        {
            CharacterInteractor shooter = Shooter();
            Monster monster = Target<Monster>("Zombie", 10, "Monster");
            // Item[5] owns the pistol and Item[6], which AmmoItems names, holds its 8 rounds.
            GameStat.Item[5] = 1;
            GameStat.Item[6] = 8;
            GameObject pistol = null;
            Weapons(shooter, w =>
            {
                Arm(w[0], 5, 10, 0.5f);
                w[0].AmmoItems = 6;
                w[0].ClipCapacity = 6;
                pistol = w[0].SceneObject;
            });
            // The owned weapon in slot 0 is expected to be taken up on its own in the first frame,
            // with a clip of 6 and its model shown.
            Engine.Frame();
            Assert.Equal(5, GameStat.WeaponInUse);
            Assert.Equal(6, GameStat.ShootsInWeapon);
            Assert.True(pistol.activeSelf);

            GameStat.ButtonPressed[0] = true;
            // Each shot spends one round of Item[6] and takes 10 HP: six shots leave 8 - 6 = 2
            // rounds and HP 100 - 60 = 40, with the clip empty.
            Engine.Frames(226);
            Assert.Equal(0, GameStat.ShootsInWeapon);
            Assert.Equal(2, GameStat.Item[6]);
            Assert.Equal(40, monster.HP);
            // The reload can only fill the clip with the 2 rounds left; firing them ends with no
            // rounds and HP 40 - 20 = 20.
            Engine.Frames(200);
            Assert.Equal(0, GameStat.Item[6]);
            Assert.Equal(0, GameStat.ShootsInWeapon);
            Assert.Equal(20, monster.HP);
        }

        [Fact]
        public void SwitchedWeaponLoadsAndFiresWithItsOwnAmmoAndDamageAtOnceEvenWithoutAFlash()
        {
            CharacterInteractor shooter = Shooter();
            Monster monster = Target<Monster>("Zombie", 10, "Monster");
            GameStat.Item[5] = 1;
            GameStat.Item[7] = 1;
            // Item[7] owns the second weapon, and Item[9], its AmmoItems, holds 5 rounds, fewer
            // than its clip of 6.
            GameStat.Item[9] = 5;
            Make<WeaponCotrol>("Weapons", w =>
            {
                w.PlayerInteractor = shooter.gameObject;
                Arm(w.Weapons[0], 5, 10, 0);
                Arm(w.Weapons[1], 7, 25, 0);
                w.Weapons[0].AmmoItems = 6;
                w.Weapons[1].AmmoItems = 9;
                w.Weapons[1].ClipCapacity = 6;
            });
            Engine.Frame();
            // Holding button 1 for one frame and then releasing it switches to slot 1, whose clip
            // loads 5, all the ammo there is.
            GameStat.ButtonPressed[1] = true;
            Engine.Frame();
            GameStat.ButtonPressed[1] = false;
            Engine.Frame();
            Assert.Equal(5, GameStat.ShootsInWeapon);
            GameStat.ButtonPressed[0] = true;
            // With a reload of 0, one frame of fire gives one 25-damage shot, HP 100 to 75, and
            // spends one round, 5 to 4.
            Engine.Frame();
            Assert.Equal(75, monster.HP);
            Assert.Equal(4, GameStat.Item[9]);
        }

        [Fact]
        public void SpawnedMonsterKeepsItsPrefabsBodyAndTakesTheShotsAimedAtIt()
        {
            CharacterInteractor shooter = Shooter();
            Make<GameStat>("GameStat", g => g.MaxMonstersOnLevel = 1);
            GameObject prefabs = new GameObject("Prefabs");
            // The prefab sits under an inactive parent, so it stays inactive itself; FindWithTag
            // is then expected to return the spawned copy.
            prefabs.SetActive(false);
            GameObject zombie = Thing("Zombie", Vector3.zero, "Monster");
            zombie.transform.parent = prefabs.transform;
            zombie.AddComponent<Monster>();
            BoxCollider body = zombie.AddComponent<BoxCollider>();
            // The prefab gets shapes that differ from the defaults, so the asserts can tell that
            // the copy carries over its box size and controller radius.
            body.center = Vector3.up;
            body.size = new Vector3(1, 2, 1);
            CharacterController legs = zombie.AddComponent<CharacterController>();
            legs.center = Vector3.up;
            legs.radius = 0.3f;
            Respavner spawner = Make<Respavner>("Spawner", r => { r.Monster = zombie; r.transform.position = new Vector3(0, 0, 20); });
            new GameObject("Cube").transform.parent = spawner.transform;
            Engine.Frames(2);
            GameObject spawned = GameObject.FindWithTag("Monster");
            // The spawner stands at z 20 on the camera's line, so one 10-damage shot is expected
            // to take the copy from 100 to 90.
            shooter.Shoot(10);
            Assert.Equal(90, spawned.GetComponent<Monster>().HP);
            Assert.Equal(new Vector3(1, 2, 1), spawned.GetComponent<BoxCollider>().size);
            Assert.Equal(0.3f, spawned.GetComponent<CharacterController>().radius);
        }

        [Fact]
        public void SwitchedToTheKnifeHitsOnlyWhatIsNear()
        {
            CharacterInteractor shooter = Shooter();
            Monster monster = Target<Monster>("Zombie", 8, "Monster");
            GameStat.Item[5] = 1;
            GameStat.Item[7] = 1;
            Animator hands = null;
            Weapons(shooter, w =>
            {
                Arm(w[0], 5, 10, 0.25f);
                Arm(w[1], 7, 30, 0.25f);
                // Slot 1 is a close-combat weapon: firing it sets the hands' State to 1 and
                // reaches only nearby targets.
                w[1].WeaponMode = WeaponCotrol.AllWeapons.ModeWep.CloseCombat;
                hands = w[1].Hands.GetComponent<Animator>();
            });
            Engine.Frame();
            GameStat.ButtonPressed[1] = true;
            Engine.Frame();
            GameStat.ButtonPressed[1] = false;
            Assert.Equal(7, GameStat.WeaponInUse);

            // Frames are stepped before each swing so that the 0.25 reload time has passed.
            Engine.Frames(60);
            GameStat.ButtonPressed[0] = true;
            Engine.Frame();
            GameStat.ButtonPressed[0] = false;
            Assert.Equal(1, hands.GetInteger("State"));
            // At z 8 the monster is out of the knife's reach, so the swing does no damage.
            Assert.Equal(100, monster.HP);
            // Calling OnStateEnter by hand takes the place of the animation playing, and it is
            // expected to put State back to 0 so another swing can start.
            new MeleeAtk().OnStateEnter(hands, default, 0);
            Assert.Equal(0, hands.GetInteger("State"));

            // At z 3 the monster is within reach, and the 30-damage knife takes it from 100 to 70.
            monster.transform.position = new Vector3(0, 1.5f, 3);
            Engine.Frames(20);
            GameStat.ButtonPressed[0] = true;
            Engine.Frame();
            Assert.Equal(70, monster.HP);
        }

        [Fact]
        public void WeaponItemEquipsItsModelAndAPressLaterPutsItAway()
        {
            GameObject bone = new GameObject("RightHand");
            // The button reaches Connector's SetPressedItemInInventory with the value 8 through
            // CallObject, CallFunction and AddVal.
            Make<WItem>("Sword", w => { w.PlaceForItem = "RightHand"; w.ItemPrefab = new GameObject("Blade"); w.ItemID = 8; w.ItemType = ItemT.Sword; });
            Make<Click3DHandler>("Sword button", b =>
            {
                b.CallObject = Make<Connector>("Connector", c => c.PlayerInScene = false).gameObject;
                b.CallFunction = "SetPressedItemInInventory";
                b.AddVal = 8;
            }).SendMessage("Click");
            Engine.Frame();
            // Equipping puts a copy of the Blade under the RightHand bone, sets WeaponInUse to 8
            // and sets weapon type 1 for the sword.
            Assert.Equal(1, bone.transform.childCount);
            Assert.Equal(8, GameStat.WeaponInUse);
            Assert.Equal(1, Connector.CurrentWeaponType);

            // Pressing 8 again right after equipping changes nothing; only after 20 more frames
            // does the same press put the sword away, hiding the blade and setting WeaponInUse and
            // the type to 0.
            Connector.PressedItemInInventory = 8;
            Engine.Frame();
            Assert.Equal(8, GameStat.WeaponInUse);
            Engine.Frames(20);
            Connector.PressedItemInInventory = 8;
            Engine.Frame();
            Assert.False(bone.transform.GetChild(0).gameObject.activeSelf);
            Assert.Equal(0, GameStat.WeaponInUse);
            Assert.Equal(0, Connector.CurrentWeaponType);
        }

        [Fact]
        public void WeaponInUseIsTakenUpOnceItsBoneAppears()
        {
            Make<WItem>("Sword", w => { w.PlaceForItem = "RightHand"; w.ItemPrefab = new GameObject("Blade"); w.ItemID = 8; w.ItemType = ItemT.Sword; });
            // WeaponInUse is set before any RightHand bone exists, so the first frame has nothing
            // to hang the blade on.
            GameStat.WeaponInUse = 8;
            Engine.Frame();
            GameObject bone = new GameObject("RightHand");
            // The bone appears after that first frame, and within 11 more frames the item is
            // expected to find it and show the blade.
            Engine.Frames(11);
            Assert.True(bone.transform.GetChild(0).gameObject.activeSelf);
            Assert.Equal(8, GameStat.WeaponInUse);
            Assert.Equal(1, Connector.CurrentWeaponType);
        }

        [Fact]
        public void DamageReachesThePlayerAndBreaksPropsAndHeadsMultiplyIt()
        {
            CharacterInteractor shooter = Shooter();
            // DamageRes on the player takes the biter's hits; once Car is set, they are expected
            // to land on PlayerCarHP instead of PlayerHP.
            DamageRes res = GameStat.PlayerO.AddComponent<DamageRes>();
            Monster monster = Target<Monster>("Zombie", 30, "Monster");
            // The head is the nearest target, at z 3, and passes its hits to the monster at z 30
            // with a multiplier of 3.
            ZombieHead head = Target<ZombieHead>("Head", 3, "Head");
            head.Monster = monster.gameObject;
            head.DamageMultiplier = 3;
            Destructble crate = Target<Destructble>("Crate", 5);
            Destroyable barrel = Target<Destroyable>("Barrel", 7);
            barrel.HP = 5;
            barrel.DestrObject = new GameObject("Debris");
            // The biter is one unit to the right of the player and hits for 15 in the first frame:
            // 100 - 15 = 85.
            Monster biter = Make<Monster>("Biter", m => { m.Damage = 15; m.transform.position = Vector3.right; });
            Engine.Frame();
            Assert.Equal(85, GameStat.PlayerHP);
            res.Car = true;
            // Over 90 frames with Car set, one 15-point hit goes to the car instead, leaving it at
            // 85.
            Engine.Frames(90);
            Assert.Equal(85, GameStat.PlayerCarHP);
            // The biter is turned off so that it does no more damage while the shots are checked.
            biter.gameObject.SetActive(false);

            shooter.SendMessage("Shoot", 10);
            // The 10-damage shot meets the head first: 10 × 3 = 30, so the monster drops from 100
            // to 70 and the first blood effect plays.
            Assert.Equal(70, monster.HP);
            Assert.True(Fireballs.Bloods[0].GetComponent<ParticleSystem>().isPlaying);
            head.gameObject.SetActive(false);
            // With the head off, the crate at z 5 is next: the first shot leaves it standing and
            // the second breaks it.
            shooter.SendMessage("Shoot", 10);
            Assert.True(crate.gameObject.activeSelf);
            shooter.SendMessage("Shoot", 10);
            Assert.False(crate.gameObject.activeSelf);
            // The barrel has 5 HP, so one 10-damage shot destroys it and a copy of the Debris
            // object is made.
            shooter.SendMessage("Shoot", 10);
            Assert.False(barrel.gameObject.activeSelf);
            Assert.NotNull(GameObject.Find("Debris(Clone)"));
        }

        [Fact]
        public void FireballFliesHitsAMonsterAndExplodes()
        {
            Shooter();
            Monster monster = Target<Monster>("Zombie", 6, "Monster");
            // Skills[5] = 2 is expected to come out as the explosion's start size.
            GameStat.Skills[5] = 2;
            Engine.Frame();
            // Cast from eye height along +z, the fireball heads straight for the monster 6 units
            // ahead; the cast takes MP to 80, and after its flight the hit takes 40 off the
            // monster's HP.
            Fireballs.CastFireBall(Thing("Hand", new Vector3(0, 1.5f, 0)).transform, Vector3.forward, 40);
            Assert.Equal(80, GameStat.PlayerMP);
            Engine.Frames(30);
            Assert.Equal(60, monster.HP);
            ParticleSystem blast = Fireballs.Explosions[0].GetComponent<ParticleSystem>();
            Assert.True(blast.isPlaying);
            Assert.Equal(2, blast.startSize);
            // The blast is expected where the fireball met the monster's collider, between 4.5 and
            // 5.5 on z, short of the monster's centre at 6.
            Assert.InRange(blast.transform.position.z, 4.5f, 5.5f);
        }
    }
}
