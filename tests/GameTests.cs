/*
 * Drives the whole game through the console start's own entry points. The constructor resets the
 * statics that Engine.Open leaves alone, captures console output and opens MainMenu; each test
 * then plays typed lines with Do and checks the printed status. One frame is Engine.Step, so a
 * wait of S seconds runs Math.Round(S / 0.02) frames. Put and direct field writes stage a goal,
 * hit or win between lines. Tests run one at a time because the engine, input, prefs and game
 * flags are all static.
 */
using System;
using System.IO;
using ChartboostSDK;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game as the start does and plays typed lines; statics are set back first.
public class GameTests
{
	/// <summary>
	/// Holds everything printed since the last Do; xUnit builds a fresh instance, and so a fresh
	/// writer, for each test.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests()
	{
		AppController.isMusic = AppController.isSound = true;
		// These flags and Engine.quit are statics, so without this reset a quit or open dialog
		// from an earlier test would carry over.
		AppController._isDialog = Engine.quit = false;
		PlayerPrefs.DeleteAll();
		// The stub's cached set is static; showing at both locations uses up any interstitial an
		// earlier test cached. This prints before Console.SetOut, so it never reaches this test's
		// output.
		Chartboost.showInterstitial(CBLocation.MainMenu);
		Chartboost.showInterstitial(CBLocation.GameLoopEnd);
		// Must come before Program.Start so the start's "scene MainMenu" and status lines go into
		// the writer.
		Console.SetOut(output);
		Program.Start();
	}

	// Plays the lines and returns what they printed.
	string Do(params string[] lines)
	{
		// Clearing first makes the result cover only these lines. With no lines, Do just clears
		// the output.
		output.GetStringBuilder().Clear();
		foreach (string line in lines) Program.Do(line);
		return output.ToString();
	}

	static GameObject Find(string name) => GameObject.Find(name);

	/// <summary>
	/// GameObject.Find skips inactive objects, so this throws on a missing or hidden name.
	/// </summary>
	static Vector2 Velocity(string name) => Find(name).GetComponent<Rigidbody2D>().velocity;

	// Sets the ball still at (x, y).
	static void Put(float x, float y)
	{
		Find("Ball").transform.position = new Vector3(x, y);
		// With zero velocity, Move leaves the ball at (x, y) for the next frame's overlap check.
		Find("Ball").GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
	}

	[Fact]
	public void PlayLoadsGamePlay()
	{
		Assert.Contains("scene GamePlay", Do("click Play"));
		Assert.Equal("GamePlay", Engine.scene);
	}

	[Fact]
	public void MusicToggleSwitchesAndIsKeptOnLoad()
	{
		Assert.Contains("Music=MusicOff", Do("click Music"));
		Assert.False(AppController.isMusic || Find("Music").GetComponent<AudioSource>().enabled);
		Assert.Contains("Music=MusicOn", Do("click Music"));
		Assert.True(AppController.isMusic && Find("Music").GetComponent<AudioSource>().enabled);
		string reload = Do("click Music", "click Play", "click Back");
		Assert.Contains("[MainMenu] Music=MusicOff", reload);
		Assert.DoesNotContain("sound Music", reload);
		Assert.False(Find("Music").GetComponent<AudioSource>().enabled);
	}

	[Fact]
	public void SoundToggleSilencesTheGame()
	{
		Assert.Contains("Sound=SoundOff", Do("click Sound"));
		Assert.False(AppController.isSound);
		Assert.Contains("Sound=SoundOn", Do("click Sound"));
		Assert.True(AppController.isSound);
		Do("click Sound", "click Play");
		Put(6.2f, 2);
		// 0.02 / 0.02 rounds to one frame: enough for one overlap pass with the goal.
		string played = Do("wait 0.02");
		Put(-5.2f, 0);
		played += Do("wait 0.02");
		Assert.Equal(1, ballmove.player1);
		// The frame at (-5.2, 0) overlaps Paddle1, and the hit still sets the velocity with the
		// sound off.
		Assert.Equal(new Vector2(11, 8.5f), Velocity("Ball"));
		Assert.DoesNotContain("sound", played);
		Assert.Contains("Sound=SoundOff", Do("click Back"));
	}

	[Fact]
	public void MusicPlayerFollowsTheFlagWhenEnabled()
	{
		GameObject music = Find("Music");
		foreach (bool on in new[] { false, true })
		{
			AppController.isMusic = on;
			// Empties the output, so the check below sees only what the disable and re-enable
			// printed.
			Do();
			music.SetActive(false);
			music.SetActive(true);
			Assert.Equal(on, output.ToString().Contains("sound Music"));
		}
	}

	[Fact]
	public void MoreGamesOpensTheStoreSearch()
	{
		Assert.Contains("open market://search?q=pub:Cynolin+Cynolin+Games", Do("click MoreGames"));
	}

	[Fact]
	public void RateUsStoresOneAndOpensTheGamePage()
	{
		Do("wait 0.02");
		Assert.True(PlayerPrefs.HasKey("RateUs"));
		Assert.Equal(0, PlayerPrefs.GetInt("RateUs"));
		Assert.Contains("open market://details?id=com.example.paddleball", Do("click RateUs"));
		Do("click Play", "click Back");
		Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
	}

	[Fact]
	public void QuitDialogBlocksTheMenuUntilNoAndQuitsOnYes()
	{
		Assert.Contains("QuitDialog=Quit?", Do("click Exit"));
		Assert.True(AppController._isDialog);
		string ignored = Do("click Play", "click Music", "click Sound", "click MoreGames", "click RateUs");
		Assert.DoesNotContain("scene", ignored);
		Assert.DoesNotContain("open", ignored);
		Assert.True(AppController.isMusic && AppController.isSound);
		Assert.DoesNotContain("QuitDialog", Do("click No"));
		Assert.False(AppController._isDialog);
		// Nonzero scores let the check after Yes show they were reset to zero.
		ballmove.player1 = ballmove.player2 = 4;
		Assert.Contains("quit", Do("click Exit", "click Yes"));
		Assert.True(Engine.quit);
		Assert.Equal(0, ballmove.player1 + ballmove.player2);
	}

	[Fact]
	public void BallIsServedAfterTwoSeconds()
	{
		// The click runs one frame and the scene loads at its end; 1.9 s is 95 more frames and 0.2
		// s brings it to 105, putting the serve between them.
		Do("click Play", "wait 1.9");
		Assert.Equal(new Vector2(0, 0), Velocity("Ball"));
		Assert.Equal(new Vector3(0, 0.5f), Find("Ball").transform.position);
		Do("wait 0.2");
		Vector2 serve = Velocity("Ball");
		Assert.Equal(8.5f, Math.Abs(serve.x));
		Assert.Contains(serve.y, new[] { -8f, 0, 8f });
	}

	[Fact]
	public void GoalsScoreForTheOtherSideAndServeAgain()
	{
		Do("click Play", "wait 1");
		// At (6.2, 2) the ball box overlaps only RightGoal: x gap 0.3 < (0.5 + 0.5) / 2, y gap 2 <
		// (7 + 0.5) / 2, while Paddle2's x gap 0.7 is not below 0.4.
		Put(6.2f, 2);
		Assert.Contains("sound GoalSound", Do("wait 0.02"));
		Put(-6.2f, 2);
		Do("wait 0.02");
		Assert.Equal((1, 1), (ballmove.player1, ballmove.player2));
		Assert.Equal(new Vector3(0, 0.5f), Find("Ball").transform.position);
		// 1.98 / 0.02 rounds to 99 frames even if the float quotient falls just short.
		Do("wait 1.98");
		Assert.Equal(8.5f, Math.Abs(Velocity("Ball").x));
	}

	[Fact]
	public void LostBallIsRecentredWithNoPoint()
	{
		Do("click Play", "wait 2.1");
		// An x gap of 1.0 from RightGoal is not below 0.5, so the ball touches nothing and is
		// simply off the field.
		Put(7.5f, 0);
		Do("wait 0.02");
		Assert.Equal(new Vector3(0, 0.5f), Find("Ball").transform.position);
		// Also clear of the bottom walls: y gap 1.0 against a 0.5 limit.
		Put(0, -4.5f);
		Do("wait 0.02");
		Assert.Equal(new Vector3(0, 0.5f), Find("Ball").transform.position);
		Assert.Equal(new Vector2(0, 0), Velocity("Ball"));
		Assert.Equal(0, ballmove.player1 + ballmove.player2);
	}

	// Puts the ball against the paddle, plays the line, and returns the ball's velocity.
	Vector2 Hit(string paddle, float side, string line)
	{
		Vector3 p = Find(paddle).transform.position;
		// A 0.3 offset overlaps the paddle: 0.3 < (0.3 + 0.5) / 2 = 0.4.
		Put(p.x + side, p.y);
		Assert.Contains("sound HitSound", Do(line));
		Vector2 velocity = Velocity("Ball");
		Do("wait 0.1");
		return velocity;
	}

	[Fact]
	public void PaddlesReturnTheBallByTheirMotion()
	{
		Do("click Play");
		Assert.Equal(new Vector2(10, 10), Hit("Paddle1", 0.3f, "hold W 0.02"));
		Assert.Equal(new Vector2(10, -10), Hit("Paddle1", 0.3f, "hold S 0.02"));
		Assert.Equal(new Vector2(11, 8.5f), Hit("Paddle1", 0.3f, "wait 0.02"));
		Assert.Equal(new Vector2(-11, 8.5f), Hit("Paddle2", -0.3f, "wait 0.02"));
		Assert.Equal(new Vector2(-10, -10), Hit("Paddle2", -0.3f, "hold DownArrow 0.02"));
	}

	[Fact]
	public void WallsSendTheBallOnByTheirTags()
	{
		Do("click Play");
		// At (2, 3.1) the ball meets TopRight: y gap 0.4 < 0.5 and x gap 1.5 < (7 + 0.5) / 2.
		foreach (var (x, y, velocity) in new[] { (2f, 3.1f, new Vector2(10, -10)), (-2f, 3.1f, new Vector2(-10, -10)), (2f, -3.1f, new Vector2(10, 10)), (-2f, -3.1f, new Vector2(-10, 10)) })
		{
			Put(x, y);
			Do("wait 0.02");
			Assert.Equal(velocity, Velocity("Ball"));
			Do("wait 0.02");
		}
	}

	// Plays into GamePlay, gives the player ten points, and returns what was printed.
	string Win(ref int points)
	{
		// Points is a ref to either static score, so one helper serves both players; it is set
		// only after a frame has run in GamePlay.
		string played = Do("click Play", "wait 0.02");
		points = 10;
		return played + Do("wait 0.04");
	}

	[Fact]
	public void TenPointsLoadTheWinScene()
	{
		Assert.Contains("scene P1wins", Win(ref ballmove.player1));
		Assert.Contains("scene P2wins", Win(ref ballmove.player2));
	}

	[Fact]
	public void ScoreLabelsFollowTheScores()
	{
		Do("click Play", "wait 0.02");
		ballmove.player1 = 3;
		ballmove.player2 = 4;
		Assert.Contains("P1=3 P2=4 Score1=3 Score2=4", Do("wait 0.02"));
	}

	[Fact]
	public void KeysMoveThePaddleUpFirst()
	{
		Do("click Play");
		// hold W 0.1 is five frames at a speed of 10: 5 × 10 × 0.02 = 1.00 up, and the stray x
		// velocity is replaced.
		Find("Paddle1").GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
		Assert.Contains("Paddle1=(-5.50, 1.00)", Do("hold W 0.1"));
		Assert.Equal(new Vector2(0, 10), Velocity("Paddle1"));
		// Puts S down beside W; the hold line clears all held keys when it ends, S included.
		Input.held.Add(KeyCode.S);
		Assert.Contains("Paddle1=(-5.50, 2.00)", Do("hold W 0.1"));
		Assert.Contains("Paddle1=(-5.50, 1.00)", Do("hold S 0.1"));
		Assert.Contains("Paddle1=(-5.50, 1.00)", Do("wait 0.1"));
	}

	[Fact]
	public void DragMovesThePaddleWithinItsLimitsAndHidesTheHands()
	{
		Do("click Play");
		string dragged = Do("drag Paddle2 1.5");
		Assert.Contains("Paddle2=(5.50, 1.50)", dragged);
		Assert.DoesNotContain("Hand", dragged);
		Assert.Contains("Paddle2=(5.50, -2.50)", Do("drag Paddle2 -9"));
	}

	[Fact]
	public void HintHandSwitchesWithItsAnimator()
	{
		Do("click Play");
		GameObject hand = Find("Hand1");
		hand.GetComponent<hand>().handOff();
		Assert.False(hand.activeInHierarchy || hand.GetComponent<Animator>().enabled);
		hand.GetComponent<hand>().handOn();
		Assert.True(hand.activeInHierarchy && hand.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void BallControlServesAfterThreeSecondsAndSounds()
	{
		// Built in MainMenu outside the builder; with no load in progress, each AddComponent syncs
		// at once, so Awake and OnEnable run as the scripts are added.
		var ball = new GameObject("Ball");
		ball.transform.position = new Vector3(0, 10);
		ball.AddComponent<Collider2D>();
		Rigidbody2D body = ball.AddComponent<Rigidbody2D>();
		BallControl control = ball.AddComponent<BallControl>();
		control.Ballspeed = 100;
		control.hitsound = new GameObject("BallSound");
		control.hitsound.AddComponent<AudioSource>();
		// 2.98 s is 149 frames and the next wait makes 150, exactly 3 s.
		Do("wait 2.98");
		Assert.Equal(new Vector2(0, 0), body.velocity);
		Do("wait 0.02");
		Assert.Equal(2, Math.Abs(body.velocity.x));
		Assert.Equal(body.velocity.x / 5, body.velocity.y, 3);
		var player = new GameObject("Player") { tag = "Player" };
		// Same position and default 1 × 1 boxes, neither a trigger, so the next frame sends
		// OnCollisionEnter2D.
		player.transform.position = ball.transform.position;
		player.AddComponent<Collider2D>();
		Assert.Contains("sound BallSound", Do("wait 0.02"));
		body.velocity = new Vector2(0, -0.6f);
		Do("wait 0.02");
		Assert.Equal(2, body.velocity.x, 3);
	}

	[Fact]
	public void BackLoadsTheMenuWithAdMobThenChartboost()
	{
		string first = Do("click Play", "click Back");
		Assert.Contains("Cb Pangay failover from Main Menu\nAdMob interstitial\nscene MainMenu", first);
		string second = Do("click Play", "click Back");
		Assert.Contains("Chartboost interstitial at Main Menu\nscene MainMenu", second);
		Assert.DoesNotContain("AdMob", second);
	}

	[Fact]
	public void WinMenuShowsLoopEndAdAndItsButtonsWork()
	{
		Assert.Contains("AdMob interstitial\nCb Pangay failover Game LoopEnd", Win(ref ballmove.player1));
		string again = Win(ref ballmove.player1);
		Assert.Contains("scene GamePlay", again);
		Assert.Contains("Chartboost interstitial at Game Loop End", again);
		Assert.Contains("AdMob interstitial\nscene MainMenu", Do("click MainMenu"));
	}

	[Fact]
	public void LoopEndAdInTheSecondWinScene()
	{
		Assert.Contains("scene P2wins\nAdMob interstitial\nCb Pangay failover Game LoopEnd", Win(ref ballmove.player2));
		Assert.Contains("Chartboost interstitial at Game Loop End", Win(ref ballmove.player2));
	}
}
