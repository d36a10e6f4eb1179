/*
 * Runs the touch-driven penalty-kick loop for every board mode, chosen by the "CurrentBoard"
 * PlayerPrefs value. Start sets up either a countdown clock or a ball count, lays out the panels,
 * then calls ResetBall and plays the intro. Update reads the first touch and calls Shoot once a
 * flick crosses the lower third of the screen. Shoot launches the ball and schedules
 * calculateShoot, ShootEndOutside and ResetBall, while FixedUpdate steers the ball in flight
 * toward hedef and turns the keeper. ShootEnd scores each shot once, GameOver ends the game, and
 * Replay, Pause and IncreaseTournamentLevel restart or resume it. Score, level, ball count and
 * clock are mirrored in Base64 text fields that all reads use, so a change made only to the plain
 * field is lost at the next read.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using TMPro;

public class MainScript : MonoBehaviour
{
	public GameObject mainContainer;
	public GameObject container;
	public GameObject ball;
	public GameObject camContainer;
	public GoalKeeper goalKeeper;
	public GameObject ballWall;

	public UILabel timeLeft;
	public GameObject goalPost;

	public TournamentScreen tournamentScreen;
	
	public Transform containerTarget;
	public Transform ballTarget;
	public Transform ballStart;
	public Transform camTarget;
	public GameObject target;
	
	public GameObject leftPanel;
	public GameObject rightPanel;
	public GameObject messagePanel;
	public GameObject levelUp;
	public GameObject upgraded;
		
	public GameObject gameOverObj;
	public GameObject gamePauseObj;
	public GameObject gameBoardObj;
	
	public GameObject hedef;
	public GameObject hedef2;
	
	public GameObject x2;
	public GameObject saniye;
	public GameObject parmak;
	public GameObject messageText;
	
	public GameObject duelRoot;
	public GameObject labelDuelScore;
	public GameObject duelSaving;
	public GameObject duelSuccess;
	public GameObject labelduelSuccess;
	public GameObject duelAnchor;
	
	public GameObject duelFirstPlayer;
	public GameObject duelSecondPlayer;
	public GameObject duelSecondPlayerSaving;
	public GameObject duelSecondPlayerSaved;
	public GameObject duelEarnedCoins;
	
	public GameObject labelFirstScore;
	public GameObject labelSecondScore;
	public GameObject labelWinner;

	public AudioClip shotSound;
	public AudioClip missSound;
	public AudioClip dudukSon;
	
	public GameObject iconPlus;
	public GameObject iconCross;
		
	/// <summary>
	/// Closes ShootEnd after the first report for a shot, so a goal followed by the scheduled
	/// ShootEndOutside scores only once; ResetBall sets it back to false.
	/// </summary>
	[HideInInspector] public bool shootEnded = true;
	
	public bool cosku;
	/// <summary>
	/// Set by ShootEnd on a goal; ResetBall reads it to decide whether the shot costs a ball, then
	/// clears it.
	/// </summary>
	public bool isGoal;
	private bool isFlicked;
	private bool isOnAir;
	private bool ballReady;
	private bool viewMode;

	private Vector3 falso;

	private Vector2 screenSize;
	
	[HideInInspector] public bool gameEnded = false;
	[HideInInspector] public bool gamePaused = false;
	
	private string goalkeeperUpgraded;

	private Quaternion goalAngle;

	/// <summary>
	/// Seconds before the ball reaches hedef's z plane at which the keeper starts to react; Shoot
	/// copies goalKeeper.reactionTime into it.
	/// </summary>
	private float tepkiSuresi = 0.5f;
	
	public GoogleAnalyticsV3 analytics;
	
	private string currentBoard;
	
	private bool goalkeeperEnabled = true;
	
	/// <summary>
	/// Ensures calculateShoot sets hedef's height only once per shot, whichever of the delayed
	/// Invoke or the touch release reaches it first.
	/// </summary>
	private bool shootCalculated = false;
	private bool keeperCalculated = false;
	
	private float lastTouchY;
	
	/// <summary>
	/// Angle of the launching flick, measured from the horizontal and signed by its x direction;
	/// in-flight drags are projected against it.
	/// </summary>
	private float firstAngle;
	
	/// <summary>
	/// Turns on the FixedUpdate steering; it is set only after calculateShoot has fixed hedef's
	/// height.
	/// </summary>
	public bool yonBaslat = false;
	
	public int level = 1;
	
	private float timer;
	/// <summary>
	/// Balls left on boards that count balls; its Base64 copy in secBallCounter is what ResetBall
	/// decrements.
	/// </summary>
	private int ballCounter;
	/// <summary>
	/// Goals since the last level-up; ResetBall raises the level once it exceeds 4, which is after
	/// the fifth goal.
	/// </summary>
	private int goalCounter;

	public int score;
	
	/// <summary>
	/// Holds the last three per-frame drag deltas of a flick as "x"/"y" entries; Shoot sums and
	/// empties it.
	/// </summary>
	private Queue<Dictionary<string, float>> lastMoves = new Queue<Dictionary<string, float>>();

	public List<GameObject> footballers;
	
	/// <summary>
	/// Per-goal record appended by ShootEnd; Start, Replay and IncreaseTournamentLevel clear it.
	/// </summary>
	public string scoreData = string.Empty;
	
	public float startTime;
	
	public GameObject introPanel;
	public bool introOn = true;

	/// <summary>
	/// Base64 copies of timer, ballCounter, score and level, produced by secFloat and secInt and
	/// read back through unSecFloat and unSecInt.
	/// </summary>
	private string secTimer;
	private string secBallCounter;
	private string secScore;
	private string secLevel;
	
	/// <summary>
	/// Last clock value drawn; the initial 1000 is far from any real time left, so the first Timer
	/// call always redraws the label.
	/// </summary>
	private float lastTimeLeft = 1000;

	/// <summary>
	/// Hooks the AdMob leave-application events so ad clicks are logged; OnDisable removes the same
	/// handlers.
	/// </summary>
	void OnEnable()
	{
		AdMobAndroidManager.leavingApplicationEvent += leavingApplicationForBanner;
		AdMobAndroidManager.interstitialLeavingApplicationEvent += leavingApplicationForInterstitial;
	}
	
	void OnDisable()
	{
		AdMobAndroidManager.leavingApplicationEvent -= leavingApplicationForBanner;
		AdMobAndroidManager.interstitialLeavingApplicationEvent -= leavingApplicationForInterstitial;
	}
	
	void leavingApplicationForInterstitial ()
	{
		analytics.LogEvent((new EventHitBuilder()).SetEventCategory("ADS").SetEventAction("Clicked").SetEventLabel("interstitial"));
	}
	
	void leavingApplicationForBanner()
	{
		analytics.LogEvent((new EventHitBuilder()).SetEventCategory("ADS").SetEventAction("Clicked").SetEventLabel("banner"));
	}
	
	void OnDestroy()
	{

	}
	
	/// <summary>
	/// Touch position from the previous frame, so each moving frame's drag is the delta since that
	/// frame.
	/// </summary>
	private Vector2 lastMouse;
	/// <summary>
	/// The board is read before anything that branches on it, and ResetBall runs last because it
	/// needs the panels, ball counter and board already set.
	/// </summary>
	void Start()
	{
		_hedefTransform = hedef.transform;
		_hedef2Transform = hedef2.transform;
		_ballRigidBody = ball.rigidbody;
				
		startTime = Time.time;
		
		scoreData = string.Empty;
		
		shareOnFacebook = PlayerPrefs.GetInt("shareOnFacebook", 1);
		checkboxShareOnFacebook.isChecked = shareOnFacebook == 1;
		
		goalCounter = 0;
		
		secScore = secInt(score);
		secLevel = secInt(level);
		
		// A target of 0 asks for the platform default frame rate, and the time scale is restored
		// in case an earlier scene left the game paused.
		Application.targetFrameRate = 0;
		Time.timeScale = 1.0f;
		// The crowd prefab is loaded only on screens taller than 480 pixels.
		bool showCrowd = Screen.height > 480;
		
		if(showCrowd){
			GameObject crowd = (GameObject)Instantiate(Resources.Load("Seyirciler"), new Vector3(0, 0, 50), Quaternion.identity);
			crowd.AddComponent<CombineChildren>();
		}
		
		if (!Settings.proVersion)
		{
			Instantiate(Resources.Load("AdMobBanner"));
		}
		
		currentBoard = PlayerPrefs.GetString("CurrentBoard", "TARGET");
		analytics.LogScreen(currentBoard);
		
		// Timed boards show a clock and the moving target; other boards show a ball count and hide
		// the target's mesh.
		if(currentBoard == "TIME ATTACK")
		{
			rightPanel.transform.Find("time_label").GetComponent<UILabel>().text = "Time Left";
			target.GetComponent<MeshRenderer>().enabled = true;
			
			timer = Time.time + Settings.time_attack_timer;
			Timer();
		}
		else if(currentBoard == "TOURNAMENT")
		{
			rightPanel.transform.Find("time_label").GetComponent<UILabel>().text = "Time Left";
			target.GetComponent<MeshRenderer>().enabled = true;
			
			timer = Time.time + Settings.tournament_timer;
			Timer();
		}
		else
		{
			// These counts are one above what the player gets, because the ResetBall call at the
			// end of Start counts as a non-goal and takes one away: ONE BALL shows 01, TARGET 03,
			// and other counting boards 12.
			if(currentBoard == "ONE BALL")
			{
				ballCounter = 2;
			}
			else if(currentBoard == "TARGET")
			{
				ballCounter = 4;
			}
			else
			{
				ballCounter = 13;
			}	
			
			secBallCounter = secInt(ballCounter);
			
			timeLeft.text = string.Format("{0:00}", ballCounter);
			
			rightPanel.transform.Find("time_label").GetComponent<UILabel>().text = "Ball Left";
			target.GetComponent<MeshRenderer>().enabled = false;
		}
			
		
		// TARGET mode has no keeper, and goalkeeperEnabled also stops FixedUpdate and
		// increaseLevel from driving it.
		if(currentBoard == "TARGET")
		{
			goalKeeper.gameObject.SetActive(false);
			TargetManager.init();
			goalkeeperEnabled = false;
		}
		
		screenSize.x = Screen.width;
		screenSize.y = Screen.height;
		
		float screenAspect = screenSize.x/screenSize.y;
		
		if (Settings.proVersion)
			leftPanel.transform.parent.localPosition = new Vector3(0,94f,177);
		else
			leftPanel.transform.parent.localPosition = new Vector3(0,0,177);
		// Places the side panels half the screen width from the centre on a 960-unit-high UI
		// scale; on a 16:9 screen the offset is 960 × 1.778 / 2 ≈ 853.
		leftPanel.transform.localPosition = new Vector3(-(960f * screenAspect / 2f),leftPanel.transform.localPosition.y,leftPanel.transform.localPosition.z);
		rightPanel.transform.localPosition = new Vector3(960f * screenAspect / 2f,rightPanel.transform.localPosition.y,rightPanel.transform.localPosition.z);
	
		if(currentBoard == "TOURNAMENT")
		{
			leftPanel.transform.Find("hscore_label").GetComponent<UILabel>().text = "Target";
			leftPanel.transform.Find("hscore").GetComponent<UILabel>().text = currentTarget().ToString();
		}
		else
		{
			leftPanel.transform.Find("hscore").GetComponent<UILabel>().text = string.Format("{0:00000}",PlayerPrefs.GetInt( currentBoard + "_HighScore", 0));
		}
		
		rightPanel.transform.Find("level").GetComponent<UILabel>().text = string.Format("{0:00}",level);

		ResetBall();
			
		introAnim();
	}
	
	/// <summary>
	/// Sums, for each level i from 1 to forLevel, 400 plus a bonus of (i − 1) × 50 capped at 400.
	/// Level 1 gives 400, level 2 gives 850 and level 3 gives 1350, and from level 9 on each level
	/// adds 800.
	/// </summary>
	public int levelTarget(int forLevel)
	{
		int target = 0;
		int built = 0;
		for(int i=1; i<= forLevel; i++)
		{
			target += 400;
			built = (i-1) * 50;
			if(built > 400)
				built = 400;
			target += built;
		}
		return target;
	}
	
	public int currentTarget()
	{
		return levelTarget(level);
	}
	
	/// <summary>
	/// The clock is restarted here, after the intro, so the intro time does not count against the
	/// player, and the Base64 copy is refreshed because ResetBall restores timer from it.
	/// </summary>
	public void introTamamlandi()
	{
		introOn = false;
		if(currentBoard == "TOURNAMENT")
			timer = Time.time + Settings.tournament_timer;
		else
			timer = Time.time + Settings.time_attack_timer;
		
		secTimer = secFloat(timer);
	}
	
	/// <summary>
	/// The camera tweens from 5 units higher and the intro clip plays 1.5 times faster; introOn
	/// keeps Update idle until introTamamlandi clears it.
	/// </summary>
	void introAnim()
	{
		float animSpeed = 1.5f;
		introOn = true;
		HOTween.Kill(Camera.mainCamera.transform);
		HOTween.From(Camera.mainCamera.transform, 4.0f / animSpeed, new TweenParms().Prop("position", new PlugVector3Y(5.0f, EaseType.EaseOutSine)) );
		introPanel.animation.Stop();
		introPanel.animation["intro"].speed = animSpeed;
		introPanel.animation.Play("intro");
	}
	
	/// <summary>
	/// Maps the release height to hedef's y. The lower third of the screen maps to 0 and each 66%
	/// of the screen height adds 1, times 4. For example, with a 960-pixel screen and a release at
	/// y = 800, (800 − 320) / 633.6 ≈ 0.76, which gives a y of about 3.03.
	/// </summary>
	private void calculateShoot()
	{
		if(shootCalculated)
			return;
		
		float shootPos = (( lastTouchY - (screenSize.y / 3) ) / (screenSize.y * 66f/100));
		hedef.transform.position = new Vector3(hedef.transform.position.x, shootPos * 4f, hedef.transform.position.z);
		shootCalculated = true;
		yonBaslat = true;
	}
	
	/// <summary>
	/// Pauses when the app goes to the background, but only if the game is running, because Pause
	/// toggles and would otherwise resume a paused game.
	/// </summary>
	void OnApplicationPause(bool kapandi)
	{
		if(kapandi && !gamePaused && !gameEnded)
		{
			Pause();
		}
	}
	
	private int shareOnFacebook;
	public UICheckbox checkboxShareOnFacebook;
	
	/// <summary>
	/// Stores the checkbox state as 1 or 0, matching how Start reads it, with 1 as the default.
	/// </summary>
	void ShareFacebookChanged(bool selected)
	{
		shareOnFacebook = selected ? 1 : 0;
		PlayerPrefs.SetInt("shareOnFacebook", shareOnFacebook);
	}
	
	private bool Range(float rValue, Vector2 rRange)
	{
		if(rValue >= rRange.x && rValue <= rRange.y)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Handles touch only: down, up and move come from the first touch's phase, and all input is
	/// ignored while the game is ended, paused or in the intro.
	/// </summary>
	void Update()
	{
		if( ! (gameEnded || gamePaused || introOn) )
		{
			if(currentBoard == "TIME ATTACK" || currentBoard == "TOURNAMENT")
			{
				Timer();
			}
			
			bool down = false, up = false, move = false;
			Vector2 tPos = Vector2.zero;
			Vector2 dragSpeed = Vector2.zero;
			
			if(Input.touchCount > 0)
			{
				down = (Input.GetTouch (0).phase == TouchPhase.Began);
				up = (Input.GetTouch (0).phase == TouchPhase.Ended);
				move = (Input.GetTouch (0).phase == TouchPhase.Stationary || Input.GetTouch (0).phase == TouchPhase.Moved);
				tPos = Input.GetTouch(0).position;
			}
			
			// lastMouse is reset on touch-down so the first drag delta does not span the gap since
			// the previous gesture.
			if(down)
				lastMouse = tPos;
			
			if(move)
			{
				dragSpeed = tPos - lastMouse;
				lastMouse = tPos;
			}
				
			if(down)
			{
				// A touch starting in the bottom third while the ball is on the ground arms a
				// kick. Any other touch on the ground enters viewMode, whose drags are ignored.
				if( Input.GetTouch (0).position.y < (screenSize.y/3) && !isOnAir) // ball
				{
					ballReady = true;
					viewMode = false;
				}
				else
				{
					ballReady = false;
					
					if(!isOnAir)
					{
						viewMode = true;
					}
					else
					{
						viewMode = false;
					}
				}
			}
			
			if(move)
			{
				if(viewMode)
				{
					return ;
				}
				
				lastTouchY = tPos.y;
				
				if(!isFlicked  && ballReady)
				{	
					Dictionary<string, float> touch = new Dictionary<string, float> ();
					touch.Add ("x", dragSpeed.x);
					touch.Add ("y", dragSpeed.y);
					lastMoves.Enqueue(touch);
					// Keeps only the three newest deltas, so the shot's direction comes from the
					// end of the flick.
					if (lastMoves.Count > 3)
						lastMoves.Dequeue();
					
					// The kick fires as soon as the finger passes the bottom third; after that
					// isFlicked routes later moves to in-flight steering.
					if (lastTouchY > (screenSize.y/3))
						Shoot();
				}
				else if(isOnAir)
				{
					// While the ball is in the air, each drag nudges hedef sideways, and also
					// vertically once calculateShoot has run.
					Vector3 oldPos = hedef.transform.position;
						
					float newPos;
					
					// Drag length signed by its x direction, so leftward drags move hedef in the
					// negative x direction.
					float newPosC = Mathf.Sqrt( Mathf.Pow(dragSpeed.x, 2) + Mathf.Pow(dragSpeed.y, 2));
					if(dragSpeed.x < 0)
						newPosC = newPosC * -1;
					
					// Angle of this frame's drag from the horizontal, mirrored for leftward drags
					// the same way Shoot computes firstAngle.
					float secondAngle = 90f - Vector2.Angle(new Vector2(0, dragSpeed.y), new Vector2(dragSpeed.x, dragSpeed.y));
					
					if(dragSpeed.x < 0)
						secondAngle = -secondAngle;
					
					// Law-of-sines projection of the drag onto sideways movement relative to the
					// flick direction. A drag along the flick gives sin(0) = 0 and no movement.
					// With firstAngle 90 and a drag of (6, 8): length 10, secondAngle ≈ 53.13, 10
					// × sin(36.87°) / sin(90°) = 6, so x moves by 6 / Screen.width × 5.
					newPos = newPosC * Mathf.Sin((firstAngle - secondAngle) * Mathf.Deg2Rad) / Mathf.Sin(Mathf.Deg2Rad * (180 - firstAngle));
					
					if(shootCalculated)
					{
						float newPosY = dragSpeed.y/Screen.height * 1.25f;
						hedef.transform.position = new Vector3(oldPos.x + newPos / Screen.width * 5, oldPos.y + newPosY, oldPos.z);
					}
					else
					{
						hedef.transform.position = new Vector3(oldPos.x + newPos / Screen.width * 5, oldPos.y, oldPos.z);
					}
				}
			} // ismove son
			
				// On release after a kick, the release height sets hedef's y at once instead of
				// waiting for the delayed calculateShoot; the flick state is then cleared for the
				// next gesture.
				if(up)
				{
					if(ballReady && isFlicked)
					{
						lastTouchY = tPos.y;
						calculateShoot();
					}
						
					isFlicked = false;
					ballReady = false;
					viewMode = false;
					lastMoves.Clear();
				} // if up
		}
	}
	
	/// <summary>
	/// Reads the clock from its Base64 copy, so time added here survives ResetBall's restore.
	/// </summary>
	public void addTime(int added)
	{
		timer = unSecFloat(secTimer) + added;
		secTimer = secFloat(timer);
	}
	
	/// <summary>
	/// Redraws the countdown in NGUI colour tags: white when time is out, red under 10 s, yellow
	/// under 30 s, green otherwise. When time runs out, GameOver waits until the ball is no longer
	/// in the air.
	/// </summary>
	void Timer()
	{
		float leftTime = timer - Time.time;
		string leftModifier = "[FFFFFF]";
		if(leftTime <= 0)
		{
			if(!isOnAir)
				GameOver();
		}
		else if(leftTime < 10)
			leftModifier = "[CC0000]";
		else if(leftTime < 30)
			leftModifier = "[BBAA00]";
		else
			leftModifier = "[22FF00]";
		
		// Redraws only when the time has changed by at least half a second; 75.4 s becomes min 1
		// and sec 15, shown as "01:15".
		if(leftTime >= 0 && Mathf.Abs(lastTimeLeft - leftTime) >= 0.5)
		{
			lastTimeLeft = leftTime;
			float min=0 , sec=0;
			min = Mathf.Floor(leftTime / 60);
			sec = Mathf.Floor(leftTime) - (min * 60);
			timeLeft.text = leftModifier + string.Format("{0:00}:{1:00}", min, sec) + "[-]";
		}
	}
	
	/// <summary>
	/// Cached in Start so FixedUpdate avoids repeated component lookups.
	/// </summary>
	private Rigidbody _ballRigidBody;
	private Transform _hedefTransform;
	private Transform _hedef2Transform;
	
	/// <summary>
	/// Steers the ball each physics step by predicting where it will cross hedef's z plane and
	/// pushing it toward hedef.
	/// </summary>
	void FixedUpdate()
	{
		if(isOnAir && yonBaslat)
		{
			float zDif = _hedefTransform.position.z - _ballRigidBody.position.z;
			if(zDif > 0)
			{
				if(_ballRigidBody.velocity.z > 0)
				{
					// Time to reach the plane at the current forward speed; the guard on positive
					// z speed keeps this from dividing by zero or going negative.
					float time = zDif / _ballRigidBody.velocity.z;
					// The mean vertical speed over that time under gravity, so yPos = y + vy·t +
					// g·t²/2. With t = 0.5, vy = 4 and g = −9.81 it is 4 − 2.45 = 1.55, putting
					// the ball 0.775 above its current height.
					float yVelocity = _ballRigidBody.velocity.y + time * Physics.gravity.y / 2;
					float yPos = _ballRigidBody.position.y + yVelocity * time;
					float xPos = _ballRigidBody.position.x + _ballRigidBody.velocity.x * time;
					
					_hedef2Transform.position = new Vector3(xPos, yPos, _hedefTransform.position.z);
					
					// The force is proportional to the predicted miss, 7 per unit sideways and 10
					// per unit vertically, so the correction fades as the predicted point meets
					// hedef.
					_ballRigidBody.AddForce(new Vector3((hedef.transform.position.x - xPos) * 7f, (_hedefTransform.position.y - yPos) * 10, 0));
					
					// Once arrival is closer than tepkiSuresi, the keeper's animation is chosen
					// once per shot from the predicted and intended points; ResetBall clears
					// keeperCalculated.
					if(goalkeeperEnabled && time < tepkiSuresi)
					{
						if(!keeperCalculated)
						{
							goalKeeper.calculateAnimation(_hedef2Transform.position, _hedefTransform.position);
							keeperCalculated = true;
						}
					}
					
					if(goalkeeperEnabled && time < tepkiSuresi)
					{
						// For most keeper animations the keeper is turned back toward a 180° yaw.
						// For the listed animation numbers, or no animation (−1), it turns to face
						// the ball on the ground plane instead.
						if(!(goalKeeper.gkAnimNo == -1 || goalKeeper.gkAnimNo == 4 || goalKeeper.gkAnimNo == 12 || goalKeeper.gkAnimNo == 13 || goalKeeper.gkAnimNo == 14 || 
						   		goalKeeper.gkAnimNo == 21 || goalKeeper.gkAnimNo == 22 || goalKeeper.gkAnimNo == 23))
							goalKeeper.transform.eulerAngles = Vector3.Lerp(
							goalKeeper.transform.eulerAngles,
							new Vector3(0,180,0), Time.deltaTime * 10f
							);
						else
						{
							Vector3 pos = ball.transform.position;
							pos.y = 0;
							Quaternion targetRotation = Quaternion.LookRotation(pos - goalKeeper.transform.position);
							// Pushes the rotation's y component to at least 0.95 in size, keeping
							// its sign. For a pure turn about the vertical axis, this keeps the
							// keeper within about 36° of a half turn.
							if(targetRotation.y < 0.95f && targetRotation.y > 0)
								targetRotation.y = 0.95f;
							if(targetRotation.y > -0.95f && targetRotation.y < 0)
								targetRotation.y = -0.95f;
	
							
							goalKeeper.transform.rotation = Quaternion.Slerp(goalKeeper.transform.rotation, targetRotation, 
							                                                 Time.deltaTime * 10f);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Launches the ball from the summed flick. A sum of (30, 150) gives a tangent of 0.2, so
	/// hedef's x is 1.4 at a fixed height of 4, and firstAngle is 90 − 11.31 = 78.69.
	/// </summary>
	void Shoot()
	{
		float touX = 0f;
		
		float touY = 0f;
		
		// The length is read once before the loop because Dequeue shrinks the queue; the queue is
		// left empty.
		for (int i = 0, len = lastMoves.Count; i < len; i ++)
		{
			float tX = 0f;
			float tY = 0f;
			Dictionary<string, float> item = lastMoves.Dequeue();
			item.TryGetValue("x", out tX);
			item.TryGetValue("y", out tY);
			
			touX += tX;
			touY += tY;
		}
		
		float touTan, shootPosition;
		
		// The tangent is clamped to ±10, so hedef's x stays within ±70.
		touTan = touX / touY;
		touTan = Mathf.Clamp(touTan, -10, 10);		
		
		firstAngle = 90f - Vector2.Angle(new Vector2(0, touY), new Vector2(touX, touY));
		if(touX < 0)
				firstAngle = -firstAngle;
		
		shootPosition = touTan * 7;
		
		hedef.transform.position = new Vector3(shootPosition, 4f, hedef.transform.position.z);
		
		// The kick force grows with the distance to hedef and the ball's mass, and is applied
		// along the ball's forward axis after it is aimed at hedef.
		float distance = Vector3.Distance( hedef.transform.position, ballStart.position ) * 60 * ball.rigidbody.mass;
		
		ball.GetComponent<PhysicFix>().status = true;
		
		ball.rigidbody.isKinematic = false;
		ball.transform.LookAt(hedef.transform);
		ball.rigidbody.AddRelativeForce(Vector3.forward * distance);
		
		ball.transform.GetComponent<TrailRenderer>().time = 1;
		
		audio.PlayOneShot(shotSound, 1.0f);
		
		isOnAir = true;
		isFlicked = true;
		// calculateShoot at 0.1 s sets the height if the finger has not lifted yet.
		// ShootEndOutside at 1.1 s counts a miss unless a goal was already reported. ResetBall at
		// 1.7 s sets up the next ball.
		Invoke("calculateShoot", 0.1f);		
		Invoke("ResetBall", 1.7f);
		
		Invoke("ShootEndOutside", 1.1f);
		
		Camera.mainCamera.GetComponent<CamFollow>().FollowBall(true);
		
		if(currentBoard == "WALL KICK")
		{
			for(int q=0;q < footballers.Count;q++)
			{
				if(UnityEngine.Random.Range(0,100) > 50)
				{
					footballers[q].animation.Play("zipla");
				}
			}
		}
		
		// Read after launch, so FixedUpdate uses the keeper's reaction time for this shot.
		tepkiSuresi = goalKeeper.reactionTime;
	}
	
	/// <summary>
	/// Places the next ball and clears all per-shot state. Besides the 1.7 s Invoke, it is called
	/// from Start, Replay and IncreaseTournamentLevel.
	/// </summary>
	public void ResetBall()
	{
		// Restores the clock from its Base64 copy, but not during the intro, when secTimer has not
		// yet been set by introTamamlandi.
		if(!introOn)
		{
			if(currentBoard == "TIME ATTACK" || currentBoard == "TOURNAMENT"){
				timer = unSecFloat(secTimer);
			}
		}
		
		// The shooting spot is turned by a random ±30° around containerTarget.
		goalAngle = Quaternion.AngleAxis(UnityEngine.Random.Range(-30.0f, 30.0f), Vector3.up);
		
		// On screens 320 pixels high or less the distance is fixed at −15. Otherwise it is −14
		// minus 1 to 10, so between −24 and −15; a draw of 4 gives −18.
		float mainContainerLength;
		if(Screen.height <= 320)
			mainContainerLength = -15;
		else
			mainContainerLength = Mathf.Clamp(-14-UnityEngine.Random.Range(1f, 10f), -25, -15);
		
		mainContainer.transform.position = containerTarget.position + goalAngle * containerTarget.forward * mainContainerLength;
		mainContainer.transform.LookAt(containerTarget);

		container.transform.localEulerAngles = new Vector3(0,0,0);

		ball.GetComponent<PhysicFix>().status = false;
		
		ballTarget.position = new Vector3(containerTarget.position.x, ballTarget.position.y, containerTarget.position.z);
		
		ball.rigidbody.isKinematic = true;
		ball.rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		ball.transform.GetComponent<TrailRenderer>().time = 0;
		
		ball.transform.localEulerAngles = new Vector3(0,0,0);
		
		ball.rigidbody.transform.rotation = Quaternion.Euler(0, 0, 0);
		ball.rigidbody.transform.position = ballStart.position;
		ball.rigidbody.transform.LookAt(ballTarget);
		
		ball.transform.Find("ball").eulerAngles = new Vector3(0,0,0);
		
		camContainer.transform.localEulerAngles = new Vector3(0,0,0);
		
		Camera.mainCamera.GetComponent<CamFollow>().FollowBall(false);
		
		goalKeeper.lookAtBall();
		goalKeeper.animation.Play("GK Hazir");
		
		target.GetComponent<GoalTarget>().TargetReset();
		
		iconPlus.GetComponent<MeshRenderer>().enabled = false;
		iconCross.GetComponent<MeshRenderer>().enabled = false;
		
		// Removes the previous wall before building a new one, so walls never pile up. Level 3 and
		// above gets three players, level 2 two, and level 1 one, each around the midpoint between
		// ballStart and the target.
		if(currentBoard == "WALL KICK")
		{
			while(footballers.Count > 0)
			{
				GameObject remThis = footballers[0];
				Destroy(remThis);
				footballers.RemoveAt(0);
			}
			
			if(level > 2) // 3 footballer
			{
				Vector3 bPoint = new Vector3((ballStart.position.x + target.transform.position.x) / 2 + UnityEngine.Random.Range(-2f, -0.8f), 
						(ballStart.position.y + target.transform.position.y) / 2, 
						(ballStart.position.z + target.transform.position.z) / 2 + UnityEngine.Random.Range(-1f, 1f));
						
				Vector3 bPoint2 = new Vector3((ballStart.position.x + target.transform.position.x) / 2 + UnityEngine.Random.Range(0.8f, 2f), 
						(ballStart.position.y + target.transform.position.y) / 2, 
						(ballStart.position.z + target.transform.position.z) / 2 + UnityEngine.Random.Range(-1f, 1f));
						
				Vector3 bPoint3 = new Vector3((ballStart.position.x + target.transform.position.x) / 2 + UnityEngine.Random.Range(-0.6f, 0.6f), 
						(ballStart.position.y + target.transform.position.y) / 2, 
						(ballStart.position.z + target.transform.position.z) / 2 + UnityEngine.Random.Range(-1f, 1f));
				
				CreateFootballer(bPoint3);
				CreateFootballer(bPoint);
				CreateFootballer(bPoint2);
				
			}
			else if(level > 1) // 2 footballer
			{
				Vector3 bPoint = new Vector3((ballStart.position.x + target.transform.position.x) / 2 + UnityEngine.Random.Range(-2f, -0.3f), 
						(ballStart.position.y + target.transform.position.y) / 2, 
						(ballStart.position.z + target.transform.position.z) / 2 + UnityEngine.Random.Range(-1f, 1f));
						
				Vector3 bPoint2 = new Vector3((ballStart.position.x + target.transform.position.x) / 2 + UnityEngine.Random.Range(0.3f, 2f), 
						(ballStart.position.y + target.transform.position.y) / 2, 
						(ballStart.position.z + target.transform.position.z) / 2 + UnityEngine.Random.Range(-1f, 1f));
						
				CreateFootballer(bPoint);
				CreateFootballer(bPoint2);
			}
			else // 1 footballer
			{
				Vector3 bPoint = new Vector3((ballStart.position.x + target.transform.position.x) / 2 + UnityEngine.Random.Range(-2f, 2f), 
						(ballStart.position.y + target.transform.position.y) / 2, 
						(ballStart.position.z + target.transform.position.z) / 2 + UnityEngine.Random.Range(-1f, 1f));
				CreateFootballer(bPoint);
			}
		}
		
		// Level-ups here happen on the reset after the fifth goal and stop at level 10; TOURNAMENT
		// levels only through IncreaseTournamentLevel.
		if(currentBoard != "TOURNAMENT")
		{
			if(level < 10 && goalCounter > 4)
			{
				increaseLevel();
				goalCounter = 0;
				levelUp.animation.Play();
				// Each level-up speeds the target by 0.001 while hiz is under 0.007 and shrinks
				// boyut by 0.12 while it is above 0.9; from Replay's 2.0, boyut reaches 0.8 after
				// ten steps and then stays.
				if(level > 1)
				{
					if(target.GetComponent<GoalTarget>().hiz < 0.007f)
						target.GetComponent<GoalTarget>().hiz += 0.001f;
					target.GetComponent<GoalTarget>().changePos = true;
					if(target.GetComponent<GoalTarget>().boyut > 0.9f)
						target.GetComponent<GoalTarget>().boyut -= 0.12f;
				}
			}
		}
		
		if(level > 1)
		{
			target.GetComponent<GoalTarget>().changePos = true;
		}
		
		//yardimci objeler
		
		x2.active = false;
		x2.GetComponent<x2Script>().Sifirla();
		saniye.active = false;
		saniye.GetComponent<saniyeScript>().Sifirla();
		
		// Random.Range with ints excludes the maximum, so "> 80" passes for 81–99, a 19% chance.
		// On timed boards, saniye gets its own 19% chance only when x2 was not activated.
		if(currentBoard == "TIME ATTACK" || currentBoard == "ARCADE" || currentBoard == "ONE BALL" || currentBoard == "TOURNAMENT") 
		{
			if(UnityEngine.Random.Range(0,100) > 80)
			{
				x2.active = true;
				x2.GetComponent<x2Script>().Baslat();
			}
			else if(currentBoard == "TIME ATTACK" || currentBoard == "TOURNAMENT")
			{
				if(UnityEngine.Random.Range(0,100) > 80)
				{
					saniye.active = true;
					saniye.GetComponent<saniyeScript>().Baslat();
				}
			}
		
		}

		if(currentBoard == "ARCADE" || currentBoard == "ONE BALL" || currentBoard == "TARGET" || currentBoard == "WALL KICK" || currentBoard == "GOAL POST")
		{
			if(!isGoal)
			{
				// A shot that was not a goal costs one ball, taken from the Base64 copy; reaching
				// zero ends the game. Timed boards are not in this list and never count balls.
				ballCounter = unSecInt(secBallCounter) - 1;
				secBallCounter = secInt(ballCounter);
				
				timeLeft.text = string.Format("{0:00}", ballCounter);
				if(ballCounter == 0)
				{
					GameOver();
				}
			}
		}
		
		if(currentBoard == "TARGET")
		{
			TargetManager.yeniTop();
		}
		
		goalPost.GetComponent<GoalPostScript>().Reset();
		
		// Reopens ShootEnd and clears every per-shot flag, so input and steering start fresh for
		// the new ball.
		shootEnded = false;
		
		keeperCalculated = false;
		isGoal = false;
		
		isOnAir = false;
		isFlicked = false;
		ballReady = false;
		viewMode = false;
		shootCalculated = false;
		yonBaslat = false;
	}

	public int getLevel()
	{ 
		return unSecInt(secLevel);
	}
	
	/// <summary>
	/// Builds on the Base64 copy, so a level set only in the plain field is overwritten; the keeper
	/// is told the new level only when it is in use.
	/// </summary>
	public void increaseLevel()
	{
		level = unSecInt(secLevel) + 1;
		secLevel = secInt(level);
		
		if(goalkeeperEnabled)
			goalKeeper.setLevel(level);
		
		rightPanel.transform.Find("level").GetComponent<UILabel>().text = string.Format("{0:00}",level);
	}
	
	/// <summary>
	/// Moves a tournament to the next level: new target, faster and smaller moving target, fresh
	/// clock and intro. The score is kept, so the next level's cumulative target from levelTarget
	/// is measured against the running total.
	/// </summary>
	public void IncreaseTournamentLevel()
	{
		increaseLevel();
		goalCounter = 0;	
		rightPanel.transform.Find("level").GetComponent<UILabel>().text = string.Format("{0:00}", level);
		leftPanel.transform.Find("hscore").GetComponent<UILabel>().text = currentTarget().ToString();
		
		if(level > 1)
		{
			if(target.GetComponent<GoalTarget>().hiz < 0.007f)
				target.GetComponent<GoalTarget>().hiz += 0.001f;
			target.GetComponent<GoalTarget>().changePos = true;
			if(target.GetComponent<GoalTarget>().boyut > 0.9f)
				target.GetComponent<GoalTarget>().boyut -= 0.12f;
		}
		
		// Undoes the pause GameOver set for the tournament screen. lastTimeLeft is reset so the
		// clock label redraws at once.
		Time.timeScale = 1.0f;
		startTime = Time.time;
		scoreData = string.Empty;
		gamePaused = false;
		timer = Time.time + Settings.tournament_timer;
		lastTimeLeft = 1000;
		Timer();
		secTimer = secFloat(timer);
		
		gameBoardObj.SetActive(true);
		
		ResetBall();

		introAnim();
	}
	
	/// <summary>
	/// The spawned player stands on the ground at the given x and z and faces the ball; it is
	/// tracked in footballers so ResetBall can destroy it.
	/// </summary>
	void CreateFootballer(Vector3 pos)
	{ 
		GameObject clone = (GameObject)Instantiate(Resources.Load("Footballer"));
		clone.name = "Footballer";
		clone.transform.position = new Vector3(pos.x, 0, pos.z);
		clone.transform.LookAt(ball.transform);
		footballers.Add(clone);
		
	}
	
	/// <summary>
	/// The scheduled end of every shot: it reports a miss, which ShootEnd ignores if a goal was
	/// reported first.
	/// </summary>
	public void ShootEndOutside()
	{		
		ShootEnd(-1);
	}
	
	/// <summary>
	/// sec is −1 for a miss and 0 or more for a goal, with higher values for better hits; each
	/// board turns it into points, a message and a colour.
	/// </summary>
	public void ShootEnd(int sec)
	{
		string message = string.Empty;
		
		// Only the first report per shot counts, until ResetBall reopens it.
		if(shootEnded == true)
		{
			return ;
		}

		shootEnded = true;
		
		Color color;
		if(currentBoard == "TIME ATTACK")
		{
			if(sec > -1)
			{
				// The message counts 3 extra seconds when saniye was hit, while the clock below
				// grows by sec only.
				int addition = sec;
				if(saniye.GetComponent<saniyeScript>().hit) addition += 3;
				
				if(addition == 0)
					message = "GOAL!";
				if(addition == 1)
					message = "+1 SEC";
				if(addition == 2)
					message = "+2 SECS";
				if(addition >= 3)
					message = "+"+addition+" SECS";
				
				int xScore = 10;
				// Points are 10 for sec 0, otherwise sec × 30 × level; sec 2 at level 3 gives 180,
				// multiplied by the x2 script's carpan when it reports a hit.
				if(sec > 0) xScore = Mathf.RoundToInt(sec * 30 * getLevel());
				
				if(x2.GetComponent<x2Script>().hit)
					xScore *= x2.GetComponent<x2Script>().carpan;
				
				AddScore(xScore);
				
				goalCounter++;
				isGoal = true;
				cosku = true;
				
				// Builds on the Base64 clock so the bonus survives ResetBall's restore.
				timer = unSecFloat(secTimer) + sec;
				secTimer = secFloat(timer);
				
				if(addition >= 3)
					color = new Color(0f, 0.95f, 0f, 1);
				else
					color = new Color(1, 1, 1, 1);
				
				// Appends "secondsSinceStart:secondsLeft:score-" for this goal.
				int goalTime = (int)(Time.time - startTime);
				int timeLeft = (int)(timer - Time.time);
				int currentScore = getScore();
				
				scoreData = scoreData + goalTime + ":" + timeLeft + ":" + currentScore + "-";
			}
			else
			{
				message = "MISS!!";
				audio.PlayOneShot(missSound, 1.0f);
				color = new Color(0.95f, 0, 0, 1);
			}

		}
		else if(currentBoard == "TOURNAMENT")
		{
			if(sec > -1)
			{
				// Tournament points ignore the level: 10 for sec 0, otherwise sec × 30.
				int score = 10;
				if(sec > 0) score = Mathf.RoundToInt(sec * 30);
				if(x2.GetComponent<x2Script>().hit)
					score *= x2.GetComponent<x2Script>().carpan;
				
				message = score.ToString();
				AddScore(score);

				goalCounter++;
				isGoal = true;
				cosku = true;
				
				if(sec > 0)
					color = new Color(0f, 0.95f, 0f, 1);
				else
					color = new Color(1, 1, 1, 1);
				
				int goalTime = (int)(Time.time - startTime);
				int timeLeft = (int)(timer - Time.time);
				int currentScore = getScore();
				
				scoreData = scoreData + goalTime + ":" + timeLeft + ":" + currentScore + "-";
			}
			else
			{
				message = "MISS!!";
				audio.PlayOneShot(missSound, 1.0f);
				color = new Color(0.95f, 0, 0, 1);
			}
		}
		else if(currentBoard == "TARGET")
		{
			// TARGET counts only sec above 0, adding sec itself as points; it does not touch
			// goalCounter, so this board never levels up.
			if(sec > 0)
			{
				
				message = sec.ToString();
				AddScore(sec);
				isGoal = true;
				cosku = true;
				color = new Color(0f, 0.95f, 0f, 1);
				
				int goalTime = (int)(Time.time - startTime);
				int timeLeft = (int)(timer - Time.time);
				int currentScore = getScore();
				
				scoreData = scoreData + goalTime + ":" + timeLeft + ":" + currentScore + "-";
				
			}
			else
			{
				message = "MISS!!";
				audio.PlayOneShot(missSound, 1.0f);
				color = new Color(0.95f, 0, 0, 1);
			}
		}
		else
		{
			// Ball-count boards show the formula, such as "60x2" for sec 2 at level 2, with the
			// carpan appended when x2 reports a hit.
			if(sec > -1)
			{
				if(sec == 0)
					message = "10";
				if(sec == 1)
					message = "30x"+level;
				if(sec == 2)
					message = "60x"+level;
				if(sec == 3)
					message = "90x"+level;
				
				int xScore = 10;
				if(sec > 0) xScore = Mathf.RoundToInt(sec * 30 * getLevel());
				if(x2.GetComponent<x2Script>().hit)
				{
					xScore *= x2.GetComponent<x2Script>().carpan;
					message = message + "x" + x2.GetComponent<x2Script>().carpan;
				}
				
				AddScore(xScore);
				
				goalCounter++;
				isGoal = true;
				cosku = true;
				
				// Integer division: a plain sec 0 goal at level 1 gives 10 / 1 = 10, so it shows
				// white; any sec of 1 or more gives at least 30 and shows green.
				if(xScore / level >= 30)
					color = new Color(0f, 0.95f, 0f, 1);
				else
					color = new Color(1, 1, 1, 1);
				
				// Appends ballCounter and score with a colon between and nothing after.
				scoreData = scoreData + ballCounter + ":" + getScore();
				
			}
			else
			{
				message = "MISS!!";
				color = new Color(0.95f, 0, 0, 1);
				audio.PlayOneShot(missSound, 1.0f);
			}
		}
		
		// The message is cleared 1.5 s later by hideMessage.
		if(message != string.Empty)
		{
			messageText.GetComponent<TextMeshPro>().text = message;
			messageText.renderer.sharedMaterial.SetColor("_FaceColor", color);
			Invoke("hideMessage", 1.5f);
		}
	}
	
	public void hideMessage()
	{
		messageText.GetComponent<TextMeshPro>().text = string.Empty;
	}
	
	public int getScore()
	{
		return unSecInt(secScore);
	}
	
	/// <summary>
	/// Stores a value as Base64 of its decimal text, so 12 is kept as the Base64 of "12"; unSecInt
	/// and unSecFloat reverse it with int.Parse and float.Parse.
	/// </summary>
	public string secInt(int val)
	{
		byte[] encbuff = System.Text.Encoding.UTF8.GetBytes(val.ToString());
		
		string encryptedScore = System.Convert.ToBase64String(encbuff);
		
		return encryptedScore;		
	}
	
	public string secFloat(float val)
	{
		byte[] encbuff = System.Text.Encoding.UTF8.GetBytes(val.ToString());
		
		string encryptedScore = System.Convert.ToBase64String(encbuff);
		
		return encryptedScore;		
	}
	
	public int unSecInt(string sec)
	{
		byte[] decbuff = System.Convert.FromBase64String(sec);
		
		string decryptedScore = System.Text.Encoding.UTF8.GetString(decbuff);
		
		return int.Parse(decryptedScore);
	}
	
	public float unSecFloat(string sec)
	{
		byte[] decbuff = System.Convert.FromBase64String(sec);
		
		string decryptedScore = System.Text.Encoding.UTF8.GetString(decbuff);
		
		return float.Parse(decryptedScore);
	}
	
	/// <summary>
	/// Adds to the score read from its Base64 copy, then rewrites both copies and the label.
	/// Outside TOURNAMENT, a new best is saved at once under "&lt;board&gt;_HighScore".
	/// </summary>
	private void AddScore(int newScore)
	{
		score = unSecInt(secScore);
		score += newScore;
		
		secScore = secInt(score);
		
		leftPanel.transform.Find("score").GetComponent<UILabel>().text = string.Format("{0:00000}",score);
		
		if(currentBoard != "TOURNAMENT" && score > PlayerPrefs.GetInt(currentBoard + "_HighScore", 0))
		{
			PlayerPrefs.SetInt(currentBoard + "_HighScore",score);
			leftPanel.transform.Find("hscore").GetComponent<UILabel>().text = string.Format("{0:00000}",score);
		}
	}
	
	/// <summary>
	/// TOURNAMENT pauses and hands off to tournamentScreen, reporting a win when the target is met;
	/// other boards end the game and may show an interstitial ad.
	/// </summary>
	void GameOver()
	{
		analytics.LogScreen("GAMEOVER");
		
		gameBoardObj.SetActive(false);
		
		audio.PlayOneShot(dudukSon);
		
		if(currentBoard == "TOURNAMENT")
		{
			gamePaused = true;
			// A win passes the next level's cumulative target; a loss checks and saves the high
			// score here, because AddScore skips it for this board.
			if(getScore() >= currentTarget())
			{
				tournamentScreen.showWin(level, getScore(), levelTarget(level+1));
			}
			else
			{
				int highscore = PlayerPrefs.GetInt(currentBoard + "_HighScore", 0);
				bool isHighscore = false;
				
				if(highscore < getScore())
				{
					isHighscore = true;
					highscore = getScore();
					
					PlayerPrefs.SetInt(currentBoard + "_HighScore", highscore);
				}
				
				tournamentScreen.showLose(level, getScore(), highscore, isHighscore);
			}
		}
		else
		{
			gameEnded = true;
			gameOverObj.SetActive(true);
			GameObject.Find("player_score").GetComponent<UILabel>().text = string.Empty + score;
			GameObject.Find("high_score").GetComponent<UILabel>().text = string.Empty + PlayerPrefs.GetInt(currentBoard + "_HighScore", 0);
		
			// Unix seconds now; at most one interstitial per 60 s, and when none is ready one is
			// requested for the next game over.
			int ts = (int)(System.DateTime.Now.Subtract(new System.DateTime(1970,1,1))).TotalSeconds;
			if(!Settings.proVersion && (ts - Settings.lastInterstitial) > 60)
			{
				if(AdMobAndroid.isInterstitalReady())
				{
					Settings.lastInterstitial = ts;
					AdMobAndroid.displayInterstital();
				}
				else
				{
					AdMobAndroid.requestInterstital(Settings.admobInterAd);
				}
			}
		}
	}
	
	/// <summary>
	/// Starts the same board over at level 1 with zero score.
	/// </summary>
	public void Replay()
	{
		analytics.LogScreen(currentBoard);
		
		// Pending shot callbacks are cancelled so a shot from the ended game cannot score, reset
		// or end the new one.
		CancelInvoke("calculateShoot");
		CancelInvoke("ResetBall");
		CancelInvoke("ShootEndOutside");
		
		Time.timeScale = 1.0f;
		startTime = Time.time;
		scoreData = string.Empty;
		
		
		level = 1;
		score = 0;
		goalCounter = 0;
		
		secLevel = secInt(level);
		secScore = secInt(score);
		
		gameEnded = false;
		gamePaused = false;
		
		leftPanel.transform.Find("score").GetComponent<UILabel>().text = string.Format("{0:00000}", 0);
		
		if(currentBoard == "TOURNAMENT")
			leftPanel.transform.Find("hscore").GetComponent<UILabel>().text = currentTarget().ToString();
		else
			leftPanel.transform.Find("hscore").GetComponent<UILabel>().text = string.Format("{0:00000}",PlayerPrefs.GetInt(currentBoard + "_HighScore", 0));
		
		rightPanel.transform.Find("level").GetComponent<UILabel>().text = string.Format("{0:00}",level);
		
		gamePauseObj.SetActive(false);
		gameOverObj.SetActive(false);
		gameBoardObj.SetActive(true);
		
		// The keeper goes back to level 1 even on TARGET, where it is hidden.
		goalKeeper.setLevel(1);
		goalkeeperUpgraded = string.Empty;
		if(currentBoard == "TIME ATTACK")
		{
			timer = Time.time + Settings.time_attack_timer;
			lastTimeLeft = 1000;
			Timer();
			secTimer = secFloat(timer);
			target.GetComponent<GoalTarget>().hiz = 0.002f;
			target.GetComponent<GoalTarget>().changePos = false;
			target.GetComponent<GoalTarget>().boyut = 2.0f;
		}
		else if(currentBoard == "TOURNAMENT")
		{
			timer = Time.time + Settings.tournament_timer;
			lastTimeLeft = 1000;
			Timer();
			secTimer = secFloat(timer);
			target.GetComponent<GoalTarget>().hiz = 0.002f;
			target.GetComponent<GoalTarget>().changePos = false;
			target.GetComponent<GoalTarget>().boyut = 2.0f;
		}
		else if(currentBoard == "ONE BALL")
		{
			ballCounter = 2;
			
			secBallCounter = secInt(ballCounter);
			
			timeLeft.text = string.Format("{0:00}", ballCounter);
		}
		else if(currentBoard == "TARGET")
		{
			TargetManager.init();
			
			ballCounter = 4;
			
			secBallCounter = secInt(ballCounter);
			
			timeLeft.text = string.Format("{0:00}", ballCounter);
		}
		else
		{
			ballCounter = 13;
			
			secBallCounter = secInt(ballCounter);
			
			timeLeft.text = string.Format("{0:00}", ballCounter);
		}
			
		// The ball counts set above are one high, for the same reason as in Start, because this
		// ResetBall counts as a non-goal.
		ResetBall();		
		
		introAnim();
	}

	/// <summary>
	/// Toggles pause; a time scale of 0 also stops physics and the pending Invoke timers until
	/// resumed.
	/// </summary>
	public void Pause()
	{
		gamePaused = !gamePaused;		
		if(gamePaused)
		{
			Time.timeScale = 0.0f;
			gamePauseObj.SetActive(true);
			gameBoardObj.SetActive(false);
		}
		else
		{
			gamePauseObj.SetActive(false);
			gameBoardObj.SetActive(true);
			Time.timeScale = 1.0f;
		}
	}
	
	/// <summary>
	/// An empty name leaves the stored "PlayerName" unchanged.
	/// </summary>
	public void EnterPlayerName(string name)
	{
		if(name != string.Empty)
		{
			PlayerPrefs.SetString("PlayerName", name);
		}
	}
}
