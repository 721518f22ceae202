/*
 * Binds the "Communication:Email" section to the sender address, sender name and nested SMTP
 * settings, with required fields marked for validation.
 */
using System.ComponentModel.DataAnnotations;
using Portals.ObroLin.SharedKernel.Configuration;

namespace Portals.ObroLin.Infrastructure.Communication.Email.Configuration
{
    [ApplicationConfiguration("Communication:Email")]
    public class EmailConfig : ValidatableConfiguration
    {
        [Required]
        public Smtp Smtp { get; set; }
        [Required]
        public string FromEmail { get; set; }
        [Required]
        public string FromName { get; set; }
    }

    public class Smtp
    {
        [Required]
        public string Host { get; set; }
        [Required]
        public int Port { get; set; }
        /// <summary>
        /// UserName and Password are optional, and EmailJob passes them to NetworkCredential as
        /// they stand.
        /// </summary>
        public string UserName { get; set; }
        public string Password { get; set; }
        [Required]
        public bool EnableSsl { get; set; }
    }
}
