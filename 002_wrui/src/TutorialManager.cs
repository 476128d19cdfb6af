/*
 * Runs a scripted tutorial run. Init fills an ordered table of distance-triggered talk steps.
 * ManageTutorialStep, called repeatedly, fires the next step once Main's distance reaches it,
 * types its text into talkLabel in chunks, and for pausing steps sets Time.timeScale to 0. OnTouch
 * speeds up the typing and, once a paused step's text is complete, resumes time and may queue a
 * player jump that ManageTutorialStep performs on the next running frame. The final step hides the
 * UI, marks the tutorial complete, requests a game start over the network and locks the manager,
 * after which each call only keeps time running.
 */
using UnityEngine;
using System.Collections.Generic;


//---------------------------------------------
// 튜토리얼 스크립트
//---------------------------------------------

public class TutorialManager : MonoBehaviour
{
	/// <summary>
	/// Pause flag read from outside this class; set true when a pausing step fires, kept true while
	/// _status is above TYPE_TALK_AND_NOSTOP, and cleared on every call once the manager is locked.
	/// </summary>
	static public bool isTutoStop = false;


	//-----------------------------------------
	// Constants
	//-----------------------------------------
									
	private const int TYPE_TALK_AND_NOSTOP = 0;			// 디폴트 타입	
	private const int TYPE_TALK_AND_JUMP = 1;			// 튜토리얼 진행을 일시정지하고 점프를 강제로 해야 하는 튜토리얼
	private const int TYPE_TALK_AND_CONTINUE = 2;		// 튜토리얼 진행을 일시정지하고 확인을 눌러야지만 다음 튜토리얼을 진행하는 것
	/// <summary>
	/// Marks the closing step; its text is never shown, and reaching it finishes the tutorial
	/// instead of starting a talk.
	/// </summary>
	private const int TYPE_TALK_AND_END = 10;	
	
	
	//-----------------------------------------
	// Private Variables
	//-----------------------------------------
	
	// componentes, objects
	private Main _main;
	
	// info
	private List<TutorialData> _tutorialSteps;
	private int _totalStep;
	private int _step;
	/// <summary>
	/// _status is 0 while running, the step type (1 or 2) while a paused step's text is typing, and
	/// 99 once that text is complete and a tap is awaited; _savedStatus keeps the step type after
	/// _status becomes 99 so OnTouch can tell whether to queue a jump.
	/// </summary>
	private int _status;
	private int _savedStatus;
	/// <summary>
	/// _touchableTime restarts at each talk and, like the talk timer, advances by
	/// Time.fixedDeltaTime, which a Time.timeScale of 0 does not change, so it keeps counting while
	/// the game is paused.
	/// </summary>
	private float _touchableTime;
	private float _touchLimitTime;
	private float _touchAnimationTime;
	private bool _isTouchAnimationFlip;
	
	
	//-----------------------------------------
	// Variables
	//-----------------------------------------
	
	// prefabs, resources
	public int tutorialItemStep;	
	public UILabel talkLabel;
	public GameObject pnlTalkBack;
	public tk2dAnimatedSprite finger;
	
	// infos
	public bool isTutorialLock;
	private bool _isJumpReservation;
	private string _nowTalkText;
	private int _nowTalkLength;
	/// <summary>
	/// -1 means no text is typing; StartTalk sets it to 0 and UpdateNowTalk sets it back to -1 once
	/// the whole text is shown.
	/// </summary>
	private float _nowTalkTime = -1f;
	private float _nowTalkDelay;
	
	
	
	
	//-----------------------------------------
	// Execute
	//-----------------------------------------
	
	void Start()
	{		
		pnlTalkBack.SetActive(false);
		finger.gameObject.SetActive(false);
		isTutorialLock = false;
		// Delay after a talk starts before touches are accepted and before the finger hint may
		// appear.
		_touchLimitTime = 1.2f;
	}

	
	public void Init()
	{
		isTutorialLock = false;


		_status = 0;

		_main = Main.GetInstance();		
		
		_main.player.speed = 710f;
		_main.player.x = 205f;
		_main.player.baseX = 205f;

		// The talk panel is active only around the ChangeAtlasByLanuage call and stays hidden
		// until StartTalk shows it.
		pnlTalkBack.SetActive(true);
		SceneManager.GetInstance().ChangeAtlasByLanuage(pnlTalkBack);
		pnlTalkBack.SetActive(false);

		
		_step = 0;
		tutorialItemStep = 0;
		
		// ManageTutorialStep compares Main's distance only with the entry at _step, so entries
		// must stay in ascending distance order, and the TYPE_TALK_AND_END entry must stay last
		// because reaching it locks the manager.
		_tutorialSteps = new List<TutorialData>();
		_tutorialSteps.Add(new TutorialData(1001, TYPE_TALK_AND_CONTINUE, TextDatas.GetInstance().GetString("TUTORIAL_TALK_0")));
		_tutorialSteps.Add(new TutorialData(1151, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_1")));
		_tutorialSteps.Add(new TutorialData(2703, TYPE_TALK_AND_CONTINUE, TextDatas.GetInstance().GetString("TUTORIAL_TALK_2")));
		_tutorialSteps.Add(new TutorialData(3153, TYPE_TALK_AND_CONTINUE, TextDatas.GetInstance().GetString("TUTORIAL_TALK_3")));		
		_tutorialSteps.Add(new TutorialData(3653, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_4")));
		_tutorialSteps.Add(new TutorialData(3800, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_5")));

		_tutorialSteps.Add(new TutorialData(5066, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_6")));
		_tutorialSteps.Add(new TutorialData(5309, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_7")));
		_tutorialSteps.Add(new TutorialData(6215, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_8")));
		_tutorialSteps.Add(new TutorialData(7907, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_9")));
		_tutorialSteps.Add(new TutorialData(8307, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_10")));
		_tutorialSteps.Add(new TutorialData(9455, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_11")));	

		_tutorialSteps.Add(new TutorialData(10902, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_12")));
		_tutorialSteps.Add(new TutorialData(12007, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_13")));
		_tutorialSteps.Add(new TutorialData(12871, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_14")));
		_tutorialSteps.Add(new TutorialData(14762, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_15")));
		_tutorialSteps.Add(new TutorialData(16587, TYPE_TALK_AND_JUMP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_16")));
		_tutorialSteps.Add(new TutorialData(17641, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_17")));
		_tutorialSteps.Add(new TutorialData(18541, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_18")));


		_tutorialSteps.Add(new TutorialData(21803, TYPE_TALK_AND_CONTINUE, TextDatas.GetInstance().GetString("TUTORIAL_TALK_19")));
		_tutorialSteps.Add(new TutorialData(21854, TYPE_TALK_AND_CONTINUE, TextDatas.GetInstance().GetString("TUTORIAL_TALK_20")));
		_tutorialSteps.Add(new TutorialData(21905, TYPE_TALK_AND_CONTINUE, TextDatas.GetInstance().GetString("TUTORIAL_TALK_21")));
		_tutorialSteps.Add(new TutorialData(22300, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_22")));

		_tutorialSteps.Add(new TutorialData(25054, TYPE_TALK_AND_CONTINUE, TextDatas.GetInstance().GetString("TUTORIAL_TALK_23")));
		_tutorialSteps.Add(new TutorialData(25555, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_24")));
		_tutorialSteps.Add(new TutorialData(26506, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_25")));
		
		_tutorialSteps.Add(new TutorialData(28103, TYPE_TALK_AND_CONTINUE, TextDatas.GetInstance().GetString("TUTORIAL_TALK_26")));
		_tutorialSteps.Add(new TutorialData(28604, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_27")));
		_tutorialSteps.Add(new TutorialData(29105, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_28")));
		_tutorialSteps.Add(new TutorialData(29606, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_29")));

		
		_tutorialSteps.Add(new TutorialData(31403, TYPE_TALK_AND_CONTINUE, TextDatas.GetInstance().GetString("TUTORIAL_TALK_30")));
		_tutorialSteps.Add(new TutorialData(32403, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_31")));
		_tutorialSteps.Add(new TutorialData(33903, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_32")));
		_tutorialSteps.Add(new TutorialData(35503, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_33")));
		_tutorialSteps.Add(new TutorialData(37003, TYPE_TALK_AND_NOSTOP, TextDatas.GetInstance().GetString("TUTORIAL_TALK_34")));

		_tutorialSteps.Add(new TutorialData(39501, TYPE_TALK_AND_END, string.Empty));
		
		// _totalStep bounds _step so no index past the last entry is read.
		_totalStep = _tutorialSteps.Count;
	}
	
	
	public void ManageTutorialStep()
	{		
		if (isTutorialLock == false)
		{
            // Time.deltaTime is scaled by Time.timeScale, so a jump queued by OnTouch during a
            // pause waits until time is running again.
            if (_isJumpReservation && Time.deltaTime > 0)
            {
                _main.player.Jump();
                _isJumpReservation = false;
            }


			// At most one step fires per call; pinning Main's distance to the step's value
			// discards any overshoot from the frame that crossed it.
			if (_totalStep > _step && _main.distance >= _tutorialSteps[_step].distance)
			{
				this._main.distance = _tutorialSteps[_step].distance;
				
				if (_tutorialSteps[_step].type == TYPE_TALK_AND_END)
				{
					pnlTalkBack.SetActive(false);
					finger.gameObject.SetActive(false);
					
					// Deactivating its own GameObject does not end this call; the rest of the
					// block still runs.
					gameObject.SetActive(false);
					
					
				

					PlayerInfo playerInfo = PlayerInfo.GetInstance();
					playerInfo.CompleteTutorial();

					// Pet slots left empty in the play setting are sent as empty strings.
					string petSkyIndex = string.Empty;
					string petLandIndex = string.Empty;
					string petSupportIndex = string.Empty;

					if (playerInfo.nowPlaySetting.petSky != null)
					{
						petSkyIndex = playerInfo.nowPlaySetting.petSky.index;
					}
					if (playerInfo.nowPlaySetting.petLand != null)
					{
						petLandIndex = playerInfo.nowPlaySetting.petLand.index;
					}
					if (playerInfo.nowPlaySetting.petSupport != null)
					{
						petSupportIndex = playerInfo.nowPlaySetting.petSupport.index;
					}

					NetworkManager.GetInstance().SendStartGame(playerInfo.nowPlaySetting.firstChar.index, playerInfo.nowPlaySetting.vehicle, petSkyIndex, petLandIndex, petSupportIndex, "");
					// Once locked, later calls skip all step handling and only restore
					// Time.timeScale to 1 and clear isTutoStop.
					isTutorialLock = true;
					return;
				}
				else if (_tutorialSteps[_step].type != TYPE_TALK_AND_NOSTOP)
				{
					// Types 1 and 2 freeze the game until the player taps after the text is
					// complete; type 0 talks while the run continues.
					_status = _tutorialSteps[_step].type;
					_savedStatus = _status;
					Time.timeScale = 0;
					TutorialManager.isTutoStop = true;
				}
							
				// start talking
				StartTalk(_tutorialSteps[_step].text, true);					
				_step ++;
			}


			if (_nowTalkTime > -1)
			{
				UpdateNowTalk();
			}		
		}
        else
        {
            Time.timeScale = 1f;
            TutorialManager.isTutoStop = false;

        }
	    
		
		_touchableTime += Time.fixedDeltaTime;		

        // The finger hint appears only for a paused step whose text is complete, and only after
        // _touchLimitTime has passed since that talk began.
        if (_touchableTime > _touchLimitTime && _status == 99)
		{
			finger.gameObject.SetActive(true);
			_touchAnimationTime += Time.fixedDeltaTime;
			
			if (_touchAnimationTime > 0.5f)
			{
				_touchAnimationTime = 0;
				finger.Play(0.7f);
				
				// Every 0.5 of accumulated time the hint plays again, alternating the Play
				// argument between 0.7 and 0.1.
				_isTouchAnimationFlip = !_isTouchAnimationFlip;
				if (_isTouchAnimationFlip)
				   
				{
                    finger.Play(0.7f);
				}
				else
				{
                    finger.Play(0.1f);
				}
			}
		}
		else
		{
			// A pausing step stays stopped while its text types and until its tap.
			TutorialManager.isTutoStop = _status > TYPE_TALK_AND_NOSTOP;
			finger.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Ignored while locked and until _touchLimitTime has passed since the current talk started.
	/// With a tap awaited (status 99) and isTouch_p true, it resumes time, queues a jump if the
	/// paused step was TYPE_TALK_AND_JUMP, and hides the talk panel and finger.
	/// </summary>
	public void OnTouch(bool isTouch_p)
	{
		if (isTutorialLock == false)
		{
			if (_touchableTime > _touchLimitTime)
			{
				if (_status == 99 && isTouch_p)
				{
					Time.timeScale = 1;
					if (_savedStatus == TYPE_TALK_AND_JUMP)
					{
						_isJumpReservation = true;
					}					

					_status = TYPE_TALK_AND_NOSTOP;					
					talkLabel.text = "";
					pnlTalkBack.SetActive(false);
					finger.gameObject.SetActive(false);
				}
				else
				{
					// While a paused step's text is still typing, a true isTouch_p cuts the chunk
					// delay to 0.001 so the rest appears on nearly every tick, and a false one
					// restores the normal 0.05.
					if (_status > TYPE_TALK_AND_NOSTOP)
					{
						if (isTouch_p)
						{
							_nowTalkDelay = 0.001f;
						}
						else
						{
							_nowTalkDelay = 0.05f;
						}
					}
				}
			}
            
		}		
	}
	
	
	
	
	
	//-----------------------------------------
	// Methods
	//-----------------------------------------
	
	private void StartTalk(string talk_p, bool isImmediately_p)
	{		
		// ManageTutorialStep passes true, so the label keeps its old text and typing starts from
		// zero characters; with false the whole text is set at once and the first UpdateNowTalk
		// tick finishes it.
		_nowTalkText = talk_p;
		
		if (!isImmediately_p)
		{
			talkLabel.text = _nowTalkText;
			_nowTalkLength = _nowTalkText.Length;
		}
		else
		{
			_nowTalkLength = 0;
		}
        
		_nowTalkTime = 0;
		
		_nowTalkDelay = 0.05f;
		
		pnlTalkBack.SetActive(true);
		_touchableTime = 0;
	}
	
	private void UpdateNowTalk()
	{
		// Reveals the text 100 characters per tick of _nowTalkDelay: a 250-character text shows 0,
		// 100, 200, then 250 characters (clamped), and on that fourth tick a paused step's status
		// becomes 99 and typing stops. An empty text finishes on its first tick.
		_nowTalkTime += Time.fixedDeltaTime;		
		if (_nowTalkTime > _nowTalkDelay)
		{
			talkLabel.text = _nowTalkText.Substring(0, _nowTalkLength);			
			 
            
            if (_nowTalkLength == _nowTalkText.Length)
            {                
				if (_status > TYPE_TALK_AND_NOSTOP)
				{
					_status = 99;
				}				
				
				_nowTalkTime = -1;
			}
			else
			{
				_nowTalkLength += 100;
                
                if (_nowTalkLength > _nowTalkText.Length)
                {
                    _nowTalkLength = _nowTalkText.Length;
                }
				
				_nowTalkTime = 0;
			}
		}
	}
}




class TutorialData
{
	public float distance;
	public int type;
	public string text;
	
	public TutorialData(float distance_p, int type_p, string text_p)
	{
		distance = distance_p;
		type = type_p;
		text = text_p;
	}
}
