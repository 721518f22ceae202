/*
 * Log record holding a timestamp, level, category, event id, message, format template, parameters
 * and exception text. It also holds request context: service name, email, IP address, browser
 * info, request id, URL and requested action. Every field except Id and Date is a string, so
 * structured values such as event ids, parameters and exceptions must be turned into text before
 * they are stored.
 */
using System;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Logging
{
    public class LogEntry : IEntity<Guid>
    {
        /// <summary>
        /// A new Guid is set at construction, so an entry has an id before it is saved.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
        public DateTime Date { get; set; }
        public string Level { get; set; }
        public string Category { get; set; }
        public string EventId { get; set; }
        public string Message { get; set; }
        public string OriginalFormat { get; set; }
        public string Parameters { get; set; }
        public string Exception { get; set; }
        public string ServiceName { get; set; }
        public string Email { get; set; }
        public string IpAddress { get; set; }
        public string BrowserInfo { get; set; }
        public string RequestId { get; set; }
        public string RequestUrl { get; set; }
        public string RequestedAction { get; set; }
    }
}
