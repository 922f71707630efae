/*
 * Lists the four states a daily bonus field can show.
 */
using UnityEngine;

public class DailyRewardController : MonoBehaviour
{
	public enum DailyBonusFieldState
	{
		ActualState,
		CompletedState,
		SkippedState,
		OtherState
	}
}
