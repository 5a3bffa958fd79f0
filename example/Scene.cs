/*
 * Builds the example's one scene in Engine.objects and lets Find look objects up by name. Load
 * must run before the first Engine.Step. AddComponent calls no Awake, so every field set below is
 * in place when that first frame wakes and starts the behaviours. Behaviours start and update in
 * the order their objects are made here. An object made inactive gets no Awake until something
 * turns it on or Instantiate copies it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// One scene holding every script of src/, wired as a scene's inspector would wire them. Prefabs
// (the water shot, the particles) are inactive objects that the scene holds.
public static class Scene {

	/// <summary>
	/// Returns the first object of that name in creation order, or null if there is none; copies
	/// carry a "(Clone)" suffix, so they are found only under that name.
	/// </summary>
	public static GameObject Find (string name) {
		return Engine.objects.FirstOrDefault (o => o.name == name);
	}

	/// <summary>
	/// The constructor registers the object as active, so SetActive (true) then changes nothing,
	/// while SetActive (false) only clears the flag and leaves its behaviours unwoken.
	/// </summary>
	static GameObject Make (string name, bool active = true) {
		GameObject o = new GameObject (name);
		o.SetActive (active);
		return o;
	}

	static GameObject Model (string name, bool active = true) {
		GameObject o = Make (name, active);
		o.AddComponent<Animator> ();
		return o;
	}

	/// <summary>
	/// The bar images get a fillAmount that is kept within 0 to 1; the fly buttons are reached
	/// through the Image's gameObject.
	/// </summary>
	static Image Button (string name) {
		return Make (name).AddComponent<Image> ();
	}

	/// <summary>
	/// Nine zones, indexes 0 to 8, each shown at first.
	/// </summary>
	static TouchZone[] Zones () {
		return Enumerable.Range (0, 9).Select (i => new TouchZone ()).ToArray ();
	}

	// Loading a scene empties the one before.
	public static void Load () {
		// Clear drops only objects and pending coroutines: Time.time, held input and statics such
		// as gameplay.count keep their values across loads.
		Engine.Clear ();
		GameObject hero = Make ("Hero");
		hero.tag = "Player";
		// CharacterController is a Collider, so it is what GetComponent<Collider> finds on the
		// hero for the trigger messages in the example and the tests.
		hero.AddComponent<CharacterController> ();
		StatusC status = hero.AddComponent<StatusC> ();
		status.health = 60;
		status.maxHealth = 100;
		// addAtk 5 and addMatk 8 come back as the water shot's str and matk.
		status.addAtk = 5;
		status.addMatk = 8;
		hero.AddComponent<QuestProgress> ();
		hero.AddComponent<PlayerInputControllerC> ().stamina = 100;
		// Cowboy0 here and Cowboy two lines down are looked up by Find further on, so these lines
		// must come before those lookups.
		hero.AddComponent<AttackTriggerC> ().mainModel = Model ("Cowboy0");
		hero.AddComponent<CharacterMotorC> ().movement.gravity = 30;
		hero.AddComponent<PlayerMecanimAnimationC> ().animator = Model ("Cowboy").GetComponent<Animator> ();
		hero.AddComponent<BikeCutscene> ();
		hero.AddComponent<AudioSource> ();

		GameObject questmanager = Make ("Questmanager");
		questmanager.AddComponent<dogsactive> ().players = new[] { hero };
		questmanager.AddComponent<QuestManager> ();
		questmanager.AddComponent<gameplay> ();
		GameObject controls = Make ("Controls");
		controls.AddComponent<TouchController> ().touchZones = Zones ();
		GameObject joystick = Make ("Joystick");
		joystick.AddComponent<EasyJoystick> ().speed = new Vector2 (80, 16);
		GameObject camera = Make ("MainCamera");
		camera.transform.position = new Vector3 (0, 5, -10);
		// A duration of 1 lasts two 0.5 s frames in the tests.
		camera.AddComponent<CameraShake> ().shakeDuration = 1;
		camera.AddComponent<VehicleCamera> ();
		camera.AddComponent<CameraScript> ();

		flying fly = hero.AddComponent<flying> ();
		fly.btn_flyin = Button ("FlyIn");
		fly.btn_flyout = Button ("FlyOut");
		fly.btn_up = Make ("Up");
		fly.btn_down = Make ("Down");
		fly.Questmanager = questmanager;
		fly.Cameraobj = camera;
		fly.FlyParticles = Make ("FlyParticles");
		fly.Hero = hero;

		ShootWater shoot = hero.AddComponent<ShootWater> ();
		// The clip's name, Power, is the state the tests expect the Cowboy animator to show after
		// J.
		shoot.powerAnim = new AnimationClip { name = "Power" };
		shoot.controls = joystick;
		shoot.anim = hero.GetComponent<PlayerMecanimAnimationC> ().animator;
		shoot.attackPoint = new[] { Make ("AttackPoint") };
		shoot.attackPoint [0].transform.position = new Vector3 (0, 1, 1);
		GameObject water = Make ("WaterShot", false);
		water.AddComponent<BulletStatusC> ();
		// Instantiate copies this inactive object's BulletStatusC into an active WaterShot(Clone).
		shoot.SkillPrefab = water.transform;
		shoot.FireSound = new AudioClip { name = "Splash" };

		NewHealthBarC bars = hero.AddComponent<NewHealthBarC> ();
		bars.health = Button ("Health");
		bars.power = Button ("Power");
		bars.stamina = Button ("Stamina");

		playerTransform mount = hero.AddComponent<playerTransform> ();
		mount.Cowboy = Find ("Cowboy");
		// Indexed by gameplay.count: 0 picks Cowboy0, and 1 picks the inactive Cowboy1.
		mount.CowBoy = new[] { Find ("Cowboy0"), Model ("Cowboy1", false) };
		mount.Horse = Model ("Horse", false);
		mount.Hero = hero;
		mount.MainCamera = camera;
		mount.playercfpp = controls;
		mount.joystick = joystick;
		mount.horseanim = mount.Horse.GetComponent<Animator> ();
		mount.cowboyanim = shoot.anim;
		// This is the same FlyIn object that flying shows and hides.
		mount.flyingbutton = fly.btn_flyin.gameObject;
		mount.horseinmodel = Model ("HorseIn", false);
		mount.horseinselectmodel = new[] { Make ("HorseIn0", false), Make ("HorseIn1", false) };
		mount.horseoutmodel = Model ("HorseOut", false);
		mount.horseoutselectmodel = new[] { Make ("HorseOut0", false), Make ("HorseOut1", false) };
		mount.Horsein = Make ("HorseInPoint");
		mount.Horsein.transform.position = new Vector3 (-8, 0, 0);
		mount.Horseout = Make ("HorseOutPoint");
		mount.Horseout.transform.position = new Vector3 (2, 0, 0);

		// EatButton starts off; CanvasScript turns it on and off.
		GameObject eat = Make ("EatButton", false);
		Make ("Canvas").AddComponent<CanvasScript> ().eatButton = eat;
		GameObject eatZone = Make ("EatZone");
		eatZone.AddComponent<Collider> ();
		eatZone.AddComponent<PlayerCollision> ();
		// A bare collider: hero trigger messages carrying it heal in the tests, while those
		// carrying EatZone's collider do not.
		Make ("PotionC").AddComponent<Collider> ();

		PlayVideo intro = Make ("Intro").AddComponent<PlayVideo> ();
		intro.mainCanvas = Make ("MenuCanvas");
		intro.Exitscreen = Make ("ExitScreen");
		intro.MainCam = camera;
		intro.Video = Make ("Video", false);

		Pointer pointer = Make ("Pointer").AddComponent<Pointer> ();
		pointer.initPosition = new Vector3 (3, 1, 0);
		pointer.finalPosition = new Vector3 (3, 2, 0);
		pointer.transform.position = pointer.initPosition;

		GameObject car = Make ("Car");
		car.AddComponent<Rigidbody> ();
		car.AddComponent<PlayerControllers> ().allowFire = true;
		playerparking parking = car.AddComponent<playerparking> ();
		parking.car = Make ("CarModel");
		parking.robo = Model ("Robot", false);
		parking.animController = parking.robo.GetComponent<Animator> ();
		parking.target = Make ("CarTarget");
		// The Particles copy appears at this target's position, (10, 0, 0), in the tests.
		parking.target.transform.position = new Vector3 (10, 0, 0);
		parking.particlers = Make ("Particles", false);
		car.AddComponent<wheelRotate> ().Wheels = new[] { Make ("Wheel").transform };

		// One death model per variant, picked by gameplay.count.
		Make ("DeathModels").AddComponent<PlayerDeathModel> ().models = new[] { Make ("Death0"), Make ("Death1") };

		ControllsOff off = Make ("ControllsOff").AddComponent<ControllsOff> ();
		off.Player = hero;
		off.Joystick = joystick;
		off.PlayerCfpp = controls;
		off.Singlefire = Make ("SingleFire");
		off.Multiplefire = Make ("MultipleFire");

		// A level of its own would have this touch controller: playerTransform rewrites zones 1
		// and 8 of the hero's every frame.
		Weapon weapon = Make ("Weapon").AddComponent<Weapon> ();
		weapon.Gun = Make ("Gun");
		weapon.Axe = Make ("Axe");
		weapon.AxeOnbutton = Make ("AxeOn");
		weapon.GunOnbutton = Make ("GunOn");
		weapon.PlayerCfpp = Make ("WeaponControls");
		weapon.PlayerCfpp.AddComponent<TouchController> ().touchZones = Zones ();
	}
}
