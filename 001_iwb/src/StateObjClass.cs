/*
 * The state handed to the recording timer's callback: the seconds counted so far, whether the
 * timer has been cancelled, and the timer itself so that the callback can dispose of it.
 */
namespace iwb
{
    public class StateObjClass
    {
        public int SomeValue;
        public bool TimerCanceled;
        public System.Threading.Timer TimerReference;
    }
}
