using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// The buy panel's price button: a rewarded video watched to the end grants ProductId.
/// </summary>
public class GetByRewardVideo : MonoBehaviour
{
	public string ProductId;

	public void OnClick()
	{
		Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
	}

	void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			GameObject.Find("/UnityIAP").GetComponent<PurchaseManager>().ProcessPurchaseInternal(ProductId, true);
		}
	}
}
