/*
 * Counts down from the minutes set by _kTimerOption and shows MM:SS:hundredths on the UILabel on
 * this object. It sets static timeOut, which GameManager polls, when the display reaches 00:00:00.
 * Options 1 to 4 pick the minutes. Option 100, any other value or a missing key leave minsToCount
 * at 0, so Update never runs the countdown. Internally sec counts up and the shown seconds are 59
 * − sec. At 59 one minute is taken from mins and sec restarts at 0.
 */
using UnityEngine;

public class ReverseTimer : MonoBehaviour 
{
	public static ReverseTimer obj_ReverseTimer;
	[HideInInspector]
	public static bool 	timeOut;
	
	
	private float 	minsToCount;
	private float 	secondsToCount;
	private bool 	show;

	private float 	sec;
	private float 	mins;
	
	private int 	ms;
	private int 	wholeSec;
	private bool	_pauseTimer;

	private string 	minsStr;
	private string 	secStr;
	private string 	mSecStr;	
	
	private UILabel	_lbl_Timer;
	
	void Awake()
	{
		_lbl_Timer = GetComponent<UILabel>();
	}
	void Start () 
	{
		obj_ReverseTimer = this;
		
		timeOut = false;
		_pauseTimer = false;
		
		if(PlayerPrefs.HasKey("_kTimerOption"))
		{
			switch(PlayerPrefs.GetInt ("_kTimerOption"))
			{
			case 1:
				minsToCount = 1f;
				secondsToCount = 0;
				_lbl_Timer.text = "Timer  01:00:00";
				break;
			case 2:
				minsToCount = 2f;
				secondsToCount = 0;
				_lbl_Timer.text = "Timer  02:00:00";
				break;
			case 3:
				minsToCount = 3f;
				secondsToCount = 0;
				_lbl_Timer.text = "Timer  03:00:00";
				break;
			case 4:
				minsToCount = 4f;
				secondsToCount = 0;
				_lbl_Timer.text = "Timer  04:00:00";
				break;
			case 100:
				minsToCount = 0;
				secondsToCount = 0;
				_lbl_Timer.text = string.Empty;
				break;
			}
		}
		else
		{
			PlayerPrefs.SetInt ("_kTimerOption", 0);
			_lbl_Timer.text = string.Empty;
			minsToCount = 0;
			secondsToCount = 0;
		}
		
		mins = minsToCount;
		sec = 59f - secondsToCount;
	}
	
	void Update () 
	{
		if(!_pauseTimer && minsToCount != 0)
		{
			RunTimer();
		}
	}
	/// <summary>
	/// Pausing just skips RunTimer. Since sec only advances inside it, paused time is not counted.
	/// </summary>
	public 	void	PauseTimer()
	{
		_pauseTimer = true;
	}
	
	public	void	ResumeTimer()
	{	
		_pauseTimer = false;
	}
	
	void RunTimer()
	{	
		if(!show)
		{
			// set the UILabel.text only , this is for first time
			show = true;
			sec += Time.deltaTime;
			R_Convert_Secs_To_Format_MMSSMM(sec);
		}
		else
		{
			sec += Time.deltaTime;
			R_Convert_Secs_To_Format_MMSSMM (sec);
		}
	}
	
	/// <summary>
	/// Example: mins 1, sec 30.25 gives ms 25, seconds 59 − 30.25 rounded to "29", hundredths 75,
	/// so "Timer:  01:29:75". With mins 0, sec is clamped to 59 and ms set to 100, so both fields
	/// read "00" and timeOut is set.
	/// </summary>
	void R_Convert_Secs_To_Format_MMSSMM(float seconds)
	{
		if( sec >=59 && mins !=0 )
		{
			mins--;
			sec = 0;			
		}
		
		wholeSec = (int)sec;
		ms  = (int)(100*(sec-wholeSec));
		
		if(59 - sec <0)
		{
			sec = 59f;
			ms = 100;
		}
		
		if(mins <10)
		{
			minsStr = "0"+ mins.ToString ("F0");
		}
		else
		{
			minsStr = mins.ToString ("F0");
		}
		
		if( (59 - sec) < 9.5f)
		{
			secStr = "0" + (59 - sec).ToString("F0");
		}
		else
		{
			secStr = (59 - sec).ToString("F0");
		}
		
		if((100 - ms) % 100 < 10)
		{
			mSecStr = "0" + ((100 - ms) % 100).ToString ("F0");	
		}
		else
		{
			mSecStr = (100 - ms).ToString ("F0");
		}
		
		_lbl_Timer.text = "Timer:  " + minsStr + ":" + secStr + ":" + mSecStr;
		
		if(minsStr == "00" && secStr == "00" && mSecStr == "00")
		{
			timeOut = true;
		}
	}
}
