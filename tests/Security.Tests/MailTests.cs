/*
 * Sends mail with MAPI_OUTBOX pointed at a fresh folder, then reads the single file written there
 * to check the recipient, subject and attachment lines.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Pelteza.Certificates.Helper;
using Pelteza.MAPI.Helper;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// Mail through the MAPI stand-in (stubs/mapi32), which writes each message to MAPI_OUTBOX.
    /// </summary>
    public class MailTests
    {
        /// <summary>
        /// MAPI_OUTBOX is process-wide, so each test sets its own folder before sending.
        /// </summary>
        private static string NewOutbox()
        {
            string outbox = TestData.NewFolder();
            Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
            return outbox;
        }

        [Fact]
        public void SendByEmailAttachesEachCertificateForTheFriend()
        {
            string outbox = NewOutbox();
            X509Certificate2Collection mine = new X509Certificate2Collection();
            mine.Add(TestData.Certificate("jo.pfx"));
            mine.Add(TestData.Certificate("expired.cer"));
            X509Certificate2Collection friends = new X509Certificate2Collection(TestData.Certificate("friend.cer"));

            // Each of the sender's certificates is attached, and the friend's e-mail becomes the
            // recipient.
            CertificateHelper.CertificatesSendByEmail(mine, friends);

            string message = File.ReadAllText(Assert.Single(Directory.GetFiles(outbox)));
            Assert.Contains("To: friend@example.com", message);
            Assert.Contains("Attachment: Jo Test.CER (", message);
            Assert.Contains("Attachment: Old Timer.CER (", message);
            // No attachment may report a size of -1 bytes.
            Assert.DoesNotContain("(-1 bytes)", message);
        }

        [Fact]
        public void SendByEmailRefusesAnEmptyList()
        {
            // Two empty collections are refused with ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => CertificateHelper.CertificatesSendByEmail(new X509Certificate2Collection(), new X509Certificate2Collection()));
        }

        [Fact]
        public void FeedbackNamesTheProgram()
        {
            string outbox = NewOutbox();
            // The subject is "Feedback:" followed by the text passed in.
            EmailHelper.SendFeedback("pkiStorage v.1.0.0");
            Assert.Contains("Subject: Feedback: pkiStorage v.1.0.0", File.ReadAllText(Assert.Single(Directory.GetFiles(outbox))));
        }
    }
}
