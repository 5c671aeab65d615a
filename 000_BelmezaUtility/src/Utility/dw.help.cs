namespace Belmeza.Utility
{
    public static partial class dw
    {
        /// <summary>The address support requests are mailed to.</summary>
        public const string dw_support_mail = "support@vendor.example";
    }
}
