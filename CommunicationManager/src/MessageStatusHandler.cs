/*
 * Receives each send's success or failure, plus errors without a message from starting or stopping
 * the worker.
 */
using System;

namespace CommunicationManager
{
    public abstract class MessageStatusHandler
    {
        public abstract void HandleSuccess(Message message);

        public abstract void HandleError(Exception ex);

        public abstract void HandleError(Message message, Exception ex);
    }
}
