/*
 * Plain file reference with a name and a physical path string, and no key of its own.
 */
namespace Portals.ObroLin.Core.DetailLibrary.Entities
{
    public class TsnFile
    {
        public string Name { get; set; }
        public string PhysicalPath { get; set; }
    }
}
