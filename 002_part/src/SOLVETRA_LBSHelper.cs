using UnityEngine;

/// <summary>
/// Lazily created singleton that sends location and leaderboard commands through the native bridge
/// under the "SOLVETRALBSCommand" key.
/// </summary>
public class SOLVETRA_LBSHelper : SOLVETRA_NativeBase
{
	public SOLVETRA_LBSHelper()
	{
	}

	private static SOLVETRA_LBSHelper _Instance = null;

	public static SOLVETRA_LBSHelper Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new SOLVETRA_LBSHelper();
			}
			return _Instance;
		}
	}

	#region NativeBase Members

	protected override string GetCommandKey()
	{
		return "SOLVETRALBSCommand";
	}

	protected override string GetResultKey()
	{
		return "SOLVETRALBSResult";
	}

	protected override bool IsValid()
	{
		return true;
	}

	#endregion

	protected enum eSOLVETRALBSCommand
	{
		GameEnd,
		ShowLeaderBoard,
	}

	/// <summary>
	/// Tells the native side that a play has ended.
	/// </summary>
	public void GameEnd()
	{
		Request(eSOLVETRALBSCommand.GameEnd.ToString());
	}

	public void ShowLeaderBoard(string nickname)
	{
		Request(MakeRequest(eSOLVETRALBSCommand.ShowLeaderBoard.ToString(), nickname));
	}
}
