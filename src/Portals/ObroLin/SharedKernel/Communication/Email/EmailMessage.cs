/*
 * Email job payload with subject, body, and recipient, copy, reply-to and attachment lists. Each
 * list starts empty, so items can be added without a null check. UserId is inherited from
 * JobModel.
 */
using System.Collections.Generic;
using Portals.ObroLin.SharedKernel.Jobs;

namespace Portals.ObroLin.SharedKernel.Communication.Email
{
    public class EmailMessage : JobModel
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<EmailAddress> To { get; set; } = new List<EmailAddress>();
        public List<EmailAddress> Cc { get; set; } = new List<EmailAddress>();
        public List<EmailAddress> ReplyTo { get; set; } = new List<EmailAddress>();
        public List<EmailAttachment> AttachmentFilePaths { get; set; } = new List<EmailAttachment>();
    }
}
