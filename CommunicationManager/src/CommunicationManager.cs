using System;
using System.Linq;
using System.Net.Mail;
using System.Threading;

namespace CommunicationManager
{
    /// <summary>
    /// Class to manage the sending of Email messages and other communication operations.
    /// </summary>
    public class CommunicationManager
    {
        /// <summary>
        /// Messages are kept in the order added and sent first-in first-out; Priority is never
        /// consulted.
        /// </summary>
        private MessageQueue messageQueue;

        private object messageQueueLock;

        /// <summary>
        /// Volatile so the worker and callers see a freshly created thread without holding a lock.
        /// </summary>
        private volatile Thread messageHandlingThread;

        private object messageHandlingThreadLock;

        /// <summary>
        /// True from the start of a worker until it decides, under the thread lock, to end; a worker
        /// blocked on a lock or on the network is still handling messages.
        /// </summary>
        private bool handlingMessages;

        /// <summary>
        /// Set by StartHandlingMessages and cleared by StopHandlingMessages; once set, later adds
        /// restart the worker even when StartOnMessageAdd is false.
        /// </summary>
        private bool startedHandlingMessages;

        private MessageStatusHandler messageStatusHandler;

        private CommunicationManagerConfiguration communicationManagerConfiguration;

        public CommunicationManager()
        {
            // With no configuration a default one is used, so StartOnMessageAdd is false and
            // sending waits for StartHandlingMessages.
            Initialise(null, null);
        }

        public CommunicationManager(CommunicationManagerConfiguration config, MessageStatusHandler messageStatusHandler)
        {
            Initialise(config, messageStatusHandler);
        }


        ~CommunicationManager()
        {
            messageHandlingThread.Abort();
        }

        public int MessageCount
        {
            get
            {
                lock (messageQueueLock)
                {
                    return messageQueue.Count;
                }
            }
        }

        /// <summary>
        /// Add a message to be processed
        /// </summary>
        /// <param name="message"></param>
        public void AddMessage(Message message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            lock (messageQueueLock)
            {
                messageQueue.Enqueue(message);

                // The queue lock is taken before the thread lock here; the worker never holds both
                // at once, so it cannot deadlock against this order.
                lock (messageHandlingThreadLock)
                {
                    // A worker that has decided to end because the queue emptied no longer handles
                    // messages, so a new one is started for this message.
                    if (!handlingMessages)
                    {
                        if (communicationManagerConfiguration.StartOnMessageAdd || startedHandlingMessages)
                        {
                            StartHandlingMessages();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Start the thread which handles sending messages from the queue.
        /// 
        /// The internal thread will cease gracefully once the queue is emptied.
        /// 
        /// </summary>
        public void StartHandlingMessages()
        {
            lock (messageHandlingThreadLock)
            {
                try
                {
                    // The thread created in Initialise is never started, so the first call always
                    // creates and starts a new thread.
                    if (handlingMessages)
                    {
                        // Thread is already running, so don't restart it.
                        return;
                    }

                    startedHandlingMessages = true;
                    handlingMessages = true;

                    // A finished thread cannot be restarted in .NET, so each start creates a new
                    // one.
                    messageHandlingThread = new Thread(HandleMessages);
                    messageHandlingThread.Start(this);
                }
                catch (Exception ex)
                {
                    if (messageStatusHandler != null)
                    {
                        messageStatusHandler.HandleError(ex);
                    }
                }
            }

        }

        /// <summary>
        /// Stop the message handling thread hard - abort.
        /// </summary>
        public void StopHandlingMessages()
        {
            lock (messageHandlingThreadLock)
            {
                try
                {
                    startedHandlingMessages = false;
                    handlingMessages = false;
                    
                    // Abort raises ThreadAbortException in the worker, which may stop a message
                    // part way through sending.
                    messageHandlingThread.Abort();
                }
                catch (Exception ex)
                {
                    if (messageStatusHandler != null)
                    {
                        messageStatusHandler.HandleError(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Loop through the added messages and handle them.
        /// </summary>
        private static void HandleMessages(object state)
        {
            CommunicationManager communicationManager = state as CommunicationManager;

            // The worker exits as soon as the queue is empty; a message added afterwards relies on
            // AddMessage starting a new thread.
            while (true)
            {
                lock (communicationManager.messageHandlingThreadLock)
                {
                    // Figure out if we should cease processing messages which are queued. The queue
                    // is read under the lock AddMessage checks the worker in, so a message added
                    // after this finds the worker ended and starts another.
                    if (!communicationManager.startedHandlingMessages || communicationManager.messageQueue.Count == 0)
                    {
                        communicationManager.handlingMessages = false;
                        break;
                    }
                }

                Message message = null;

                lock (communicationManager.messageQueueLock)
                {
                    // Dequeue returns null if the queue emptied since the count check, which the
                    // null test below covers.
                    message = communicationManager.messageQueue.Dequeue();
                }

                if (message != null)
                {
                    try
                    {
                        message.HandleMessage();

                        if (communicationManager.messageStatusHandler != null)
                        {
                            // Exceptions from the status handler are swallowed so a faulty handler
                            // cannot end the worker or mark a sent message as failed.
                            try
                            {
                                communicationManager.messageStatusHandler.HandleSuccess(message);
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (communicationManager.messageStatusHandler != null)
                        {
                            try
                            {
                                communicationManager.messageStatusHandler.HandleError(message, ex);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
        }

        private void Initialise(CommunicationManagerConfiguration config, MessageStatusHandler messageStatusHandler)
        {
            messageQueueLock = new object();

            messageHandlingThreadLock = new object();

            messageQueue = new MessageQueue();

            this.messageStatusHandler = messageStatusHandler;


            if (config == null)
            {
                communicationManagerConfiguration = new CommunicationManagerConfiguration();
            }
            else
            {
                communicationManagerConfiguration = config;
            }

            // Holds an unstarted thread so ThreadState and Abort can be called before any start.
            messageHandlingThread = new Thread(HandleMessages);
        }
    }
}
