// The host's part of the start: the game's scene built in code, as Unity loads it, on a landscape screen of 1280 x 720,
// and the player's actions turned into touches, button taps and frames. The tests build the same scene.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;

// on introPanel: the intro clip's animation event
public class IntroEvents : MonoBehaviour
{
	/// <summary>
	/// Set by Scene.Build; the intro's end is relayed here because MainScript sits on a different
	/// object from the intro panel.
	/// </summary>
	public MainScript mainScript;

	/// <summary>
	/// Reached through SendMessage on the intro panel when its "intro" state runs past its length,
	/// which Build sets to 4 seconds.
	/// </summary>
	void introTamamlandi()
	{
		mainScript.introTamamlandi();
	}
}

public class Scene
{
	public MainScript main;
	string board;
	/// <summary>
	/// How many analytics hits Show has already printed, so that each hit appears once.
	/// </summary>
	int hitsShown;

	/// <summary>
	/// Resets the engine with the seed before any object exists, then fills every field the scripts
	/// expect; without a seed argument the seed is 1.
	/// </summary>
	public static Scene Build(string board, int seed = 1)
	{
		Engine.Reset(seed);
		// GoalPostScript reads this key when it scores a shot: "TARGET" uses TargetManager's
		// spots, and any other board uses the rings around the target board.
		PlayerPrefs.SetString("CurrentBoard", board);
		GameObject o = Make("Main", null, 0, 0, 0);
		o.AddComponent<AudioSource>();
		// AddComponent sends OnEnable at once to an active object, so anything MainScript does
		// there runs before the fields below are filled.
		MainScript m = o.AddComponent<MainScript>();
		m.shotSound = new AudioClip();
		m.missSound = new AudioClip();
		m.dudukSon = new AudioClip();
		m.footballers = new List<GameObject>();
		m.analytics = Make("Analytics", null, 0, 0, 0).AddComponent<GoogleAnalyticsV3>();

		// the goal at the origin, its mouth 7.32 wide and 2.44 high, facing -z
		m.goalPost = Make("GoalPost", null, 0, 0, 0);
		m.containerTarget = m.goalPost.transform;
		// Centre 1.22 and height 2.44 make the box span heights 0 to 2.44 and x from -3.66 to
		// 3.66; centre 0.5 with depth 1 spans z 0 to 1, so the trigger fires once the ball crosses
		// the goal line.
		BoxCollider mouth = m.goalPost.AddComponent<BoxCollider>();
		mouth.center = new Vector3(0, 1.22f, 0.5f);
		mouth.size = new Vector3(7.32f, 2.44f, 1);
		GoalPostScript post = m.goalPost.AddComponent<GoalPostScript>();
		post.mainScript = m;
		m.target = Make("Target", null, 0, 1.22f, 0);
		m.target.AddComponent<MeshRenderer>();
		post.goalTarget = m.target.AddComponent<GoalTarget>();
		m.hedef = Make("Hedef", null, 0, 1, 0);
		m.hedef2 = Make("Hedef2", null, 0, 1, 0);
		m.ballTarget = Make("BallTarget", null, 0, 0.11f, 0).transform;
		m.x2 = Make("x2", null, 0, 1, -0.5f);
		m.x2.AddComponent<SphereCollider>();
		m.x2.AddComponent<x2Script>();
		m.saniye = Make("saniye", null, 0, 1, -0.5f);
		m.saniye.AddComponent<SphereCollider>();
		m.saniye.AddComponent<saniyeScript>().mainScript = m;

		// The shooting spot is 20 units in front of the goal line; the ball starts there too but
		// has no parent, so its position is in world space.
		m.mainContainer = Make("MainContainer", null, 0, 0, -20);
		m.container = Make("Container", m.mainContainer, 0, 0, 0);
		m.ballStart = Make("BallStart", m.container, 0, 0.11f, 0).transform;
		m.camContainer = Make("CamContainer", m.container, 0, 0, 0);
		m.ball = Make("Ball", null, 0, 0.11f, -20);
		Make("ball", m.ball, 0, 0, 0);
		m.ball.AddComponent<Rigidbody>();
		m.ball.AddComponent<SphereCollider>().radius = 0.11f;
		m.ball.AddComponent<PhysicFix>();
		m.ball.AddComponent<TrailRenderer>();
		// 1.6 high and 4 behind the shooting spot; CamFollow keeps this offset from the ball once
		// following starts.
		GameObject cam = Make("Main Camera", m.camContainer, 0, 1.6f, -4);
		cam.AddComponent<Camera>();
		cam.AddComponent<CamFollow>().ball = m.ball.transform;
		GameObject keeper = Make("GoalKeeper", null, 0, 0, -0.5f);
		keeper.AddComponent<Animation>();
		m.goalKeeper = keeper.AddComponent<GoalKeeper>();
		m.goalKeeper.ball = m.ball.transform;

		m.gameBoardObj = Make("GameBoard", null, 0, 0, 0);
		m.leftPanel = Make("LeftPanel", m.gameBoardObj, 0, 0, 0);
		// Show finds these labels by name through transform.Find, so each name must stay as given.
		Label("score", m.leftPanel, "00000");
		Label("hscore", m.leftPanel, "00000");
		Label("hscore_label", m.leftPanel, "High Score");
		m.rightPanel = Make("RightPanel", m.gameBoardObj, 0, 0, 0);
		Label("time_label", m.rightPanel, "");
		Label("level", m.rightPanel, "01");
		m.timeLeft = Label("timeLeft", m.rightPanel, "");
		m.messageText = Make("MessageText", null, 0, 0, 0);
		m.messageText.AddComponent<TextMeshPro>();
		m.messageText.AddComponent<MeshRenderer>();
		m.iconPlus = Make("iconPlus", null, 0, 0, 0);
		m.iconPlus.AddComponent<MeshRenderer>();
		m.iconCross = Make("iconCross", null, 0, 0, 0);
		m.iconCross.AddComponent<MeshRenderer>();
		m.levelUp = Make("LevelUp", null, 0, 0, 0);
		m.levelUp.AddComponent<Animation>();
		m.gamePauseObj = Panel("GamePause");
		m.gameOverObj = Panel("GameOver", "player_score", "high_score");
		m.checkboxShareOnFacebook = Make("ShareOnFacebook", m.gameOverObj, 0, 0, 0).AddComponent<UICheckbox>();
		m.checkboxShareOnFacebook.eventReceiver = o;
		m.checkboxShareOnFacebook.functionName = "ShareFacebookChanged";
		m.tournamentScreen = Make("TournamentScreen", null, 0, 0, 0).AddComponent<TournamentScreen>();
		m.tournamentScreen.mainScript = m;
		m.tournamentScreen.winPanel = Panel("Win", "level", "score", "target");
		m.tournamentScreen.losePanel = Panel("Lose", "level", "score", "hscore", "new_highscore");

		m.introPanel = Make("IntroPanel", null, 0, 0, 0);
		// The indexer creates the state on first use; with a length of 4 and the end message set,
		// Animation.Step sends introTamamlandi after four seconds of playing time.
		m.introPanel.AddComponent<Animation>()["intro"].length = 4;
		m.introPanel.animation["intro"].endMessage = "introTamamlandi";
		m.introPanel.AddComponent<IntroEvents>().mainScript = m;
		return new Scene { main = m, board = board };
	}

	/// <summary>
	/// The position is set after parenting, so x, y and z are local to the parent, or world
	/// coordinates when there is no parent.
	/// </summary>
	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject g = new GameObject(name);
		if(parent != null)
			g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Make(name, parent, 0, 0, 0).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	// a hidden panel with its labels
	static GameObject Panel(string name, params string[] labels)
	{
		GameObject panel = Make(name, null, 0, 0, 0);
		foreach(string label in labels)
			Label(label, panel, "");
		panel.SetActive(false);
		return panel;
	}

	/// <summary>
	/// The first word picks the case; words split on single spaces, so a missing number throws
	/// IndexOutOfRangeException and an unknown word throws ArgumentException.
	/// </summary>
	public void Do(string action)
	{
		string[] w = action.Trim().Split(' ');
		TournamentScreen ts = main.tournamentScreen;
		switch(w[0])
		{
			// Screen points count from the bottom left of the 1280 x 720 screen, so flick starts
			// low in the middle and drag starts higher.
			case "flick": Swipe(640, 120, w); break;
			case "drag": Swipe(640, 480, w); break;
			case "wait":
				// Seconds become a rounded count of frames: with a frame time of 0.02, "wait 1"
				// steps 50 frames; zero or negative waits step none.
				for(int i = (int)Math.Round(Number(w[1]) / Engine.frameTime); i > 0; i--)
					Engine.Frame();
				break;
			case "pause": main.Pause(); break;
			case "home": Engine.ApplicationPause(true); break;
			// The lose panel is checked first, and its own Replay hides it before restarting;
			// otherwise replay acts only while the game over or pause panel shows.
			case "replay":
				if(ts.losePanel.activeSelf)
					ts.Replay();
				else if(main.gameOverObj.activeSelf || main.gamePauseObj.activeSelf)
					main.Replay();
				break;
			case "next":
				if(ts.winPanel.activeSelf)
					ts.Next();
				break;
			// Substring(4) drops the word "name", so a player name may contain spaces.
			case "name": main.EnterPlayerName(action.Trim().Substring(4).Trim()); break;
			case "share": main.checkboxShareOnFacebook.isChecked = w[1] == "1"; break;
			case "adclick":
				if(w[1] == "banner")
					AdMobAndroidManager.leavingApplication();
				else
					AdMobAndroidManager.interstitialLeavingApplication();
				break;
			case "loading": Loading.goster(); break;
			case "loaded": Loading.gizle(); break;
			default: throw new ArgumentException("unknown action: " + action);
		}
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// a touch that begins at (x, y) and moves by DX DY over three frames, then lifts
	void Swipe(float x, float y, string[] w)
	{
		// Runs five frames: 0 begins, 1 to 3 move a third each, and 4 lifts at the end point
		// because Min(i, 3) caps the part at 1. For example, "flick 0 300" touches at y 120, 220,
		// 320 and 420, then lifts at 420.
		for(int i = 0; i <= 4; i++)
		{
			float part = Math.Min(i, 3) / 3f;
			TouchPhase phase = i == 0 ? TouchPhase.Began : (i == 4 ? TouchPhase.Ended : TouchPhase.Moved);
			Input.touches = new Touch[] { new Touch { phase = phase, position = new Vector2(x + Number(w[1]) * part, y + Number(w[2]) * part) } };
			Engine.Frame();
		}
		Input.touches = new Touch[0];
	}

	static string Text(GameObject panel, string name)
	{
		// Find searches only direct children, so a missing label throws NullReferenceException.
		return panel.transform.Find(name).GetComponent<UILabel>().text;
	}

	static string At(Vector3 p)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", p.x, p.y);
	}

	// what the screen shows
	public string Show()
	{
		MainScript m = main;
		TournamentScreen ts = m.tournamentScreen;
		List<string> s = new List<string>();
		if(m.gameBoardObj.activeSelf)
			s.Add(string.Format("score {0}  {1} {2}  level {3}  {4} {5}", Text(m.leftPanel, "score"), Text(m.leftPanel, "hscore_label"),
				Text(m.leftPanel, "hscore"), Text(m.rightPanel, "level"), Text(m.rightPanel, "time_label"), m.timeLeft.text));
		s.Add("message " + m.messageText.GetComponent<TextMeshPro>().text);
		s.Add("keeper " + (m.goalKeeper.gameObject.activeSelf ? m.goalKeeper.animation.playing : "off"));
		if(m.target.GetComponent<MeshRenderer>().enabled)
			s.Add("target at " + At(m.target.transform.position) + " size " + m.target.GetComponent<GoalTarget>().boyut.ToString(CultureInfo.InvariantCulture));
		if(board == "TARGET")
			s.Add("targets " + string.Join(", ", TargetManager.hedefler.Select((h, i) => TargetManager.puanlar[i] + " at " + At(h))));
		if(m.footballers.Count > 0)
			s.Add("wall of " + m.footballers.Count + " players");
		if(m.x2.activeSelf)
			s.Add("x2 at " + At(m.x2.transform.position));
		if(m.saniye.activeSelf)
			s.Add("+3 seconds at " + At(m.saniye.transform.position));
		if(m.introOn)
			s.Add("intro");
		if(m.gamePauseObj.activeSelf)
			s.Add("paused");
		if(m.gameOverObj.activeSelf)
			s.Add("GAME OVER  score " + Text(m.gameOverObj, "player_score") + "  high score " + Text(m.gameOverObj, "high_score") + "  share on Facebook " + m.checkboxShareOnFacebook.isChecked);
		if(ts.winPanel.activeSelf)
			s.Add("YOU WIN  level " + Text(ts.winPanel, "level") + "  score " + Text(ts.winPanel, "score") + "  next target " + Text(ts.winPanel, "target"));
		if(ts.losePanel.activeSelf)
			s.Add("YOU LOSE  level " + Text(ts.losePanel, "level") + "  score " + Text(ts.losePanel, "score") + "  high score " + Text(ts.losePanel, "hscore") +
				(ts.losePanel.transform.Find("new_highscore").gameObject.activeSelf ? "  NEW HIGH SCORE" : ""));
		if(Loading.aktifmi())
			s.Add("loading");
		// Shows only the hits added since the last Show.
		foreach(string hit in m.analytics.hits.Skip(hitsShown))
			s.Add("analytics " + hit);
		hitsShown = m.analytics.hits.Count;
		// The banner counts only while an active object named with Instantiate's "(Clone)" suffix
		// is in the scene.
		s.Add("ads:" + (GameObject.Find("AdMobBanner(Clone)") != null ? " banner" : "") + (AdMobAndroid.requested != null ? ", interstitial ready" : "") + (AdMobAndroid.shown > 0 ? ", interstitials shown " + AdMobAndroid.shown : ""));
		return string.Join("\n", s);
	}
}
