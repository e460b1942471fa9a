namespace ORCA_Bridge.Models
{
    /// <summary>
    /// Request body of appointlst2v2, as ConnectAPI.TestAPI sends it.
    /// </summary>
    public class data
    {
        public appointlst2req appointlst2req { get; set; }
    }

    public class appointlst2req
    {
        public string Patient_ID { get; set; }
        public string Base_Date { get; set; }
    }

    /// <summary>
    /// The reply type that frmMenu.CallAPI names for its connection test.
    /// </summary>
    public class JSONResult<T>
    {
    }
}
