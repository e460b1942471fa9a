/*
 * Tags PEM text as a certificate (0) or an RSA private key (1).
 */
namespace ORCA_Bridge.Utilities
{
    public enum PemStringType
    {
        Certificate = 0,
        RsaPrivateKey = 1
    }
}
