/*
 * Declares an internal class with only an empty constructor.
 */
namespace ExportModule
{
    internal class ResourceMapper
    {
        public ResourceMapper()
        {
        }
    }
}
