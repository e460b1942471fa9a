namespace ORCA_Bridge.Models
{
    /// <summary>
    /// The JSON reply of patientgetv2.
    /// </summary>
    public class ApiPatientInformation
    {
        public patientinfores patientinfores { get; set; }
    }

    /// <summary>
    /// Patient_Information is null when the patient is unknown; Api_Result then is not "00".
    /// </summary>
    public class patientinfores
    {
        public string Information_Date { get; set; }
        public string Information_Time { get; set; }
        public string Api_Result { get; set; }
        public string Api_Result_Message { get; set; }
        public string Reskey { get; set; }
        public PatientInformation Patient_Information { get; set; }
    }
}
