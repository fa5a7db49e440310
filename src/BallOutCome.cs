/*
 * Maps an integer ball outcome to its scoreboard word: -1 gives OUT, 0 gives NO RUN, and 1, 2, 3,
 * 4 and 6 give their run names.
 */
using UnityEngine;

public class BallOutCome
{
	private string outComeStr;
	public int outCome;

	public BallOutCome(int outCome)
	{
		this.outCome = outCome;
		SetOutComeStr();
	}

	/// <summary>
	/// Any other value, such as 5, matches no branch, so outComeStr stays null and ToString returns
	/// null.
	/// </summary>
	void SetOutComeStr()
	{
		if (outCome == -1)
		{
			outComeStr = "OUT";
		}
		else if (outCome == 0)
		{
			outComeStr = "NO RUN";
		}
		else if (outCome == 1)
		{
			outComeStr = "ONE";
		}
		else if (outCome == 2)
		{
			outComeStr = "TWO";
		}
		else if (outCome == 3)
		{
			outComeStr = "THREE";
		}
		else if (outCome == 4)
		{
			outComeStr = "FOUR";
		}
		else if (outCome == 6)
		{
			outComeStr = "SIX";
		}
	}

	public override string ToString()
	{
		return outComeStr;
	}
}
