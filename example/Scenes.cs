// The game's scenes, built in code as the editor's scenes would hold them, with the real classes of
// src/ and stubs/. Missing art is a blank placeholder: an empty object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;

public static class Scenes
{
	/// <summary>Sliders wired in the editor to a method: the object that holds it, and its name.</summary>
	public static readonly Dictionary<GameObject, (GameObject, string)> wires = new Dictionary<GameObject, (GameObject, string)>();

	/// <summary>
	/// Engine.Load calls this after destroying the old scene's root objects, passing the bare scene
	/// name; any name other than these two builds nothing and returns false, which the engine
	/// reports as an empty scene.
	/// </summary>
	public static bool Build(string scene)
	{
		// The map is keyed by the previous scene's objects, which are gone by now, so each build
		// starts it empty.
		wires.Clear();
		switch (scene)
		{
			case "Objective_Scene": Objective(); return true;
			case "Game_Play": GamePlay(); return true;
			default: return false;
		}
	}

	static Vector3 V(float x, float y, float z) => new Vector3(x, y, z);

	/// <summary>
	/// Every scene object comes through here: it is tagged, parented, placed and activated in that
	/// order, so the position is set in world space once the parent is known, and an omitted
	/// position means the parent's position, or the origin for a root.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, Vector3? at = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent == null ? null : parent.transform;
		go.transform.position = at ?? (parent == null ? Vector3.zero : parent.transform.position);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Makes a fresh object holding just T and returns the component, so callers reach the object
	/// through its gameObject.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null, Vector3? at = null, bool active = true, string tag = "Untagged") where T : Component, new()
		=> Make(name, parent, at, active, tag).AddComponent<T>();

	/// <summary>
	/// Size is in world units around the object's position, since the engine's boxes are
	/// axis-aligned; a trigger box gets trigger messages instead of collision ones.
	/// </summary>
	static BoxCollider Box(GameObject go, float x, float y, float z, bool trigger = false)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = V(x, y, z);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Gives the object an Animation holding one clip for each name passed.
	/// </summary>
	static Animation Clips(GameObject go, params string[] names)
	{
		Animation anim = go.AddComponent<Animation>();
		foreach (string clip in names)
		{
			anim.AddClip(clip, 1);
		}
		return anim;
	}

	/// <summary>
	/// Makes count root markers, numbered from 1 and placed by index: Markers("Building", 5, i
	/// =&gt; V(0, 5, 340 + 30 * i)) gives Building 1 at z 340 through Building 5 at z 460.
	/// </summary>
	static Transform[] Markers(string name, int count, Func<int, Vector3> at)
		=> Enumerable.Range(0, count).Select(i => Make(name + " " + (i + 1), at: at(i)).transform).ToArray();

	/// <summary>
	/// Skies and sounds are bare assets that carry only a name.
	/// </summary>
	static Material Sky(string name) => new Material { name = name };
	static AudioClip Clip(string name) => new AudioClip { name = name };

	static void Objective()
	{
		// Tagged MainCamera, the tag Unity's Camera.main looks for; SmoothFollow gets no target
		// here, so its LateUpdate leaves the camera where it is.
		GameObject cam = Make("Main Camera", at: V(0, 5, -10), tag: "MainCamera");
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothFollow>();
		GameObject canvas = Make("Canvas");
		// Mission Text ends up inactive twice over, switched off itself and under this inactive
		// panel, so both must be activated before it shows.
		GameObject mission = Make("Mission Panel", canvas, active: false);
		AnimSceneController asc = Make("Scene Controller").AddComponent<AnimSceneController>();
		asc.gameObject.AddComponent<AudioSource>();
		// Ambient colours as RGBA fractions from 0 to 1: near white with less blue by day, a dark
		// blue by night.
		asc.ambientColors = new AnimSceneController.AmbientColors
		{
			colorDay = new AnimSceneController.AmbientColors.ColorDay { r1 = 1, g1 = 0.95f, b1 = 0.85f, a1 = 1 },
			colorNight = new AnimSceneController.AmbientColors.ColorNight { r2 = 0.15f, g2 = 0.15f, b2 = 0.3f, a2 = 1 },
		};
		asc.directionalLight = Make("Directional Light");
		asc.daySky = Sky("Day Sky");
		asc.nightSky = Sky("Night Sky");
		asc.mainCamera = cam;
		asc.camRef1 = Make("Cam Ref 1", at: V(0, 2, 0)).transform;
		asc.camRef2 = Make("Cam Ref 2", at: V(40, 2, 40)).transform;
		asc.missionPanel = mission;
		asc.missionText = Add<Text>("Mission Text", mission, active: false);
		asc.fadePanel = Make("Fade Panel", canvas, active: false);
		// Black with alpha 0, so the fade panel starts fully transparent.
		asc.fadePanel.AddComponent<Image>().color = new Color(0, 0, 0, 0);
		asc.loadingPanel = Make("Loading Panel", canvas, active: false);
		asc.clip = Clip("Type");
		asc.btnPress = Clip("Button");
	}

	static void GamePlay()
	{
		// The ground is 4000 by 4000 with a height of 1 centred at y -0.5, so its top face lies at
		// y 0.
		Box(Make("Ground", at: V(0, -0.5f, 0), tag: "GPlane"), 4000, 1, 4000);
		// The scripts are split over two controller objects, each tagged with its own name.
		GameObject controller = Make("GameController", tag: "GameController");
		GameObject controller2 = Make("GameController2", tag: "GameController2");
		GamePlayUIController ui = controller.AddComponent<GamePlayUIController>();
		TimeController tc = controller.AddComponent<TimeController>();
		controller.AddComponent<accelerometerController>();
		controller.AddComponent<SteeringWheelCanvas>();
		AudioSource audio = controller.AddComponent<AudioSource>();
		SetAllForLevels setAll = controller2.AddComponent<SetAllForLevels>();
		GamePlayController gpc = controller2.AddComponent<GamePlayController>();
		BikeSwitch bikeSwitch = controller2.AddComponent<BikeSwitch>();

		// The screen.
		GameObject canvas = Make("Canvas");
		GameObject controls = Make("Control Panel", canvas);
		GameObject agentControls = Make("Agent Controls", controls);
		GameObject bikeControls = Make("Bike Controls", controls);
		GameObject gunControls = Make("Gun Controls", controls);
		Button plant = Add<Button>("Plant Button", controls);
		// The plant button starts out unusable.
		plant.interactable = false;
		GameObject images = Make("Level Images", canvas);
		// One image per level, Level 1 to Level 10, all hidden at start.
		for (int i = 1; i <= 10; i++)
		{
			Make("Level " + i, images, active: false);
		}
		GameObject panels = Make("All Panels", canvas);
		GameObject pause = Make("Pause Panel", panels, active: false);
		// The pause panel's top and bottom parts slide in over half a second, from 400 to 100
		// units above its centre and from 400 to 100 below.
		TweenPosition top = Add<TweenPosition>("Pause Top", pause), bottom = Add<TweenPosition>("Pause Bottom", pause);
		(top.from, top.to, top.duration) = (V(0, 400, 0), V(0, 100, 0), 0.5f);
		(bottom.from, bottom.to, bottom.duration) = (V(0, -400, 0), V(0, -100, 0), 0.5f);
		GameObject complete = Make("Level Complete Panel", panels, active: false);
		GameObject fail = Make("Fail Panel", panels, active: false);
		gpc.failText = Add<Text>("Fail Text", fail);
		GameObject[] rewind = { Make("Rewind Button", fail), Make("Rewind Icon", fail) };
		// Panels 4 to 10 sit under All Panels beside the pause, complete and fail panels, all
		// hidden.
		for (int i = 4; i <= 10; i++)
		{
			Make("Panel " + i, panels, active: false);
		}
		Slider slider = Add<Slider>("Time Slider", canvas, active: false);
		GameObject play = Make("Play Button", canvas, active: false);

		// The vehicles, the spy and the player with the gun.
		GameObject vehicles = Make("Vehicles", at: V(-200, 0, -50));
		// The bike sits 1 unit above its Vehicles parent at (-200, 0, -50) and is tagged
		// PlayerBike.
		GameObject bike = Make("Bike", vehicles, V(-200, 1, -50), tag: "PlayerBike");
		// A three-deep chain: Bike Body holds Headlight, which holds Bike Light; only the light
		// starts off.
		Make("Bike Light", Make("Headlight", Make("Bike Body", bike)), active: false);
		GameObject rider = Make("Bike Rider", bike);
		bike.AddComponent<BikeControl>();
		bike.AddComponent<Rigidbody>();
		bike.AddComponent<AudioSource>();
		// A 1 by 1.5 by 2 box beside the Rigidbody above, so the engine's physics reports the
		// bike's overlaps with other active boxes.
		Box(bike, 1, 1.5f, 2);
		HurdleDetection hurdle = bike.AddComponent<HurdleDetection>();
		hurdle.healthBar = Add<Image>("Health Bar", canvas);
		hurdle.spark = Make("Spark");
		hurdle.crashS = Clip("Crash");
		moveControl recorder = bike.AddComponent<moveControl>();
		(recorder.timeSlider, recorder.failDialog, recorder.btnPaly, recorder.timer) = (slider, fail, play, 1);
		// The time slider calls OnValueChangeTimeSlider on the bike, as the editor wires it; the
		// host's slide command reads this entry.
		wires[slider.gameObject] = (bike, "OnValueChangeTimeSlider");
		// Four probe offsets at the corners of the bike's footprint, ±0.5 across and ±1 along:
		// half of the box's 1 by 2 size.
		bike.AddComponent<OffTrackDetection>().downOffSet = new[] { V(0.5f, 0, 1), V(-0.5f, 0, 1), V(0.5f, 0, -1), V(-0.5f, 0, -1) };
		GameObject scooter = Make("Scooter", vehicles, active: false);
		// Order matters: index 0 is the bike and 1 the scooter, so BikeSwitch.CurrentBikeActive(0)
		// shows the bike and hides the scooter.
		bikeSwitch.vehicles = new[] { bike, scooter };
		// The spy starts hidden and tagged Player, with a kinematic Rigidbody; the engine's
		// overlap test only asks whether a Rigidbody is present, so the spy still takes part in
		// trigger checks.
		GameObject spy = Make("Spy", at: V(80, 1, 0), active: false, tag: "Player");
		spy.AddComponent<Rigidbody>().isKinematic = true;
		Box(spy, 1, 1.8f, 1);
		Clips(spy, "idle", "run", "Death", "HandsUp");
		PlayerHit hit = spy.AddComponent<PlayerHit>();
		GameObject gunPlayer = Make("Player With Gun", active: false);
		Make("Sniper Aim", gunPlayer, active: false);
		Make("Sniper Intro", gunPlayer, active: false);
		Make("Camera Point", gunPlayer, V(0, 2, -4));

		// The cameras.
		GameObject mainCam = Make("Main Camera", at: V(-200, 4, -60), tag: "MainCamera");
		mainCam.AddComponent<Camera>();
		mainCam.AddComponent<BikeCamera>().target = bike.transform;
		mainCam.AddComponent<SmoothFollow>().enabled = false;
		GameObject agentCam = Make("Agent Camera");
		agentCam.AddComponent<Camera>();
		SmoothFollow agentFollow = agentCam.AddComponent<SmoothFollow>();
		(agentFollow.target, agentFollow.enabled) = (spy.transform, false);
		GameObject miniCam = Make("MiniMap Camera");
		miniCam.AddComponent<Camera>();
		// The minimap camera keeps 60 units above the Vehicles root.
		miniCam.AddComponent<SmoothFollowMiniMap>().target = vehicles.transform;
		GameObject blastCam = Make("Blast Camera", at: V(0, 30, 250), tag: "blastCamera");
		blastCam.AddComponent<Camera>();
		(hit.healthBG, hit.gpc, hit.player, hit.agentCam) = (Add<Image>("Health BG", canvas), gpc, spy, agentCam.transform);
		// The health background starts with nothing filled.
		hit.healthBG.fillAmount = 0;

		// The target zone with its bombs, the destinations, the police stop and the bomb.
		GameObject zone = Make("Target Zone", at: V(100, 1, 0));
		// A 10 by 4 by 10 trigger at (100, 1, 0), the same point as Destination 1 and 2, the bomb
		// markers and the bike reference set below.
		Box(zone, 10, 4, 10, true);
		PlayerMovement movement = zone.AddComponent<PlayerMovement>();
		DestinationChange dc = Make("Destinations", tag: "destination").AddComponent<DestinationChange>();
		// The array order is what DestinationChange indexes: SplitDestination shows Destination 1,
		// SplitDestination2 Destination 2 and SplitDestination3 Destination 3; only the first
		// starts active, as SplitDestination would leave it.
		dc.destinations = new[] { Make("Destination 1", dc.gameObject, V(100, 1, 0)), Make("Destination 2", dc.gameObject, V(100, 1, 0), false), Make("Destination 3", dc.gameObject, V(80, 1, 20), false) };
		GameObject stop = Make("Police Stop", at: V(-200, 1, 100));
		// A 6 by 4 by 6 trigger with no Rigidbody, so the engine only reports it when a body such
		// as the bike or the police car overlaps it.
		Box(stop, 6, 4, 6, true);
		stop.AddComponent<MeshRenderer>();
		stop.AddComponent<BikePoliceDetect>();
		GameObject bomb = Make("Bomb", at: V(0, 1, 300), tag: "bomb");

		// The enemy with its sight, and its bullets.
		GameObject enemy = Make("Enemy", at: V(200, 1, 200), tag: "Enemy");
		Box(enemy, 1, 1.8f, 1);
		Clips(enemy, "Aiming", "shoot", "reloadStand", "sit");
		// The head box is disabled, so the engine leaves it out of overlaps and raycasts until it
		// is enabled.
		Box(Make("Head", enemy, V(200, 1.8f, 200)), 0.4f, 0.4f, 0.4f).enabled = false;
		RotateTurret turret = enemy.AddComponent<RotateTurret>();
		(turret.player, turret.shootDuration, turret.Dis, turret.enemyValue) = (spy.transform, 3, 40, 1);
		// The bullet spawn point is 0.5 above the enemy's centre and 1.5 ahead on z.
		turret.BulletPos = Make("Bullet Pos", enemy, V(200, 1.5f, 201.5f));
		// The bullet and the muzzle flash are templates, made assets at the end of the build; the
		// bullet gets a small box and a Rigidbody.
		turret.EnemyBulletPrefeb = Make("Enemy Bullet", tag: "Bullet");
		Box(turret.EnemyBulletPrefeb, 0.2f, 0.2f, 0.2f);
		turret.EnemyBulletPrefeb.AddComponent<Rigidbody>();
		turret.EnemyBulletDefault = Make("Muzzle Flash");
		GameObject sight = Make("Enemy Sight", at: V(200, 1, 200));
		// The sight box is 60 by 4 by 60 around the enemy, so the 1-unit-wide spy overlaps it when
		// nearer than 30.5 units to (200, 200) on both x and z.
		Box(sight, 60, 4, 60, true);
		sight.AddComponent<EnemyDetect>();

		// The buildings, the barrier, the station gate, the traffic and the obstacles.
		Transform[] buildings = Markers("Building", 5, i => V(0, 5, 340 + 30 * i));
		foreach (Transform building in buildings)
		{
			Make("Block A", building.gameObject);
			Make("Block B", building.gameObject);
			Make("Block C", building.gameObject);
			// Each building's Blast script starts disabled.
			building.gameObject.AddComponent<Blast>().enabled = false;
		}
		GameObject barrierZone = Make("Barrier Zone", at: V(-100, 1, -100));
		Box(barrierZone, 8, 4, 8, true);
		// BarrierOpen gets the Animation of a Barrier standing 4 units further on z than its
		// 8-unit trigger, holding one clip, BarrierOpen.
		barrierZone.AddComponent<BarrierOpen>().barrierAnim = Clips(Make("Barrier", at: V(-100, 1, -96)), "BarrierOpen");
		GameObject gateZone = Make("Station Gate Zone", at: V(-100, 1, 100));
		Box(gateZone, 8, 4, 8, true);
		gateZone.AddComponent<PoliceStationGate>().gate = Make("Station Gate", at: V(-100, 1, 104));
		// The clip goes on the gate object that PoliceStationGate holds, 4 units past its trigger.
		Clips(gateZone.GetComponent<PoliceStationGate>().gate, "StationGateOpen");
		GameObject policeCar = Make("Police Car", at: V(-100, 1, 130), tag: "PCar");
		Box(policeCar, 2, 1.5f, 4);
		policeCar.AddComponent<Rigidbody>();
		Add<BusRotator>("Bus", at: V(300, 2, -100));
		Add<tyrerotate>("Tyre", at: V(300, 0.5f, -110));
		// The traffic car at z -150 is given a target 50 units further on, at z -200.
		Add<MoveToTarget>("Traffic Car", at: V(300, 1, -150)).targetToMove = Make("Traffic Target", at: V(300, 1, -200)).transform;
		Box(Make("Pedestrian", at: V(-200, 1, 200), tag: "Passenger"), 1, 1.8f, 1);
		Box(Make("Hurdle", at: V(-200, 1, 300)), 3, 2, 1);

		// The parking spots and the van.
		GameObject parkZone = Make("Parking Zone", at: V(50, 1, -200));
		Box(parkZone, 8, 4, 8, true);
		ParkingInside parking = parkZone.AddComponent<ParkingInside>();
		// Only REF, the first spot, starts active; the spots lie 6 units apart along x, just above
		// the ground's top at y 0.
		parking.tpark = new[] { Make("REF", at: V(50, 0.05f, -200)), Make("Spot 2", at: V(56, 0.05f, -200), active: false), Make("Spot 3", at: V(62, 0.05f, -200), active: false) };
		foreach (GameObject spot in parking.tpark)
		{
			spot.AddComponent<SpriteRenderer>();
			spot.AddComponent<OnPerfectParkColor>();
		}
		// Only the first spot gets the Glow clip.
		Clips(parking.tpark[0], "Glow");
		(parking.background, parking.Foreground) = (Make("Parking Bar BG", canvas), Make("Parking Bar", canvas));
		parking.Foreground.AddComponent<Image>();
		parking.plus = Make("Plus", canvas, active: false);
		Clips(parking.plus, "PlusPop");
		(parking.putGearText, parking.wayPointsText, parking.wayPointsToPark, parking.gpc) = (Add<Text>("Put Gear Text", canvas), Add<Text>("Way Points Text", canvas), Make("Way Points"), gpc);
		GameObject vanZone = Make("Van Zone", at: V(150, 1, -200));
		Box(vanZone, 6, 4, 8, true);
		ParkingTruck truck = vanZone.AddComponent<ParkingTruck>();
		// The van stands 30 units behind its zone on z; its front and back markers sit 2 units
		// either side of its centre, and the reset poses 2 units either side of the zone's.
		GameObject van = Make("Van", at: V(150, 1, -230), tag: "vanplayer");
		Box(van, 2, 2, 5);
		van.AddComponent<Rigidbody>();
		(truck.truckFront, truck.truckBack, truck.gpc) = (Make("Van Front", van, V(150, 1, -228)), Make("Van Back", van, V(150, 1, -232)), gpc);
		(truck.resetPosFront, truck.resetPosBack) = (Make("Van Front Pose", at: V(150, 1, -198)), Make("Van Back Pose", at: V(150, 1, -202)));

		// Level objects, the screenshot key, the mouse target and the menu.
		TurnOnLevelsObjs level6 = Add<TurnOnLevelsObjs>("L6 Objects"), level8 = Add<TurnOnLevelsObjs>("L8 Objects");
		(level6.levelObjs, level6.enabled) = (new[] { Make("L6 Enemies", level6.gameObject, active: false) }, false);
		(level8.levelObjs, level8.enabled) = (new[] { Make("L8 Enemies", level8.gameObject, active: false) }, false);
		Make("Screen Cap").AddComponent<ScreenCap>();
		Add<PlaceTargetWithMouse>("Place Target", at: V(0, 1.5f, 0)).setTargetOn = agentCam;
		// The menu is built at y 50 and made an asset at the end, so it and the Pause Menu, Camera
		// Switch and Level Reset under it are out of the scene until copied in.
		GameObject menu = Make("Menu UI", at: V(0, 50, 0));
		menu.AddComponent<SceneAndURLLoader>();
		Add<PauseMenu>("Pause Menu", menu);
		CameraSwitch cameraSwitch = Add<CameraSwitch>("Camera Switch", menu);
		// Only View 1 starts active.
		cameraSwitch.objects = new[] { Make("View 1", cameraSwitch.gameObject), Make("View 2", cameraSwitch.gameObject, active: false), Make("View 3", cameraSwitch.gameObject, active: false) };
		cameraSwitch.text = Add<Text>("Camera Name", cameraSwitch.gameObject);
		Box(Make("Level Reset", menu), 2, 2, 0.5f).gameObject.AddComponent<LevelReset>();
		// Menu Scene Loader holds the menu object, which is made an asset below.
		Make("Menu Scene Loader").AddComponent<MenuSceneLoader>().menuUI = menu;

		// The scripts' fields, as the editor's inspector holds them.
		ui.ambientColors = new GamePlayUIController.AmbientColors
		{
			colorDay = new GamePlayUIController.AmbientColors.ColorDay { r1 = 1, g1 = 0.95f, b1 = 0.85f, a1 = 1 },
			colorNight = new GamePlayUIController.AmbientColors.ColorNight { r2 = 0.15f, g2 = 0.15f, b2 = 0.3f, a2 = 1 },
		};
		(ui.bomb, ui.fire, ui.agentControls, ui.gameControls, ui.gunControls, ui.bikeControls) = (Make("Bomb Icon", canvas), Make("Fire Icon", canvas), agentControls, controls, gunControls, bikeControls);
		(ui.arrowLeft, ui.arrowRight, ui.steer) = (Make("Arrow Left", bikeControls), Make("Arrow Right", bikeControls), Make("Steer", bikeControls));
		(ui.daySky, ui.nightSky, ui.rewindBtn, ui.allPanels, ui.miniMapObjs, ui.lvlsImages) = (Sky("Day Sky"), Sky("Night Sky"), rewind, panels, Make("MiniMap Objects", canvas), images);
		(ui.gpc, ui.clip, ui.audioSource, ui.tc, ui.scriptSetAll, ui.btnPress) = (gpc, Clip("Type"), audio, tc, setAll, Clip("Button"));
		(ui.missionText, ui.insText, ui.cashText, ui.targetCountText) = (Add<Text>("Mission Text", canvas), Add<Text>("Ins Text", canvas, active: false), Add<Text>("Cash Text", canvas), Add<Text>("Target Count Text", canvas));
		(ui.directionalLight, ui.envLights) = (Make("Directional Light"), Make("Env Lights"));
		(gpc.levelCompletePanel, gpc.failPanel, gpc.gpuic) = (complete, fail, ui);
		(setAll.showBlastCamera, setAll.girlCamera, setAll.allPlayerVehicles, setAll.spyPerson, setAll.PlayerWithGun) = (blastCam, agentCam, vehicles, spy, gunPlayer);
		(setAll.ManControls, setAll.GunControls, setAll.bikeControls, setAll.FiringThings) = (agentControls, gunControls, bikeControls, Make("Firing Things", active: false).transform);
		(setAll.L6Transform, setAll.L8Transform, setAll.explodeBuildings) = (level6.transform, level8.transform, buildings);
		// Firing Pos 1 to 5 lie 20 apart on x, from (0, 20, 400) to (80, 20, 400).
		setAll.StartPosFiring = Markers("Firing Pos", 5, i => V(20 * i, 20, 400));
		// Player Pos 1 is at z 5 and Player Pos 2 at z -5, either side of the target zone's z 0.
		setAll.StartPosPlayer = Markers("Player Pos", 2, i => V(85, 1, 5 - 10 * i));
		setAll.startPos = Markers("Start Pos", 5, i => V(10, 1, 300 + 2 * i));
		setAll.bikePos = Markers("Bike Pos", 5, i => V(80, 0, 20 + 5 * i));
		// Bike Start 1 matches the bike's x and z, (-200, -50), and the next four step 10 along z.
		setAll.bikePosOdd = Markers("Bike Start", 5, i => V(-200, 0, -50 + 10 * i));
		(setAll.gpuicScript, setAll.miniCam, setAll.mainCamera, setAll.bike2Char, setAll.blast, setAll.gpc, setAll.dc) = (ui, miniCam.transform, mainCam.transform, rider.transform, bomb, gpc, dc);
		(setAll.timeToDetonateText, setAll.distanceText, setAll.alertText) = (Add<Text>("Time To Detonate", canvas, active: false), Add<Text>("Distance Text", canvas, active: false), Add<Text>("Alert Text", canvas));
		(movement.ManControls, movement.bikeControls, movement.setAll, movement.person, movement.gpc, movement.dc, movement.bombPlant) = (agentControls, bikeControls, setAll, spy, gpc, dc, plant);
		// Five bomb markers all at the zone's point, made as roots and then moved under Target
		// Zone.
		movement.bomb = Markers("Bomb", 5, i => V(100, 0.5f, 0)).Select(t => { t.parent = zone.transform; return t; }).ToArray();
		// The planting spy starts hidden and carries its bombPlant clip.
		movement.personRef = Make("Spy Planting", at: V(100, 1, 0), active: false);
		Clips(movement.personRef, "bombPlant");
		movement.bikeRef = Make("Bike Ref", at: V(100, 0.5f, 0));
		// Engine.Asset takes these four and everything under them out of the engine's object and
		// script lists, so they never wake, update, collide or turn up in Find until they are
		// copied.
		foreach (GameObject prefab in new[] { hurdle.spark, turret.EnemyBulletPrefeb, turret.EnemyBulletDefault, menu })
		{
			Engine.Asset(prefab);
		}
	}
}
