using UnityEngine;

/// <summary>
/// The editor's interface: OpenPay/OpenPaySub call Pay here in the editor or test mode. Nothing is
/// paid, so GameInterface.payAction is not run.
/// </summary>
public class GameImp:GameInterface
{
	public override void Pay(string pId)
	{
		Debug.Log("GameImp.Pay:"+pId+" not paid (editor)");
	}
}
