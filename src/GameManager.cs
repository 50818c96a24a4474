/// <summary>
/// The run's shared state: one instance, made on first use, that outlives scene loads, so that a
/// reloaded level reads currentLevel again.
/// </summary>
public class GameManager
{
	private static GameManager instance = null;
	public static GameManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameManager();
				// A rewarded video watched to the end raises Rewardvideo; GameLogicScript.Update
				// consumes it and extends the time.
				ConsoliAds.Instance.onRewardedVideoAdCompleted += () => instance.Rewardvideo = true;
			}
			return instance;
		}
	}

	public int currentLevel = 1;
	public int selectedMode;
	public int truckColor;
	public int damagePlayer;
	public float timerTime;
	public int beforevan;
	public int beforelife;
	public int sulphateCounter;

	public bool setProgress;
	public bool isPlayerEnabled;
	public bool FuelEmpty;
	public bool pauseG;
	public bool winG;
	public bool overG;
	public bool activeLevels;
	public bool Rewardvideo;
	public bool myGameOver;
	public bool collideWithPort;
	public bool startTimer;
	public bool pauseStatus;
	public bool gameFreeMode;
	public bool gameoverStatus;
	public bool isForwardEnable;
	public bool steeringStatus;
	public bool nextlevel;
	public bool helpEnable;
}
