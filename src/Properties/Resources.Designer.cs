namespace TEST_DALI.Properties
{
    /// <summary>
    /// Typed access to the bitmaps of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("TEST_DALI.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap rete
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("rete"); }
        }

        internal static System.Drawing.Bitmap appunti
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("appunti"); }
        }
    }
}
