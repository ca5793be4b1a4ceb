/*
 * Holds whether adding a message starts the sending worker before StartHandlingMessages is called;
 * false unless set.
 */
namespace CommunicationManager
{
    public class CommunicationManagerConfiguration
    {
        private bool startOnMessageAdd;

        public bool StartOnMessageAdd
        {
            get
            {
                return startOnMessageAdd;
            }

            set
            {
                startOnMessageAdd = value;
            }
        }
    }
}
