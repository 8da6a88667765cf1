/*
 * Checks the briefing screen and the game-play interface: night or day lighting, the typed brief,
 * the level icons and controls that differ between odd and even levels, pause and resume, the
 * scene-loading buttons, the bike light, instruction timing, start positions and enemy counts. Ad
 * calls are checked through the console text that Play captures.
 */
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Fact]
	public void BriefingAtNightTypesTheBriefAndOkLoadsTheGame()
	{
		using Play p = new Play(4, briefing: true);
		Assert.False(p.On("Directional Light"));
		Assert.Equal("Night Sky", RenderSettings.skybox.name);
		Assert.Equal(p["Cam Ref 2"].transform, p.Get<SmoothFollow>("Main Camera").target);
		// The mission panel appears between 2.6 and 3.8 seconds. The brief is still typing then,
		// so it holds 9 to 11 characters, and the full brief must start with them.
		p.Do("wait 2.6");
		Assert.False(p.On("Mission Panel"));
		p.Do("wait 1.2");
		Assert.True(p.On("Mission Panel"));
		Assert.InRange(p.Text("Mission Text").Length, 9, 11);
		Assert.StartsWith(p.Text("Mission Text"), "Bomb is about to explode, move away from it");
		// OK shows the loading panel at once, and the game scene is active after one short wait.
		p.Do("send \"Scene Controller\" OnButtonOK");
		Assert.True(p.On("Loading Panel"));
		p.Do("wait 0.02");
		Assert.Equal("Game_Play", p.Scene);
	}

	[Fact]
	public void DayLevelsLightTheSunAndFollowTheFirstCameraTarget()
	{
		using Play p = new Play(1, briefing: true);
		Assert.True(p.On("Directional Light"));
		Assert.Equal("Day Sky", RenderSettings.skybox.name);
		Assert.Equal(p["Cam Ref 1"].transform, p.Get<SmoothFollow>("Main Camera").target);
	}

	[Fact]
	public void OddLevelScreenResetsStaticsAndShowsBombIconBikeControlsAndCash()
	{
		// enemydown is set to 1 before Play starts. The target count reading 0 /2 shows the level
		// screen reset it. Cash is written to prefs after start, and the text shows it after 0.3
		// seconds.
		SetAllForLevels.enemydown = 1;
		using Play p = new Play(3);
		PlayerPrefs.SetInt("TotalCash", 250);
		p.Do("wait 0.3");
		Assert.True(p.On("Bomb Icon"));
		Assert.False(p.On("Fire Icon"));
		Assert.True(p.On("Bike Controls"));
		Assert.True(p.On("Level Images/Level 3"));
		Assert.Equal("250", p.Text("Cash Text"));
		Assert.Equal("Targets: 0 /2", p.Text("Target Count Text"));
	}

	[Fact]
	public void EvenLevelScreenShowsFireIconAndOnFootControls()
	{
		using Play p = new Play(4);
		Assert.False(p.On("Bomb Icon"));
		Assert.True(p.On("Fire Icon"));
		Assert.True(p.On("Agent Controls"));
		Assert.False(p.On("Bike Controls"));
	}

	[Fact]
	public void EscapePausesWithSlidingPanelAndBannerAndResumeUndoesIt()
	{
		using Play p = new Play(1);
		// Escape stops time, shows the pause panel, hides the controls and logs a banner ad.
		// Within 0.6 seconds the top and bottom bars reach y 100 and -100.
		p.Do("key Escape", "wait 0.04");
		Assert.Equal(0, Time.timeScale);
		Assert.True(p.On("Pause Panel"));
		Assert.False(p.On("Control Panel"));
		Assert.Contains("Ad: show banner", p.Output);
		p.Do("wait 0.6");
		Assert.Equal(100, p["Pause Top"].transform.localPosition.y, 3);
		Assert.Equal(-100, p["Pause Bottom"].transform.localPosition.y, 3);
		p.Do("send GameController OnButtonResumeLevel", "wait 0.3");
		Assert.Equal(1, Time.timeScale);
		Assert.False(p.On("Pause Panel"));
		Assert.True(p.On("Bike Controls"));
	}

	[Fact]
	public void NextRestartAndMainMenuLoadTheirScenes()
	{
		using Play p = new Play(3);
		// Next on level 3 stores LevelNo 4 and returns to the briefing. Restart also goes there
		// and logs an interstitial ad. Main Menu from the pause screen sets the time scale back to
		// 1.
		p.Do("send GameController OnButtonNextLevel", "wait 0.02");
		Assert.Equal(4, PlayerPrefs.GetInt("LevelNo"));
		Assert.Equal("Objective_Scene", p.Scene);
		p.Do("send \"Scene Controller\" OnButtonOK", "wait 0.1", "send GameController OnButtonRestartLevel", "wait 0.02");
		Assert.Equal("Objective_Scene", p.Scene);
		Assert.Contains("Ad: show interstitial-on-gameplay-end", p.Output);
		p.Do("send \"Scene Controller\" OnButtonOK", "wait 0.1", "key Escape", "wait 0.04", "send GameController OnButtonMainMenu", "wait 0.02");
		Assert.Equal("Main_Menu", p.Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NextLevelAfterLevelTenGoesToLevelSelection()
	{
		using Play p = new Play(10);
		// Level 10 has no next level, so Next goes to level selection and LevelNo stays 10.
		p.Do("send GameController OnButtonNextLevel", "wait 0.02");
		Assert.Equal("Level_Selection", p.Scene);
		Assert.Equal(10, PlayerPrefs.GetInt("LevelNo"));
	}

	[Fact]
	public void LightButtonTogglesTheBikeLight()
	{
		using Play p = new Play(1);
		p.Do("send GameController OnBtnLightPress");
		Assert.True(p.On("Bike Light"));
		p.Do("send GameController OnBtnLightPress");
		Assert.False(p.On("Bike Light"));
	}

	[Fact]
	public void InstructionTextShowsForTwoSeconds()
	{
		using Play p = new Play(1);
		// The text is still shown at 1.9 seconds and hidden by 2.1.
		p.Do("send GameController ShowInsText \"Turn left\"", "wait 1.9");
		Assert.Equal("Turn left", p.Text("Ins Text"));
		p.Do("wait 0.2");
		Assert.False(p.On("Ins Text"));
	}

	[Fact]
	public void OddLevelsPlaceTheBikeAndEvenLevelsThePerson()
	{
		// Each block is a separate Play, so prefs are cleared between them. Level 5 uses Bike
		// Start 3, and level 6 uses Start Pos 3 with the vehicles hidden.
		using (Play p = new Play(5))
		{
			Assert.Equal(p.At("Bike Start 3"), p.At("Vehicles"));
		}
		using (Play p = new Play(6))
		{
			Assert.Equal(p.At("Start Pos 3"), p.At("Spy"));
			Assert.False(p.On("Vehicles"));
			Assert.True(p.On("Time To Detonate"));
		}
	}

	[Fact]
	public void SetterForAllSetsTheLevelsEnemyCount()
	{
		using Play p = new Play(8);
		// Level 8 gets 6 enemies.
		p.Do("send GameController2 SetterForAll");
		Assert.Equal(6, SetAllForLevels.totalEnemy);
	}
}
