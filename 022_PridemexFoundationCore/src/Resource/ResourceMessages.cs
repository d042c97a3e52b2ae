/*
 * Each read creates a new CoreResources and looks the key up again in the current UI culture, so
 * nothing is cached. No arguments are passed, so the text comes back unformatted.
 */
namespace Pridemex.Foundation.Core.Resource
{
    using Pridemex.NewFramework;

    public class ResourceMessages
    {
        public static string Success
        {
            get { return ResourceHelper.GetMessage<CoreResources>("Success"); }
        }

        public static string Error
        {
            get { return ResourceHelper.GetMessage<CoreResources>("Error"); }
        }

        public static string DataError
        {
            get { return ResourceHelper.GetMessage<CoreResources>("DataError"); }
        }

        public static string BusinessError
        {
            get { return ResourceHelper.GetMessage<CoreResources>("BusinessError"); }
        }

        public static string SourceEmpty
        {
            get { return ResourceHelper.GetMessage<CoreResources>("SourceEmpty"); }
        }
    }
}
