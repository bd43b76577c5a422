/// <summary>
/// Release channel; SDKManager picks its ad service by comparing against GooglePlay.
/// </summary>
public enum EChannelType
{
    Instant,
    GooglePlay,
    ErCiYuan
}
