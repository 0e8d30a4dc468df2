using UnityEngine;

/// <summary>
/// Buff timers: 0 gold x2, 1 auto skill, 2 auto item, 11 to 15 the ad rewards. Each running timer
/// counts down and its flag clears at 0.
/// </summary>
public class DataStreamManager : MonoBehaviour {

	public static DataStreamManager instance;
	public float[] TimeBuff = new float[16];
	public bool[] BuffBool = new bool[16];

	void Awake () {
		instance = this;
		TimeBuff = (float[])DataManager.Instance.gameData.Buff_Time.Clone();
		for (int index_a = 0; index_a < TimeBuff.Length; index_a++)
		{
			BuffBool[index_a] = TimeBuff[index_a] > 0;
		}
	}

	void Update () {
		for (int index_a = 0; index_a < TimeBuff.Length; index_a++)
		{
			if (BuffBool[index_a])
			{
				TimeBuff[index_a] -= Time.deltaTime;
				if (TimeBuff[index_a] <= 0)
				{
					TimeBuff[index_a] = 0;
					BuffBool[index_a] = false;
				}
			}
		}
	}
}
