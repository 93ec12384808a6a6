using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down on scaled time and fails the level with a time-out when it reaches 0.
/// </summary>
public class Timer : MonoBehaviour
{
	public static Timer _instance;

	public GameObject TimerPanel;
	public Text TimerText;

	private float timeLeft;
	private bool running;

	void Awake()
	{
		_instance = this;
	}

	public void startTimer(float seconds)
	{
		timeLeft = seconds;
		running = true;
		TimerText.text = Mathf.CeilToInt(timeLeft).ToString();
	}

	void Update()
	{
		if (!running)
		{
			return;
		}
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0)
		{
			timeLeft = 0;
			running = false;
			GamePlayUIController.share.TimeOut = true;
			GamePlayUIController.share.LevelFailMethod();
		}
		TimerText.text = Mathf.CeilToInt(timeLeft).ToString();
	}
}
