using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ORCA_Bridge.Models
{
    /// <summary>
    /// The keys the bridge can fill from the patient and appointment replies, and their values.
    /// </summary>
    public static class PatientInformationAPI
    {
        public const string KEY_INSURANCE_TYPE = "Insurance_Type";

        /// <summary>
        /// One ITEM per key, with an empty DESCRIPTION.
        /// </summary>
        public static List<ITEM> LoadKeyPatientInformationReservation()
        {
            var items = ReadItems(null, null, null);
            items.ForEach(t => t.DESCRIPTION = "");
            return items;
        }

        /// <summary>
        /// Sets every DESCRIPTION from the patient, its address, the insurance combination whose
        /// number matches (the first when the number is empty), its first public insurance, the
        /// first appointment and the current date and time; a missing part leaves its keys empty.
        /// </summary>
        public static void GetPatientInforAndReservation(ref List<ITEM> lstItem, appointlst2res appointlst2res, patientinfores patientinfores, string insurance_Combination_Number)
        {
            var patient = patientinfores?.Patient_Information;
            var insurance = patient?.HealthInsurance_Information?.FirstOrDefault(t => string.IsNullOrEmpty(insurance_Combination_Number) || t.Insurance_Combination_Number == insurance_Combination_Number);
            var values = ReadItems(patient, insurance, appointlst2res?.Appointlst_Information?.FirstOrDefault());
            foreach (var item in lstItem)
            {
                item.DESCRIPTION = values.FirstOrDefault(t => t.KEY == item.KEY)?.DESCRIPTION ?? "";
            }
        }

        private static List<ITEM> ReadItems(PatientInformation patient, HealthInsurance_Information_child insurance, Appointlst_Information_child appointment)
        {
            var items = new List<ITEM>();
            AddFields(items, typeof(PatientInformation), patient, "");
            AddFields(items, typeof(HomeAddressInformation), patient?.Home_Address_Information, "");
            AddFields(items, typeof(HealthInsurance_Information_child), insurance, "");
            AddFields(items, typeof(PublicInsurance_Information_child), insurance?.PublicInsurance_Information?.FirstOrDefault(), "PublicInsurance_Information_");
            AddFields(items, typeof(Appointlst_Information_child), appointment, "");
            items.Add(new ITEM { KEY = "System_Date", DESCRIPTION = DateTime.Now.ToString("yyyy-MM-dd") });
            items.Add(new ITEM { KEY = "System_Time", DESCRIPTION = DateTime.Now.ToString("HH:mm:ss") });
            items.Add(new ITEM { KEY = KEY_INSURANCE_TYPE, DESCRIPTION = patient == null ? "" : GetInsuranceType(insurance?.InsuranceProvider_Class) });
            return items;
        }

        /// <summary>
        /// Adds the scalar fields of type, each under its name, or with prefix where the name is
        /// already taken.
        /// </summary>
        private static void AddFields(List<ITEM> items, Type type, object source, string prefix)
        {
            foreach (var prop in type.GetProperties().Where(t => t.PropertyType == typeof(string) || t.PropertyType == typeof(DateTime?)))
            {
                var value = source == null ? null : prop.GetValue(source, null);
                items.Add(new ITEM
                {
                    KEY = items.Any(t => t.KEY == prop.Name) ? prefix + prop.Name : prop.Name,
                    DESCRIPTION = value is DateTime date ? date.ToString("yyyy-MM-dd") : (string)value ?? ""
                });
            }
        }

        /// <summary>
        /// Maps an insurance class through the insurance mapping file: the row coded with the
        /// class, else the row coded なし for no class, 以外 for a class not listed.
        /// </summary>
        private static string GetInsuranceType(string insuranceProviderClass)
        {
            var groups = new Dictionary<string, string>();
            try
            {
                var document = new XmlDocument { XmlResolver = null };
                document.Load(AppInfo.PATH_XML_INSURRANCE);
                foreach (XmlNode node in document.SelectNodes("/INSURRANCE/GROUP"))
                {
                    var code = node.SelectSingleNode("GROUP_CODE")?.InnerText ?? "";
                    if (!groups.ContainsKey(code))
                    {
                        groups[code] = node.SelectSingleNode("GROUP_NAME")?.InnerText ?? "";
                    }
                }
            }
            catch (Exception)
            {
                return "";
            }
            var key = string.IsNullOrEmpty(insuranceProviderClass) ? "なし" : groups.ContainsKey(insuranceProviderClass) ? insuranceProviderClass : "以外";
            return groups.TryGetValue(key, out string name) ? name : "";
        }
    }
}
