namespace Tortebex.Framework.Common
{
    /// <summary>
    /// The hash algorithms that CryptographyLib.HashKey can apply.
    /// </summary>
    public enum HashAlgorithmType
    {
        MD5,
        SHA1
    }
}
