namespace ORCA_Bridge.Models
{
    /// <summary>
    /// One key the bridge can fill, with its current value in DESCRIPTION.
    /// </summary>
    public class ITEM
    {
        public string KEY { get; set; }
        public string DESCRIPTION { get; set; }
    }
}
