// Stand-in for Alexis.WindowsPhone.Social.Helper.MD5: lowercase hex MD5 of the UTF-8 text.
namespace Alexis.WindowsPhone.Social.Helper
{
    public static class MD5
    {
        public static string GetMd5String(string source)
        {
            byte[] hash = System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(source ?? ""));
            return System.Convert.ToHexString(hash).ToLowerInvariant();
        }
    }
}
