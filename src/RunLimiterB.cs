/// <summary>
/// Bronze tier of RunLimiter: modifier 3, cost 0, empty image path.
/// </summary>
[System.Serializable]
public class RunLimiterB : RunLimiter
{
	public RunLimiterB()
	{
		name = "Run Limiter Bronze";
		imgPath = string.Empty;
		modifier = 3;
		description = "Increases Perfect timing zone by 3%";
		boughtAmount = 0;
		cost = 0;
	}
}
