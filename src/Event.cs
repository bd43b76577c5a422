/*
 * Empty EventArgs type that EventManager passes to every handler; it carries no data.
 */
namespace HKEvent
{
    public class Event : System.EventArgs
    {
    }
}
