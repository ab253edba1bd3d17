/*
 * Builds a test level out of plain GameObjects wired to the game's scripts, and drives it from
 * text commands one frame at a time through Engine.Frame. The constructor loads the scene before
 * it creates anything, so only objects from an earlier Level are queued for removal. It then runs
 * a zero-length frame so that every new script gets its Awake and Start. Run applies one command
 * and plays one frame of 1/targetFrameRate seconds. Main feeds it lines from standard input.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Level
{
	public GameObject player, pc, npc, deadOutline;
	public Collider playerCollider;
	public PlayerLife life;
	public spawnCorpse corpses;
	public Text lifeText, turnOnText, speech;

	public Level(int maxFPS)
	{
		SceneManager.LoadScene("level");
		player = new GameObject("Player") { tag = "Player" };
		playerCollider = player.AddComponent<Collider>();
		var vita = new GameObject("vita");
		lifeText = vita.AddComponent<Text>();
		life = vita.AddComponent<PlayerLife>();
		life.playerlifevar = 100;
		life.player = player;
		turnOnText = new GameObject("turnOnText").AddComponent<Text>();
		pc = new GameObject("pc");
		pc.AddComponent<pcEvent>();
		speech = new GameObject("speech").AddComponent<Text>();
		npc = new GameObject("npc");
		var speaker = npc.AddComponent<speak>();
		speaker.textIta = "Ciao!\\nVieni.";
		speaker.textEng = "Hello!";
		speaker.speed = 0.1f;
		speaker.TextUI = speech;
		new GameObject("fps").AddComponent<setMaxFPS>().MaxFPS = maxFPS;
		corpses = new GameObject("corpses").AddComponent<spawnCorpse>();
		corpses.player = player;
		corpses.deadOutlineVar = deadOutline = new GameObject("deadOutline");
		Engine.Frame(0);
	}

	public void Run(string command)
	{
		// A blank command yields no words, so word[0] throws IndexOutOfRangeException and the
		// catch reports it.
		var word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The invariant culture makes "0.5" parse the same under any locale.
		float Number(int index) => float.Parse(word[index], CultureInfo.InvariantCulture);
		try
		{
			switch (word[0])
			{
				case "lang": PlayerPrefs.SetString("language setting", word[1]); break;
				case "move": player.transform.position = new Vector3(Number(1), Number(2), Number(3)); break;
				case "damage": life.decreaseLife(Number(1)); break;
				case "heal": life.increaseLife(Number(1)); break;
				case "kill": life.kill(); break;
				case "corpse":
					corpses.spawnCorpseFunction();
					// New GameObjects are appended to Engine.objects, so the last entry is the one
					// the spawn just constructed.
					var corpse = Engine.objects[^1];
					Console.WriteLine(corpse.name + " at " + corpse.transform.position);
					break;
				case "enter":
				case "leave":
					var trigger = word[1] switch { "pc" => pc, "npc" => npc, _ => throw new FormatException() };
					trigger.SendMessage(word[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", playerCollider);
					break;
				case "jump": CrossPlatformInputManager.SetButtonDown("Jump"); break;
				case "wait":
					// At 60 frames per second, "wait 1" plays 59 frames here, and the Play after
					// the switch makes 60.
					for (var frames = Math.Round(Number(1) * Application.targetFrameRate); frames > 1; frames--) Play();
					break;
				default: throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			// An unreadable command plays no frame, and any other exception still propagates.
			Console.WriteLine("can't read: " + command);
			return;
		}
		Play();
	}

	void Play() => Engine.Frame(1f / Application.targetFrameRate);

	static void Main(string[] args)
	{
		// The optional first argument sets the frame cap, which defaults to 60.
		var level = new Level(args.Length > 0 ? int.Parse(args[0]) : 60);
		for (string line; (line = Console.ReadLine()) != null;)
		{
			level.Run(line);
			// Newlines in the speech are shown as '/' so that each command prints on one line.
			Console.WriteLine($"[{Engine.scene}] {level.lifeText.text} | {level.turnOnText.text} | {level.speech.text.Replace('\n', '/')}");
		}
	}
}
