// Stands in for HykbSingleFcm.FcmCode, the result codes the anti-addiction SDK reports.
namespace HykbSingleFcm
{
    public enum FcmCode
    {
        CODE_LOCK_TIME_IS_END = 2001,
        CODE_CLOSE = 2002,
        CODE_OPEN = 2003,
        CODE_UNSET_CONTACT = 2004
    }
}
