/*
 * Checks world behaviour in the game scene: ground rays, parking payout, the van zone, turret aim
 * and fire, enemy sight, gates, the building blast, moving traffic, camera cycling, clicks, the
 * spawned menu, screenshots and target placement. Several tests set statics such as
 * ParkingInside.x or SetAllForLevels.enemydown directly, before Play starts or before a wait, so
 * the scene reads the value the test chose.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldTests
{
	[Fact]
	public void GroundRaysSetTheOffTrackFlags()
	{
		using Play p = new Play(1);
		OffTrackDetection off = p.Get<OffTrackDetection>("Bike");
		Assert.True(off.one && off.two && off.three && off.four);
		// The flags are cleared so only the next frame's rays can set them. At z -2000.5 only one
		// and two come back true.
		off.one = off.two = off.three = off.four = false;
		p.Do("move Bike 0 1 -2000.5", "wait 0.04");
		Assert.True(off.one && off.two && !off.three && !off.four);
	}

	[Fact]
	public void ParkingFillsTheBarPaysOnceTurnsGreenAndMovesToTheNextSpot()
	{
		// x is static, so it is reset before Play to drop values left by earlier tests.
		ParkingInside.x = 0;
		using Play p = new Play(2);
		// After 1 second in the spot the bar is about half full and REF is yellow. By 2.1 seconds
		// REF is green and cash is 100, and Plus shows by 3.1. At 4.1 cash is still 100, so it was
		// paid once. REF is hidden, Spot 2 shows, parked is 0 and the bar is almost empty.
		p.Do("move Spy 50 1 -200", "wait 1");
		Assert.True(p.On("Parking Bar BG"));
		Assert.InRange(p.Get<Image>("Parking Bar").fillAmount, 0.4f, 0.6f);
		Assert.Equal(Color.yellow, p.Get<SpriteRenderer>("REF").color);
		p.Do("wait 1.1");
		Assert.Equal(Color.green, p.Get<SpriteRenderer>("REF").color);
		Assert.Equal("100", p.Text("Cash Text"));
		p.Do("wait 1");
		Assert.True(p.On("Plus"));
		p.Do("wait 1");
		Assert.Equal("100", p.Text("Cash Text"));
		Assert.False(p.On("REF"));
		Assert.True(p.On("Spot 2"));
		Assert.Equal(0, ParkingInside.parked);
		Assert.InRange(p.Get<Image>("Parking Bar").fillAmount, 0, 0.1f);
		// Leaving the spot hides the bar and its background.
		p.Do("move Spy 50 1 -100", "wait 0.04");
		Assert.False(p.On("Parking Bar"));
		Assert.False(p.On("Parking Bar BG"));
	}

	[Fact]
	public void VanInItsZoneIsFrozenSnappedAndWins()
	{
		using Play p = new Play(1);
		// Entering the zone makes the van kinematic and snaps its front and back parts to their
		// poses. The win panel follows by 1.3 seconds.
		p.Do("move Van 150 1 -200", "wait 0.04");
		Assert.True(p.Get<Rigidbody>("Van").isKinematic);
		Assert.Equal(p.At("Van Front Pose"), p.At("Van Front"));
		Assert.Equal(p.At("Van Back Pose"), p.At("Van Back"));
		p.Do("wait 1.3");
		Assert.True(p.On("Level Complete Panel"));
	}

	[Fact]
	public void TurretTurnsToThePlayerInRangeAndFires()
	{
		using Play p = new Play(2);
		// After 4.9 seconds the turret faces -x and has not yet fired. By 5.1 a bullet and a
		// muzzle flash exist, the controls are hidden, the head collider is on and shoot is
		// playing.
		p.Do("move Spy 190 1 200", "wait 4.9");
		Assert.True(p["Enemy"].transform.forward.x < -0.99f);
		Assert.Null(p["Enemy Bullet(Clone)"]);
		p.Do("wait 0.2");
		Assert.NotNull(p["Enemy Bullet(Clone)"]);
		Assert.NotNull(p["Muzzle Flash(Clone)"]);
		Assert.False(p.On("Control Panel"));
		Assert.True(p.Get<BoxCollider>("Enemy/Head").enabled);
		Assert.Equal("shoot", p.Get<Animation>("Enemy").playing);
	}

	[Fact]
	public void EnemySightSeesThePlayerUntilTwoAreDead()
	{
		using Play p = new Play(2);
		// The sight flag is set after a short wait. Setting two enemies down then turns the sight
		// object off.
		p.Do("move Spy 180 1 200", "wait 0.04");
		Assert.True(EnemyFiring.isPlayerinSight);
		SetAllForLevels.enemydown = 2;
		p.Do("wait 0.02");
		Assert.False(p.On("Enemy Sight"));
	}

	[Fact]
	public void BarrierAndStationGateOpenOnEnterAndCloseOnExit()
	{
		using Play p = new Play(2);
		// Spy and the police car entering open the barrier and the gate at speed 1. Moving them
		// out sets speed to -1, with the barrier clip at time 1, so the clips run backwards.
		p.Do("move Spy -100 1 -100", "move \"Police Car\" -100 1 100", "wait 0.04");
		Assert.Equal("BarrierOpen", p.Get<Animation>("Barrier").playing);
		Assert.Equal(1, p.Get<Animation>("Barrier")["BarrierOpen"].speed);
		Assert.Equal("StationGateOpen", p.Get<Animation>("Station Gate").playing);
		Assert.Equal(1, p.Get<Animation>("Station Gate")["StationGateOpen"].speed);
		p.Do("move Spy -100 1 -150", "move \"Police Car\" -100 1 150", "wait 0.04");
		Assert.Equal(-1, p.Get<Animation>("Barrier")["BarrierOpen"].speed);
		Assert.Equal(1, p.Get<Animation>("Barrier")["BarrierOpen"].time);
		Assert.Equal(-1, p.Get<Animation>("Station Gate")["StationGateOpen"].speed);
	}

	[Fact]
	public void BlastBreaksTheBuildingIntoBodiesAndHidesIt()
	{
		using Play p = new Play(2);
		// At 15.1 seconds Building 1's Blast is enabled and Block C has a Rigidbody of mass 10.
		// Five seconds later the building is hidden, and Building 2 gets no Rigidbody.
		p.Do("wait 15.1");
		Assert.True(p.Get<Blast>("Building 1").enabled);
		Assert.Equal(10, p.Get<Rigidbody>("Building 1/Block C").mass);
		Assert.True(p.On("Building 1"));
		p.Do("wait 5");
		Assert.False(p.On("Building 1"));
		Assert.Null(p.Get<Rigidbody>("Building 2/Block C"));
	}

	[Fact]
	public void BusAndTyreTurnEachFrameAndTrafficMovesToItsTarget()
	{
		using Play p = new Play(1);
		// The bus heading is read as atan2 of forward x and z in degrees. Over 1 second it turns
		// 25 degrees. The traffic car moves 1.8 units toward -z and faces -z.
		Quaternion tyre = p["Tyre"].transform.rotation;
		Vector3 bus = p["Bus"].transform.forward, car = p.At("Traffic Car");
		p.Do("wait 1");
		Vector3 now = p["Bus"].transform.forward;
		Assert.Equal(25, Math.Atan2(now.x, now.z) * 180 / Math.PI - Math.Atan2(bus.x, bus.z) * 180 / Math.PI, 1);
		Assert.NotEqual(tyre, p["Tyre"].transform.rotation);
		Assert.Equal(-1.8f, p.At("Traffic Car").z - car.z, 3);
		Assert.True(p["Traffic Car"].transform.forward.z < -0.99f);
	}

	[Fact]
	public void CameraSwitchCyclesTheViewsAndNamesTheActiveOne()
	{
		using Play p = new Play(1);
		Assert.Equal("View 1", p.Text("Camera Name"));
		// One press shows View 2, and three presses in all return to View 1, so the switch cycles
		// through three views.
		p.Do("send \"Camera Switch\" NextCamera");
		Assert.Equal("View 2", p.Text("Camera Name"));
		Assert.False(p.On("View 1"));
		Assert.True(p.On("View 2"));
		p.Do("send \"Camera Switch\" NextCamera", "send \"Camera Switch\" NextCamera");
		Assert.Equal("View 1", p.Text("Camera Name"));
	}

	[Fact]
	public void ClickOnLevelResetReloadsTheScene()
	{
		using Play p = new Play(1);
		Transform cam = Camera.main.transform;
		Vector3 at = cam.position + cam.forward * 3;
		// Level Reset is placed 3 units in front of the main camera before the click. The log then
		// holds two Game_Play loads: the first load and the reload.
		p.Do(string.Format(CultureInfo.InvariantCulture, "move \"Level Reset\" {0} {1} {2}", at.x, at.y, at.z), "click 640 360", "wait 0.04");
		Assert.Equal(2, Regex.Matches(p.Output, "Loaded scene Game_Play").Count);
	}

	[Fact]
	public void MenuSpawnsOnceOpensAddressesAndLoadsScenes()
	{
		using Play p = new Play(1);
		// Exactly one root object starts with Menu UI. It is a clone, so the plain name finds
		// nothing.
		Assert.Single(UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects(), go => go.name.StartsWith("Menu UI"));
		Assert.Null(p["Menu UI"]);
		p.Do("send \"Menu UI(Clone)\" LoadURL https://example.com/help");
		Assert.Contains("OpenURL https://example.com/help", p.Output);
		// SceneLoad from the pause screen hides the pause menu and restores the time scale at
		// once, and the new scene is active after a wait.
		p.Do("key Escape", "wait 0.04", "send \"Menu UI(Clone)\" SceneLoad Main_Menu");
		Assert.False(p.On("Pause Menu"));
		Assert.Equal(1, Time.timeScale);
		p.Do("wait 0.02");
		Assert.Equal("Main_Menu", p.Scene);
	}

	[Fact]
	public void ReturnSavesANumberedScreenshot()
	{
		using Play p = new Play(1);
		// The counter 4 names the file Screen4.png and then becomes 5. Deleting the file first
		// makes its presence a sign of a new save.
		PlayerPrefs.SetInt("Screen", 4);
		File.Delete("Screen4.png");
		p.Do("key Return", "wait 0.04");
		Assert.True(File.Exists("Screen4.png"));
		Assert.Equal(5, PlayerPrefs.GetInt("Screen"));
	}

	[Fact]
	public void ClickPutsTheTargetAboveTheGroundAndSetsTheCameraTarget()
	{
		using Play p = new Play(2);
		// The click puts the target at y 1.5 and z about -47.33, and the agent camera follows it.
		p.Do("click 640 360", "wait 0.04");
		Assert.Equal(1.5f, p.At("Place Target").y, 3);
		Assert.Equal(-47.33f, p.At("Place Target").z, 1);
		Assert.Equal(p["Place Target"].transform, p.Get<SmoothFollow>("Agent Camera").target);
	}
}
