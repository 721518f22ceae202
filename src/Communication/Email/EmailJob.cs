/*
 * Sends one email message over SMTP as a job and retries failed sends with growing delays.
 * RunAsync builds a new SmtpClient from the SMTP settings and a MailMessage from the incoming
 * message, then sends it through a Polly retry policy. Both the client and the message are
 * disposed when RunAsync ends. The subject gets the application name as a prefix, and the sender
 * comes from configuration. If every attempt fails, the last exception is logged and not rethrown.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Polly;
using Portals.ObroLin.Infrastructure.Communication.Email.Configuration;
using Portals.ObroLin.SharedKernel.Application.Configuration;
using Portals.ObroLin.SharedKernel.Communication.Email;
using Portals.ObroLin.SharedKernel.Extensions;
using Portals.ObroLin.SharedKernel.Jobs;

namespace Portals.ObroLin.Infrastructure.Communication.Email
{
    public class EmailJob : IJob<EmailMessage>
    {
        private const int RetryDelayMilliseconds = 100;
        private readonly ILogger<EmailJob> _logger;
        private readonly EmailConfig _emailConfig;
        private readonly ApplicationConfig _applicationConfig;

        public EmailJob(
            EmailConfig emailConfig,
            ApplicationConfig applicationConfig,
            ILogger<EmailJob> logger)
        {
            // Checking the settings here makes bad email settings fail when the job is built, not
            // when a message is sent.
            emailConfig.ValidateAndThrow();
            _emailConfig = emailConfig;
            _applicationConfig = applicationConfig;
            _logger = logger;
        }

        public async Task RunAsync(EmailMessage message)
        {
            using var mailClient = GetSmtpClient();
            using var smtpMessage = CreateSmtpMessage(message);

            // ExecuteAndCaptureAsync returns the outcome instead of throwing, so a failure shows
            // up only in the check below.
            var policyResult = await CreatePolicy().ExecuteAndCaptureAsync(() => mailClient.SendMailAsync(smtpMessage));
            if (policyResult.Outcome != OutcomeType.Successful)
                _logger.LogError(policyResult.FinalException, "Failed in all attempts to send message.");
        }

        private MailMessage CreateSmtpMessage(EmailMessage message)
        {
            // With application name "Portal" and subject "Reset", the subject becomes "Portal:
            // Reset".
            var smtpMessage = new MailMessage
            {
                Subject = _applicationConfig.Name + ": " + message.Subject,
                From = new MailAddress(_emailConfig.FromEmail, _emailConfig.FromName),
                Body = message.Body,
                IsBodyHtml = true,
                BodyEncoding = Encoding.UTF8,
                HeadersEncoding = Encoding.UTF8,
                SubjectEncoding = Encoding.UTF8
            };
            try
            {
                smtpMessage.To.AddRange(message.To.Select(GetMailAddress));
                smtpMessage.CC.AddRange(message.Cc.Select(GetMailAddress));
                smtpMessage.ReplyToList.AddRange(message.ReplyTo.Select(GetMailAddress));
                smtpMessage.Attachments.AddRange(message.AttachmentFilePaths.Select(a => new Attachment(a.FilePath)));
            }
            catch
            {
                // The caller never receives a message that failed partway through building, so it
                // is disposed here before the exception is rethrown.
                smtpMessage.Dispose();
                throw;
            }

            return smtpMessage;
        }

        private MailAddress GetMailAddress(EmailAddress emailAddress) =>
            new MailAddress(emailAddress.Address, emailAddress.DisplayName);

        private SmtpClient GetSmtpClient()
        {
            var smtp = _emailConfig.Smtp;
            return new SmtpClient(smtp.Host, smtp.Port)
            {
                Credentials = new NetworkCredential(smtp.UserName, smtp.Password),
                EnableSsl = smtp.EnableSsl
            };
        }

        private Polly.Retry.AsyncRetryPolicy CreatePolicy()
        {
            // Five retries follow the first try, which gives up to six attempts in all.
            return Policy.Handle<Exception>().WaitAndRetryAsync(5, GetDelay, LogException);
        }

        /// <summary>
        /// The delay grows in a straight line: retry 1 waits 100 ms, retry 2 waits 200 ms, and so
        /// on up to 500 ms before the fifth retry.
        /// </summary>
        private TimeSpan GetDelay(int tryNumber) =>
            TimeSpan.FromMilliseconds(tryNumber * RetryDelayMilliseconds);

        private void LogException(Exception exception, TimeSpan time)
        {
            _logger.LogWarning(exception, $"Failed to send message retrying after {time}.");
        }
    }
}
