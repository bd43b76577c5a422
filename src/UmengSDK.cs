/// <summary>
/// Thin wrapper that forwards player level and level start, finish and failure events to the
/// matching Umeng.GA calls.
/// </summary>
public class UmengSDK : Singleton<UmengSDK>
{
    public void PlayerLevel(int level)
    {
        Umeng.GA.SetUserLevel(level);
    }

    public void StartLevel(string level)
    {
        Umeng.GA.StartLevel(level);
    }

    public void FinishLevel(string level)
    {
        Umeng.GA.FinishLevel(level);
    }

    public void FailLevel(string level)
    {
        Umeng.GA.FailLevel(level);
    }
}
