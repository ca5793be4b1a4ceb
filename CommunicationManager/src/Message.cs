namespace CommunicationManager
{
    /// <summary>
    /// Base class for sending a message via a communication service
    /// e.g. Email, SMS etc.
    /// </summary>
    public abstract class Message
    {
        private MessagePriority priority;

        /// <summary>
        /// Lower values mean higher priority, from High at zero to Low at two.
        /// </summary>
        public enum MessagePriority
        {
            High = 0,
            Medium = 1,
            Low = 2
        }

        /// <summary>
        /// Priority is fixed at construction and has no public setter.
        /// </summary>
        public Message(MessagePriority priority)
        {
            this.priority = priority;
        }

        public MessagePriority Priority
        {
            get
            {
                return this.priority;
            }
        }

        /// <summary>
        /// Abstract method. Subclasses must provide the implementation
        /// for handling a sent message.
        /// </summary>
        public abstract void HandleMessage();
    }
}
