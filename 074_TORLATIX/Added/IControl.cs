// TORLATIX.Tech.Control: the control interface a remote-controllable component (ValvaRiaCOMM) offers to another
// process; it is handed on as a MarshalByRefObject and nothing in the product calls through it, so it names no member.
namespace TORLATIX.Tech.Control
{
    public interface IControl
    {
    }
}
