using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Debug overlay that keeps a capped view of recent trace lines and hides its camera and panel
/// until a three-button mouse chord toggles them.
/// </summary>
public class Tracer : MonoBehaviour
{
    private static Tracer _instance;

    public static string traceString; // 화면에 뜨는 트레이스
    public static List<string> totalStrs; // 전체 목록 (최대 25개)
    public static int traceLine;    // 현재 출력중인 줄 수
    public static bool isAbsoluteView;  // true: 화면에 항상띄우기.  false: 맥스 25개 단위로 버튼을 눌러볼 수 있게.

    public UILabel traceLabel;          // trace를 띄울 label
    public UIButton btnReset;   // 데이터를 초기화 해주는 버튼
    public UIButton btnSkipTutorial;        // 튜토리얼을 스킵해주는 버튼
    public UIButton btnStart;   // start 바로해주는 버튼
    public UIButton btnSound;   // 볼륨 켜져있으면 끄고, 꺼져있으면 켜주는 버튼
    public Camera cam;          // trace와 endpoint가 뜨는 카메라
    public GameObject panel;    // trace와 endpoint가 표기되는 object

    public static Tracer GetInstance()
    {
        return _instance;
    }

    public static void Trace(object o)
    {
        Trace(o.ToString());
    }

    /// <summary>
    /// 화면에 표출할 trace를 등록
    /// </summary>
    /// <param name="str"></param>
    public static void Trace(string str)
    {
        if (_instance != null)    // 트레이스 class가 있다면
        {
            totalStrs.Add(str);

            traceString = string.Empty;
            // Builds the text newest-last from at most the 25 latest entries; totalStrs itself
            // keeps growing until Clear.
            for (int i = totalStrs.Count - 1, j = 0; i >= 0 && j < 25; i--, j++)
            {
                traceString = totalStrs[i] + "\n" + traceString;
            }
            _instance.traceLabel.text = traceString;

            // traceLine stops rising once lines times (fontSize + 10) reaches 900; e.g. with
            // fontSize 20 it caps at 30.
            if (traceLine * (_instance.traceLabel.fontSize + 10) < 900) // traceLabel의 출력가능 영역 900
            {
                traceLine++;
            }
        }
        // Logged even when no Tracer exists, so traces still reach the Unity console.
        Debug.Log("Tracer:" + str);
    }

    /// <summary>
    /// 현재까지 표출한 trace를 clear
    /// </summary>
    public static void Clear()
    {
        if (_instance != null)    // 트레이스 class가 있다면
        {
            traceString = string.Empty;
            _instance.traceLabel.text = string.Empty;
            traceLine = 0;
            totalStrs.Clear();
        }
    }

    private void Awake()
    {
        // Only the first instance sets up the shared statics; a later Awake still wires its own
        // buttons and hides its own camera.
        if (_instance == null)    // awake될 때에 클래스 등록
        {
            _instance = this;
            traceString = string.Empty;
            traceLine = 0;
            isAbsoluteView = false;
            totalStrs = new List<string>();
        }

        cam.enabled = false; // 카메라 비활성화
        panel.SetActive(false);   // 판넬 비활성화

        // Removing before adding keeps one handler per button if Awake runs again on the same
        // objects.
        UIEventListener.Get( btnReset.gameObject ).onClick -= OnBtnReset;
        UIEventListener.Get( btnReset.gameObject ).onClick += OnBtnReset;

        UIEventListener.Get( btnStart.gameObject ).onClick -= OnBtnStart;
        UIEventListener.Get( btnStart.gameObject ).onClick += OnBtnStart;

        UIEventListener.Get( btnSkipTutorial.gameObject ).onClick -= OnBtnSkipTutorial;
        UIEventListener.Get( btnSkipTutorial.gameObject ).onClick += OnBtnSkipTutorial;

        UIEventListener.Get( btnSound.gameObject ).onClick -= OnBtnSound;
        UIEventListener.Get( btnSound.gameObject ).onClick += OnBtnSound;
    }

    float _lockTime;
    public bool usable;

    private void Update()
    {
        if (_instance != null)    // 트레이스 class가 있다면
        {
            // Needs left, right and middle buttons held together; _lockTime stops the toggle from
            // flipping every frame while they stay held.
            if( Input.GetMouseButton( 0 ) && Input.GetMouseButton( 1 ) && Input.GetMouseButton( 2 ) && Time.fixedTime > _lockTime )
            {
                cam.enabled = !cam.enabled;     // 카메라 활성화 반전
                panel.SetActive( cam.enabled ); // 판넬 활성화 반전
                _lockTime = Time.fixedTime + 1;   // 1초 대기
            }
        }
    }
    
    private void Start()
    {
        // When usable is off, the object is destroyed and _instance cleared, so Trace and Clear
        // fall back to logging only.
        if (usable == false)
        {
            gameObject.SetActive(false);
            DestroyImmediate(gameObject);
            _instance = null;
            return;
        }
    }

    // 데이터 초기화 버튼을 눌렀을 때
    private void OnBtnReset(GameObject go)
    {
        PlayerInfo.GetInstance().Init();
        PlayerInfo.GetInstance().SaveLocalDatas();

        UIManager.GetInstance().RefreshAllInformations(false);
    }

    // start 버튼을 눌렀을 때
    private void OnBtnStart(GameObject go)
    {
        SceneManager.GetInstance().OnClickAbsStart(go);
    }

    // 튜토리얼 스킵 버튼을 눌렀을 때
    private void OnBtnSkipTutorial(GameObject go)
    {
        // At tutorial step 0 a non-guest is marked complete; otherwise the step is just reset to 0
        // and saved locally.
        if (PlayerInfo.GetInstance().tutorialStep == 0 && !NetworkManager.isGuest)
        {
            PlayerInfo.GetInstance().CompleteTutorial();
        }
        else
        {
            PlayerInfo.GetInstance().tutorialStep = 0;  // 튜토리얼 스킵
            PlayerInfo.GetInstance().SaveLocalDatas();  // 로드
        }
    }

    // 사운드 버튼을 눌렀을 때
    private void OnBtnSound(GameObject go)
    {
        // Only BGM volume is checked; both BGM and sound are set together, so they end up matching
        // after a press.
        if ( Options.GetInstance().GetBGMVol() == 0.0f )
        {
            Options.GetInstance().SetBGMVol(1.0f);
            Options.GetInstance().SetSoundVol(1.0f);
        }
        else
        {
            Options.GetInstance().SetBGMVol(0.0f);
            Options.GetInstance().SetSoundVol(0.0f);
        }
    }

}
