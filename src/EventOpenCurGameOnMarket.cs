using UnityEngine;

public class EventOpenCurGameOnMarket : MonoBehaviour
{

    /// <summary>
    /// Opens the HYKB app page on any channel other than Instant and GooglePlay; otherwise it opens the
    /// market.
    /// </summary>
    public void OpenCurGameOnMarket()
    {
        if (Singleton<Main>.Instance.channelType != EChannelType.Instant && 
			Singleton<Main>.Instance.channelType != EChannelType.GooglePlay)
        {
            Singleton<HYKBManager>.Instance.OpenOnHYKBApp(Singleton<HYKBManager>.Instance.GetHYKBGameId(Singleton<Main>.Instance.gameType));
        }
        else {
            Singleton<Main>.Instance.OpenCurGameOnMarket(false);
        }
    }

}
