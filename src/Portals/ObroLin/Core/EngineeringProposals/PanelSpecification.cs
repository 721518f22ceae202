/*
 * One panel line of a proposal: panel type, gross square feet and NumberOfPunched.
 */
namespace Portals.ObroLin.Core.EngineeringProposals
{
    public class PanelSpecification
    {
        public string PanelType { get; set; }
        /// <summary>
        /// A decimal, so fractional square footage is kept exactly.
        /// </summary>
        public decimal GrossSquareFeet { get; set; }
        public int NumberOfPunched { get; set; }
    }
}
