namespace centralController.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串等。快捷栏图标均为空白占位图。
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("centralController.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        private static System.Drawing.Bitmap GetBitmap(string name)
        {
            return (System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        internal static System.Drawing.Bitmap pc { get { return GetBitmap("pc"); } }
        internal static System.Drawing.Bitmap monitor { get { return GetBitmap("monitor"); } }
        internal static System.Drawing.Bitmap sysExplain1 { get { return GetBitmap("sysExplain1"); } }
        internal static System.Drawing.Bitmap about { get { return GetBitmap("about"); } }
        internal static System.Drawing.Bitmap close { get { return GetBitmap("close"); } }
    }
}
