/*
 * Holds a project: contact details, project name, token, decimal value, ProjectStatus, three
 * iframe snippets plus a panel ticket directory iframe, and audit fields. One user is referenced
 * by the nullable AssignedToId through its AssignedTo navigation. Further users come through
 * OtherAssignees. The Guid Id is created in the Entity constructor.
 */
using System;
using System.Collections.Generic;
using Portals.ObroLin.Core.Authentication.Entities;
using Portals.ObroLin.SharedKernel.Domain.Entities;

namespace Portals.ObroLin.Core.Projects
{
    public class Project : Entity, IHaveAudits
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string CompanyName { get; set; }
        public string ProjectName { get; set; }
        public string Token { get; set; }
        public decimal Value { get; set; }
        public ProjectStatus Status { get; set; }
        public string IframeCode1 { get; set; }
        public string IframeCode2 { get; set; }
        public string IframeCode3 { get; set; }
        public string PanelTicketDirectoryIFrame { get; set; }
        public Guid? AssignedToId { get; set; }
        public virtual User AssignedTo { get; set; }
        public virtual ICollection<ProjectAssignee> OtherAssignees { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? ModificationDate { get; set; }
        public string ModifiedBy { get; set; }
    }
}
