/*
 * Holds a request number and a base date, both as strings, wrapped in PUSH_JPN_DATA.
 */
using System.Xml.Serialization;

namespace ORCA_Bridge.Models
{
    public class PUSH_JPN
    {
        public string Request_Number { get; set; }
        public string Base_Date { get; set; }
    }

    public class PUSH_JPN_DATA
    {
        public PUSH_JPN PUSH_JPN { get; set; }
    }
}
