/*
 * Describes one patient record as a three-level tree: PatientInformation holds identity, contact,
 * flag and free-text fields, one HomeAddressInformation, and a list of
 * HealthInsurance_Information_child entries, each holding its own list of
 * PublicInsurance_Information_child entries. Every scalar, including dates, rates and amounts, is
 * a string, so callers must parse before comparing or computing. No constructor creates the nested
 * objects or lists, so each one stays null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ORCA_Bridge.Models
{
    public class PatientInformation
    {
        public string Patient_ID { get; set; }
        public string WholeName { get; set; }
        public string WholeName_inKana { get; set; }
        public string BirthDate { get; set; }
        public string Sex { get; set; }
        public string HouseHolder_WholeName { get; set; }
        public string Relationship { get; set; }
        /// <summary>
        /// A single nested object that is null until assigned, so check it before reading its
        /// fields.
        /// </summary>
        public HomeAddressInformation Home_Address_Information { get; set; }
        /// <summary>
        /// Numbered pairs such as Contraindication1 and Contraindication2 are fixed slots, not a
        /// list, so a third value has no place to go.
        /// </summary>
        public string Contraindication1 { get; set; }
        public string Contraindication2 { get; set; }
        public string Allergy1 { get; set;}
        public string Allergy2 { get; set; }
        public string Infection1 { get; set; }
        public string Infection2 { get; set; }
        public string Comment1 { get; set; }
        public string Comment2 { get; set; }
        public string TestPatient_Flag { get; set; }
        public string Reduction_Reason { get; set; }
        public string Reduction_Reason_Name { get; set; }
        public string Discount { get; set; }
        public string Discount_Name { get; set; }
        /// <summary>
        /// Each numbered value is paired with a separate _Name property; the two are set
        /// independently, and nothing here keeps them in step.
        /// </summary>
        public string Condition1 { get; set; }
        public string Condition1_Name { get; set; }
        public string Condition2 { get; set; }
        public string Condition2_Name { get; set; }
        public string Condition3 { get; set; }
        public string Condition3_Name { get; set; }
        public string Ic_Code { get; set; }
        public string Ic_Code_Name { get; set; }
        public string Community_Cid_Agree { get; set; }
        public string FirstVisit_Date { get; set; }
        public string LastVisit_Date { get; set; }
        public string EmailAddress { get; set; }
        /// <summary>
        /// A list, so one patient can hold several health insurance entries; it is null rather than
        /// empty when none was assigned.
        /// </summary>
        public List<HealthInsurance_Information_child> HealthInsurance_Information { get; set; }
    }
    public class HomeAddressInformation
    {
        public string Address_ZipCode { get; set; }
        public string WholeAddress1 { get; set; }
        public string WholeAddress2 { get; set; }
        public string PhoneNumber1 { get; set; }
        public string PhoneNumber2 { get; set; }
    }

    public class HealthInsurance_Information_child
    {
        public string Insurance_Combination_Number { get; set; }
        public string InsuranceCombination_Rate_Admission { get; set; }
        public string InsuranceCombination_Rate_Outpatient { get; set; }
        public string Insurance_Nondisplay { get; set; }
        public string InsuranceProvider_Class { get; set; }
        public string InsuranceProvider_Number { get; set; }
        public string InsuranceProvider_WholeName { get; set; }
        public string HealthInsuredPerson_Symbol { get; set; }
        public string HealthInsuredPerson_Number { get; set; }
        public string HealthInsuredPerson_Assistance_Name { get; set; }
        public string RelationToInsuredPerson { get; set; }
        public string Certificate_StartDate { get; set; }
        public string Certificate_ExpiredDate { get; set; }
        public string HealthInsuredPerson_Branch_Number { get; set; }
        public string HealthInsuredPerson_WholeName { get; set; }
        public string Certificate_GetDate { get; set; }
        public string Insurance_CheckDate { get; set; }
        /// <summary>
        /// Public insurance entries hang off one health insurance entry, not off the patient, so
        /// collecting all of them means walking both lists.
        /// </summary>
        public List<PublicInsurance_Information_child> PublicInsurance_Information { get; set; }
    }

    public class PublicInsurance_Information_child
    {
        public string PublicInsurance_Class { get; set; }
        public string PublicInsurance_Name { get; set; }
        public string PublicInsurer_Number { get; set; }
        public string PublicInsuredPerson_Number { get; set; }
        /// <summary>
        /// Rates and amounts come as strings, kept separately for admission and outpatient; convert
        /// them before any arithmetic.
        /// </summary>
        public string Rate_Admission { get; set; }
        public string Money_Admission { get; set; }
        public string Rate_Outpatient { get; set; }
        public string Money_Outpatient { get; set; }
        public string Certificate_IssuedDate { get; set; }
        public string Certificate_ExpiredDate { get; set; }
    }
}
