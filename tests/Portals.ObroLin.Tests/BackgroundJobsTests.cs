/*
 * Exercises the background-job setup of the program that ProgramFixture starts. The tests request
 * the jobs dashboard and check that the jobs database exists, send an e-mail through IJobManager
 * and catch it at the fixture's SMTP listener, and check that an e-mail job refuses a
 * configuration with no sender address. All test classes of the collection share one fixture, so
 * the SMTP listener and its message queue are shared as well.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using MySql.Data.MySqlClient;
using Portals.ObroLin.Infrastructure.Communication.Email;
using Portals.ObroLin.Infrastructure.Communication.Email.Configuration;
using Portals.ObroLin.SharedKernel.Communication.Email;
using Portals.ObroLin.SharedKernel.Jobs;
using Xunit;

namespace Portals.ObroLin.Tests
{
    /// <summary>
    /// The collection binds this class to the single shared ProgramFixture instance, and the
    /// assembly disables parallel test runs.
    /// </summary>
    [Collection(nameof(ProgramFixture))]
    public class BackgroundJobsTests
    {
        private readonly ProgramFixture _program;

        public BackgroundJobsTests(ProgramFixture program)
        {
            _program = program;
        }

        [Fact]
        public async Task StartCreatesTheJobsDatabaseAndServesTheDashboard()
        {
            // The fixture drops obrolin_tests_jobs before it starts the server, so the database
            // found below can only have been created by the program's start.
            var response = await _program.CreateClient().GetAsync("/jobs-dashboard");

            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            using (var connection = new MySqlConnection(ProgramFixture.MariaDbServer))
            {
                connection.Open();
                // COUNT(*) comes back as a 64-bit integer, so the result is converted and compared
                // with 1L.
                var count = new MySqlCommand("SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = 'obrolin_tests_jobs'", connection).ExecuteScalar();
                Assert.Equal(1L, Convert.ToInt64(count));
            }
        }

        [Fact]
        public void EnqueuedEmailReachesTheSmtpServer()
        {
            var jobManager = _program.Services.GetRequiredService<IJobManager>();

            // The message sets no sender, so the From checked below has to come from the e-mail
            // configuration.
            jobManager.Enqueue(new EmailMessage
            {
                Subject = "Proposal ready",
                Body = "<p>Hello</p>",
                To = new List<EmailAddress> { new EmailAddress { Address = "ann@example.com" }, new EmailAddress { Address = "bob@example.com", DisplayName = "Bob" } },
                Cc = new List<EmailAddress> { new EmailAddress { Address = "carl@example.com" } },
                ReplyTo = new List<EmailAddress> { new EmailAddress { Address = "desk@example.com" } }
            });

            // The job runs on a background worker, so the test waits up to 60 seconds for the
            // listener to receive the message.
            Assert.True(_program.Smtp.Messages.TryTake(out var message, TimeSpan.FromSeconds(60)));
            Assert.Equal("<noreply@obrolin.local>", message.From);
            // To and Cc addresses both become envelope recipients, and the Reply-To address does
            // not; the recipients are sorted because their order is not fixed.
            Assert.Equal(new[] { "<ann@example.com>", "<bob@example.com>", "<carl@example.com>" }, message.Recipients.OrderBy(r => r));
            Assert.Contains("Subject: ObroLin: Proposal ready", message.Data);
            Assert.Contains("Reply-To: desk@example.com", message.Data);
        }

        [Fact]
        public void EmailJobWithoutFromEmailFailsValidationAndSendsNothing()
        {
            var config = _program.Services.GetRequiredService<EmailConfig>();
            // Only Smtp and FromName are copied, so FromEmail keeps its default and is left unset.
            var invalid = new EmailConfig { Smtp = config.Smtp, FromName = config.FromName };

            // ActivatorUtilities resolves the job's other constructor arguments from the services
            // and uses the given config for the EmailConfig parameter; the constructor itself is
            // expected to throw.
            var error = Assert.Throws<ValidationException>(() => ActivatorUtilities.CreateInstance<EmailJob>(_program.Services, invalid));

            Assert.Contains(nameof(EmailConfig.FromEmail), error.Message);
            // If no message arrives within two seconds, nothing was sent; a message left in the
            // shared listener by another test would make this check fail.
            Assert.False(_program.Smtp.Messages.TryTake(out _, TimeSpan.FromSeconds(2)));
        }
    }
}
