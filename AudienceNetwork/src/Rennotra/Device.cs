/*
 * Device queries; IsIpad returns false on every platform.
 */
namespace Rennotra
{
    public static class Device
    {
        public static bool IsIpad()
        {
            return false;
        }
    }
}
