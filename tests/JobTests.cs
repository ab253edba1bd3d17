/*
 * Exercises the game's scripts through Level commands, checking the texts, scene names,
 * PlayerPrefs and objects. Engine and PlayerPrefs state is static and outlives each test. Tests
 * that count deaths therefore read the starting count first, and each test builds a new Level,
 * whose scene load clears away the objects of the one before.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void LifeShowsItsWholeNumberInTheLanguageSet()
	{
		var level = new Level(60);
		level.Run("lang eng");
		level.Run("damage 0.1");
		// 100 less 0.1 is 99.9, which is expected to show as 99, so the fraction is dropped rather
		// than rounded.
		Assert.Equal("Life: 99", level.lifeText.text);
		level.Run("lang ita");
		Assert.Equal("Vita: 99", level.lifeText.text);
	}

	[Fact]
	public void DamageLowersLifeAndHealingStopsAtOneHundred()
	{
		var level = new Level(60);
		level.Run("lang eng");
		level.Run("damage 30");
		Assert.Equal("Life: 70", level.lifeText.text);
		level.life.increaseLife(50);
		// The direct call runs no frame, and the test expects 120 here, with the cap applied only
		// after the frame that heal plays.
		Assert.Equal(120, level.life.playerlifevar);
		level.Run("heal 0");
		Assert.Equal(100, level.life.playerlifevar);
		Assert.Equal("Life: 100", level.lifeText.text);
	}

	[Fact]
	public void DeathBelowOneSavesThePositionUnderTheCountBeforeItIsRaised()
	{
		var deaths = PlayerPrefs.GetInt("deaths number");
		var level = new Level(60);
		level.Run("move 1 2 3");
		level.Run("damage 99");
		Assert.Equal("level", Engine.scene);
		// 99 damage leaves 1 and the level stays loaded; half a point more brings life to 0.5,
		// below one, and the scene switches.
		level.Run("damage 0.5");
		Assert.Equal("deadAnimation", Engine.scene);
		level = new Level(60);
		level.Run("move 4 5 6");
		level.Run("kill");
		level.Run("wait 1");
		Assert.Equal("deadAnimation", Engine.scene);
		Assert.Equal(deaths + 2, PlayerPrefs.GetInt("deaths number"));
		// The first death's position is stored under the count read before it, and the second
		// death's under one more.
		Assert.Equal(new Vector3(1, 2, 3), new Vector3(PlayerPrefs.GetFloat(deaths + "x"), PlayerPrefs.GetFloat(deaths + "y"), PlayerPrefs.GetFloat(deaths + "z")));
		Assert.Equal(4, PlayerPrefs.GetFloat(deaths + 1 + "x"));
	}

	[Fact]
	public void PcPromptsOnlyThePlayerAndJumpInsideTurnsItOn()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		var level = new Level(60);
		level.Run("lang eng");
		// A collider on an object not tagged Player must leave the prompt empty.
		level.pc.SendMessage("OnTriggerEnter", new GameObject("box").AddComponent<Collider>());
		Assert.Equal("", level.turnOnText.text);
		level.Run("enter pc");
		Assert.Equal("Turn On", level.turnOnText.text);
		level.Run("leave pc");
		Assert.Equal("", level.turnOnText.text);
		Assert.Equal("Turn On\nnotColliding\n", output.ToString());
		// Jumping after leaving the pc must not switch the scene.
		level.Run("jump");
		Assert.Equal("level", Engine.scene);
		level.Run("lang ita");
		level.Run("enter pc");
		Assert.Equal("Accendi...", level.turnOnText.text);
		level.Run("jump");
		Assert.Equal("toymaker", Engine.scene);
	}

	[Fact]
	public void MaxFpsCapsTheFrameRateFromTheFirstFrame()
	{
		new Level(25);
		Assert.Equal(25, Application.targetFrameRate);
	}

	[Fact]
	public void CorpseAppearsAtThePlayerWithThePrefabsRotation()
	{
		var level = new Level(60);
		level.deadOutline.transform.rotation = new Quaternion(0, 0.6f, 0, 0.8f);
		level.Run("move 1 2 3");
		level.Run("corpse");
		var corpse = GameObject.Find("deadOutline(Clone)");
		Assert.Equal(new Vector3(1, 2, 3), corpse.transform.position);
		Assert.Equal(level.deadOutline.transform.rotation, corpse.transform.rotation);
	}

	[Fact]
	public void NpcWaitsForAnEmptySpeechTextThenTypesALetterEachTenthOfASecond()
	{
		// The speaker types at 0.1 seconds per letter, and the test expects "Hell" after half a
		// second and all six letters after another half.
		var level = new Level(60);
		level.Run("lang eng");
		level.speech.text = "busy";
		level.Run("enter npc");
		level.Run("wait 1");
		Assert.Equal("busy", level.speech.text);
		level.speech.text = "";
		level.Run("enter npc");
		level.Run("wait 0.5");
		Assert.Equal("Hell", level.speech.text);
		level.Run("wait 0.5");
		Assert.Equal("Hello!", level.speech.text);
	}

	[Fact]
	public void NpcBreaksItsItalianLineKeepsItThreeSecondsThenLeaves()
	{
		var level = new Level(60);
		level.Run("lang ita");
		level.Run("enter npc");
		level.Run("wait 2");
		// The constructor gives the Italian line as a backslash followed by n, yet the expected
		// text holds a real line break.
		Assert.Equal("Ciao!\nVieni.", level.speech.text);
		level.Run("wait 2");
		Assert.Equal("Ciao!\nVieni.", level.speech.text);
		level.Run("wait 1");
		Assert.Equal("", level.speech.text);
		// The implicit bool is false once the npc's destruction has taken effect at the start of a
		// frame.
		Assert.False(level.npc);
	}
}
