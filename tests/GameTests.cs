using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for each fact, so every test begins with Restart.
	/// </summary>
	public GameTests () { Restart(); }

	static void Restart () {
		// Host.Start resets only engine state such as objects, input, time, camera and the
		// application flags, so the game's static counters and flags have to be set back here.
		AppController.TotalTap = AppController.itemsSelected = 0;
		AppController.isSound = AppController.isMusic = AppController.isTouchActive = true;
		AppController.chartBoostMainMenu = false;
		GamePlaySound.AudioBegin = false;
		Game.Start();
	}

	static GameObject O ( string name ) { return GameObject.Find(name); }

	/// <summary>
	/// GameObject.Find skips objects that are not active in hierarchy, so this is false both for a
	/// missing object and for one hidden by itself or a parent.
	/// </summary>
	static bool Shown ( string name ) { return O(name) != null; }

	static string SpriteOf ( string name ) { return ((SpriteRenderer)O(name).GetComponent(typeof(SpriteRenderer))).sprite.name; }

	/// <summary>
	/// 6.5 seconds rounds to 65 frames of 0.1, past the six-second switch checked in the first
	/// test.
	/// </summary>
	static void ToMenu () { Game.Wait(6.5f); }

	/// <summary>
	/// In BuildMenu the Play button gets lvlNumber 2, so this ends in scene 2, the first level.
	/// </summary>
	static void ToLevel () { ToMenu(); Game.Tap("Play"); }

	static void Win () { for ( int i = 1; i <= 6; i++ ) Game.Tap("Item" + i); }

	/// <summary>
	/// An unknown name makes At return (-1, -1). Every button sits at y = 0 with a size of 1, so y
	/// = -1 lies outside all colliders and the tap hits nothing.
	/// </summary>
	static void TapOut ( int taps ) { for ( int i = 0; i < taps; i++ ) Game.Tap("nothing"); }

	[Fact]
	public void LoadingOpensTheMenuAfterSixSeconds () {
		// At 58 frames the loading scene must still be up; 4 more frames, 6.2 seconds in all, must
		// have loaded scene 1.
		Game.Wait(5.8f);
		Assert.Equal(0, Application.loadedLevel);
		Game.Wait(0.4f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EnteringTheMenuPlaysItsMusicWithSoundAndMusicOn () {
		AppController.isSound = AppController.isMusic = false;
		ToMenu();
		Assert.True(O("MenuMusic").audio.isPlaying);
		Assert.True(AppController.isSound && AppController.isMusic);
	}

	[Fact]
	public void PlayOpensLevelOneWithMusicThatGoesOnIntoTheNext () {
		ToMenu();
		AudioSource click = O("Play").audio, menuMusic = O("MenuMusic").audio;
		Game.Tap("Play");
		Assert.True(click.isPlaying);
		Assert.False(menuMusic.isPlaying);
		Assert.True(AppController.chartBoostMainMenu);
		Assert.Equal(2, Application.loadedLevel);
		AudioSource music = O("GamePlayM").audio;
		Assert.True(music.isPlaying);
		Win();
		Game.Tap("Next");
		Assert.Equal(3, Application.loadedLevel);
		// Only objects marked kept survive the load sweep in Host.Step, so the same AudioSource
		// here shows that the music object was carried into the next level.
		Assert.Same(music, O("GamePlayM").audio);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void SettingsAndBackSwapThePanels () {
		ToMenu();
		Game.Tap("Settings");
		Assert.True(Shown("Setting") && !Shown("Menu"));
		Game.Tap("Back");
		Assert.True(Shown("Menu") && !Shown("Setting"));
	}

	[Fact]
	public void SoundToggleStopsAndRestartsTheMenuMusic () {
		ToMenu();
		Game.Tap("Settings");
		Game.Tap("Sound");
		Assert.Equal("Sound off", SpriteOf("Sound"));
		Assert.False(AppController.isSound || O("MenuMusic").audio.isPlaying);
		Game.Tap("Sound");
		Assert.Equal("Sound", SpriteOf("Sound"));
		Assert.True(AppController.isSound && O("MenuMusic").audio.isPlaying);
	}

	[Fact]
	public void MusicToggleSilencesTheClicks () {
		ToMenu();
		Game.Tap("Settings");
		Game.Tap("Music");
		Assert.Equal("Music off", SpriteOf("Music"));
		Assert.False(AppController.isMusic);
		Game.Wait(1);
		Game.Tap("Music");
		Assert.False(O("Music").audio.isPlaying);
		Assert.Equal("Music", SpriteOf("Music"));
		Game.Tap("Music");
		Assert.True(O("Music").audio.isPlaying);
	}

	[Fact]
	public void FindsWaitForTheAnimationAndTheSixthWins () {
		ToLevel();
		Vector2 at = Game.At("Item1");
		// Splitting the tap lets the test look at the find frame by itself; FoundClip finishes the
		// animation and hides the item in the following frame.
		Game.Touch(at, TouchPhase.Began);
		Assert.True(Shown("Tick1") && Shown("Item1"));
		Assert.Equal(1, AppController.itemsSelected);
		Assert.False(AppController.isTouchActive);
		Game.Touch(at, TouchPhase.Ended);
		Assert.False(Shown("Item1"));
		Assert.True(AppController.isTouchActive);
		for ( int i = 2; i <= 5; i++ ) Game.Tap("Item" + i);
		Assert.False(Shown("Congrates"));
		Game.Tap("Item6");
		Assert.True(Shown("Congrates") && !Shown("Timer"));
	}

	[Fact]
	public void GlassOpensAndClosesTheScrollerWithoutCountingTaps () {
		ToLevel();
		Game.Tap("Glass");
		Assert.True(Shown("Scroller") && !Shown("Hint") && !Shown("Glass"));
		Game.Tap("Close");
		Assert.True(Shown("Glass") && !Shown("Scroller"));
		Assert.Equal(0, AppController.TotalTap);
	}

	[Fact]
	public void TimerWarnsAtFifteenAndEndsTheGameAtZero () {
		ToLevel();
		GUIText text = (GUIText)O("Timer").GetComponent(typeof(GUIText));
		// 44.5 seconds is 445 frames, which brings the display from 59 down to 15.
		Assert.Equal("00 : 59", text.text);
		Game.Wait(44.5f);
		Assert.Equal("00 : 15", text.text);
		Assert.True(O("Timer").audio.isPlaying);
		Game.Wait(15);
		Assert.Equal("00 : 0", text.text);
		Assert.True(Shown("GameOver"));
		// Finds are blocked now: a tap on an item finds nothing and is not counted.
		Game.Tap("Item1");
		Assert.False(Shown("Tick1"));
		Assert.Equal(0, AppController.itemsSelected + AppController.TotalTap);
	}

	[Fact]
	public void FourteenthCountedTapEndsTheGameUnlessWon () {
		ToLevel();
		Game.Tap("Item1");
		// After the item tap, 13 misses still leave the game running, and one more ends it. The
		// second half checks that after a win, the same number of misses shows no game over.
		TapOut(13);
		Assert.False(Shown("GameOver"));
		TapOut(1);
		Assert.True(Shown("GameOver") && Shown("LimitText") && !Shown("Timer"));

		Restart();
		ToLevel();
		Win();
		TapOut(14);
		Assert.False(Shown("GameOver"));
	}

	[Fact]
	public void RetryReloadsTheLevelAndQuitQuits () {
		ToLevel();
		Game.Tap("Item1");
		TapOut(14);
		Game.Tap("Retry");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, AppController.TotalTap + AppController.itemsSelected);
		Game.Tap("Item1");
		Assert.True(Shown("Tick1"));
		TapOut(14);
		Game.Tap("Quit");
		Assert.True(Application.quitting);
	}

	[Fact]
	public void NextAndMenuLeaveTheLevelWithCountersReset () {
		ToLevel();
		Win();
		Game.Tap("Next");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, AppController.TotalTap + AppController.itemsSelected);
		Win();
		GameObject music = O("GamePlayM");
		Vector2 at = Game.At("Menu");
		Game.Touch(at, TouchPhase.Began);
		// The level load runs at the end of this single frame, so the old music object is already
		// destroyed, and its bool test is false.
		Assert.False(music);
		Assert.Equal(1, Application.loadedLevel);
		Game.Touch(at, TouchPhase.Ended);
		Game.Tap("Play");
		Assert.True(O("GamePlayM").audio.isPlaying);
		Win();
		Assert.True(Shown("Congrates"));
	}

	[Fact]
	public void MenuLoadRemovesTheGameplayMusicToStartAgain () {
		ToLevel();
		GameObject music = O("GamePlayM");
		// LoadLevel only records the index. The first frame of the wait performs the load, and the
		// second lets the menu scene run.
		Application.LoadLevel(1);
		Game.Wait(0.2f);
		Assert.False(music);
		Assert.False(GamePlaySound.AudioBegin);
		Game.Tap("Play");
		Assert.True(O("GamePlayM").audio.isPlaying);
	}

	[Fact]
	public void BackTwiceWithinASecondQuits () {
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// The two-second wait keeps this press from pairing with the next one. The third press
		// comes one frame after the second, inside a second.
		Game.Back();
		Game.Wait(2);
		Game.Back();
		Assert.False(Application.quitting);
		Game.Back();
		Assert.True(Application.quitting);
		Assert.Contains("Exit", log.ToString());
	}

	[Fact]
	public void LoadingSetsTheCameraToSixteenByNine () {
		// Host.Start makes a new Camera with aspect 1.5. One frame lets the loading scene's
		// behaviours change it.
		Assert.NotEqual(16 / 9f, Camera.main.aspect);
		Game.Wait(0.1f);
		Assert.Equal(16 / 9f, Camera.main.aspect);
	}

	[Fact]
	public void PanelsPlayTheirSoundOnlyWithMusicOn () {
		ToLevel();
		Win();
		Assert.True(O("Congrates").audio.isPlaying);

		Restart();
		ToMenu();
		Game.Tap("Settings");
		Game.Tap("Music");
		Game.Tap("Back");
		Game.Tap("Play");
		TapOut(14);
		Assert.False(O("GameOver").audio.isPlaying);
	}

	[Fact]
	public void TwoFingerTouchPressesNothing () {
		ToMenu();
		Vector2 at = Game.At("Play");
		// Both touches have the default phase, Began, and touchCount becomes 2.
		Input.touches = new[] { new Touch { position = at }, new Touch { position = at } };
		Host.Step(Game.Frame);
		Assert.Equal(1, Application.loadedLevel);
	}
}
