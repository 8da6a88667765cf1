/*
 * Drives the game scene at a chosen level through the Play harness, feeding it move, key, send and
 * wait commands, then asserting on active objects, texts, colours, components, statics and saved
 * prefs. The tests follow whole level flows: the bomb countdown and blast, the return to the bike,
 * odd and even level routes, planting and a police stop. Each test builds its own Play inside a
 * using block.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void BombCountsDownShowsRangeThenBlastAndLeadsASurvivorToShooting()
	{
		using Play p = new Play(2);
		// Play has already waited 0.1 seconds after OK, so one more second leaves the countdown
		// reading 13 while the range label is red.
		p.Do("wait 1");
		Assert.Equal("Time To Detonate: 13", p.Text("Time To Detonate"));
		Assert.Equal("Range: 45", p.Text("Distance Text"));
		Assert.Equal(Color.red, p.Get<UnityEngine.UI.Text>("Distance Text").color);
		// Spy stands at z 356 and the short wait lets the scene update, so the label switches to
		// Safe Now in green.
		p.Do("move Spy 0 1 356", "wait 0.04");
		Assert.Equal("Safe Now", p.Text("Distance Text"));
		Assert.Equal(Color.green, p.Get<UnityEngine.UI.Text>("Distance Text").color);
		// The blast camera replaces the main camera at about 15.1 seconds. 4.1 seconds later the
		// agent camera is on, and after 8 more the gun player replaces Spy with a spotted alert,
		// while the fail panel stays hidden.
		p.Do("wait 14");
		Assert.True(p.On("Blast Camera"));
		Assert.False(p.On("Main Camera"));
		p.Do("wait 4.1");
		Assert.False(p.On("Blast Camera"));
		Assert.True(p.On("Agent Camera"));
		Assert.False(p.On("Player With Gun"));
		p.Do("wait 8");
		Assert.True(p.On("Player With Gun"));
		Assert.False(p.On("Spy"));
		Assert.StartsWith("You have been spotted", p.Text("Alert Text"));
		Assert.False(p.On("Fail Panel"));
	}

	[Fact]
	public void BlastKillsThePersonAtFiftyFiveUnits()
	{
		using Play p = new Play(2);
		// One unit closer than the safe spot, at z 355, the range reads 0. The death animation is
		// playing by 16.5 seconds, and 6.1 seconds later the fail text shows with time stopped.
		p.Do("move Spy 0 1 355", "wait 0.04");
		Assert.Equal("Range: 0", p.Text("Distance Text"));
		p.Do("wait 16.5");
		Assert.Equal("Death", p.Get<Animation>("Spy").playing);
		p.Do("wait 6.1");
		Assert.Equal("Mission Failed", p.Text("Fail Text"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void RKeyOrTwoEnemiesDownSendThePersonBackToTheBike()
	{
		using Play p = new Play(2);
		// R keeps Spy active, points the instruction text back to the bike and hides the gun
		// controls.
		p.Do("key R", "wait 0.04");
		Assert.True(p.On("Spy"));
		Assert.Equal("Now get to your Bike and escape..", p.Text("Ins Text"));
		Assert.False(p.On("Gun Controls"));
		// The enemy count is a static, so the test sets it directly. One short wait lets the scene
		// act on it: it sets isTwoDead, resets the count to 0 and swaps Destination 1 for
		// Destination 3.
		SetAllForLevels.enemydown = 2;
		p.Do("wait 0.02");
		Assert.True(EnemyFiring.isTwoDead);
		Assert.Equal(0, SetAllForLevels.enemydown);
		Assert.True(p.On("Destination 3"));
		Assert.False(p.On("Destination 1"));
	}

	[Fact]
	public void OddLevelParksTheBikeThenThePersonReachesTheBombSpot()
	{
		using Play p = new Play(1);
		// On level 1, bringing the bike to x 100 clears the camera target and sets drag to 3. Two
		// seconds later Spy is out, the vehicles are hidden, the on-foot controls show and drag is
		// back to 0.01.
		p.Do("move Bike 100 1 0", "wait 0.04");
		Assert.Null(p.Get<BikeCamera>("Main Camera").target);
		Assert.Equal(3, p.Get<Rigidbody>("Bike").drag);
		Assert.False(p.On("Spy"));
		p.Do("wait 2");
		Assert.True(p.On("Spy"));
		Assert.False(p.On("Vehicles"));
		Assert.True(p.On("Agent Controls"));
		Assert.Equal(0.01f, p.Get<Rigidbody>("Bike").drag);
		Assert.False(p.Get<UnityEngine.UI.Button>("Plant Button").interactable);
		// Reaching the same point on foot enables the Plant button and moves on to Destination 2.
		p.Do("move Spy 100 1 0", "wait 0.04");
		Assert.True(p.Get<UnityEngine.UI.Button>("Plant Button").interactable);
		Assert.True(p.On("Destination 2"));
		Assert.False(p.On("Agent Controls"));
	}

	[Fact]
	public void EvenLevelPersonMountsTheBikeAndTheBikeWinsInTheZone()
	{
		using Play p = new Play(2);
		// On level 2, Spy at the bike spot mounts it. Spy and Bike Ref are hidden, Vehicles is
		// placed at Bike Pos 1 and the bike controls show.
		p.Do("move Spy 100 1 0", "wait 0.3");
		Assert.False(p.On("Spy"));
		Assert.False(p.On("Bike Ref"));
		Assert.Equal(p.At("Bike Pos 1"), p.At("Vehicles"));
		Assert.True(p.On("Bike Controls"));
		Assert.False(p.On("Level Complete Panel"));
		// The bike zone wins level 2 and stores 3, one past the played level, as unLockedLevel.
		p.Do("move Bike 100 1 0", "wait 0.04");
		Assert.True(p.On("Level Complete Panel"));
		Assert.Equal(3, PlayerPrefs.GetInt("unLockedLevel"));
	}

	[Fact]
	public void PlantingShowsTheLevelsBombThenWins()
	{
		using Play p = new Play(7);
		// On level 7 the plant animation runs by 0.6 seconds and Bomb 4 shows by 3.6. The win
		// panel appears by 7.6 seconds, with time stopped and level 8 unlocked.
		p.Do("send \"Target Zone\" placeBomb", "wait 0.6");
		Assert.Equal("bombPlant", p.Get<Animation>("Spy Planting").playing);
		Assert.False(p.On("Bomb 4"));
		p.Do("wait 3");
		Assert.True(p.On("Bomb 4"));
		Assert.False(p.On("Level Complete Panel"));
		p.Do("wait 4");
		Assert.True(p.On("Level Complete Panel"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(8, PlayerPrefs.GetInt("unLockedLevel"));
	}

	[Fact]
	public void PlantingIsRefusedWhileAnEnemySeesThePerson()
	{
		using Play p = new Play(1);
		// Spy waits at a spot an enemy sees, so placeBomb does nothing even after 8 seconds.
		p.Do("move Bike 100 1 0", "wait 2.1", "move Spy 190 1 200", "wait 0.04", "send \"Target Zone\" placeBomb", "wait 8");
		Assert.False(p.On("Spy Planting"));
		Assert.False(p.On("Bomb 1"));
		Assert.False(p.On("Level Complete Panel"));
	}

	[Fact]
	public void PoliceStopHandsTheRiderToTheRooftopGunAndLevelObjects()
	{
		using Play p = new Play(6);
		// On level 6, Spy mounts the bike and the bike then hits the police stop. It brakes and
		// loses control, and the stop's collider and renderer are turned off.
		p.Do("move Spy 100 1 0", "wait 0.04", "move Bike -200 1 100", "wait 0.04");
		Assert.True(p.Get<BikeControl>("Bike").brake);
		Assert.False(p.Get<BikeControl>("Bike").activeControl);
		Assert.False(p.Get<BoxCollider>("Police Stop").enabled);
		Assert.False(p.Get<MeshRenderer>("Police Stop").enabled);
		Assert.Equal("Now go on the rooftop and start sniper shooting.", p.Text("Ins Text"));
		// After 3.1 seconds the gun player is at Firing Pos 3 with the follow camera on. After 8
		// more the rider is gone, sniper aim and gun controls show, and the level 6 enemies
		// appear.
		p.Do("wait 3.1");
		Assert.Equal(p.At("Firing Pos 3"), p.At("Player With Gun"));
		Assert.True(p.Get<SmoothFollow>("Main Camera").enabled);
		Assert.False(p.On("L6 Enemies"));
		p.Do("wait 8");
		Assert.False(p.On("Bike Rider"));
		Assert.True(p.On("Player With Gun/Sniper Aim"));
		Assert.False(p.Get<SmoothFollow>("Main Camera").enabled);
		Assert.True(p.On("Gun Controls"));
		Assert.True(p.On("L6 Enemies"));
		// FiringOff hides the gun player and all firing objects.
		p.Do("send GameController2 FiringOff");
		Assert.False(p.On("Player With Gun"));
		Assert.False(p.On("Firing Things"));
	}
}
