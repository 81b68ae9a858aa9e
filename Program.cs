// The start: does the scene loader's part in code, building the four scenes that the scripts load
// by name with each script on the objects its lookups need, then plays typed lines from standard
// input: click NAME, hold KEY SECONDS, drag NAME Y, wait SECONDS.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static System.FormattableString;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Do(line);
		}
	}

	public static void Start()
	{
		Engine.build = Build;
		Engine.Open("MainMenu");
		Engine.Print(Status());
	}

	/// <summary>
	/// Plays one typed line, then prints what the screen shows.
	/// </summary>
	public static void Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		GameObject o = w.Length > 1 ? GameObject.Find(w[1]) : null;
		bool timed = float.TryParse(w.LastOrDefault(), NumberStyles.Float, CultureInfo.InvariantCulture, out float f);
		if (w.Length == 2 && w[0] == "click" && o != null)
		{
			// A press for one frame: 2D clicks see the mouse go down over the object; a Button fires.
			Input.mousePosition = o.transform.position;
			Input.down = true;
			o.GetComponent<Button>()?.onClick.Invoke();
			Frames(Engine.Step);
		}
		else if (w.Length == 3 && w[0] == "hold" && Enum.TryParse(w[1], out KeyCode key) && timed)
		{
			Input.held.Add(key);
			Frames(f);
			Input.held.Clear();
		}
		else if (w.Length == 3 && w[0] == "drag" && o != null && timed)
		{
			var data = new PointerEventData { position = new Vector2(0, f) };
			o.components.OfType<IBeginDragHandler>().ToList().ForEach(h => h.OnBeginDrag(data));
			o.components.OfType<IDragHandler>().ToList().ForEach(h => h.OnDrag(data));
			o.components.OfType<IEndDragHandler>().ToList().ForEach(h => h.OnEndDrag(data));
			Frames(Engine.Step);
		}
		else if (w.Length == 2 && w[0] == "wait" && timed)
		{
			Frames(f);
		}
		else
		{
			Engine.Print("unknown: " + line);
		}
		Engine.Print(Status());
	}

	static void Frames(float seconds)
	{
		for (int n = (int)Math.Round(seconds / Engine.Step); n > 0 && !Engine.quit; n--)
		{
			Engine.Frame();
		}
	}

	// The scene, each active text and sprite, and where the bodies are.
	static string Status()
	{
		string s = "[" + Engine.scene + "]";
		foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
		{
			Vector3 p = o.transform.position;
			s += o.GetComponent<Text>() is Text t ? " " + o.name + "=" + t.text : "";
			s += o.GetComponent<SpriteRenderer>() is SpriteRenderer r ? " " + o.name + "=" + r.sprite.name : "";
			s += o.GetComponent<Rigidbody2D>() != null ? Invariant($" {o.name}=({p.x:0.00}, {p.y:0.00})") : "";
		}
		return s;
	}

	static void Build(string scene)
	{
		Make("Main Camera", 0, 0, tag: "MainCamera").AddComponent<Camera>();
		Make("AdMob", 0, 0).AddComponent<GoogleMobileAdsDemoScript>();
		if (scene == "MainMenu")
		{
			Make("Play", 0, 1, 2, 1).AddComponent<Play>();
			GameObject music = Toggle("Music", -2);
			MusicControl musicControl = music.AddComponent<MusicControl>();
			musicControl.OnMusic = music.GetComponent<SpriteRenderer>().sprite;
			musicControl.OffMusic = new Sprite { name = "MusicOff" };
			music.AddComponent<MusicHandler>();
			GameObject sound = Toggle("Sound", 0);
			VolumeControl volume = sound.AddComponent<VolumeControl>();
			volume.Onsound = sound.GetComponent<SpriteRenderer>().sprite;
			volume.OffSound = new Sprite { name = "SoundOff" };
			Make("MoreGames", 2, -1, 1, 1).AddComponent<MoreGames>();
			Make("RateUs", 4, -1, 1, 1).AddComponent<RateUs1>().GameId = "com.example.paddleball";
			GameObject dialog = Make("QuitDialog", 0, -3);
			dialog.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "Quit?" };
			dialog.AddComponent<DialogOff>();
			Make("Yes", -1, -3, 1, 1, parent: dialog.transform).AddComponent<quitYes>();
			Make("No", 1, -3, 1, 1, parent: dialog.transform).AddComponent<quitNo>().quitDialogue = dialog;
			dialog.SetActive(false);
			Make("Exit", -4, -1).AddComponent<Button>().onClick.AddListener(() => dialog.SetActive(true));
		}
		else if (scene == "GamePlay")
		{
			GameObject ball = Make("Ball", 0, 0.5f, 0.5f, 0.5f);
			ball.AddComponent<Rigidbody2D>();
			ballmove move = ball.AddComponent<ballmove>();
			move.HitSound = Make("HitSound", 0, 0);
			move.HitSound.AddComponent<AudioSource>();
			move.GoalSound = Make("GoalSound", 0, 0);
			move.GoalSound.AddComponent<AudioSource>();
			move.P1 = Label("P1", -1);
			move.P2 = Label("P2", 1);
			Text score1 = Label("Score1", -3);
			score1.gameObject.AddComponent<Scorep1>().p1 = score1;
			Text score2 = Label("Score2", 3);
			score2.gameObject.AddComponent<Scorep2>().p2 = score2;
			GameObject hand1 = Hand("Hand1", -4);
			GameObject hand2 = Hand("Hand2", 4);
			Paddle("p1", -5.5f, KeyCode.W, KeyCode.S, hand1, hand2);
			Paddle("p2", 5.5f, KeyCode.UpArrow, KeyCode.DownArrow, hand1, hand2);
			Make("LeftGoal", -6.5f, 0, 0.5f, 7, "LeftGoal").GetComponent<Collider2D>().isTrigger = true;
			Make("RightGoal", 6.5f, 0, 0.5f, 7, "RightGoal").GetComponent<Collider2D>().isTrigger = true;
			// Each wall half sends the ball on towards the goal on its side.
			Make("TopLeft", -3.5f, 3.5f, 7, 0.5f, "up1red");
			Make("TopRight", 3.5f, 3.5f, 7, 0.5f, "up1blue");
			Make("BottomLeft", -3.5f, -3.5f, 7, 0.5f, "down1red");
			Make("BottomRight", 3.5f, -3.5f, 7, 0.5f, "down1blue");
			Make("Back", -6, 4.5f, 1, 1).AddComponent<GamePlayBack>();
		}
		else if (scene == "P1wins")
		{
			MenuSystem menu = Make("Menu", 0, 0).AddComponent<MenuSystem>();
			menu.play = Make("Play", -1, -1).AddComponent<Button>();
			menu.play.onClick.AddListener(menu.Play);
			menu.MainMenu = Make("MainMenu", 1, -1).AddComponent<Button>();
			menu.MainMenu.onClick.AddListener(menu.mainmenu);
		}
		else if (scene == "P2wins")
		{
			Make("Loppend", 0, 0).AddComponent<Loppend>();
			Make("Play", -1, -1, 1, 1).AddComponent<Play>();
			Make("Back", 1, -1, 1, 1).AddComponent<GamePlayBack>();
		}
	}

	// An object at (x, y); with a width, a box collider of that size.
	static GameObject Make(string name, float x, float y, float w = 0, float h = 0, string tag = "Untagged", Transform parent = null)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y);
		if (w > 0)
		{
			o.AddComponent<Collider2D>().size = new Vector2(w, h);
		}
		if (parent != null)
		{
			o.transform.SetParent(parent);
		}
		return o;
	}

	// A menu toggle showing its "On" sprite, with its own sound source.
	static GameObject Toggle(string name, float x)
	{
		GameObject o = Make(name, x, -1, 1, 1);
		o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name + "On" };
		o.AddComponent<AudioSource>();
		return o;
	}

	static Text Label(string name, float x)
	{
		Text text = Make(name, x, 4.5f).AddComponent<Text>();
		text.text = "0";
		return text;
	}

	static GameObject Hand(string name, float x)
	{
		GameObject o = Make(name, x, -2);
		o.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "hand" };
		o.AddComponent<Animator>();
		o.AddComponent<hand>();
		return o;
	}

	// A player: the object named p1 or p2, its paddle the first child, tagged the same.
	static void Paddle(string name, float x, KeyCode up, KeyCode down, GameObject hand, GameObject hand1)
	{
		GameObject paddle = Make("Paddle" + name[1], x, 0, 0.3f, 1.5f, name, Make(name, x, 0).transform);
		paddle.AddComponent<Rigidbody2D>();
		PlayerControls controls = paddle.AddComponent<PlayerControls>();
		controls.MoveUp = up;
		controls.MoveDown = down;
		controls.Player = paddle;
		DrageHandler drag = paddle.AddComponent<DrageHandler>();
		drag.YMinValue = -2.5f;
		drag.YMaxValue = 2.5f;
		drag.hand = hand;
		drag.hand1 = hand1;
	}
}
