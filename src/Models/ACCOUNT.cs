namespace ORCA_Bridge.Models
{
    /// <summary>
    /// The account file: the encrypted activation mark and password of each mode.
    /// </summary>
    public class ACCOUNT
    {
        public string ACTIVE_CLOUD { get; set; }
        public string PASS_CLOUD { get; set; }
        public string ACTIVE_LOCAL { get; set; }
        public string PASS_LOCAL { get; set; }
    }
}
