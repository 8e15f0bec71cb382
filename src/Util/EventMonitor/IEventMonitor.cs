/*
 * Receiver for messages, warnings and errors reported as text.
 */
namespace Selrelix.Util.EventMonitor
{
    public enum EventType { MESSAGE, WARNING, ERROR }
    public interface IEventMonitor
    {
        void setEvent(EventType p_enType, string p_osMessage);
    }
}
