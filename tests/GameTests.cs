using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	Scene scene;
	/// <summary>
	/// Read again after each Play, so it always points at the newest scene's main script.
	/// </summary>
	MainScript m { get { return scene.main; } }

	// the board, past its intro
	void Play(string board, params string[] actions)
	{
		scene = Scene.Build(board);
		scene.Do("wait 3");
		foreach(string action in actions)
			scene.Do(action);
	}

	/// <summary>
	/// Finds the child by name under the panel and reads its NGUI label text.
	/// </summary>
	static string Label(GameObject panel, string name) { return panel.transform.Find(name).GetComponent<UILabel>().text; }
	string Message() { return m.messageText.GetComponent<TextMeshPro>().text; }

	// the ball sent straight through the goal line at (x, y)
	void Shot(float x, float y)
	{
		// The ball is made non-kinematic first, because Rigidbody.Step zeroes a kinematic body's
		// velocity and leaves it in place.
		m.ball.rigidbody.isKinematic = false;
		m.ball.transform.position = new Vector3(x, y, -2);
		scene.Do("wait 0.02");
		// From z = -2 at 40 per second, the ball reaches the line in 0.05 s, under three 0.02 s
		// physics steps. Gravity lowers it by only about a centimetre over that time. Each step
		// tests four points along its path against triggers, so even a fast ball enters the goal
		// trigger.
		m.ball.rigidbody.velocity = new Vector3(0, 0, 40);
		scene.Do("wait 0.1");
	}

	[Theory]
	[InlineData("TIME ATTACK", "Time Left", "[22FF00]01:00[-]", true, true)]
	[InlineData("TOURNAMENT", "Time Left", "[22FF00]01:00[-]", true, true)]
	[InlineData("ONE BALL", "Ball Left", "01", false, true)]
	[InlineData("TARGET", "Ball Left", "03", false, false)]
	[InlineData("ARCADE", "Ball Left", "12", false, true)]
	public void EachBoardStartsWithItsHud(string board, string timeLabel, string timeLeft, bool targetShown, bool keeper)
	{
		Play(board);
		Assert.Equal(timeLabel, Label(m.rightPanel, "time_label"));
		Assert.Equal(timeLeft, m.timeLeft.text);
		Assert.Equal(targetShown, m.target.GetComponent<MeshRenderer>().enabled);
		Assert.Equal(keeper, m.goalKeeper.gameObject.activeSelf);
		// In a tournament this slot shows 400 instead of a zero score; after moving to level 2 it
		// shows 850, the same as levelTarget(2).
		Assert.Equal(board == "TOURNAMENT" ? "400" : "00000", Label(m.leftPanel, "hscore"));
	}

	[Fact]
	public void AFlickSendsTheBallWhereTheSwipePoints()
	{
		Play("ARCADE", "flick 100 260");
		// The loop is capped at 100 frames (2 s) and ends once the ball reaches the goal line at z
		// = 0.
		for(int i = 0; i < 100 && m.ball.transform.position.z < 0; i++)
			Engine.Frame();
		// A 100-across, 260-up swipe should land at about 100 / 260 × 7 ≈ 2.69, so the accepted x
		// range is 2.39 to 2.99.
		Assert.InRange(m.ball.transform.position.x, 100f / 260 * 7 - 0.3f, 100f / 260 * 7 + 0.3f);
		Assert.InRange(m.ball.transform.position.y, 0.9f, 1.5f);
	}

	[Fact]
	public void ADragCurlsTheBallAndTheKeeperReactsInTime()
	{
		Play("ARCADE", "flick 0 260", "drag -150 150");
		Assert.True(m.hedef.transform.position.x < -0.4f);
		Rigidbody ball = m.ball.rigidbody;
		// Frames run until the keeper leaves his "GK Hazir" pose or 100 frames have passed.
		for(int i = 0; i < 100 && m.goalKeeper.animation.playing == "GK Hazir"; i++)
			Engine.Frame();
		Assert.Equal("GK 12", m.goalKeeper.animation.playing);
		// Remaining distance over speed is the time left before the ball reaches the line. It must
		// lie between 0 and reactionTime, so the keeper moved before the ball arrived.
		Assert.InRange(-ball.position.z / ball.velocity.z, 0, m.goalKeeper.reactionTime);
	}

	[Fact]
	public void AGoalInTheTargetsCentreScoresAndAddsSeconds()
	{
		Play("TIME ATTACK", "flick 0 260", "wait 1");
		Assert.Equal("+3 SECS", Message());
		Assert.Equal("00090", Label(m.leftPanel, "score"));
		Assert.Equal("00090", Label(m.leftPanel, "hscore"));
		scene.Do("wait 1");
		Assert.Equal("[22FF00]01:00[-]", m.timeLeft.text);
	}

	[Fact]
	public void AShotWideOfTheGoalIsAMissAndCostsABall()
	{
		Play("ARCADE", "flick 300 260", "wait 2");
		Assert.Equal("MISS!!", Message());
		// ARCADE starts with 12 balls, so one miss leaves 11.
		Assert.Equal("11", m.timeLeft.text);
	}

	[Fact]
	public void FiveGoalsRaiseTheLevel()
	{
		Play("ARCADE");
		for(int i = 0; i < 5; i++)
		{
			scene.Do("flick 0 260");
			scene.Do("wait 2");
		}
		Assert.Equal("02", Label(m.rightPanel, "level"));
		Assert.Equal("12", m.timeLeft.text);
		Assert.Equal("default", m.levelUp.animation.playing);
		Assert.True(m.target.GetComponent<GoalTarget>().changePos);
		// setLevel gives 0.25 + level × 0.05, so 0.35 means level 2; the 0.6 cap is reached at
		// level 7.
		Assert.Equal(0.35f, m.goalKeeper.reactionTime, 3);
	}

	[Fact]
	public void EachNewBallRebuildsTheWallAndMovesTheTargets()
	{
		Play("WALL KICK");
		GameObject player = m.footballers.Single();
		scene.Do("flick 300 260");
		scene.Do("wait 2");
		Assert.NotSame(player, m.footballers.Single());
		Play("TARGET");
		// yeniTop overwrites the same array in place, so only a copy keeps the old spots to
		// compare against.
		Vector3[] spots = (Vector3[])TargetManager.hedefler.Clone();
		scene.Do("flick 300 260");
		scene.Do("wait 2");
		Assert.NotEqual(spots, TargetManager.hedefler);
	}

	[Fact]
	public void TheClockChangesColourAndRunsOut()
	{
		Play("TIME ATTACK", "wait 31");
		// The first colour change is checked at 31 s, the second at 51 s, and game over at 61 s,
		// which is past the 60 s timer.
		Assert.StartsWith("[BBAA00]", m.timeLeft.text);
		scene.Do("wait 20");
		Assert.StartsWith("[CC0000]", m.timeLeft.text);
		scene.Do("wait 10");
		Assert.True(m.gameOverObj.activeSelf);
	}

	[Fact]
	public void TheThreeSecondsBonusAddsTime()
	{
		Play("TIME ATTACK");
		m.saniye.SetActive(true);
		m.saniye.transform.position = new Vector3(0, 1.2f, -0.5f);
		scene.Do("flick 0 260");
		scene.Do("wait 2");
		// Six seconds is the bonus object's 3 plus the 3 that a centre goal adds, which puts the
		// clock at 01:03.
		Assert.Equal("+6 SECS", Message());
		Assert.Equal("[22FF00]01:03[-]", m.timeLeft.text);
	}

	[Fact]
	public void RunningOutOfBallsEndsTheGame()
	{
		// Engine.Reset clears AdMobAndroid but not this static, so it is zeroed here to let an
		// interstitial be requested.
		Settings.lastInterstitial = 0;
		Play("ONE BALL", "flick 0 260", "wait 2", "flick 300 260", "wait 2");
		Assert.True(m.gameOverObj.activeSelf);
		Assert.Equal("90", Label(m.gameOverObj, "player_score"));
		Assert.Equal("90", Label(m.gameOverObj, "high_score"));
		Assert.Equal("interstitial", AdMobAndroid.requested);
	}

	[Fact]
	public void ReplayStartsOverAndKeepsTheHighScore()
	{
		Play("ONE BALL", "flick 0 260", "wait 2", "flick 300 260", "wait 2", "replay");
		Assert.False(m.gameOverObj.activeSelf);
		Assert.Equal("00000", Label(m.leftPanel, "score"));
		Assert.Equal("00090", Label(m.leftPanel, "hscore"));
		Assert.Equal("01", m.timeLeft.text);
	}

	[Fact]
	public void InterstitialsComeAtMostOnceAMinute()
	{
		Settings.lastInterstitial = 0;
		Play("ONE BALL", "flick 300 260", "wait 2", "replay", "wait 3", "flick 300 260", "wait 2");
		Assert.Equal(1, AdMobAndroid.shown);
		scene.Do("replay");
		scene.Do("wait 3");
		scene.Do("flick 300 260");
		scene.Do("wait 2");
		Assert.True(m.gameOverObj.activeSelf);
		// The second game over comes within a minute of the first, so no new interstitial is
		// requested.
		Assert.Null(AdMobAndroid.requested);
	}

	[Fact]
	public void ATournamentLevelWonLeadsToTheNext()
	{
		Play("TOURNAMENT");
		for(int i = 0; i < 5; i++)
		{
			scene.Do("flick 0 260");
			scene.Do("wait 2");
		}
		scene.Do("wait 60");
		Assert.Equal("850", Label(m.tournamentScreen.winPanel, "target"));
		scene.Do("next");
		Assert.False(m.tournamentScreen.winPanel.activeSelf);
		Assert.Equal("02", Label(m.rightPanel, "level"));
		Assert.Equal("850", Label(m.leftPanel, "hscore"));
	}

	[Fact]
	public void ATournamentLevelLostOffersReplay()
	{
		// 62 s of waiting runs past the 60 s tournament timer with only 90 points scored.
		Play("TOURNAMENT", "flick 0 260", "wait 62");
		GameObject lose = m.tournamentScreen.losePanel;
		Assert.Equal("90", Label(lose, "score"));
		Assert.True(lose.transform.Find("new_highscore").gameObject.activeSelf);
		scene.Do("replay");
		Assert.False(lose.activeSelf);
		Assert.Equal("00000", Label(m.leftPanel, "score"));
	}

	[Fact]
	public void PauseAndGoingToTheBackgroundStopTheClock()
	{
		Play("TIME ATTACK", "wait 5", "pause");
		string clock = m.timeLeft.text;
		scene.Do("wait 5");
		Assert.Equal(clock, m.timeLeft.text);
		scene.Do("pause");
		scene.Do("wait 1");
		Assert.NotEqual(clock, m.timeLeft.text);
		scene.Do("home");
		Assert.True(m.gamePauseObj.activeSelf);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ThePlayersNameIsKept()
	{
		Play("ARCADE", "name Ali Veli");
		Assert.Equal("Ali Veli", PlayerPrefs.GetString("PlayerName", ""));
	}

	[Fact]
	public void TheFacebookCheckboxIsKept()
	{
		Play("ARCADE", "share 0");
		Assert.Equal(0, PlayerPrefs.GetInt("shareOnFacebook", 1));
	}

	[Fact]
	public void AdTapsAreLogged()
	{
		Play("ARCADE", "adclick banner", "adclick interstitial");
		// The first logged hit is skipped; it comes before the two taps.
		Assert.Equal(new[] { "event ADS/Clicked/banner", "event ADS/Clicked/interstitial" }, m.analytics.hits.Skip(1));
	}

	[Fact]
	public void TheLoadingPanelShowsAndHides()
	{
		Play("ARCADE", "loading");
		Assert.True(Loading.aktifmi());
		scene.Do("loaded");
		Assert.False(Loading.aktifmi());
	}

	[Theory]
	[InlineData(2, 850)]
	[InlineData(11, 7000)]
	public void LevelTargetsGrowByACappedStep(int level, int target)
	{
		Play("TOURNAMENT");
		Assert.Equal(target, m.levelTarget(level));
	}

	[Theory]
	[InlineData("ARCADE", 0f, 1.22f, "90x1")]
	[InlineData("ARCADE", 0.5f, 1.22f, "60x1")]
	[InlineData("ARCADE", 0.9f, 1.22f, "30x1")]
	[InlineData("ARCADE", 2f, 1.22f, "10")]
	[InlineData("TARGET", 0f, 2.43f, "MISS!!")]
	public void WhereTheBallCrossesTheLineGivesTheScore(string board, float x, float y, string message)
	{
		Play(board);
		Shot(x, y);
		Assert.Equal(message, Message());
	}

	[Fact]
	public void ATargetHitGivesItsPoints()
	{
		Play("TARGET");
		// Index 2 holds the 50-point target according to TargetManager.puanlar.
		Shot(TargetManager.hedefler[2].x, TargetManager.hedefler[2].y);
		Assert.Equal("50", Message());
	}

	[Fact]
	public void TheX2BonusDoublesTheScore()
	{
		Play("ARCADE");
		m.x2.SetActive(true);
		m.x2.transform.position = new Vector3(0, 1.22f, -0.5f);
		Shot(0, 1.22f);
		Assert.Equal("90x1x2", Message());
		Assert.Equal("00180", Label(m.leftPanel, "score"));
	}

	[Fact]
	public void TheKeeperReactsEarlierAtHigherLevelsAndDivesOnlyWithinReach()
	{
		Play("ARCADE");
		GoalKeeper keeper = m.goalKeeper;
		m.increaseLevel();
		Assert.True(keeper.reactionTime > 0.3f);
		// Whatever the keeper's own x, a ball within 0.8 of him at height 1 plays the at-body
		// animation (4) or one of the 12–14 or 21–23 sets.
		keeper.calculateAnimation(new Vector3(0.1f, 1, 0), Vector3.zero);
		Assert.Contains(keeper.gkAnimNo, new[] { 4, 12, 13, 14, 21, 22, 23 });
		// With the keeper at x = 0, this is a 2-unit dive to his negative-x side at low height,
		// giving 1 + 0 = "GK 1".
		keeper.calculateAnimation(new Vector3(-2, 0.2f, 0), Vector3.zero);
		Assert.Equal("GK 1", keeper.animation.playing);
		// A crossing more than 3.2 away sets -1, and no animation is played.
		keeper.calculateAnimation(new Vector3(3.5f, 1, 0), Vector3.zero);
		Assert.Equal(-1, keeper.gkAnimNo);
	}
}
