/*
 * The data types a blueprint's value can take: whole number, floating-point or text.
 */
namespace Portals.ObroLin.Core.ProjectCalcuations
{
    public enum PropertyDataType
    {
        Int,
        Double,
        String
    }
}
