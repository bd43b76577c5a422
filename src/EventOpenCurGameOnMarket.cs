using UnityEngine;

public class EventOpenCurGameOnMarket : MonoBehaviour
{

    /// <summary>
    /// Opens the HYKB app page on any channel other than 0 and GooglePlay; otherwise it opens the
    /// market.
    /// </summary>
    public void OpenCurGameOnMarket()
    {
        if ((int)Singleton<Main>.Instance.channelType != 0 && 
			Singleton<Main>.Instance.channelType != EChannelType.GooglePlay)
        {
            Singleton<HYKBManager>.Instance.OpenOnHYKBApp(Singleton<HYKBManager>.Instance.GetHYKBGameId(Singleton<Main>.Instance.gameType));
        }
        else {
            Singleton<Main>.Instance.OpenCurGameOnMarket(false);
        }
    }

}
