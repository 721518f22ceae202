/*
 * The three kinds a PropertyBluePrint can be given through its PropertyType.
 */
namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public enum PropertyType
    {
        Input,
        Select,
        Calculated
    }
}
