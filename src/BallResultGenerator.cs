/// <summary>
/// Builds BallResult values for each delivery outcome: wides and no-balls are not legal deliveries
/// and score 0, a no-ball differing only by isWide being false; wickets are legal with no runs,
/// other balls carry ballScore.
/// </summary>
public class BallResultGenerator
{
	public BallResult GenerateWideBall()
	{
		return new BallResult
		{
			isLegalDelivery = false,
			isWide = true,
			run = 0,
			isWicket = false
		};
	}

	public BallResult GenerateNoBall()
	{
		return new BallResult
		{
			isLegalDelivery = false,
			isWide = false,
			run = 0,
			isWicket = false
		};
	}

	public BallResult GenerateWicket()
	{
		return new BallResult
		{
			isLegalDelivery = true,
			isWide = false,
			run = 0,
			isWicket = true
		};
	}

	public BallResult GenerateOtherwise(int ballScore)
	{
		return new BallResult
		{
			isLegalDelivery = true,
			isWicket = false,
			run = ballScore,
			isWide = false
		};
	}
}
