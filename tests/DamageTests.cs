/*
 * These tests drive a loaded scene through Play's scripted commands (move an object, wait game
 * time, send a message, set a slider) and check damage rules. Enemy bullets fill a health bar and
 * the eleventh kills. A bike crash costs ten health at most once a second. Zero health or a
 * pedestrian fails the level, and the rewind slider restores a recorded frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DamageTests
{
	/// <summary>
	/// Spawns one copy of the Enemy's EnemyBulletPrefeb at the Spy's current position per pass,
	/// with 0.02 s of game time between spawns.
	/// </summary>
	static void Shoot(Play p, int bullets)
	{
		for (int i = 0; i < bullets; i++)
		{
			Object.Instantiate(p.Get<RotateTurret>("Enemy").EnemyBulletPrefeb, p.At("Spy"), Quaternion.identity);
			p.Do("wait 0.02");
		}
	}

	[Fact]
	public void BulletFillsTheBarAndTouchingAnEnemyRaisesHandsThenFails()
	{
		using Play p = new Play(2);
		Shoot(p, 1);
		// One bullet gives 0.1 of fill, compared to three decimal places, so ten bullets give
		// exactly 1 in the next test.
		Assert.Equal(0.1f, p.Get<Image>("Health BG").fillAmount, 3);
		// The bullet copy is gone once it has hit.
		Assert.Null(p["Enemy Bullet(Clone)"]);
		p.Do("move Spy 200 1 200", "wait 0.04", "move Spy 200 1 190", "wait 0.04", "move Spy 200 1 200", "wait 0.6");
		Assert.Equal("HandsUp", p.Get<Animation>("Spy").playing);
		Assert.Equal(1, PlayerPrefs.GetInt("HandsUp"));
		Assert.True(EnemyFiring.isPlayerDead);
		Assert.False(p.On("Control Panel"));
		Assert.False(p.On("Fail Panel"));
		// The fail text is checked only after waiting, since both panels are still off right after
		// the hands go up.
		p.Do("wait 6");
		Assert.Equal("Mission Failed", p.Text("Fail Text"));
	}

	[Fact]
	public void TheEleventhBulletKillsAndTheTenthDoesNot()
	{
		using Play p = new Play(2);
		Shoot(p, 10);
		p.Do("wait 3");
		Assert.Equal(1, p.Get<Image>("Health BG").fillAmount);
		Assert.Null(p.Get<Animation>("Spy").playing);
		Shoot(p, 1);
		Assert.Equal("Death", p.Get<Animation>("Spy").playing);
		p.Do("wait 2");
		Assert.Equal("Mission Failed", p.Text("Fail Text"));
		// The failure message must be printed exactly once, not once per frame.
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(p.Output, "You Failed the city"));
	}

	[Fact]
	public void CrashSparksVibratesAndCostsTenHealthOnceASecond()
	{
		using Play p = new Play(1);
		p.Do("move Bike -200 1 300", "wait 0.04");
		Assert.NotNull(p["Spark(Clone)"]);
		Assert.Contains("Vibrate", p.Output);
		// One crash takes health from 100 to 90 and the bar to 0.9.
		Assert.Equal(90, HurdleDetection.health);
		Assert.Equal(0.9f, p.Get<Image>("Health Bar").fillAmount, 3);
		p.Do("move Bike -200 1 280", "wait 0.04", "move Bike -200 1 300", "wait 0.04");
		// A second crash within the same second costs nothing; after "wait 1" it costs ten more.
		Assert.Equal(90, HurdleDetection.health);
		p.Do("wait 1", "move Bike -200 1 280", "wait 0.04", "move Bike -200 1 300", "wait 0.04");
		Assert.Equal(80, HurdleDetection.health);
		p.Do("send Bike OnRefreshBtn");
		Assert.Equal(4, p.At("Bike").y, 3);
	}

	[Fact]
	public void HealthAtZeroOrAPedestrianFailsTheLevel()
	{
		using (Play p = new Play(1))
		{
			// Starting at 10, a single crash brings health to zero.
			HurdleDetection.health = 10;
			p.Do("move Bike -200 1 300", "wait 0.04");
			Assert.StartsWith("Bike critically damaged!", p.Text("Fail Text"));
			Assert.False(p.On("Control Panel"));
		}
		using (Play p = new Play(1))
		{
			p.Do("move Bike -200 1 200", "wait 0.04");
			Assert.Equal("Collision with Pedestrian!!", p.Text("Fail Text"));
			Assert.Equal(0, Time.timeScale);
		}
	}

	[Fact]
	public void RewindSliderRestoresARecordedFrameAndPlayResumes()
	{
		using Play p = new Play(1);
		p.Do("wait 1.5", "move Bike -200 1 300", "wait 0.5", "move Bike -200 1 200", "wait 0.04");
		Assert.True(p.On("Fail Panel"));
		Assert.Equal(90, HurdleDetection.health);
		p.Do("send Bike lftprs");
		Assert.True(p.On("Time Slider"));
		Assert.True(p.On("Play Button"));
		Assert.False(p.On("Fail Panel"));
		p.Do("slide \"Time Slider\" 20");
		// A slider value of 20 gives the bike's start point one unit up, with full health again.
		Assert.Equal(p.At("Bike Start 1") + Vector3.up, p.At("Bike"));
		Assert.Equal(100, HurdleDetection.health);
		Assert.InRange(TimeController.timeToCompleteLevel, 0.3f, 0.5f);
		Assert.True(p["Rewind Button"].activeSelf);
		p.Do("send Bike OnBtnTimePlay", "wait 0.04");
		Assert.Equal(1, Time.timeScale);
		Assert.False(p.On("Time Slider"));
		Assert.False(p.On("Play Button"));
		Assert.False(p["Rewind Button"].activeSelf);
		p.Do("wait 1.6", "move Bike -200 1 200", "wait 0.04", "send Bike lftprs", "slide \"Time Slider\" 90");
		Assert.Equal(p.At("Bike Start 1") + Vector3.up, p.At("Bike"));
	}
}
