/*
 * Plays the game through the host's own Program.Start and Program.Run, then checks the printed
 * text (its gui, view, sky and sounds lines) and the static fields of the game's scripts. Each
 * test begins with Start, which registers both scenes, loads the menu and plays two frames; Game
 * then clicks through the name screen into level 1. The PlayerPrefs values stay cached in a static
 * between tests, so a name or score saved by one test can be read by a later one.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test builds its scenes through the start's own builders and plays them with the start's commands.</summary>
public class GameTests
{
	/// <summary>The name screen's button, and the between-level, loss, win and game-over screens' one.</summary>
	const string Button = "click 670 640";
	/// <summary>
	/// The button that leads from the rules, commands and scores screens back to the menu; like
	/// every click, Run flips its y so that it counts from the top.
	/// </summary>
	const string Back = "click 880 660";

	/// <summary>
	/// Returns only the last command's print, and null when given no commands; since each print
	/// clears Engine.sounds, the sounds line shows only what the last command played.
	/// </summary>
	static string Do(params string[] commands)
	{
		string shown = null;
		foreach (string command in commands)
			shown = Program.Run(command);
		return shown;
	}

	/// <summary>From the menu into level 1, as a player gets there.</summary>
	static string Game()
	{
		Program.Start();
		// LoadLevel builds the game scene at the end of the button's frame, after that frame's GUI
		// has been drawn, so one more frame (0.02 s is one Step) runs the new scripts' Start,
		// Update and OnGUI before anything is printed.
		return Do("click 740 310", Button, "wait 0.02");
	}

	/// <summary>The first such component, prefabs included.</summary>
	static T Find<T>() where T : Component
	{
		// Searches Engine.objects rather than Live, so it also finds components on prefabs such as
		// the bottle or boat; First throws when no object has one.
		return Engine.objects.Select(go => go.GetComponent<T>()).First(c => c != null);
	}

	static int Count(string name)
	{
		// Counts only live objects, so a prefab is never counted; clones carry the "(Clone)"
		// suffix that Instantiate adds.
		return Engine.Live().Count(go => go.name == name);
	}

	[Fact]
	public void MenuButtonsOpenTheirScreensAndBackReturns()
	{
		Program.Start();
		foreach ((string button, string screen) in new[] { ("click 740 430", "Regles"), ("click 740 560", "Commandes"), ("click 740 690", "AffichageScores") })
		{
			Assert.StartsWith("gui: texture " + screen, Do(button));
			Assert.StartsWith("gui: texture Drunken Pirates", Do(Back));
		}
		Assert.StartsWith("gui: texture TonPseudo", Do("click 740 310"));
	}

	[Fact]
	public void TypedNameIsSavedAndTheGameLoads()
	{
		Program.Start();
		Do("click 740 310");
		// Each \b that Run turns into a backspace removes one character, stopping at an empty
		// text, so 40 of them clear any name of up to 40 characters before Jack is typed.
		Assert.Contains("field \"Jack\"", Do("type " + string.Concat(Enumerable.Repeat("\\b", 40)) + "Jack"));
		Assert.Contains("label \"Lvl 1\"", Do(Button, "wait 0.02"));
		Assert.Equal("Jack", PlayerPrefs.GetString("PlayerName"));
	}

	[Fact]
	public void ScoresScreenShowsTheSavedNameAndScore()
	{
		PlayerPrefs.SetString("PlayerName", "Anne");
		PlayerPrefs.SetInt("score1", 245);
		Program.Start();
		Assert.Contains("label \"Anne\"; label \"245\"", Do("click 740 690"));
	}

	[Fact]
	public void BoatsWithLaughingPiratesComeEveryFreqBoatSeconds()
	{
		Game();
		// 3.02 s rounds to 151 frames of 1/50 s.
		Assert.Contains("Ha! Ha!", Do("wait 3.02"));
		GameObject boat = Engine.Live().Single(go => go.name == "boat(Clone)");
		Assert.Equal(60, boat.transform.position.z);
		Assert.InRange(boat.transform.position.x, -20, 19);
		// The hull is a child of the boat, so its world z is the boat's z plus its own local
		// offset.
		Assert.InRange(Engine.Live().Single(go => go.name == "hull").transform.position.z, 59.9, 59.95);
		Do("wait 2.9");
		Assert.Equal(1, Count("boat(Clone)"));
		Do("wait 0.1");
		Assert.Equal(2, Count("boat(Clone)"));
	}

	[Fact]
	public void ArrowsMoveThePlayerWhoStopsPastTen()
	{
		Game();
		Do("hold RightArrow 0.5");
		// The precision argument compares to 2 decimal places; a move of 5 in 0.5 s (25 frames) is
		// 10 units a second.
		Assert.Equal(5, BateauPlayer.positionPlayer.x, 0.01);
		Do("hold RightArrow 3");
		// The upper end allows roughly one more frame's step past 10 (10 × 0.02 = 0.2).
		Assert.InRange(BateauPlayer.positionPlayer.x, 9.99, 10.21);
		Do("hold LeftArrow 5");
		Assert.InRange(BateauPlayer.positionPlayer.x, -10.21, -9.99);
	}

	[Fact]
	public void ClickThrowsABottleAlongItsRayThatGoesAfterFiveSeconds()
	{
		Game();
		Do("click 512 200");
		Assert.Equal(99, GameManager.ammunition);
		// The launcher sits at the camera's position, so a bottle flying along the click's ray
		// projects back onto the clicked pixel: 512,200 in top-left coordinates.
		Assert.Contains("bottle(Clone) 512,200", Do("wait 4.8"));
		Assert.DoesNotContain("bottle(Clone)", Do("wait 0.3"));
		GameManager.ammunition = 0;
		Do("click 512 200");
		Assert.Equal(0, GameManager.ammunition);
		Assert.Equal(0, Count("bottle(Clone)"));
	}

	[Fact]
	public void BottlesOnTheHullAndThePirateSinkTheBoat()
	{
		Game();
		Do("wait 3.02");
		GameObject bottle = Find<BateauPlayer>().bottle;
		BoatManager hull = Engine.Live().Select(go => go.GetComponent<BoatManager>()).Single(c => c != null);
		// Just after its laugh, the pirate throws nothing for a second.
		UnityEngine.Object.Instantiate(bottle, Engine.Live().Single(go => go.name == "pirate").transform.position, new Quaternion());
		Assert.DoesNotContain("pirate", Do("wait 0.02"));
		Assert.Equal(20, hull.boatLife);
		Assert.Equal(30, GameManager.score);
		UnityEngine.Object.Instantiate(bottle, hull.transform.position, new Quaternion());
		Assert.EndsWith("sounds: Bouteille", Do("wait 0.02"));
		Assert.Equal(5, hull.boatLife);
		Assert.Equal(45, GameManager.score);
		UnityEngine.Object.Instantiate(bottle, hull.transform.position, new Quaternion());
		Assert.EndsWith("sounds: Bouteille; Explosion", Do("wait 0.02"));
		Assert.Equal(60, GameManager.score);
		Assert.Equal(0, Count("boat(Clone)"));
		Assert.Equal(1, Count("explosion(Clone)"));
	}

	[Fact]
	public void PirateBottleHitsTheStillPlayerAndShakesTheCamera()
	{
		Game();
		Transform camera = Find<Camera>().transform;
		Vector3 rest = camera.position;
		string shown = "";
		// Capped at 1000 frames (20 s), so the test ends even if the hit never happens.
		for (int frame = 0; frame < 1000 && !shown.Contains("Aie"); frame++)
			shown = Do("wait 0.02");
		Assert.Equal(95, GameManager.alcohol);
		Do("wait 0.02");
		Assert.NotEqual(rest.x, camera.position.x);
		Do("wait 0.14");
		// Vector3 has no Equals of its own, so its field values are compared.
		Assert.Equal(rest, camera.position);
	}

	[Fact]
	public void BottleMeetingAnEnemyBottleGivesFiveBottlesAndTenPoints()
	{
		Game();
		UnityEngine.Object.Instantiate(Find<BateauPlayer>().bottle, new Vector3(0, 10, 30), new Quaternion());
		UnityEngine.Object.Instantiate(Find<PirateManager>().bottleEnnemi, new Vector3(0, 10, 30), new Quaternion());
		Do("wait 0.02");
		Assert.Equal(105, GameManager.ammunition);
		Assert.Equal(10, GameManager.score);
		Assert.Equal(0, Count("bottle(Clone)") + Count("ennemyBottle(Clone)"));
	}

	[Fact]
	public void BoatGettingPastCostsTenAlcoholAndFlashesOffsideForHalfASecond()
	{
		Game();
		// At z -10.5 the hull (depth 8) and the trigger fond (depth 2, at z -15) are 4.5 apart,
		// which is less than their half-sum of 5, so they begin to overlap on the first frame.
		UnityEngine.Object.Instantiate(Find<GameManager>().boat, new Vector3(20, 0, -10.5f), new Quaternion());
		Assert.Contains("texture Offside", Do("wait 0.02"));
		Assert.Equal(90, GameManager.alcohol);
		Assert.Equal(0, Count("boat(Clone)"));
		Assert.Contains("texture Offside", Do("wait 0.4"));
		Assert.DoesNotContain("texture Offside", Do("wait 0.2"));
	}

	[Fact]
	public void HudShowsTimerLivesAlcoholBucketLevelBottlesAndScore()
	{
		Game();
		GameManager.alcohol = 50;
		// The expected string follows the order in which the repaint pass draws; a label added to
		// or moved in the HUD changes it.
		Assert.StartsWith("gui: texture Timer; label \"43\"; texture Pont; texture Crosshair; texture Life; label \"3\"; texture Alcohol50; label \"50\"; label \"Lvl 1\"; texture Ammunition; label \"100\"; texture Score; label \"0\"\n", Do("wait 1"));
	}

	[Fact]
	public void AlcoholAtZeroCostsALifeAndTheLossButtonResumes()
	{
		Game();
		Do("click 512 200", "wait 1");
		GameManager.alcohol = 0;
		Assert.Contains("texture Loose", Do("wait 0.02"));
		Do("wait 1");
		Assert.Equal(2, GameManager.life);
		Assert.DoesNotContain("texture Loose", Do(Button));
		Assert.Equal(45, GameManager.timerLevel);
		Assert.Equal(100, GameManager.ammunition);
	}

	[Fact]
	public void BetweenLevelButtonStartsTheNextLevelWithItsSettings()
	{
		Assert.Contains("sky: DawnDusk Skybox, fog on", Game());
		foreach ((int level, string sky, float freqBoat, int boatSpeed) in new[] { (2, "Sunny2 Skybox, fog off", 3f, -3), (3, "Overcast2 Skybox, fog on", 2f, -4) })
		{
			// 0.1 s left on the timer runs out within the 10 frames of the next wait 0.2.
			GameManager.timerLevel = 0.1f;
			GameManager.ammunition = 7;
			Assert.Contains("texture BetweenLevel", Do("wait 0.2"));
			string shown = Do(Button, "wait 0.02");
			Assert.Contains("label \"Lvl " + level + "\"", shown);
			Assert.Contains("sky: " + sky, shown);
			Assert.Equal(freqBoat, GameManager.freqBoat);
			Assert.Equal(boatSpeed, BoatManager.boatSpeed);
			Assert.Equal(100, GameManager.ammunition);
			// A ship that comes in keeps the level's shooting delay.
			float timePirateShoot = PirateManager.timePirateShoot;
			Do("wait 3.1");
			Assert.NotEqual(0, Count("pirate"));
			Assert.Equal(timePirateShoot, PirateManager.timePirateShoot);
		}
	}

	[Fact]
	public void WinningLevelFiveSavesTheScoreAndLoadsTheMenu()
	{
		Game();
		GameManager.level = 5;
		GameManager.score = 321;
		GameManager.timerLevel = 0.1f;
		Assert.Contains("texture Win", Do("wait 0.2"));
		Assert.StartsWith("gui: texture Drunken Pirates", Do(Button, "wait 0.02"));
		Assert.Equal(321, PlayerPrefs.GetInt("score1"));
	}

	[Fact]
	public void NoLivesLeftShowsGameOverWhoseButtonLoadsTheMenu()
	{
		Game();
		// Each pass costs a life and dismisses the loss screen, so with 3 lives the third loss
		// below is the last.
		for (int loss = 0; loss < 2; loss++)
		{
			GameManager.alcohol = 0;
			Do("wait 0.02", Button);
		}
		GameManager.alcohol = 0;
		Assert.Contains("texture GameOver", Do("wait 0.1"));
		Assert.StartsWith("gui: texture Drunken Pirates", Do(Button, "wait 0.02"));
	}

	[Fact]
	public void ShipsRockWithinTheirAngles()
	{
		Program.Start();
		Rocks(Engine.Live().Single(go => go.name == "ship").transform, 16, 5);
		Game();
		Rocks(Engine.Live().Single(go => go.name == "player").transform, 7, 10);
	}

	static void Rocks(Transform ship, float seconds, float limit)
	{
		float most = 0, least = 0;
		// seconds × 50 frames gives the same span as seconds of play at Step.
		for (int frame = 0; frame < seconds * 50; frame++)
		{
			Do("wait 0.02");
			float z = ship.localRotation.eulerAngles.z;
			// Rotate keeps each angle in [0, 360), so a tilt of -5 is read back as 355 and mapped
			// here to -5 again.
			float tilt = z > 180 ? z - 360 : z;
			most = Math.Max(most, tilt);
			least = Math.Min(least, tilt);
		}
		// Both ends allow a 0.11-degree overshoot, one frame's turn at most, while requiring the
		// full angle to be reached.
		Assert.InRange(most, limit, limit + 0.11);
		Assert.InRange(least, -limit - 0.11, -limit);
	}

	[Fact]
	public void EveryButtonPlaysTheClickOnce()
	{
		Program.Start();
		foreach (string button in new[] { "click 740 430", Back, "click 740 310", Button })
			Assert.EndsWith("sounds: Clic", Do(button, "wait 0.1"));
		// Zero alcohol brings up the loss screen on the next frame, whose button sits at the same
		// place as Button.
		GameManager.alcohol = 0;
		Do("wait 0.02");
		Assert.EndsWith("sounds: Clic", Do(Button, "wait 0.1"));
	}
}
