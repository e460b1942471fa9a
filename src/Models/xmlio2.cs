/*
 * Wraps two possible response bodies, an appointment list and a System1001Res, as sibling
 * properties, and whichever is not set stays null. The appointment list carries header fields, a
 * short patient summary and a list of appointments.
 */
using System;
using System.Collections.Generic;

namespace ORCA_Bridge.Models
{
    public class xmlio2
    {
        public appointlst2res appointlst2res { get; set; }
        public System1001Res system1001res { get; set; }
    }
    public class appointlst2res
    {
        public string Information_Date { get; set; }
        public string Information_Time { get; set; }
        public string Api_Result { get; set; }
        public string Api_Result_Message { get; set; }
        public string Reskey { get; set; }
        public string Base_Date { get; set; }
        public Patient_Information Patient_Information { get; set; }
        public List<Appointlst_Information_child> Appointlst_Information { get; set; }
    }
    /// <summary>
    /// A separate type from PatientInformation that holds only five of its fields.
    /// </summary>
    public class Patient_Information
    {
        public string Patient_ID { get; set; }
        public string WholeName { get; set; }
        public string WholeName_inKana { get; set; }
        public string BirthDate { get; set; }
        public string Sex { get; set; }
    }
    /// <summary>
    /// Appointment_Date is a nullable DateTime while Appointment_Time stays a string, so combining
    /// the two requires parsing the time text.
    /// </summary>
    public class Appointlst_Information_child
    {
        public Nullable<DateTime> Appointment_Date { get; set; }
        public string Appointment_Time { get; set; }
        public string Medical_Information { get; set; }
        public string Medical_Information_WholeName { get; set; }
        public string Department_Code { get; set; }
        public string Department_WholeName { get; set; }
        public string Physician_Code { get; set; }
        public string Physician_WholeName { get; set; }
    }
}
