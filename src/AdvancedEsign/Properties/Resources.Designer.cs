namespace AdvancedEsign.Properties
{
    /// <summary>
    /// A strongly-typed resource class for looking up the images and the icon in Resources.resx.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("AdvancedEsign.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap esign_new { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("esign_new"); } }
        internal static System.Drawing.Bitmap silver_status { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("silver_status"); } }
        internal static System.Drawing.Bitmap ok112 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ok112"); } }
        internal static System.Drawing.Bitmap HippaCheckBox { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("HippaCheckBox"); } }
        internal static System.Drawing.Bitmap EsignBox { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("EsignBox"); } }
        internal static System.Drawing.Bitmap next_clear { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("next_clear"); } }
        internal static System.Drawing.Bitmap noSign { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("noSign"); } }
        internal static System.Drawing.Icon esign { get { return (System.Drawing.Icon)ResourceManager.GetObject("esign"); } }
    }
}
