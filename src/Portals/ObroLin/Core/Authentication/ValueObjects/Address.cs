/*
 * Postal and contact details for a user. Country is required through an int CountryId, while State
 * has only a navigation and no key property declared here.
 */
using Portals.ObroLin.Core.Region.Entities;

namespace Portals.ObroLin.Core.Authentication.ValueObjects
{
    public class Address
    {
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        /// <summary>
        /// City is free text, not a reference to a region entity.
        /// </summary>
        public string CityName { get; set; }
        public string ZipCode { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public int CountryId { get; set; }
        public virtual Country Country { get; set; }
        public virtual State State { get; set; }
    }
}
