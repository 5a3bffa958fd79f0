using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene in statics: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job of src/ played on a small scene by Engine.Step, as the engine would play it.
public class ScriptTests {

	public ScriptTests () {
		Engine.Clear ();
	}

	static TouchZone[] Zones () {
		return Enumerable.Range (0, 9).Select (i => new TouchZone ()).ToArray ();
	}

	static void Wait (int frames) {
		for (int i = 0; i < frames; i++) Engine.Step (0.5f);
	}

	[Fact]
	public void CameraShakesAroundWhereItWasEnabledThenStopsThere () {
		GameObject cam = new GameObject ("Camera");
		Vector3 start = new Vector3 (1, 2, 3);
		cam.transform.position = start;
		CameraShake shake = cam.AddComponent<CameraShake> ();
		shake.shakeDuration = 2;
		for (float left = 1.5f; left >= 0; left -= 0.5f) {
			Wait (1);
			Vector3 p = cam.transform.localPosition;
			Assert.InRange ((p.x - 1) * (p.x - 1) + (p.y - 2) * (p.y - 2) + (p.z - 3) * (p.z - 3), 0, 0.49f);
			Assert.Equal (left, shake.shakeDuration);
		}
		Wait (1);
		Assert.Equal (start, cam.transform.localPosition);
	}

	[Fact]
	public void ControllsOffHidesTheControlsOnlyWhileTheCutsceneAsks () {
		GameObject player = new GameObject ("Player");
		BikeCutscene cutscene = player.AddComponent<BikeCutscene> ();
		ControllsOff off = new GameObject ("ControllsOff").AddComponent<ControllsOff> ();
		off.Player = player;
		GameObject[] controls = { off.Joystick = new GameObject ("Joystick"), off.PlayerCfpp = new GameObject ("Controls"),
			off.Singlefire = new GameObject ("Single"), off.Multiplefire = new GameObject ("Multiple") };
		Wait (1);
		Assert.All (controls, c => Assert.True (c.activeSelf));
		cutscene.controlsoff = true;
		Wait (1);
		Assert.All (controls, c => Assert.False (c.activeSelf));
	}

	static (StatusC, NewHealthBarC) Hero () {
		GameObject hero = new GameObject ("Hero") { tag = "Player" };
		StatusC status = hero.AddComponent<StatusC> ();
		status.maxHealth = 120;
		hero.AddComponent<QuestProgress> ();
		hero.AddComponent<PlayerInputControllerC> ().stamina = 30;
		NewHealthBarC bar = hero.AddComponent<NewHealthBarC> ();
		bar.health = new GameObject ("Health").AddComponent<Image> ();
		bar.power = new GameObject ("Power").AddComponent<Image> ();
		bar.stamina = new GameObject ("Stamina").AddComponent<Image> ();
		return (status, bar);
	}

	[Fact]
	public void HealthBarFillsFromTheStatsAndEmptiesUnderEightPercent () {
		(StatusC status, NewHealthBarC bar) = Hero ();
		status.health = 100;
		Wait (5);
		Assert.Equal (0.5f, bar.health.fillAmount);
		Assert.Equal (0.02f, bar.power.fillAmount, 5);
		Assert.Equal (0.3f, bar.stamina.fillAmount);
		status.health = 15;
		Wait (1);
		Assert.Equal (0f, bar.health.fillAmount);
	}

	[Fact]
	public void PotionHealsFortyButNeverPastMaxHealth () {
		(StatusC status, NewHealthBarC bar) = Hero ();
		GameObject potion = new GameObject ("PotionC");
		Collider rock = new GameObject ("Rock").AddComponent<Collider> ();
		status.health = 50;
		Wait (1);
		bar.gameObject.SendMessage ("OnTriggerEnter", potion.AddComponent<Collider> ());
		Assert.Equal (90, status.health);
		bar.gameObject.SendMessage ("OnTriggerEnter", rock);
		Assert.Equal (90, status.health);
		bar.gameObject.SendMessage ("OnTriggerEnter", Object.Instantiate (potion.GetComponent<Collider> (), Vector3.up, Quaternion.identity));
		Assert.Equal (120, status.health);
	}

	static GameObject[] Intro () {
		GameObject[] parts = { new GameObject ("Canvas"), new GameObject ("Exit"), new GameObject ("MainCam"), new GameObject ("Video") };
		parts [3].SetActive (false);
		PlayVideo play = new GameObject ("Intro").AddComponent<PlayVideo> ();
		play.mainCanvas = parts [0];
		play.Exitscreen = parts [1];
		play.MainCam = parts [2];
		play.Video = parts [3];
		Wait (1);
		return parts.Append (play.gameObject).ToArray ();
	}

	[Fact]
	public void IntroPlaysOnceForSixSecondsThenTheMenuShows () {
		PlayVideo.firstLaunch = true;
		GameObject[] parts = Intro ();
		Assert.Equal (new[] { false, false, false, true, true }, parts.Select (o => o.activeSelf));
		Wait (11);
		Assert.False (parts [0].activeSelf);
		Wait (1);
		Assert.Equal (new[] { true, false, true, false, true }, parts.Select (o => o.activeSelf));
		Engine.Clear ();
		parts = Intro ();
		Assert.Equal (new[] { true, true, true, false, false }, parts.Select (o => o.activeSelf));
	}

	[Fact]
	public void EatButtonShowsWhileThePlayerIsInTheZone () {
		GameObject eat = new GameObject ("Eat");
		new GameObject ("Canvas").AddComponent<CanvasScript> ().eatButton = eat;
		new GameObject ("Questmanager").AddComponent<QuestManager> ();
		GameObject zone = new GameObject ("EatZone");
		zone.AddComponent<PlayerCollision> ();
		GameObject hero = new GameObject ("Hero") { tag = "Player" };
		Collider rock = new GameObject ("Rock").AddComponent<Collider> ();
		Wait (1);
		eat.SetActive (false);
		zone.SendMessage ("OnTriggerEnter", rock);
		Assert.False (eat.activeSelf);
		zone.SendMessage ("OnTriggerEnter", hero.AddComponent<Collider> ());
		Assert.True (eat.activeSelf);
		zone.SendMessage ("OnTriggerExit", rock);
		Assert.True (eat.activeSelf);
		zone.SendMessage ("OnTriggerExit", hero.GetComponent<Collider> ());
		Assert.False (eat.activeSelf);
	}

	[Fact]
	public void OnlyTheSelectedDeathModelIsOn () {
		gameplay.count = 1;
		GameObject[] models = { new GameObject ("Death0"), new GameObject ("Death1"), new GameObject ("Death2") };
		new GameObject ("Death").AddComponent<PlayerDeathModel> ().models = models;
		Wait (1);
		Assert.Equal (new[] { false, true, false }, models.Select (o => o.activeSelf));
	}

	[Fact]
	public void PointerEasesToTheEndThenBackEveryHalfSecond () {
		Pointer pointer = new GameObject ("Pointer").AddComponent<Pointer> ();
		pointer.finalPosition = new Vector3 (0, 1, 0);
		float[] heights = Enumerable.Range (0, 6).Select (i => {
			Engine.Step (0.25f);
			return pointer.transform.localPosition.y;
		}).ToArray ();
		Assert.Equal (new[] { 0.25f, 0.4375f, 0.578125f, 0.43359375f, 0.3251953125f, 0.49389648f }, heights, (a, b) => System.Math.Abs (a - b) < 1e-6);
	}

	[Fact]
	public void WaterShotFiresTwoSecondsAfterJWithACooldown () {
		GameObject hero = new GameObject ("Hero");
		StatusC status = hero.AddComponent<StatusC> ();
		status.addAtk = 5;
		status.addMatk = 7;
		AudioSource audio = hero.AddComponent<AudioSource> ();
		ShootWater shoot = hero.AddComponent<ShootWater> ();
		shoot.powerAnim = new AnimationClip { name = "Power" };
		shoot.anim = new GameObject ("Model").AddComponent<Animator> ();
		shoot.controls = new GameObject ("Joystick");
		EasyJoystick joystick = shoot.controls.AddComponent<EasyJoystick> ();
		shoot.attackPoint = new[] { new GameObject ("AttackPoint") };
		shoot.attackPoint [0].transform.position = new Vector3 (1, 2, 3);
		GameObject prefab = new GameObject ("Water");
		prefab.AddComponent<BulletStatusC> ();
		prefab.SetActive (false);
		shoot.SkillPrefab = prefab.transform;
		shoot.FireSound = new AudioClip ();
		Engine.Step (0.5f, "J");
		Assert.Equal ("Power", shoot.anim.state);
		Wait (3);
		Assert.Equal (5, Engine.objects.Count);
		Wait (1);
		GameObject shot = Engine.objects.Last ();
		BulletStatusC bullet = shot.GetComponent<BulletStatusC> ();
		Assert.Equal ((shot.name, shot.transform.position), ("Water(Clone)", new Vector3 (1, 2, 3)));
		Assert.Equal ((5, 7, "Player", hero), (bullet.str, bullet.matk, bullet.shooterTag, bullet.shooter));
		Assert.Equal ((audio.lastClip, joystick.speed), (shoot.FireSound, new Vector2 (80, 16)));
		shoot.anim.state = null;
		Engine.Step (0.5f);
		Engine.Step (0.25f, "J");
		Assert.Null (shoot.anim.state);
		Wait (1);
		Engine.Step (0.5f, "J");
		Assert.Equal ("Power", shoot.anim.state);
	}

	[Fact]
	public void WeaponSwitchesBetweenAxeAndGun () {
		Weapon weapon = new GameObject ("Weapon").AddComponent<Weapon> ();
		GameObject[] parts = { weapon.Gun = new GameObject ("Gun"), weapon.Axe = new GameObject ("Axe"),
			weapon.AxeOnbutton = new GameObject ("AxeOn"), weapon.GunOnbutton = new GameObject ("GunOn") };
		weapon.PlayerCfpp = new GameObject ("Controls");
		TouchZone[] zones = weapon.PlayerCfpp.AddComponent<TouchController> ().touchZones = Zones ();
		bool[] axe = { false, true, false, true, true, false };
		Wait (1);
		Assert.Equal (axe, parts.Select (o => o.activeSelf).Append (zones [1].shown).Append (zones [8].shown));
		weapon.gameObject.SendMessage ("GunOn", null);
		Assert.Equal (axe.Select (on => !on), parts.Select (o => o.activeSelf).Append (zones [1].shown).Append (zones [8].shown));
		Assert.True (weapon.GunAxe);
		weapon.gameObject.SendMessage ("AxeOn", null);
		Assert.Equal (axe, parts.Select (o => o.activeSelf).Append (zones [1].shown).Append (zones [8].shown));
	}

	[Fact]
	public void FlyingLiftsTheHeroUntilItTouchesGround () {
		GameObject hero = new GameObject ("Hero"), horse = new GameObject ("Horse"), quest = new GameObject ("Questmanager");
		hero.AddComponent<CharacterController> ();
		hero.AddComponent<AttackTriggerC> ().mainModel = horse;
		Animator animator = horse.AddComponent<Animator> ();
		CharacterMotorC motor = hero.AddComponent<CharacterMotorC> ();
		quest.AddComponent<dogsactive> ().players = new[] { hero };
		flying fly = hero.AddComponent<flying> ();
		fly.Questmanager = quest;
		fly.Hero = hero;
		fly.Cameraobj = new GameObject ("Camera");
		VehicleCamera view = fly.Cameraobj.AddComponent<VehicleCamera> ();
		GameObject[] shown = { fly.FlyParticles = new GameObject ("Particles"), fly.btn_up = new GameObject ("Up"), fly.btn_down = new GameObject ("Down"),
			(fly.btn_flyout = new GameObject ("FlyOut").AddComponent<Image> ()).gameObject, (fly.btn_flyin = new GameObject ("FlyIn").AddComponent<Image> ()).gameObject };
		Wait (1);
		hero.SendMessage ("flyingin", null);
		Assert.Equal (new[] { true, true, true, true, false }, shown.Select (o => o.activeSelf));
		Assert.Equal ((1, 1f, 0f, false, 1f), (view.Switch, animator.layerWeights [1], motor.movement.gravity, motor.enabled, hero.transform.position.y));
		float[] heights = new[] { "ups", "ups", "stop", "dows", "dows" }.Select (click => {
			hero.SendMessage (click, null);
			Wait (1);
			return hero.transform.position.y;
		}).ToArray ();
		Assert.Equal (new[] { 2f, 3f, 3f, 2f, 1f }, heights);
		Assert.True (fly.flying_status);
		Wait (1);
		Assert.Equal (new[] { false, false, false, false, true }, shown.Select (o => o.activeSelf));
		Assert.Equal ((0, 0f, 30f, true, false), (view.Switch, animator.layerWeights [1], motor.movement.gravity, motor.enabled, fly.Flying));
	}

	[Fact]
	public void CarAttacksWhileFireIsAllowedAndTurnsIntoTheRobot () {
		GameObject car = new GameObject ("Car");
		Rigidbody body = car.AddComponent<Rigidbody> ();
		PlayerControllers controllers = car.AddComponent<PlayerControllers> ();
		playerparking parking = car.AddComponent<playerparking> ();
		parking.car = new GameObject ("CarModel");
		parking.robo = new GameObject ("Robot");
		parking.robo.SetActive (false);
		Animator animator = parking.animController = parking.robo.AddComponent<Animator> ();
		parking.target = new GameObject ("Target");
		parking.target.transform.position = new Vector3 (4, 0, 0);
		parking.particlers = new GameObject ("Particles");
		Engine.Step (0.5f, "Fire5");
		Assert.Empty (animator.bools);
		controllers.allowFire = true;
		Wait (1);
		Engine.Step (0.5f, "Fire5");
		Wait (2);
		Assert.True (animator.bools ["attack"]);
		Wait (1);
		Assert.False (animator.bools ["attack"]);
		car.SendMessage ("switchrobo", null);
		GameObject particles = Engine.objects.Last ();
		Assert.Equal (("Particles(Clone)", new Vector3 (4, 0, 0), RigidbodyConstraints.FreezeAll), (particles.name, particles.transform.position, body.constraints));
		Wait (2);
		Assert.True (parking.car.activeSelf);
		Wait (1);
		Assert.Equal ((false, true, RigidbodyConstraints.None), (parking.car.activeSelf, parking.robo.activeSelf, body.constraints));
	}

	[Fact]
	public void WheelTurnsEachFrameByItsSpeed () {
		wheelRotate wheels = new GameObject ("Car").AddComponent<wheelRotate> ();
		wheels.Wheels = new[] { new GameObject ("Wheel").transform };
		Wait (2);
		Quaternion turn = Quaternion.Euler (new Vector3 (0, 1, 100) * 0.5f * 4);
		Assert.Equal (turn * turn, wheels.Wheels [0].rotation);
	}
}
