/*
 * Before each test, reloads the example scene and resets the statics that loading leaves alone.
 * Each test then steps the engine and sends clicks and triggers, checking objects, fields and
 * zones. SendMessage acts at once, outside any frame. The first frame wakes and starts every
 * behaviour, so most tests wait one frame before their first click.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene in statics: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job of src/ played frame by frame on the example's scene, as the engine would play it.
public class ScriptTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so each one starts from a fresh scene; with
	/// firstLaunch false, the intro does not play.
	/// </summary>
	public ScriptTests () {
		PlayVideo.firstLaunch = false;
		gameplay.count = 0;
		Scene.Load ();
	}

	static T Get<T> (string name) {
		return Scene.Find (name).GetComponent<T> ();
	}

	static GameObject[] Objects (params string[] names) {
		return names.Select (Scene.Find).ToArray ();
	}

	/// <summary>
	/// Each frame is 0.5 s, so Wait (4) is two seconds of game time.
	/// </summary>
	static void Wait (int frames) {
		for (int i = 0; i < frames; i++) Engine.Step (0.5f);
	}

	[Fact]
	public void CameraShakesAroundWhereItWasEnabledThenStopsThere () {
		CameraShake shake = Get<CameraShake> ("MainCamera");
		Vector3 start = shake.transform.position;
		// left takes 0.5 and then 0, both exact in float, and the shake's duration must equal it
		// after each frame: 1 − 0.5, then 0.5 − 0.5.
		for (float left = 0.5f; left >= 0; left -= 0.5f) {
			Wait (1);
			Vector3 p = shake.transform.localPosition;
			Assert.InRange ((p.x - start.x) * (p.x - start.x) + (p.y - start.y) * (p.y - start.y) + (p.z - start.z) * (p.z - start.z), 0, 0.49f);
			Assert.Equal (left, shake.shakeDuration);
		}
		// A third frame ends the shake and puts the camera back exactly where it was.
		Wait (1);
		Assert.Equal (start, shake.transform.localPosition);
	}

	[Fact]
	public void ControllsOffHidesTheControlsOnlyWhileTheCutsceneAsks () {
		GameObject[] controls = Objects ("Joystick", "Controls", "SingleFire", "MultipleFire");
		Wait (1);
		Assert.All (controls, c => Assert.True (c.activeSelf));
		Get<BikeCutscene> ("Hero").controlsoff = true;
		Wait (1);
		Assert.All (controls, c => Assert.False (c.activeSelf));
	}

	[Fact]
	public void HealthBarFillsFromTheStatsAndEmptiesUnderEightPercent () {
		Get<PlayerInputControllerC> ("Hero").stamina = 30;
		// The expected fills are what the bars show after five frames, starting from health 60 of
		// 100 and stamina 30.
		Wait (5);
		Assert.Equal ((0.3f, 0.02f, 0.3f), (Get<Image> ("Health").fillAmount, Get<Image> ("Power").fillAmount, Get<Image> ("Stamina").fillAmount));
		Get<StatusC> ("Hero").health = 15;
		Wait (1);
		Assert.Equal (0f, Get<Image> ("Health").fillAmount);
	}

	[Fact]
	public void PotionHealsFortyButNeverPastMaxHealth () {
		GameObject hero = Scene.Find ("Hero");
		StatusC status = hero.GetComponent<StatusC> ();
		status.health = 70;
		Wait (1);
		hero.SendMessage ("OnTriggerEnter", Get<Collider> ("PotionC"));
		Assert.Equal (100, status.health);
		status.health = 50;
		// EatZone's collider is no potion, so health stays at 50.
		hero.SendMessage ("OnTriggerEnter", Get<Collider> ("EatZone"));
		Assert.Equal (50, status.health);
		// A copy named PotionC(Clone), placed at Vector3.up, still heals: 50 + 40 = 90.
		hero.SendMessage ("OnTriggerEnter", Object.Instantiate (Get<Collider> ("PotionC"), Vector3.up, Quaternion.identity));
		Assert.Equal (90, status.health);
	}

	[Fact]
	public void IntroPlaysOnceForSixSecondsThenTheMenuShows () {
		// The constructor loaded the scene with firstLaunch false, so it is reloaded after setting
		// the flag.
		PlayVideo.firstLaunch = true;
		Scene.Load ();
		GameObject[] parts = Objects ("MenuCanvas", "ExitScreen", "MainCamera", "Video", "Intro");
		Wait (1);
		Assert.Equal (new[] { false, false, false, true, true }, parts.Select (o => o.activeSelf));
		// After twelve frames, or 6 s, the menu is still off; the thirteenth frame switches the
		// menu and camera on and the video off.
		Wait (11);
		Assert.False (parts [0].activeSelf);
		Wait (1);
		Assert.Equal (new[] { true, false, true, false, true }, parts.Select (o => o.activeSelf));
		// The reload finds the intro already played, so Intro and Video stay off and the exit
		// screen shows.
		Scene.Load ();
		// Loading makes new objects, so the references are fetched again.
		parts = Objects ("MenuCanvas", "ExitScreen", "MainCamera", "Video", "Intro");
		Wait (1);
		Assert.Equal (new[] { true, true, true, false, false }, parts.Select (o => o.activeSelf));
	}

	[Fact]
	public void EatButtonShowsWhileThePlayerIsInTheZone () {
		GameObject eat = Scene.Find ("EatButton"), zone = Scene.Find ("EatZone");
		Wait (1);
		// PotionC's collider leaves the button off, while the hero's, its CharacterController,
		// turns it on.
		zone.SendMessage ("OnTriggerEnter", Get<Collider> ("PotionC"));
		Assert.False (eat.activeSelf);
		zone.SendMessage ("OnTriggerEnter", Get<Collider> ("Hero"));
		Assert.True (eat.activeSelf);
		zone.SendMessage ("OnTriggerExit", Get<Collider> ("PotionC"));
		Assert.True (eat.activeSelf);
		zone.SendMessage ("OnTriggerExit", Get<Collider> ("Hero"));
		Assert.False (eat.activeSelf);
	}

	[Fact]
	public void OnlyTheSelectedDeathModelIsOn () {
		gameplay.count = 1;
		Wait (1);
		Assert.Equal (new[] { false, true }, Objects ("Death0", "Death1").Select (o => o.activeSelf));
	}

	[Fact]
	public void PointerEasesToTheEndThenBackEveryHalfSecond () {
		float[] heights = Enumerable.Range (0, 6).Select (i => {
			Engine.Step (0.25f);
			return Scene.Find ("Pointer").transform.localPosition.y;
		}).ToArray ();
		// Each height moves a quarter of the way to the current end: 1 + (2 − 1) × 0.25 = 1.25,
		// then 1.25 + 0.75 × 0.25 = 1.4375. The fourth and fifth heights head for 1, and the sixth
		// heads for 2 again.
		Assert.Equal (new[] { 1.25f, 1.4375f, 1.578125f, 1.43359375f, 1.3251953125f, 1.49389648f }, heights, (a, b) => System.Math.Abs (a - b) < 1e-6);
	}

	[Fact]
	public void WaterShotFiresTwoSecondsAfterJWithACooldown () {
		Animator anim = Get<Animator> ("Cowboy");
		Wait (1);
		// J is read as a button down, so it counts only when the frame before did not hold it.
		Engine.Step (0.5f, "J");
		Assert.Equal ("Power", anim.state);
		// 1.5 s after J there is no shot yet; it appears at 2 s, at AttackPoint.
		Wait (3);
		Assert.Null (Scene.Find ("WaterShot(Clone)"));
		Wait (1);
		GameObject shot = Scene.Find ("WaterShot(Clone)");
		BulletStatusC bullet = shot.GetComponent<BulletStatusC> ();
		Assert.Equal ((new Vector3 (0, 1, 1), 5, 8, "Player", Scene.Find ("Hero")), (shot.transform.position, bullet.str, bullet.matk, bullet.shooterTag, bullet.shooter));
		Assert.Equal (("Splash", new Vector2 (80, 16)), (Get<AudioSource> ("Hero").lastClip.name, Get<EasyJoystick> ("Joystick").speed));
		anim.state = null;
		Engine.Step (0.5f);
		// A press 2.75 s after the first one plays nothing, while one at 3.75 s does.
		Engine.Step (0.25f, "J");
		Assert.Null (anim.state);
		Wait (1);
		Engine.Step (0.5f, "J");
		Assert.Equal ("Power", anim.state);
	}

	[Fact]
	public void WeaponSwitchesBetweenAxeAndGun () {
		GameObject[] parts = Objects ("Gun", "Axe", "AxeOn", "GunOn");
		TouchZone[] zones = Get<TouchController> ("WeaponControls").touchZones;
		bool[] axe = { false, true, false, true, true, false };
		System.Func<bool[]> shown = () => parts.Select (o => o.activeSelf).Append (zones [1].shown).Append (zones [8].shown).ToArray ();
		Wait (1);
		Assert.Equal (axe, shown ());
		Scene.Find ("Weapon").SendMessage ("GunOn", null);
		Assert.Equal (axe.Select (on => !on), shown ());
		Scene.Find ("Weapon").SendMessage ("AxeOn", null);
		Assert.Equal (axe, shown ());
	}

	[Fact]
	public void FlyingLiftsTheHeroUntilItTouchesGround () {
		GameObject hero = Scene.Find ("Hero");
		Animator animator = Get<Animator> ("Cowboy0");
		CharacterMotorC motor = hero.GetComponent<CharacterMotorC> ();
		VehicleCamera view = Get<VehicleCamera> ("MainCamera");
		GameObject[] shown = Objects ("FlyParticles", "Up", "Down", "FlyOut", "FlyIn");
		Wait (1);
		// flyingin turns on the fly controls, the vehicle view and layer 1 of Cowboy0's animator,
		// stops gravity and the motor, and lifts the hero to y = 1.
		hero.SendMessage ("flyingin", null);
		Assert.Equal (new[] { true, true, true, true, false }, shown.Select (o => o.activeSelf));
		Assert.Equal ((1, 1f, 0f, false, 1f), (view.Switch, animator.layerWeights [1], motor.movement.gravity, motor.enabled, hero.transform.position.y));
		// One 0.5 s frame follows each click: ups twice gives 2 then 3, stop holds 3, and dows
		// twice gives 2 then 1.
		float[] heights = new[] { "ups", "ups", "stop", "dows", "dows" }.Select (click => {
			hero.SendMessage (click, null);
			Wait (1);
			return hero.transform.position.y;
		}).ToArray ();
		Assert.Equal (new[] { 2f, 3f, 3f, 2f, 1f }, heights);
		Assert.True (hero.GetComponent<flying> ().Flying);
		// The next frame brings the hero to the ground and flying ends, with every setting back,
		// gravity 30 included.
		Wait (1);
		Assert.Equal (new[] { false, false, false, false, true }, shown.Select (o => o.activeSelf));
		Assert.Equal ((0, 0f, 30f, true, false), (view.Switch, animator.layerWeights [1], motor.movement.gravity, motor.enabled, hero.GetComponent<flying> ().Flying));
	}

	[Fact]
	public void CarAttacksWhileFireIsAllowedAndTurnsIntoTheRobot () {
		Animator animator = Get<Animator> ("Robot");
		Rigidbody body = Get<Rigidbody> ("Car");
		// With fire not allowed, a Fire5 press in the very first frame sets no animator bool;
		// Start and Update both run in that frame.
		Get<PlayerControllers> ("Car").allowFire = false;
		Engine.Step (0.5f, "Fire5");
		Assert.Empty (animator.bools);
		Get<PlayerControllers> ("Car").allowFire = true;
		Wait (1);
		Engine.Step (0.5f, "Fire5");
		Wait (2);
		Assert.True (animator.bools ["attack"]);
		Wait (1);
		Assert.False (animator.bools ["attack"]);
		// switchrobo copies Particles to CarTarget and freezes the car's body at once; three
		// frames later the car model is off, the robot is on and the body is free.
		Scene.Find ("Car").SendMessage ("switchrobo", null);
		Assert.Equal ((new Vector3 (10, 0, 0), RigidbodyConstraints.FreezeAll), (Scene.Find ("Particles(Clone)").transform.position, body.constraints));
		Wait (2);
		Assert.True (Scene.Find ("CarModel").activeSelf);
		Wait (1);
		Assert.Equal ((false, true, RigidbodyConstraints.None), (Scene.Find ("CarModel").activeSelf, Scene.Find ("Robot").activeSelf, body.constraints));
	}

	[Fact]
	public void WheelTurnsEachFrameByItsSpeed () {
		Wait (2);
		// Each 0.5 s frame turns the wheel by Euler (0, 2, 200), that is (0, 1, 100) × 0.5 × 4.
		// Starting from identity, two frames give turn × turn, computed with the same float steps
		// as Rotate, so exact equality holds.
		Quaternion turn = Quaternion.Euler (new Vector3 (0, 1, 100) * 0.5f * 4);
		Assert.Equal (turn * turn, Scene.Find ("Wheel").transform.rotation);
	}

	[Fact]
	public void MountingShowsTheMountedZonesAndDismountingTheOnFootOnes () {
		gameplay.count = 1;
		GameObject hero = Scene.Find ("Hero"), fly = Scene.Find ("FlyIn");
		TouchZone[] zones = Get<TouchController> ("Controls").touchZones;
		bool[] mounted = { false, false, false, true, true };
		// Mounted, zones 0, 1 and 6 are hidden and zones 7 and 8 are shown; on foot it is the
		// reverse.
		System.Func<bool[]> shown = () => new[] { 0, 1, 6, 7, 8 }.Select (i => zones [i].shown).ToArray ();
		Wait (1);
		// One frame after Fire3, all five zones and FlyIn are hidden; the next frame shows the
		// mounted set, which holds for two more frames.
		Engine.Step (0.5f, "Fire3");
		Wait (1);
		Assert.Equal ((false, false), (shown ().Any (on => on), fly.activeSelf));
		Wait (1);
		Assert.Equal (mounted, shown ());
		Wait (2);
		Assert.Equal (mounted, shown ());
		Assert.Equal ((true, false, true), (Scene.Find ("Horse").activeSelf, Scene.Find ("Cowboy").activeSelf, fly.activeSelf));
		Assert.Equal ((Scene.Find ("Horse"), Get<Animator> ("Horse")), (hero.GetComponent<AttackTriggerC> ().mainModel, hero.GetComponent<PlayerMecanimAnimationC> ().animator));
		hero.SendMessage ("flyingin", null);
		Wait (1);
		Assert.Equal (new[] { false, false, false, false, true }, shown ());
		hero.SendMessage ("flyingout", null);
		// After flyingout and then Fire4, four frames later the on-foot zones show, with Cowboy1
		// as the model and Cowboy's animator back.
		Engine.Step (0.5f, "Fire4");
		Wait (4);
		Assert.Equal (mounted.Select (on => !on), shown ());
		Assert.Equal ((true, false), (Scene.Find ("Cowboy1").activeSelf, fly.activeSelf));
		Assert.Equal ((Scene.Find ("Cowboy1"), Get<Animator> ("Cowboy")), (hero.GetComponent<AttackTriggerC> ().mainModel, hero.GetComponent<PlayerMecanimAnimationC> ().animator));
	}
}
