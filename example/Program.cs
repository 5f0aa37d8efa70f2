// Builds one level scene as its file would, plays the engine's and the player's part, prints the results.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.Utility;

// Makes a fresh GameObject with the given name and tag and returns the component of type T added
// to it. The component takes the object's name, and the tag stays "Untagged" unless one is given.
static T Add<T>(string name, string tag = "Untagged") where T : Component, new() { return new GameObject(name) { tag = tag }.AddComponent<T>(); }

// The scene.
Application.platform = RuntimePlatform.Android;
MyGameManager gm = Add<MyGameManager>("GameManager");
gm.CurrentLevel = 8;
// There are eight slots, but only index 7 is filled. With CurrentLevel 8 and levels counted from
// 1, slot 7 is the current level. J5 expects BombPlantingStart to hide its EndPoint child; the
// other slots stay null.
gm.Levels = new GameObject[8];
gm.Levels[7] = new GameObject("Level8");
new GameObject("EndPoint").transform.SetParent(gm.Levels[7].transform);
gm.HeroRender = new GameObject("HeroRender");
// HeroBomb carries the Animator on which J5 expects BombPlantingStart to set Plant; it starts
// hidden.
gm.HeroBomb = Add<Animator>("HeroBomb").gameObject;
gm.HeroBomb.SetActive(false);
gm.BombPlantBtn = new GameObject("BombPlantBtn");
gm.HintPanel = new GameObject("HintPanel");
gm.MainBomb = new GameObject("MainBomb");
gm.BlastParticles = new GameObject("BlastParticles");
gm.PickUp = new GameObject("PickUp");
gm.HintText = Add<Text>("HintText");
UIManager ui = Add<UIManager>("UIManager");
ui.GameplayUI = new GameObject("GameplayUI");
ui.LevelSuccess = new GameObject("LevelSuccess");
ui.LevelFail = new GameObject("LevelFail");
// These start inactive so the prints can show what the run switched on. Inactive objects are also
// skipped by GameObject.Find and by the frame loop.
foreach (GameObject hidden in new[] { gm.HintPanel, gm.MainBomb, gm.BlastParticles, gm.PickUp, ui.LevelSuccess, ui.LevelFail })
	hidden.SetActive(false);

// The body is tagged MyPlayer, while its Hands child below is tagged Player. The body collider is
// sent to the sword, the pick-up and the bomb zone. The hands collider goes to the weapons
// trigger, which J16 expects to react to the Player tag.
PlayerHealth player = Add<PlayerHealth>("Player", "MyPlayer");
player.gameObject.AddComponent<Animator>();
player.gameObject.AddComponent<TPSA_PlayerController>();
Collider playerBody = player.gameObject.AddComponent<Collider>();
Collider playerHands = Add<Collider>("Hands", "Player");
playerHands.transform.SetParent(player.transform);
TPSA_PlayerCamera camera = Add<TPSA_PlayerCamera>("Camera");
// Same order as the tests' BombLevel: index 0 is the camera, index 1 the player.
gm.HERO = new[] { camera.gameObject, player.gameObject };
Add<MiniMapSetTarget>("MiniMap").CameraMov = camera.gameObject;

AssignPArticleList particles = Add<AssignPArticleList>("ParticleList");
particles.particlesList = new GameObject[9];
for (int i = 0; i < 9; i++)
	particles.particlesList[i] = new GameObject("HitSpark" + i);
particles.bloodParticle = new GameObject("Blood");
particles.HitSound = particles.gameObject.AddComponent<AudioSource>();
particles.soundList = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
TPSA_HitParticle hitParticles = Add<TPSA_HitParticle>("HitParticles");
hitParticles.WaterParticle = new GameObject("WaterSplash");

GameObject[] enemies = new GameObject[2];
for (int i = 0; i < 2; i++)
{
	// Enemy0 carries the sword (Prisoner) and Enemy1 throws (EnemyShuriken). They start at x 6 and
	// 12, so at the agent's default speed of 3.5, Enemy0 needs about 1.7 s and Enemy1 about 3.4 s
	// to reach the player at the origin.
	enemies[i] = new GameObject("Enemy" + i) { tag = i == 0 ? "Prisoner" : "EnemyShuriken" };
	enemies[i].transform.position = new Vector3(6 * (i + 1), 0, 0);
	enemies[i].AddComponent<Animator>();
	enemies[i].AddComponent<IsHittingScript>();
	enemies[i].AddComponent<MyEnemyAI>();
	enemies[i].AddComponent<AIEnemyHit>();
	// NavAgentMove asks for an attack within 1 unit of the player; the agent itself still walks
	// right onto the player's position.
	enemies[i].AddComponent<NavMeshAgent>().stoppingDistance = 1;
	enemies[i].AddComponent<NavAgentMove>().FollowObject = player.gameObject;
}
WeaponHit sword = Add<WeaponHit>("Sword");
sword.transform.SetParent(enemies[0].transform);
HeadShot head = Add<HeadShot>("Head");
head.transform.SetParent(enemies[0].transform);
head.HeadShotText = new GameObject("HeadShotText");
Shuriken_Enemy thrower = enemies[1].AddComponent<Shuriken_Enemy>();
thrower.Shuriken = new GameObject("Shuriken");
// The origin is the thrower's own transform, so by J2 the Shuriken clone appears at Enemy1's
// position at throw time.
thrower.Origin = enemies[1].transform;

GameObject chaser = new GameObject("Chaser");
chaser.transform.position = new Vector3(0, 0, 20);
chaser.AddComponent<NavMeshAgent>();
chaser.AddComponent<ThirdPersonCharacter>();
chaser.AddComponent<MyEnemyAI>();
chaser.AddComponent<MyAiCharacter>();
// Set before the first frame. J10 expects HealthManager to keep this starting value as maxHealth,
// so 250 is printed below.
chaser.AddComponent<HealthManager>().health = 250;

BroAi ally = Add<BroAi>("Ally");
ally.gameObject.AddComponent<Animator>();
ally.gameObject.AddComponent<NavMeshAgent>().stoppingDistance = 0.5f;
new GameObject("PCODE").transform.SetParent(ally.transform);
ally.KillPosition = new GameObject[4];
for (int i = 0; i < 4; i++)
{
	ally.KillPosition[i] = new GameObject("KillPosition" + i);
	// Waypoints at x -3, -6, -9 and -12. J6 expects the ally to visit them in order, show PCODE
	// for the first two and switch its agent off after the last.
	ally.KillPosition[i].transform.position = new Vector3(-3 * (i + 1), 0, 0);
}

TPSA_PickObject pickup = Add<TPSA_PickObject>("AmmoBox");
BoxCollider weaponsTrigger = Add<BoxCollider>("WeaponsTrigger");
weaponsTrigger.gameObject.AddComponent<ActivateWeapons>().GM = gm;
Slider slider = Add<Slider>("ShadowSlider");
SetShadow shadow = slider.gameObject.AddComponent<SetShadow>();
shadow.Dss = camera.gameObject.AddComponent<DynamicShadowSettings>();
shadow.tx = Add<Text>("ShadowLabel");
GameObject preSplash = new GameObject("PreSplash");
AudioSource music = Add<AudioSource>("MenuMusic");
SoundAwake1 menuSound = music.gameObject.AddComponent<SoundAwake1>();
menuSound.PreSplash = preSplash;
menuSound.MMC = music.gameObject.AddComponent<MainMenuController>();

BombPlant bomb = Add<BombPlant>("BombZone");
bomb.gameObject.AddComponent<BoxCollider>().enabled = false;
bomb.GM = gm;
bomb.UIM = ui;
bomb.BombTimer = Add<Text>("BombTimer");
bomb.BombTimeObj = bomb.BombTimer.gameObject;
// The timer object starts hidden, and the bomb zone's collider starts disabled.
bomb.BombTimeObj.SetActive(false);

// The player's part, while the engine plays the scene.
Engine.Play(0.02f);
// The platform was set to Android at the top, so J17 expects the menu's Start to leave both
// storage permissions granted.
Console.WriteLine("Storage permissions granted: " + string.Join(", ", AndroidPermissionsManager.Granted) + "; ad SDK " + AudienceNetwork.SdkVersion.Build);
// J14 maps the Wet surface to WaterParticle, so WaterSplash is the expected name.
Console.WriteLine("Chaser's maximum health: " + chaser.GetComponent<HealthManager>().maxHealth + "; hit effect on Wet: " + TPSA_HitParticle.Instance.SelectHitParticle("Wet").name);
preSplash.SetActive(false);
// J12 expects the shadow distance to follow the slider value, so 35 is printed after the next
// second.
slider.value = 35;
// Faces along (1, 0, 1): the half angle is 22.5°, giving (0, 0.383, 0, 0.924). The minimap check
// compares all four values exactly.
camera.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 1));
// This is the first Player-tagged touch, so J16 expects the trigger's BoxCollider to switch off
// and the last print of this block to show False.
weaponsTrigger.gameObject.SendMessage("OnTriggerEnter", playerHands);
// By J15 a MyPlayer-tagged body shows the pick-up button and stores AmmoBox as the controller's
// PickObject. The button hides again 3 s later, which the check after the throw sees.
pickup.gameObject.SendMessage("OnTriggerStay", playerBody);
Console.WriteLine("Pickup button shown: " + gm.PickUp.activeSelf + ", pick object " + player.GetComponent<TPSA_PlayerController>().PickObject.name);
Engine.Play(1);
Console.WriteLine("Menu music playing: " + music.isPlaying + " at volume " + music.volume);
Console.WriteLine(shadow.tx.text + ", shadow distance " + shadow.Dss.minShadowDistance);
Console.WriteLine("Minimap turned with the camera: " + GameObject.Find("MiniMap").transform.rotation.Equals(camera.transform.rotation));
Console.WriteLine("Weapons trigger still on: " + weaponsTrigger.enabled);

// Plays frame by frame until Enemy0's first swing. J1 places that 2 to 4 s into play, once the
// enemy stands on the player.
while (!enemies[0].GetComponent<IsHittingScript>().isHitting)
	Engine.Play(0.02f);
Console.WriteLine("Enemy0 swings: Attack1 " + enemies[0].GetComponent<Animator>().GetBool("Attack1"));
// Sent at once, while isHitting is still on (J1 keeps it for 0.8 s). By J3 the hit takes 20, so
// health 100 becomes 80, with GettingHit and the hit sound on.
sword.gameObject.SendMessage("OnTriggerEnter", playerBody);
Console.WriteLine("Player struck: health " + player.CurrentHealth + ", GettingHit " + player.GetComponent<Animator>().GetBool("GettingHit") + ", hit sound " + particles.HitSound.isPlaying);
while (!enemies[1].GetComponent<Animator>().GetBool("Throw_Shuriken"))
	Engine.Play(0.02f);
// No clone exists at the frame Throw_Shuriken is set; J2 expects one 0.5 s later.
Engine.Play(0.5f);
Console.WriteLine("Enemy1 threw: " + GameObject.Find("Shuriken(Clone)").name);
Console.WriteLine("Pickup button shown after 3 s: " + gm.PickUp.activeSelf);

// The amount does not matter. By J7 a head hit kills the parent enemy at once and leaves a
// HeadShotText clone, which is removed 3 s later during the Play below. DieEnemy also turns
// Enemy0's agent off, so it stops following.
head.gameObject.SendMessage("EnemyDamage", 40f);
Console.WriteLine("Head shot: Enemy0 dead " + enemies[0].GetComponent<MyEnemyAI>().isDead + ", marker " + GameObject.Find("HeadShotText(Clone)").name);
Engine.Play(3);
Console.WriteLine("Chaser's distance to the player: " + Vector3.Distance(chaser.transform.position, player.transform.position));
Console.WriteLine("Ally at x " + ally.transform.position.x + ", PCODE shown " + ally.transform.Find("PCODE").gameObject.activeSelf + ", agent on " + ally.GetComponent<NavMeshAgent>().enabled);

bomb.BombPlantingStart();
Console.WriteLine("Bomb planting: hero shown " + gm.HeroRender.activeSelf + ", controls " + camera.CanControll);
Engine.Play(14);
Console.WriteLine("Hint: " + gm.HintText.text + " (time scale " + Time.timeScale + ")");
gm.HintOK();
// The player enters the zone after the hint is dismissed; J5 times the blast 10 s from here.
bomb.gameObject.SendMessage("OnTriggerStay", playerBody);
for (int second = 0; second < 10; second++)
{
	// Leaving at second 5, before the blast, is the case J5 expects to end in LevelSuccess.
	// Staying would give LevelFail and zero health on level 8.
	if (second == 5)
		bomb.gameObject.SendMessage("OnTriggerExit", playerBody);
	Engine.Play(1);
	Console.WriteLine("Bomb timer: " + bomb.BombTimer.text);
}
Console.WriteLine("Blast: " + gm.BlastParticles.activeSelf + ", level success " + ui.LevelSuccess.activeSelf + ", level fail " + ui.LevelFail.activeSelf + ", player health " + player.CurrentHealth);
