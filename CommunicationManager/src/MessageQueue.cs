/*
 * Keeps messages in insertion order in a list guarded by its own lock, so Count, Enqueue and
 * Dequeue each run atomically; message priority is not consulted.
 */
using System.Collections.Generic;

namespace CommunicationManager
{
    /// <summary>
    /// Simple class to store the message queue for convenience.
    /// </summary>
    class MessageQueue
    {
        // Collection to store the messages
        private List<Message> messageQueue;

        // Concurrency lock
        private object messageQueueLock;

        public MessageQueue()
        {
            messageQueueLock = new object();

            messageQueue = new List<Message>();
        }

        public int Count
        {
            get
            {
                lock (messageQueueLock)
                {
                    return messageQueue.Count;
                }
            }
        }

        public void Enqueue(Message message)
        {
            lock (messageQueueLock)
            {
                messageQueue.Add(message);
            }
        }

        public Message Dequeue()
        {
            Message message = null;

            lock (messageQueueLock)
            {
                // An empty queue yields null instead of throwing, and the manager's worker skips a
                // null result.
                if (messageQueue.Count > 0)
                {
                    // The oldest message sits at index 0, so messages leave in the order they were
                    // added.
                    message = messageQueue[0];

                    messageQueue.RemoveAt(0);
                }
            }

            return message;
        }
    }
}
