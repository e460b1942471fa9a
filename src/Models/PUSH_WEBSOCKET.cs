/*
 * Maps four JSON messages through Newtonsoft.Json, all built on one envelope: command and sub.id
 * strings plus a data object holding event, user, time and a type-specific body. The JsonProperty
 * attributes map lower-case JSON keys onto the C# property names, so renaming one of those
 * properties does not change the JSON. The body classes carry no attributes, so their JSON keys
 * follow the property names. Every value, including dates and times, is kept as a string.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace ORCA_Bridge.Models
{
    public class PUSH_PATIEN_INFOMATION
    {
        /// <summary>
        /// Each envelope class repeats the same three mapped properties rather than sharing a base
        /// class, so a change to the envelope must be made in all four.
        /// </summary>
        [JsonProperty(PropertyName = "command")]
        public string Command { get; set; }

        /// <summary>
        /// The dot is part of the key itself; Newtonsoft treats it as one property name, not as a
        /// path to a nested object.
        /// </summary>
        [JsonProperty(PropertyName = "sub.id")]
        public string SubID { get; set; }

        [JsonProperty(PropertyName = "data")]
        public PUSH_PATIEN_INFOMATION_DATA Data { get; set; }
    }
    public class PUSH_PATIEN_INFOMATION_DATA
    {
        [JsonProperty(PropertyName = "event")]
        public string Event_Key { get; set; }

        [JsonProperty(PropertyName = "user")]
        public string User { get; set; }

        [JsonProperty(PropertyName = "body")]
        public PUSH_PATIEN_INFOMATION_DATA_BODY Body { get; set; }

        /// <summary>
        /// Time stays a string, so no date parsing happens during deserialization and any format
        /// passes through unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "time")]
        public string Time { get; set; }
    }

    public class PUSH_PATIEN_INFOMATION_DATA_BODY
    {
        public string Patient_Mode { get; set; }
        public string Patient_ID { get; set; }
        public string Information_Date { get; set; }
        public string Information_Time { get; set; }
    }

    public class PUSH_PATIEN_ACCEPT
    {
        [JsonProperty(PropertyName = "command")]
        public string Command { get; set; }

        [JsonProperty(PropertyName = "sub.id")]
        public string SubID { get; set; }

        [JsonProperty(PropertyName = "data")]
        public PUSH_PATIEN_ACCEPT_DATA Data { get; set; }
    }
    public class PUSH_PATIEN_ACCEPT_DATA
    {
        [JsonProperty(PropertyName = "event")]
        public string Event_Key { get; set; }

        [JsonProperty(PropertyName = "user")]
        public string User { get; set; }

        [JsonProperty(PropertyName = "body")]
        public PUSH_PATIEN_ACCEPT_DATA_BODY Body { get; set; }

        [JsonProperty(PropertyName = "time")]
        public string Time { get; set; }
    }

    /// <summary>
    /// The accept body adds accept ID, department, physician and insurance combination number to
    /// the patient fields.
    /// </summary>
    public class PUSH_PATIEN_ACCEPT_DATA_BODY
    {
        public string Patient_Mode { get; set; }
        public string Patient_ID { get; set; }
        public string Accept_Date { get; set; }
        public string Accept_Time { get; set; }
        public string Accept_Id { get; set; }
        public string Department_Code { get; set; }
        public string Physician_Code { get; set; }
        public string Insurance_Combination_Number { get; set; }
    }

    public class PUSH_PATIEN_ACCOUNT
    {
        [JsonProperty(PropertyName = "command")]
        public string Command { get; set; }

        [JsonProperty(PropertyName = "sub.id")]
        public string SubID { get; set; }

        [JsonProperty(PropertyName = "data")]
        public PUSH_PATIEN_ACCOUNT_DATA Data { get; set; }
    }

    public class PUSH_PATIEN_ACCOUNT_DATA
    {
        [JsonProperty(PropertyName = "event")]
        public string Event_Key { get; set; }

        [JsonProperty(PropertyName = "user")]
        public string User { get; set; }

        [JsonProperty(PropertyName = "body")]
        public PUSH_PATIEN_ACCOUNT_DATA_BODY Body { get; set; }

        [JsonProperty(PropertyName = "time")]
        public string Time { get; set; }
    }

    public class PUSH_PATIEN_ACCOUNT_DATA_BODY
    {
        public string Patient_Mode { get; set; }
        public string Patient_ID { get; set; }
        public string Information_Date { get; set; }
        public string Information_Time { get; set; }
        public string Perform_Date { get; set; }
        /// <summary>
        /// Nested as an object rather than flattened, so the JSON must supply these four fields
        /// under Medical_Infomation.
        /// </summary>
        public PUSH_PATIEN_ACCOUNT_DATA_BODY_MEDICAL_INFOMATION Medical_Infomation { get; set; }

    }

    public class PUSH_PATIEN_ACCOUNT_DATA_BODY_MEDICAL_INFOMATION
    {
        public string Insurance_Combination_Number { get; set; }
        public string Department_Code { get; set; }
        public string Physician_Code { get; set; }
        public string Invoice_Number { get; set; }
    }

    public class PUSH_PATIENT_PRINT001
    {
        [JsonProperty(PropertyName = "command")]
        public string Command { get; set; }

        [JsonProperty(PropertyName = "sub.id")]
        public string SubID { get; set; }

        [JsonProperty(PropertyName = "data")]
        public PUSH_PATIENT_PRINT001_DATA Data { get; set; }

    }

    public class PUSH_PATIENT_PRINT001_DATA
    {
        [JsonProperty(PropertyName = "event")]
        public string Event_Key { get; set; }

        [JsonProperty(PropertyName = "user")]
        public string User { get; set; }

        /// <summary>
        /// Unlike the other three messages, this body is a list, so its JSON body must be an array.
        /// </summary>
        [JsonProperty(PropertyName = "body")]
        public List<PUSH_PATIENT_PRINT001_DATA_BODY> Body { get; set; }

        [JsonProperty(PropertyName = "time")]
        public string Time { get; set; }

    }

    /// <summary>
    /// Each entry identifies one form by custom, data and form IDs plus a form name.
    /// </summary>
    public class PUSH_PATIENT_PRINT001_DATA_BODY
    {
        public string Custom_ID { get; set; }
        public string Data_ID { get; set; }
        public string Form_ID { get; set; }
        public string Form_Name { get; set; }
    }
}
