// Stands in for Tencent.GDT.AdError, the error passed to a listener's OnError.
namespace Tencent.GDT
{
    public class AdError
    {
        readonly string message;

        public AdError(string message)
        {
            this.message = message;
        }

        public string GetErrorMsg()
        {
            return message;
        }
    }
}
