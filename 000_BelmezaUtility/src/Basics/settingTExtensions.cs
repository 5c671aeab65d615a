namespace Belmeza.Utility.Basics
{
    /// <summary>
    /// Reading and writing a setting of the current user through its key.
    /// </summary>
    public static class settingTExtensions
    {
        public static bool Bool(this settingT setting) => dw.dwSetting.Bool(setting);

        public static void Set(this settingT setting, bool value) => dw.dwSetting[setting] = value;
    }
}
