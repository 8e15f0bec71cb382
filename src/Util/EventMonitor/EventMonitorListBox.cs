/*
 * List box used as an event monitor: newest message on top, oldest dropped past EventNumber; the
 * event type is not shown.
 */
using System.Windows.Forms;

namespace Selrelix.Util.EventMonitor
{
    public class EventMonitorListBox : ListBox, IEventMonitor
	{
        public EventMonitorListBox()
		{
		}

        int a_iEventNumber = 20;

        public int EventNumber
        {
            get { return a_iEventNumber;}
            set { a_iEventNumber = value;}
        }

        public void setEvent(EventType p_enType, string p_osMessage)
        {
            Items.Insert(0, p_osMessage);
            // The list is capped at EventNumber entries, 20 unless changed.
            if (Items.Count > a_iEventNumber)
            { 
        	    // Removes one entry per call, so lowering EventNumber shrinks the list by one per
        	    // new event.
        	    Items.RemoveAt(a_iEventNumber);
            }
        }
    }
}
