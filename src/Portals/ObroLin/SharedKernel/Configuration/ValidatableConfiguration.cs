/*
 * Lets a settings class check its data annotations and throw ValidationException on the first
 * failure.
 */
using System.ComponentModel.DataAnnotations;

namespace Portals.ObroLin.SharedKernel.Configuration
{
    public abstract class ValidatableConfiguration
    {
        public void ValidateAndThrow()
        {
            Validator.ValidateObject(this, new ValidationContext(this), true);
        }
    }
}
