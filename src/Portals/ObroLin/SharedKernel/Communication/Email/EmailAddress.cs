/*
 * One email address and the name shown with it.
 */
namespace Portals.ObroLin.SharedKernel.Communication.Email
{
    public class EmailAddress
    {
        public string Address { get; set; }
        public string DisplayName { get; set; }
    }
}
