/*
 * Points to an attachment by file path, not by its content.
 */
namespace Portals.ObroLin.SharedKernel.Communication.Email
{
    public class EmailAttachment
    {
        public string FilePath { get; set; }
    }
}
