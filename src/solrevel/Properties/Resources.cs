/*
 * Creates one ResourceManager for the embedded solrevel.Properties.Resources resources on first
 * use and exposes the login image by its key.
 */
namespace solrevel.Properties
{
    using System.Drawing;
    using System.Resources;

    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("solrevel.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap login
        {
            get
            {
                // GetObject returns null when no resource is named login, and the cast then yields
                // a null Bitmap.
                return (Bitmap) ResourceManager.GetObject("login");
            }
        }
    }
}
