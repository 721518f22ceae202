/*
 * Tells an analytics counter whether it tallies views or downloads.
 */
namespace Portals.ObroLin.Core.Analytics
{
    public enum OperationType
    {
        View,
        Download
    }
}
