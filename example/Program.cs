// The start: does the host's part that Unity does for the game. It builds each scene in code, feeds
// touches and keys typed a command a line (tap NAME, back, wait SECONDS), steps frames and prints the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game {
	public const float Frame = 0.1f;
	static int place;

	public static void Main () {
		Start();
		string line;
		while ( !Application.quitting && ( line = Console.ReadLine() ) != null ) {
			string[] word = line.Trim().Split(' ', 2);
			if ( word[0] == "tap" ) Tap(word[1]);
			else if ( word[0] == "back" ) Back();
			else if ( word[0] == "wait" ) Wait(float.Parse(word[1], CultureInfo.InvariantCulture));
			Console.WriteLine(Screen());
		}
		if ( Application.quitting ) Console.WriteLine("Application.Quit: the game ends");
	}

	public static void Start () { Host.Start(Build); }

	// The middle of the object's collider; empty space for an unknown or hidden name.
	public static Vector2 At ( string name ) {
		GameObject g = GameObject.Find(name);
		Collider2D c = g ? (Collider2D)g.GetComponent(typeof(Collider2D)) : null;
		return c ? c.center : new Vector2(-1, -1);
	}

	// A one-finger touch that begins on the object and ends the next frame.
	public static void Tap ( string name ) {
		Vector2 p = At(name);
		Touch(p, TouchPhase.Began);
		Touch(p, TouchPhase.Ended);
	}

	public static void Touch ( Vector2 position, TouchPhase phase ) {
		Input.touches = new[] { new Touch { position = position, phase = phase } };
		Host.Step(Frame);
		Input.touches = new Touch[0];
	}

	public static void Back () {
		Input.keysDown = new[] { KeyCode.Escape };
		Host.Step(Frame);
		Input.keysDown = new KeyCode[0];
	}

	public static void Wait ( float seconds ) {
		for ( int i = (int)Math.Round(seconds / Frame); i > 0; i-- ) Host.Step(Frame);
	}

	public static string Screen () {
		GameObject[] shown = GameObject.all.Where(g => g.activeInHierarchy).ToArray();
		return "scene " + Application.loadedLevel + ": " + string.Join(", ", shown.Select(Show))
			+ " | playing: " + string.Join(", ", shown.Where(g => g.audio && g.audio.isPlaying).Select(g => g.name));
	}

	// The object's name, with its text and sprite where it has them.
	static string Show ( GameObject g ) {
		GUIText text = (GUIText)g.GetComponent(typeof(GUIText));
		SpriteRenderer sprite = (SpriteRenderer)g.GetComponent(typeof(SpriteRenderer));
		return g.name + ( text ? " \"" + text.text + "\"" : "" ) + ( sprite ? " [" + sprite.sprite.name + "]" : "" );
	}

	static T Add<T> ( GameObject g ) where T : Component { return (T)g.AddComponent(typeof(T)); }

	static GameObject Make ( string name, GameObject parent, bool active ) {
		GameObject g = new GameObject(name) { parent = parent };
		g.SetActive(active);
		return g;
	}

	// A blank clip of one second.
	static AudioClip Clip ( string name ) { return new AudioClip { name = name, length = 1 }; }

	// A tappable object: its own place on the screen, a collider there and a sound; art and clips are blank placeholders.
	static GameObject Button ( string name, GameObject parent ) {
		GameObject g = Make(name, parent, true);
		Add<Collider2D>(g).center = new Vector2(place++, 0);
		Add<AudioSource>(g).clip = Clip(name);
		return g;
	}

	static void Build ( int index ) {
		if ( index == 0 ) {
			Add<Loading>(Make("Loading", null, true));
			Add<MultiBgRes>(Make("Background", null, true));
			Add<MobileExit>(Make("MobileExit", null, true));
		}
		else if ( index == 1 ) BuildMenu();
		else BuildLevel(index);
	}

	static void BuildMenu () {
		Add<MainMenuSound>(Make("MenuMusic", null, true)).SoundClip = Clip("MenuMusic");
		Add<StopGamePlay>(Make("StopGamePlay", null, true));
		GameObject menu = Make("Menu", null, true), setting = Make("Setting", null, false);
		foreach ( var b in new[] { ("Play", menu, 5), ("Settings", menu, 2), ("Sound", setting, 1), ("Music", setting, 3), ("Back", setting, 4) } ) {
			MainMenu m = Add<MainMenu>(Button(b.Item1, b.Item2));
			m.btnType = b.Item3;
			m.lvlNumber = b.Item3 == 5 ? 2 : 0;
			m.setting = setting;
			m.Menu = menu;
			Add<SpriteRenderer>(m.gameObject).sprite = new Sprite { name = b.Item1 };
			m.changeSprite = new Sprite { name = b.Item1 + " off" };
		}
	}

	// Made in the order their Update runs: the finds, then the tap count, then the panels' buttons.
	static void BuildLevel ( int index ) {
		Add<GamePlaySound>(Make("GamePlayM", null, true)).SoundClip = Clip("GamePlayM");
		GameObject timer = Make("Timer", null, true), hint = Make("Hint", null, true);
		Timer t = Add<Timer>(timer);
		t.gText = Add<GUIText>(timer);
		Add<AudioSource>(timer).clip = Clip("Warning");
		GameObject congrates = Make("Congrates", null, false), gameOver = Make("GameOver", null, false);
		GameObject limitText = Make("LimitText", gameOver, false);
		t.GameOver = gameOver;
		GameObject glass = Button("Glass", null), scroller = Make("Scroller", null, false);
		for ( int i = 0; i <= 7; i++ ) {
			GameObject g = i == 0 ? glass : i == 7 ? Button("Close", scroller) : Button("Item" + i, null), tick = null;
			if ( i > 0 && i < 7 ) {
				tick = Make("Tick" + i, null, false);
				Add<FoundClip>(g);
				Add<Animator>(g);
				Add<Anims>(g);
			}
			ObjectsToFind f = Add<ObjectsToFind>(g);
			f.btnType = i == 0 ? 1 : i == 7 ? 2 : 0;
			f.LevelNum = index - 1;
			f.tick = tick;
			f.scroller = scroller;
			f.Timer = timer;
			f.Congrates = congrates;
			f.text = hint;
			f.SmallGlass = glass;
		}
		TouchCount c = Add<TouchCount>(Make("TouchCount", null, true));
		c.gameOver = gameOver;
		c.LimitText = limitText;
		c.Timer = timer;
		c.Congrates = congrates;
		foreach ( GameObject panel in new[] { congrates, gameOver } ) {
			Add<PlaySoundOnAwake>(panel);
			Add<AudioSource>(panel).clip = Clip(panel.name);
		}
		btnNext next = Add<btnNext>(Button("Next", congrates));
		next.lvlNumber = index == 7 ? 1 : index + 1;
		Add<btnNext>(Button("Menu", congrates)).btnType = 1;
		TryAgain retry = Add<TryAgain>(Button("Retry", gameOver));
		retry.btnType = 1;
		retry.lvlNumber = index;
		Add<TryAgain>(Button("Quit", gameOver));
	}
}

// The found-item animation: a blank placeholder clip that plays out in one frame once its Animator gets "VM",
// then calls its end event, Anims.hideObject, as the animation event does in Unity.
public class FoundClip : MonoBehaviour {
	public void Update () {
		if ( ((Animator)GetComponent(typeof(Animator))).GetFloat("VM") == 1 )
			((Anims)GetComponent(typeof(Anims))).hideObject();
	}
}
