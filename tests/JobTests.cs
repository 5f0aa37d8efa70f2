/*
 * Checks the game's scripts one job at a time. Each test builds just the objects a job needs,
 * drives them through SendMessage and direct calls, and advances game time in 0.02 s frames with
 * Engine.Play or PlayUntil, asserting on fields, Animator bools and which objects are active.
 * xUnit makes a new instance per test, so the constructor's Engine.Reset clears objects, pending
 * waits and destroys, time, timeScale, PlayerPrefs and platform before each one. Tests that loop
 * over cases reset again for each case. Player, Enemy and BombLevel assemble the shared pieces.
 * AndroidPermissionsManager's static state survives Reset, so J17 sets it itself.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityStandardAssets.Characters.ThirdPerson;
using UnityStandardAssets.Utility;
using Xunit;

// A test a job of shared/JOBS.md, built as the scene would and played through the stand-in's frame loop.
public class JobTests
{
	/// <summary>
	/// The two storage permissions that J17 expects in Granted, write first, then read.
	/// </summary>
	const string Write = "android.permission.WRITE_EXTERNAL_STORAGE", Read = "android.permission.READ_EXTERNAL_STORAGE";

	public JobTests()
	{
		Engine.Reset();
	}

	// Plays frames until done or max seconds; returns the seconds played.
	static float PlayUntil(Func<bool> done, float max)
	{
		// done is checked before each frame, so a condition already true plays nothing and returns
		// 0. Otherwise it returns about the seconds played (50 frames give about 1.0), and a
		// condition never met stops at about max.
		float t = 0;
		for (; !done() && t < max; t += Time.fixedDeltaTime)
			Engine.Play(Time.fixedDeltaTime);
		return t;
	}

	static GameObject Player()
	{
		// Stands at the origin, tagged MyPlayer. Its Collider is what tests pass to triggers as
		// the body, and PlayerHealth sets PersonDead on this Animator.
		GameObject player = new GameObject("Player") { tag = "MyPlayer" };
		player.AddComponent<Animator>();
		player.AddComponent<PlayerHealth>();
		player.AddComponent<Collider>();
		return player;
	}

	static GameObject Enemy(GameObject player, string tag = "Prisoner")
	{
		// A GameManager comes with each enemy; J1_NoSwingWhenBlocked finds it by name to set
		// CarActivated.
		new GameObject("GameManager").AddComponent<MyGameManager>();
		GameObject enemy = new GameObject("Enemy") { tag = tag };
		// Five units from the player at speed 5 means 0.1 per frame, so the enemy stands on the
		// player after 50 frames, 1 s of unpaused play.
		enemy.transform.position = new Vector3(5, 0, 0);
		enemy.AddComponent<Animator>();
		enemy.AddComponent<IsHittingScript>();
		enemy.AddComponent<MyEnemyAI>();
		enemy.AddComponent<AIEnemyHit>();
		NavMeshAgent agent = enemy.AddComponent<NavMeshAgent>();
		agent.speed = 5;
		agent.stoppingDistance = 1;
		enemy.AddComponent<NavAgentMove>().FollowObject = player;
		return enemy;
	}

	[Fact]
	public void J1_EnemyClosesInAndSwings()
	{
		GameObject player = Player();
		GameObject enemy = Enemy(player);
		IsHittingScript hitting = enemy.GetComponent<IsHittingScript>();
		// A paused game counts no cooldown.
		Time.timeScale = 0;
		// At time scale 0 each frame adds 0 to game time and skips FixedUpdate, so these 200
		// frames move nothing and end no wait.
		Engine.Play(4);
		Time.timeScale = 1;
		Engine.Play(1.2f);
		// The 1.2 s covers the 1 s walk, so the positions match exactly.
		Assert.Equal(player.transform.position, enemy.transform.position);
		// The first swing must come 2 to 4.05 s after unpausing, counting the 1.2 s already
		// played.
		Assert.InRange(1.2f + PlayUntil(() => hitting.isHitting, 4), 2f, 4.05f);
		Assert.True(enemy.GetComponent<Animator>().GetBool("Attack1"));
		// isHitting lasts 0.8 s: still on after 0.78 s, off one frame later, with Attack1 cleared
		// too.
		Engine.Play(0.78f);
		Assert.True(hitting.isHitting);
		Engine.Play(0.02f);
		Assert.False(hitting.isHitting);
		Assert.False(enemy.GetComponent<Animator>().GetBool("Attack1"));
	}

	[Fact]
	public void J1_NoSwingWhenBlocked()
	{
		// Each blocker still lets the swing cycle set isHitting but must keep Attack1 off.
		Action<GameObject, GameObject>[] blocked = {
			(p, e) => GameObject.Find("GameManager").GetComponent<MyGameManager>().CarActivated = true,
			(p, e) => p.GetComponent<PlayerHealth>().Herodie = true,
			(p, e) => e.GetComponent<MyEnemyAI>().isDead = true,
			(p, e) => e.GetComponent<MyEnemyAI>().CanHit = false,
		};
		foreach (Action<GameObject, GameObject> block in blocked)
		{
			Engine.Reset();
			GameObject player = Player();
			GameObject enemy = Enemy(player);
			IsHittingScript hitting = enemy.GetComponent<IsHittingScript>();
			block(player, enemy);
			PlayUntil(() => hitting.isHitting, 5);
			Assert.True(hitting.isHitting);
			Assert.False(enemy.GetComponent<Animator>().GetBool("Attack1"));
			// The cooldown restarted: cleared 0.8 s later and not set again within 2 s.
			Engine.Play(1.9f);
			Assert.False(hitting.isHitting);
		}
		// Nothing with a dead Player or a bat.
		foreach (bool bat in new[] { false, true })
		{
			Engine.Reset();
			GameObject player = Player();
			GameObject enemy = Enemy(player);
			// bat and PersonDead are paired inverted, so each run has exactly one of the two
			// blockers.
			enemy.GetComponent<AIEnemyHit>().hasBat = bat;
			player.GetComponent<Animator>().SetBool("PersonDead", !bat);
			Engine.Play(5);
			Assert.False(enemy.GetComponent<IsHittingScript>().isHitting);
		}
	}

	[Fact]
	public void J2_ShurikenEnemyThrows()
	{
		GameObject enemy = Enemy(Player(), "EnemyShuriken");
		Shuriken_Enemy thrower = enemy.AddComponent<Shuriken_Enemy>();
		thrower.Shuriken = new GameObject("Shuriken");
		thrower.Origin = new GameObject("Origin").transform;
		thrower.Origin.position = new Vector3(1, 2, 3);
		// Waits for the throw flag; at that frame the clone must not exist yet.
		PlayUntil(() => enemy.GetComponent<Animator>().GetBool("Throw_Shuriken"), 5);
		Assert.Null(GameObject.Find("Shuriken(Clone)"));
		Engine.Play(0.5f);
		// The clone appears at Origin's position (1, 2, 3), not at the enemy's (5, 0, 0).
		Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Shuriken(Clone)").transform.position);
	}

	[Fact]
	public void J3_EnemyWeaponStrikesThePlayer()
	{
		GameObject player = Player();
		// Three units along x, so the spark and blood positions expected below, (3, 2, 0), are the
		// player's raised by 2.
		player.transform.position = new Vector3(3, 0, 0);
		Collider body = player.GetComponent<Collider>();
		PlayerHealth health = player.GetComponent<PlayerHealth>();
		GameObject enemy = new GameObject("Enemy") { tag = "Prisoner" };
		IsHittingScript hitting = enemy.AddComponent<IsHittingScript>();
		enemy.AddComponent<AIEnemyHit>();
		GameObject sword = new GameObject("Sword");
		sword.transform.SetParent(enemy.transform);
		sword.AddComponent<WeaponHit>().hasBat = true;
		AssignPArticleList list = new GameObject("ParticleList").AddComponent<AssignPArticleList>();
		list.particlesList = new GameObject[9];
		for (int i = 0; i < 9; i++)
			list.particlesList[i] = new GameObject("Spark");
		list.bloodParticle = new GameObject("Blood");
		list.HitSound = list.gameObject.AddComponent<AudioSource>();
		list.soundList = new[] { new AudioClip(), new AudioClip(), new AudioClip() };
		// One frame, so the scripts' Awake and Start run before the triggers.
		Engine.Play(0.02f);

		// isHitting is still false, so this touch must do no damage.
		sword.SendMessage("OnTriggerEnter", body);
		Assert.Equal(100, health.CurrentHealth);
		hitting.isHitting = true;
		// Even mid-swing, an untagged wall must not play the hit sound.
		sword.SendMessage("OnTriggerEnter", new GameObject("Wall").AddComponent<Collider>());
		Assert.False(list.HitSound.isPlaying);

		// A swing landing on the body takes 20, so 100 becomes 80.
		sword.SendMessage("OnTriggerEnter", body);
		Assert.Equal(80, health.CurrentHealth);
		Assert.Equal(new Vector3(3, 2, 0), GameObject.Find("Spark(Clone)").transform.position);
		Assert.Equal(new Vector3(3, 2, 0), GameObject.Find("Blood(Clone)").transform.position);
		Assert.True(list.HitSound.isPlaying);
		Assert.True(player.GetComponent<Animator>().GetBool("GettingHit"));
		Engine.Play(0.7f);
		Assert.False(player.GetComponent<Animator>().GetBool("GettingHit"));
		// A hit 0.7 s after the first is ignored, while the one below, 0.8 s after it, lands.
		sword.SendMessage("OnTriggerEnter", body);
		Assert.Equal(80, health.CurrentHealth);

		Engine.Play(0.1f);
		// With 20 left, the next 20 brings health to exactly 0, which PlayerHealth counts as
		// death; the enemy's AIEnemyHit must then be disabled.
		health.CurrentHealth = 20;
		sword.SendMessage("OnTriggerEnter", body);
		Assert.True(health.Herodie);
		Assert.True(player.GetComponent<Animator>().GetBool("PersonDead"));
		Assert.False(enemy.GetComponent<AIEnemyHit>().enabled);
	}

	static (MyGameManager gm, UIManager ui, BombPlant bomb) BombLevel(int level)
	{
		MyGameManager gm = new GameObject("GameManager").AddComponent<MyGameManager>();
		gm.CurrentLevel = level;
		gm.HeroRender = new GameObject("HeroRender");
		gm.HeroBomb = new GameObject("HeroBomb").AddComponent<Animator>().gameObject;
		// BombPlantBtn, MainBomb and, further down, BombTimeObj all share one Props object.
		gm.BombPlantBtn = gm.MainBomb = new GameObject("Props");
		gm.HintPanel = new GameObject("HintPanel");
		gm.HintPanel.SetActive(false);
		gm.BlastParticles = new GameObject("BlastParticles");
		gm.BlastParticles.SetActive(false);
		gm.HintText = gm.gameObject.AddComponent<Text>();
		gm.Levels = new GameObject[8];
		gm.Levels[level - 1] = new GameObject("Level");
		new GameObject("EndPoint").transform.SetParent(gm.Levels[level - 1].transform);
		gm.HERO = new[] { new GameObject("Camera").AddComponent<TPSA_PlayerCamera>().gameObject, Player() };
		gm.HERO[1].AddComponent<TPSA_PlayerController>();
		UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
		ui.GameplayUI = new GameObject("GameplayUI");
		ui.LevelSuccess = new GameObject("LevelSuccess");
		ui.LevelSuccess.SetActive(false);
		ui.LevelFail = new GameObject("LevelFail");
		ui.LevelFail.SetActive(false);
		BombPlant bomb = new GameObject("BombZone").AddComponent<BombPlant>();
		bomb.gameObject.AddComponent<BoxCollider>().enabled = false;
		bomb.GM = gm;
		bomb.UIM = ui;
		bomb.BombTimer = bomb.gameObject.AddComponent<Text>();
		bomb.BombTimeObj = gm.MainBomb;
		Engine.Play(0.02f);
		return (gm, ui, bomb);
	}

	[Fact]
	public void J5_BombPlantingLevel()
	{
		(MyGameManager gm, UIManager ui, BombPlant bomb) = BombLevel(8);
		GameObject player = gm.HERO[1];
		// Starting the plant must hide the hero render, the level's EndPoint and the gameplay UI.
		// It must also take control from the player and set Plant on the bomb animator.
		bomb.BombPlantingStart();
		Assert.False(gm.HeroRender.activeSelf);
		Assert.False(gm.Levels[7].transform.Find("EndPoint").gameObject.activeSelf);
		Assert.False(ui.GameplayUI.activeSelf);
		Assert.False(player.GetComponent<TPSA_PlayerController>().CanControll);
		Assert.True(gm.HeroBomb.GetComponent<Animator>().GetBool("Plant"));
		// The hint comes exactly 14 s in: not at 13.9 but at 14.0, with the game paused at time
		// scale 0.
		Engine.Play(13.9f);
		Assert.False(gm.HintPanel.activeSelf);
		Engine.Play(0.1f);
		Assert.Equal("Move out from Bomb Range!", gm.HintText.text);
		Assert.True(gm.HintPanel.activeSelf);
		Assert.Equal(0, Time.timeScale);
		// While paused, 20 s of frames add no game time, so the timer never starts and nothing
		// blows up.
		Engine.Play(20);
		Assert.Null(bomb.BombTimer.text);
		Assert.False(gm.BlastParticles.activeSelf);

		gm.HintOK();
		Assert.False(gm.HintPanel.activeSelf);
		bomb.gameObject.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
		// Counted from entering the zone, 0.1 s shows "09". The blast lands at 0.1 + 9.88 + 0.02 =
		// 10 s with "00", and LevelSuccess follows because the player left.
		Engine.Play(0.1f);
		Assert.Equal("09", bomb.BombTimer.text);
		bomb.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
		Engine.Play(9.88f);
		Assert.False(gm.BlastParticles.activeSelf);
		Engine.Play(0.02f);
		Assert.Equal("00", bomb.BombTimer.text);
		Assert.True(gm.BlastParticles.activeSelf);
		Assert.True(ui.LevelSuccess.activeSelf);
	}

	[Fact]
	public void J5_OnlyLevel8TracksThePlayerInTheZone()
	{
		// Same run with the player never leaving the zone. Level 8 ends in LevelFail with health
		// 0; level 3 ends in LevelSuccess with health left at 100.
		foreach (int level in new[] { 8, 3 })
		{
			Engine.Reset();
			(MyGameManager gm, UIManager ui, BombPlant bomb) = BombLevel(level);
			bomb.BombPlantingStart();
			Engine.Play(14);
			gm.HintOK();
			bomb.gameObject.SendMessage("OnTriggerStay", gm.HERO[1].GetComponent<Collider>());
			Engine.Play(10);
			Assert.Equal(level == 8, ui.LevelFail.activeSelf);
			Assert.Equal(level != 8, ui.LevelSuccess.activeSelf);
			Assert.Equal(level == 8 ? 0 : 100, gm.HERO[1].GetComponent<PlayerHealth>().CurrentHealth);
		}
	}

	[Fact]
	public void J6_AllyWalksItsWaypoints()
	{
		GameObject ally = new GameObject("Ally");
		ally.AddComponent<Animator>();
		NavMeshAgent agent = ally.AddComponent<NavMeshAgent>();
		// Speed 10 with waypoints 10 units apart along x gives about 1 s of walking per leg,
		// inside PlayUntil's 3 s.
		agent.speed = 10;
		agent.stoppingDistance = 0.5f;
		GameObject pcode = new GameObject("PCODE");
		pcode.transform.SetParent(ally.transform);
		BroAi bro = ally.AddComponent<BroAi>();
		bro.KillPosition = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			bro.KillPosition[i] = new GameObject("KillPosition");
			bro.KillPosition[i].transform.position = new Vector3(10 * (i + 1), 0, 0);
			// Each waypoint faces a different way, LookRotation of (1, 0, i); i = 0 gives (0,
			// 0.707, 0, 0.707).
			bro.KillPosition[i].transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, i));
		}
		for (int k = 0; k < 4; k++)
		{
			// A leg ends when the ally takes the waypoint's rotation. By then it must also stand
			// on the waypoint, with PCODE shown only on the first two legs.
			PlayUntil(() => ally.transform.rotation.Equals(bro.KillPosition[k].transform.rotation), 3);
			Assert.Equal(bro.KillPosition[k].transform.rotation, ally.transform.rotation);
			Assert.Equal(bro.KillPosition[k].transform.position, ally.transform.position);
			Assert.Equal(k < 2, pcode.activeSelf);
		}
		Assert.False(agent.enabled);
	}

	[Fact]
	public void J7_HeadShot()
	{
		GameObject enemy = new GameObject("Enemy");
		MyEnemyAI ai = enemy.AddComponent<MyEnemyAI>();
		GameObject head = new GameObject("Head");
		head.transform.SetParent(enemy.transform);
		head.transform.position = new Vector3(0, 2, 0);
		head.AddComponent<HeadShot>().HeadShotText = new GameObject("HeadShotText");
		// The head is at (0, 2, 0). The first 30 must kill the parent enemy outright and put a
		// HeadShotText clone at the head.
		Engine.Play(0.02f);
		head.SendMessage("EnemyDamage", 30f);
		Assert.True(ai.isDead);
		Assert.Equal(new Vector3(0, 2, 0), GameObject.Find("HeadShotText(Clone)").transform.position);
		head.SendMessage("EnemyDamage", 30f);
		// The second hit leaves health at 0.
		Assert.Equal(0, ai.health);
		// The marker appeared at game time 0.02 and lasts 3 s: still present at 3.00, gone at
		// 3.02.
		Engine.Play(2.98f);
		Assert.NotNull(GameObject.Find("HeadShotText(Clone)"));
		Engine.Play(0.02f);
		Assert.Null(GameObject.Find("HeadShotText(Clone)"));
	}

	[Fact]
	public void J8_EnemyChasesThePlayer()
	{
		Player().transform.position = new Vector3(10, 0, 0);
		GameObject enemy = new GameObject("Enemy");
		MyEnemyAI ai = enemy.AddComponent<MyEnemyAI>();
		enemy.AddComponent<NavMeshAgent>();
		enemy.AddComponent<ThirdPersonCharacter>();
		MyAiCharacter chaser = enemy.AddComponent<MyAiCharacter>();
		// After 1.02 s the chaser must face +x, toward the player at (10, 0, 0).
		Engine.Play(1.02f);
		Assert.Equal(Quaternion.LookRotation(new Vector3(1, 0, 0)), enemy.transform.rotation);
		GameObject other = new GameObject("Other");
		other.transform.position = new Vector3(0, 0, -5);
		// Retargeted to (0, 0, -5), it must stand exactly there within 5 s.
		chaser.SetTarget(other.transform);
		Engine.Play(5);
		Assert.Equal(other.transform.position, enemy.transform.position);
		// Once dead, the loop stops.
		ai.isDead = true;
		Engine.Play(1);
		// Once dead, retargeting to the player must not move it.
		chaser.SetTarget(GameObject.Find("Player").transform);
		Engine.Play(3);
		Assert.Equal(other.transform.position, enemy.transform.position);
	}

	[Fact]
	public void J9_EnemyTakesDamage()
	{
		MyEnemyAI ai = new GameObject("Enemy").AddComponent<MyEnemyAI>();
		NavMeshAgent agent = ai.gameObject.AddComponent<NavMeshAgent>();
		// 60 leaves 40 and the enemy alive. Another 40 reaches exactly 0, which counts as death
		// and turns the agent off.
		ai.EnemyDamage(60);
		Assert.Equal(40, ai.health);
		Assert.False(ai.isDead);
		ai.EnemyDamage(40);
		Assert.True(ai.isDead);
		Assert.False(agent.enabled);
	}

	[Fact]
	public void J10_StartingHealthKeptAsMaximum()
	{
		HealthManager manager = new GameObject("Boss").AddComponent<HealthManager>();
		// Set before the first frame; after that frame HealthManager must report 500 as maxHealth.
		manager.health = 500;
		Engine.Play(0.02f);
		Assert.Equal(500, manager.maxHealth);
	}

	[Fact]
	public void J11_MinimapTurnsWithTheCamera()
	{
		GameObject camera = new GameObject("Camera");
		new GameObject("MiniMap").AddComponent<MiniMapSetTarget>().CameraMov = camera;
		// (1, 0, 1) gives (0, 0.383, 0, 0.924). One frame later the minimap must hold the same
		// four values exactly.
		camera.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 1));
		Engine.Play(0.02f);
		Assert.Equal(camera.transform.rotation, GameObject.Find("MiniMap").transform.rotation);
	}

	[Fact]
	public void J12_ShadowDistanceSlider()
	{
		GameObject sliderObject = new GameObject("ShadowSlider");
		Slider slider = sliderObject.AddComponent<Slider>();
		SetShadow shadow = sliderObject.AddComponent<SetShadow>();
		shadow.Dss = new GameObject("Camera").AddComponent<DynamicShadowSettings>();
		shadow.tx = new GameObject("Label").AddComponent<Text>();
		// Set before the first frame; one frame is enough for the shadow distance to follow it.
		slider.value = 42;
		Engine.Play(0.02f);
		Assert.Equal(42, shadow.Dss.minShadowDistance);
		Assert.Equal("Shadow value: 42", shadow.tx.text);
	}

	[Fact]
	public void J13_MenuMusicAfterTheSplashUnlessSoundIsOff()
	{
		GameObject splash = new GameObject("PreSplash");
		AudioSource music = new GameObject("Menu").AddComponent<AudioSource>();
		// Volume starts at 0, so the check below shows it raised to 1 once the music starts.
		music.volume = 0;
		music.gameObject.AddComponent<SoundAwake1>().PreSplash = splash;
		// Two seconds with the splash still active must give no music.
		Engine.Play(2);
		Assert.False(music.isPlaying);
		splash.SetActive(false);
		Engine.Play(1);
		Assert.True(music.isPlaying);
		Assert.Equal(1, music.volume);

		// Silent with Sound off; nothing at all without a PreSplash.
		PlayerPrefs.SetInt("Sound", 0);
		AudioSource soundOff = new GameObject("Menu").AddComponent<AudioSource>();
		soundOff.gameObject.AddComponent<SoundAwake1>().PreSplash = splash;
		AudioSource noSplash = new GameObject("Menu").AddComponent<AudioSource>();
		noSplash.volume = 0;
		// Without a PreSplash nothing may happen: no play, and volume stays at 0.
		noSplash.gameObject.AddComponent<SoundAwake1>();
		Engine.Play(2);
		Assert.False(soundOff.isPlaying);
		Assert.False(noSplash.isPlaying);
		Assert.Equal(0, noSplash.volume);
	}

	[Fact]
	public void J14_HitEffectBySurface()
	{
		TPSA_HitParticle particles = new GameObject("HitParticles").AddComponent<TPSA_HitParticle>();
		particles.BodyParticle = new GameObject("Body");
		particles.WaterParticle = new GameObject("Water");
		particles.BoxParticle = new GameObject("Box");
		// One frame runs first so that Instance is set. Enemy and Body give BodyParticle, Carpet
		// gives BoxParticle, Wet gives WaterParticle, and an unknown surface such as Grass gives
		// null.
		Engine.Play(0.02f);
		Assert.Same(particles.BodyParticle, TPSA_HitParticle.Instance.SelectHitParticle("Enemy"));
		Assert.Same(particles.BodyParticle, TPSA_HitParticle.Instance.SelectHitParticle("Body"));
		Assert.Same(particles.BoxParticle, TPSA_HitParticle.Instance.SelectHitParticle("Carpet"));
		Assert.Same(particles.WaterParticle, TPSA_HitParticle.Instance.SelectHitParticle("Wet"));
		Assert.Null(TPSA_HitParticle.Instance.SelectHitParticle("Grass"));
	}

	[Fact]
	public void J15_PickupPrompt()
	{
		MyGameManager gm = new GameObject("GameManager").AddComponent<MyGameManager>();
		gm.PickUp = new GameObject("PickUp");
		gm.PickUp.SetActive(false);
		TPSA_PickObject pick = new GameObject("Ammo").AddComponent<TPSA_PickObject>();
		GameObject player = Player();
		TPSA_PlayerController controller = player.AddComponent<TPSA_PlayerController>();
		Engine.Play(0.02f);
		// An untagged collider must not show the prompt; the player's MyPlayer-tagged body must.
		pick.gameObject.SendMessage("OnTriggerStay", new GameObject("Rock").AddComponent<Collider>());
		Assert.False(gm.PickUp.activeSelf);
		pick.gameObject.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
		Assert.True(controller.CanPickup);
		Assert.Same(pick, controller.PickObject);
		Assert.True(gm.PickUp.activeSelf);
		// The prompt hides 3 s after the touch: still shown at 2.98, gone at 3.00.
		Engine.Play(2.98f);
		Assert.True(gm.PickUp.activeSelf);
		Engine.Play(0.02f);
		Assert.False(gm.PickUp.activeSelf);
	}

	[Fact]
	public void J16_WeaponsTriggerSpentOnFirstTouch()
	{
		GameObject trigger = new GameObject("WeaponsTrigger");
		BoxCollider box = trigger.AddComponent<BoxCollider>();
		trigger.AddComponent<ActivateWeapons>();
		// No frame is played; SendMessage alone reaches OnTriggerEnter. A Prisoner-tagged collider
		// leaves the box on, and the first Player-tagged one turns it off.
		trigger.SendMessage("OnTriggerEnter", new GameObject("Enemy") { tag = "Prisoner" }.AddComponent<Collider>());
		Assert.True(box.enabled);
		trigger.SendMessage("OnTriggerEnter", new GameObject("Hero") { tag = "Player" }.AddComponent<Collider>());
		Assert.False(box.enabled);
	}

	[Fact]
	public void J17_StoragePermissionsAtTheMainMenu()
	{
		// Debug.Log writes to Console.Error, so a StringWriter takes its place to capture the log.
		// The finally block restores it even when an assert fails.
		TextWriter console = Console.Error;
		StringWriter log = new StringWriter();
		Console.SetError(log);
		try
		{
			// Granted is static and survives Engine.Reset, so it is emptied here. With UserGrants
			// true, every request is answered with a grant.
			AndroidPermissionsManager.Granted.Clear();
			AndroidPermissionsManager.UserGrants = true;
			new GameObject("MainMenu").AddComponent<MainMenuController>();
			// On the default platform after Reset, Start must request nothing.
			Engine.Play(0.02f);
			Assert.Empty(AndroidPermissionsManager.Granted);

			Application.platform = RuntimePlatform.Android;
			new GameObject("MainMenu").AddComponent<MainMenuController>();
			Engine.Play(0.02f);
			Assert.Equal(new[] { Write, Read }, AndroidPermissionsManager.Granted);
			Assert.Contains("permissions granted", log.ToString());

			// With write granted, read is not asked for.
			AndroidPermissionsManager.Granted.Remove(Read);
			new GameObject("MainMenu").AddComponent<MainMenuController>();
			Engine.Play(0.02f);
			Assert.False(AndroidPermissionsManager.IsPermissionGranted(Read));
		}
		finally
		{
			Console.SetError(console);
		}
	}
}
