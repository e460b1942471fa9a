/*
 * Models a response made of header fields (dates, times, result code and message, request key,
 * base date) plus a nested institution block that in turn nests an address block; all values are
 * strings.
 */
namespace ORCA_Bridge.Models
{
    public class System1001Res
    {

        public string Information_Date { get; set; }

        public string Information_Time { get; set; }

        /// <summary>
        /// Kept as text, so a check on the result must compare strings.
        /// </summary>
        public string Api_Result { get; set; }

        public string Api_Result_Message { get; set; }

        public string Reskey { get; set; }

        public string Base_Date { get; set; }

        /// <summary>
        /// No constructor creates this, so it is null until set; check both it and its
        /// Address_Information before reading.
        /// </summary>
        public Medical_Information Medical_Information { get; set; }
    }

    public class Medical_Information
    {

        public string Prefectures_Number { get; set; }

        public string Point_list { get; set; }

        public string Institution_Code { get; set; }

        public string Institution_Speciation { get; set; }

        public string Institution_Id { get; set; }

        public string Institution_WholeName { get; set; }

        public string Establisher_WholeName { get; set; }

        public string Administrator_WholeName { get; set; }

        public Address_Information Address_Information { get; set; }
    }

    public class Address_Information
    {

        public string WholeAddress { get; set; }

        public string Address_ZipCode { get; set; }

        public string PhoneNumber { get; set; }

        public string FaxNumber { get; set; }
    }
}
