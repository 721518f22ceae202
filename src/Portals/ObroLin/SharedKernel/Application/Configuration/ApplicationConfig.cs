/*
 * Settings bound from the Application configuration section, holding the application name.
 */
using Portals.ObroLin.SharedKernel.Configuration;

namespace Portals.ObroLin.SharedKernel.Application.Configuration
{
    [ApplicationConfiguration("Application")]
    public class ApplicationConfig
    {
        public string Name { get; set; }
    }
}
