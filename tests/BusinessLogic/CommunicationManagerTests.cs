/*
 * Tests the message queue: a message added to a CommunicationManager is handled on another thread,
 * and the outcome goes to the MessageStatusHandler given to the constructor. Recorder captures
 * that outcome and sets an event, so a test can wait for the work with a timeout. BlockedMessage
 * holds the worker inside HandleMessage, which shows whether a second message can start before the
 * first one finishes. The e-mail tests read the SMTP host, port and log path from app settings, so
 * they need a receiving server that writes each message it gets into that log.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net.Mail;
using System.Threading;
using CommunicationManager;
using Xunit;

namespace Tests.BusinessLogic
{
	public class CommunicationManagerTests
	{
		/// <summary>Hears how the queued message went.</summary>
		private class Recorder : MessageStatusHandler
		{
			/// <summary>
			/// Set by whichever handler method runs first; a test waits on it before reading Sent
			/// or Error, because those are written on the handling thread.
			/// </summary>
			public readonly ManualResetEventSlim Heard = new ManualResetEventSlim();
			public Message Sent;
			public Exception Error;

			public override void HandleSuccess(Message message) { Sent = message; Heard.Set(); }

			public override void HandleError(Exception ex) { Error = ex; Heard.Set(); }

			/// <summary>
			/// Both error overloads keep only the exception, so a test cannot tell which one the
			/// manager called.
			/// </summary>
			public override void HandleError(Message message, Exception ex) { Error = ex; Heard.Set(); }
		}

		/// <summary>Waits in HandleMessage until released, as a send blocked on the network does.</summary>
		private class BlockedMessage : Message
		{
			/// <summary>
			/// Started tells the test that HandleMessage has been entered; Release is what lets
			/// HandleMessage return.
			/// </summary>
			public readonly ManualResetEventSlim Started = new ManualResetEventSlim(), Release = new ManualResetEventSlim();

			public BlockedMessage() : base(MessagePriority.Medium) { }

			public override void HandleMessage() { Started.Set(); Release.Wait(); }
		}

		private static EmailMessage Email(int port, string subject)
		{
			// The host comes from config but the port is a parameter, so the failure test can aim
			// at port 1.
			return new EmailMessage(ConfigurationManager.AppSettings["SmtpHost"], port,
				new MailMessage("admin@example.com", "user@example.com", subject, "Hello"), Message.MessagePriority.Medium);
		}

		[Fact]
		public void AddedEmailReachesTheReceiverAndTheHandlerHearsSuccess()
		{
			Recorder recorder = new Recorder();
			// With StartOnMessageAdd set, adding a message starts handling at once, with no call
			// to StartHandlingMessages.
			var manager = new CommunicationManager.CommunicationManager(new CommunicationManagerConfiguration { StartOnMessageAdd = true }, recorder);
			string subject = "Queued " + TestData.Unique(), log = "";
			EmailMessage email = Email(int.Parse(ConfigurationManager.AppSettings["SmtpPort"]), subject);
			manager.AddMessage(email);
			Assert.True(recorder.Heard.Wait(TimeSpan.FromSeconds(30)));
			Assert.Null(recorder.Error);
			Assert.Same(email, recorder.Sent);
			Assert.Equal(0, manager.MessageCount);
			// The log may be written after success is reported, so it is read up to 50 times, 200
			// ms apart (about 10 seconds). The unique subject keeps entries from earlier runs in
			// the same log from matching.
			for (int i = 0; i < 50 && !log.Contains("Subject: " + subject); i++, Thread.Sleep(200))
			{
				log = File.ReadAllText(ConfigurationManager.AppSettings["SmtpLog"]);
			}
			Assert.Contains("Subject: " + subject, log);
		}

		[Fact]
		public void QueuedEmailWaitsForStartAndTheHandlerHearsFailure()
		{
			Recorder recorder = new Recorder();
			// With the default configuration the added message stays queued, so MessageCount is 1,
			// until StartHandlingMessages is called.
			var manager = new CommunicationManager.CommunicationManager(new CommunicationManagerConfiguration(), recorder);
			// nothing listens on port 1
			manager.AddMessage(Email(1, "Lost " + TestData.Unique()));
			Assert.Equal(1, manager.MessageCount);
			manager.StartHandlingMessages();
			Assert.True(recorder.Heard.Wait(TimeSpan.FromSeconds(30)));
			// A refused connection reaches the handler as an SmtpException or a subclass of it,
			// and HandleSuccess is not called.
			Assert.IsAssignableFrom<SmtpException>(recorder.Error);
			Assert.Null(recorder.Sent);
		}
	
		[Fact]
		public void MessageAddedWhileTheWorkerIsBlockedWaitsForIt()
		{
			// No status handler is given; this test watches only the messages' own Started events.
			var manager = new CommunicationManager.CommunicationManager(new CommunicationManagerConfiguration { StartOnMessageAdd = true }, null);
			BlockedMessage first = new BlockedMessage(), second = new BlockedMessage();
			// The second message is released in advance, so it returns as soon as it starts.
			second.Release.Set();
			manager.AddMessage(first);
			Assert.True(first.Started.Wait(TimeSpan.FromSeconds(30)));
			Thread.Sleep(500);
			manager.AddMessage(second);
			// a second worker would take the second message at once
			Assert.False(second.Started.Wait(TimeSpan.FromSeconds(1)));
			// Freeing the first message lets the worker go on to the second one.
			first.Release.Set();
			Assert.True(second.Started.Wait(TimeSpan.FromSeconds(30)));
		}
	}
}
