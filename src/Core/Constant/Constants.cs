/*
 * Relative folder name under which uploaded files are stored.
 */
namespace Core.Constant
{
    public static class Constants
    {
        public const string UploadsFolder = "uploads";
    }
}
