/*
 * Wraps a MailMessage with the SMTP server and optional credentials needed to send it. The
 * manager's worker calls HandleMessage, which sends the mail through a fresh SmtpClient. Every
 * constructor passes its arguments to Intialise, which rejects a null message.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace CommunicationManager
{
    public class EmailMessage : Message
    {
        private string host;

        private int port;

        private string username;

        private string password;

        private string domain;

        private MailMessage message;

        public EmailMessage(MailMessage message, MessagePriority priority)
            : base(priority)
        {
            Intialise(null, 0, null, null, null, message);
        }

        public EmailMessage(string host, int port, MailMessage message, MessagePriority priority)
            : base(priority)
        {
            Intialise(host, port, null, null, null, message);

        }

        public EmailMessage(string host, int port, string username, string password, string domain, MailMessage message, MessagePriority priority)
            : base(priority)
        {
            Intialise(host, port, username, password, domain, message);
        }

        public override void HandleMessage()
        {
            // A new client per send, so each message may use its own server and credentials; it
            // is disposed after the send, whether or not the send succeeds.
            using (SmtpClient client = new SmtpClient(host, port))
            {
                // Credentials are set only when a username is given; otherwise the client keeps
                // its own default credential settings.
                if (!string.IsNullOrEmpty(username))
                {
                    client.UseDefaultCredentials = false;
                    // Reached only with a non-empty username, which the two shorter constructors
                    // never supply, so these values come from the full constructor or a direct
                    // Intialise call.
                    client.Credentials = new NetworkCredential(username, password, domain);
                }

                client.Send(message);
            }
        }

        /// <summary>
        /// Public, so it can also replace an instance's settings after construction; a null message
        /// throws before any field is changed.
        /// </summary>
        public void Intialise(string host, int port, string username, string password, string domain, MailMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            this.host = host;

            this.port = port;

            this.message = message;

            this.username = username;

            this.password = password;

            this.domain = domain;
        }

    }
}
