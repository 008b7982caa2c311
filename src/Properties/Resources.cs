/*
 * Gives typed access to two bitmaps stored as resources; each property asks the one shared
 * ResourceManager by name and casts the returned object to Bitmap.
 */
using System.Drawing;
using System.Resources;

namespace SELBERO.PF.UDCGS.Properties
{
    /// <summary>
    /// The images of Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager s_Manager = new ResourceManager(typeof(Resources));

        internal static Bitmap Stop
        {
            get { return (Bitmap)s_Manager.GetObject("Stop"); }
        }

        internal static Bitmap StopGray
        {
            get { return (Bitmap)s_Manager.GetObject("StopGray"); }
        }
    }
}
